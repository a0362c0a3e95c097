/*
 * Pairs a bus id with its current kilometre reading as two plain integer properties; both start at
 * zero and nothing is validated.
 */
namespace TelsaRio.Class.Properties
{
    public class PROP_CurrentReading
    {
        private int _BM_BusID;
        private int _CK_CurrentKM;
        public PROP_CurrentReading()
        {

        }
        public int BM_BusID
        {
            get { return _BM_BusID; }
            set { _BM_BusID = value; }
        }
        public int CK_CurrentKM
        {
            get { return _CK_CurrentKM; }
            set { _CK_CurrentKM = value; }
        }
    }
}
