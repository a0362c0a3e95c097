/*
 * Carries the outcome of a save as a mutable property bag: a PNR number, a status string, five
 * boolean flags and a DataSet, each behind a plain get/set with no checks or side effects. Setting
 * one member never changes another.
 */
using System.Data;

namespace TelsaRio.Class.Properties
{
    public class PROP_SaveResp
    {
        private int jmPnrNo;
        /// <summary>
        /// Starts as an empty string rather than null, so Status can be read and compared before
        /// anything assigns it.
        /// </summary>
        private string status="";
        private bool routeTimeStatus;
        private bool checkArrangementID;
        private bool checkTimeChange;
        private bool isSuccess;
        /// <summary>
        /// With no access modifier this field is private; each instance gets its own empty DataSet,
        /// so PrintData stays non-null unless a caller assigns null.
        /// </summary>
        DataSet printData = new DataSet();
        private bool isUserBranchCompanyActive;

        public int JM_PNRNO
        {
            get { return jmPnrNo; }
            set { jmPnrNo = value; }
        }
        
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        public bool RouteTimeStatus
        {
            get { return routeTimeStatus; }
            set { routeTimeStatus = value; }
        }

        public bool CheckBAM_ArrangementID
        {
            get { return checkArrangementID; }
            set { checkArrangementID = value; }
        }
        public bool CheckRT_TimeChange
        {
            get { return checkTimeChange; }
            set { checkTimeChange = value; }
        }
        public bool IsSuccess
        {
            get { return isSuccess; }
            set { isSuccess = value; }
        }
        public DataSet PrintData
        {
            get { return printData; }
            set { printData = value; }
        }

        public bool IsUserBranchCompanyActive
        {
            get { return isUserBranchCompanyActive; }
            set { isUserBranchCompanyActive = value; }
        }

    }
}
