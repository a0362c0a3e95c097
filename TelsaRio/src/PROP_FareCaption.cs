/*
 * Holds fare-caption settings for one company, route and route time, together with a user id and a
 * caption-change marker, as a plain property bag whose properties read and write their private
 * fields directly, with no checks.
 */
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.SqlClient;
namespace TelsaRio
{
    /// <summary>
    /// Nothing here validates or links the three ids, so a caption set can be filled for any
    /// combination of company, route and route time.
    /// </summary>
    public class PROP_FareCaption
    {
        private int _CM_CompanyID;
        private int _RM_RouteID;
        private int _RT_RouteTimeID;
        /// <summary>
        /// All caption fields are strings, so any text, including empty or null, can be stored and
        /// is returned unchanged.
        /// </summary>
        private string _FC_ACFare;
        private string _FC_NonACFare;
        private string _FC_ACSeat;
        private string _FC_ACSLP;
        private string _FC_ACSlmb;
        private string _FC_NonACSeat;
        private string _FC_NonACSLP;
        private string _FC_NonACSlmb;
        private int _UM_UserID;
        /// <summary>
        /// IsCaptionChange is held as an int rather than a bool, and nothing here limits it to 0 or
        /// 1.
        /// </summary>
        private int _IsCaptionChange;



        /// <summary>
        /// The empty constructor leaves the ints at 0 and the strings at null, so an object is
        /// filled through the setters after it is created.
        /// </summary>
        public PROP_FareCaption()
        {
        }

        /// <summary>
        /// Each accessor passes its field straight through, so reading returns exactly the last
        /// value assigned, or the default if none was assigned.
        /// </summary>
        public int CM_CompanyID
        {
            get { return this._CM_CompanyID; }
            set { this._CM_CompanyID = value; }
        }
        public int RM_RouteID
        {
            get { return this._RM_RouteID; }
            set { this._RM_RouteID = value; }
        }

        public int RT_RouteTimeID
        {
            get { return this._RT_RouteTimeID; }
            set { this._RT_RouteTimeID = value; }
        }
        public string FC_ACFare
        {
            get { return this._FC_ACFare; }
            set { this._FC_ACFare = value; }
        }
        public string FC_NonACFare
        {
            get { return this._FC_NonACFare; }
            set { this._FC_NonACFare = value; }
        }
        public string FC_ACSeat
        {
            get { return this._FC_ACSeat; }
            set { this._FC_ACSeat = value; }
        }
        public string FC_ACSLP
        {
            get { return this._FC_ACSLP; }
            set { this._FC_ACSLP = value; }
        }
        public string FC_ACSlmb
        {
            get { return this._FC_ACSlmb; }
            set { this._FC_ACSlmb = value; }
        }
        public string FC_NonACSeat
        {
            get { return this._FC_NonACSeat; }
            set { this._FC_NonACSeat = value; }
        }
        public string FC_NonACSLP
        {
            get { return this._FC_NonACSLP; }
            set { this._FC_NonACSLP = value; }
        }
        public string FC_NonACSlmb
        {
            get { return this._FC_NonACSlmb; }
            set { this._FC_NonACSlmb = value; }
        }
        public int UM_UserID
        {
            get { return this._UM_UserID; }
            set { this._UM_UserID = value; }
        }
        public int IsCaptionChange
        {
            get { return this._IsCaptionChange; }
            set { this._IsCaptionChange = value; }
        }

        
    }
}
