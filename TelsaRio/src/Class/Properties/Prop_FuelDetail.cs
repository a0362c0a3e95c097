/*
 * Carries one fuel entry for a bus: bill number and dates, pump and city ids, kilometre readings,
 * litres, amount, rate, average, driver ids, route and schedule references and free-text remarks.
 * Every property is a plain get/set over its field, so none of the figures are worked out here;
 * the distance difference, the average and the rate are stored exactly as a caller supplies them.
 * The constructor is empty, so strings start null, numbers start at zero and the DateTime fields
 * start at DateTime.MinValue.
 */
using System;

namespace TelsaRio.Class.Properties
{
    public class Prop_FuelDetail
    {
        private int _BFM_ID;
        private int _BM_BusID;
        private string _BFM_RouteName;
        private string _BFM_RouteTime;
        private string _BFM_RouteRemarks;
        private string _BFM_DriverName;
        private int _CM_CityID;
        private int _PM_PumpID;
        private int _BFM_EntryFrom;
        /// <summary>
        /// Amounts, kilometres, litres, rate and average are float, which carries about seven
        /// significant digits; for example, an odometer value of 1234567.8 is stored as 1234567.75,
        /// because floats between 2^20 and 2^21 are spaced 0.125 apart.
        /// </summary>
        private float _BFM_Amount;
        private float _BFM_CurrentKM;
        private float _BFM_LastKM;
        /// <summary>
        /// Setting BFM_CurrentKM or BFM_LastKM does not update this field; if a caller wants it to
        /// equal current minus last, such as 45200 minus 44800 giving 400, it must compute and set
        /// it itself.
        /// </summary>
        private float _BFM_Diff;
        private float _BFM_FuelLtr;
        private string _TransactionType;
        private string _BFM_Trip;
        private string _BFM_BillNo;
        /// <summary>
        /// This is also not derived here, so it does not follow changes to the distance or litres
        /// unless the caller recomputes it.
        /// </summary>
        private float _BFM_Average;
        /// <summary>
        /// Both bill dates stay DateTime.MinValue until set, and no ordering between BFM_BillDate
        /// and BFM_TOBillDate is enforced.
        /// </summary>
        private DateTime _BFM_BillDate;
        private string _BFM_Remarks;
        private float _BFM_Rate;
        private DateTime _BFM_TOBillDate;
        /// <summary>
        /// An int rather than a bool, so any integer can be stored; this class gives no meaning to
        /// its values.
        /// </summary>
        private int _IsOnlyHideData;
        /// <summary>
        /// Two driver ids sit beside the free-text BFM_DriverName, and nothing keeps the name and
        /// the ids in step.
        /// </summary>
        private int _BFM_Driver1ID;
        private int _BFM_Driver2ID;
        private int _RM_RouteID;
        private int _RT_RouteTimeID;
        /// <summary>
        /// Starts at DateTime.MinValue like the bill dates, so a caller checking whether a schedule
        /// date was given can compare against that value.
        /// </summary>
        private DateTime _BFM_BS_ScheduleDate;
        private int _ScheduleID;
        
     
        public Prop_FuelDetail()
        {

        }
        public int BFM_ID
        {
            get { return _BFM_ID; }
            set { _BFM_ID = value; }
        }
        public int BM_BusID
        {
            get { return _BM_BusID; }
            set { _BM_BusID = value; }
        }
        public string BFM_RouteName
        {
            get { return _BFM_RouteName; }
            set { _BFM_RouteName = value; }
        }
        public string BFM_RouteTime
        {
            get { return _BFM_RouteTime; }
            set { _BFM_RouteTime = value; }
        }
        public string BFM_RouteRemarks
        {
            get { return _BFM_RouteRemarks; }
            set { _BFM_RouteRemarks = value; }
        }
        public string BFM_DriverName
        {
            get { return _BFM_DriverName; }
            set { _BFM_DriverName = value; }
        }
        public int CM_CityID
        {
            get { return _CM_CityID; }
            set { _CM_CityID = value; }
        }
        public int PM_PumpID
        {
            get { return _PM_PumpID; }
            set { _PM_PumpID = value; }
        }
        public int BFM_EntryFrom
        {
            get { return _BFM_EntryFrom; }
            set { _BFM_EntryFrom = value; }
        }
        public float BFM_Amount
        {
            get { return _BFM_Amount; }
            set { _BFM_Amount = value; }
        }
        public float BFM_CurrentKM
        {
            get { return _BFM_CurrentKM; }
            set { _BFM_CurrentKM = value; }
        }
        public float BFM_LastKM
        {
            get { return _BFM_LastKM; }
            set { _BFM_LastKM = value; }
        }
        public float BFM_Diff
        {
            get { return _BFM_Diff; }
            set { _BFM_Diff = value; }
        }
        public float BFM_FuelLtr
        {
            get { return _BFM_FuelLtr; }
            set { _BFM_FuelLtr = value; }
        }
        public string TransactionType
        {
            get { return _TransactionType; }
            set { _TransactionType = value; }
        }
        public string BFM_Trip
        {
            get { return _BFM_Trip; }
            set { _BFM_Trip = value; }
        }
        public string BFM_BillNo
        {
            get { return _BFM_BillNo; }
            set { _BFM_BillNo = value; }
        }
        public float BFM_Average
        {
            get { return _BFM_Average; }
            set { _BFM_Average = value; }
        }
        public DateTime BFM_BillDate
        {
            get { return _BFM_BillDate; }
            set { _BFM_BillDate = value; }
        }
        public string BFM_Remarks
        {
            get { return _BFM_Remarks; }
            set { _BFM_Remarks = value; }
        }
        public float BFM_Rate
        {
            get { return _BFM_Rate; }
            set { _BFM_Rate = value; }
        }
        public DateTime BFM_TOBillDate
        {
            get { return _BFM_TOBillDate; }
            set { _BFM_TOBillDate = value; }
        }
        public int IsOnlyHideData
        {
            get { return _IsOnlyHideData; }
            set { _IsOnlyHideData = value; }
        }
        public int BFM_Driver1ID
        {
            get { return _BFM_Driver1ID; }
            set { _BFM_Driver1ID = value; }
        }
        public int BFM_Driver2ID
        {
            get { return _BFM_Driver2ID; }
            set { _BFM_Driver2ID = value; }
        }
        public int RM_RouteID
        {
            get { return _RM_RouteID; }
            set { _RM_RouteID = value; }
        }
        public int RT_RouteTimeID
        {
            get { return _RT_RouteTimeID; }
            set { _RT_RouteTimeID = value; }
        }
        public DateTime BFM_BS_ScheduleDate
        {
            get { return _BFM_BS_ScheduleDate; }
            set { _BFM_BS_ScheduleDate = value; }
        }
        public int ScheduleID
        {
            get { return _ScheduleID; }
            set { _ScheduleID = value; }
        }
    }
}
