/*
 * Groups a request context that other objects share, as PassengerDetails does through its Common
 * property. It holds company, branch and user identifiers, a request type, a key string, a
 * registration ID, a forwarded IP string and an assembly string. All members are plain get/set
 * pairs over private fields with no validation. The public parameterless constructor and public
 * read/write properties match the shape XmlSerializer needs, though no serialization attributes
 * appear here.
 */
using System.Xml.Serialization;

namespace TelsaRio.PROP
{
    public class CommonInfo
    {
        /// <summary>
        /// Int members default to 0 and string members to null until a caller sets them.
        /// </summary>
        private int CompanyID_;
        private int BranchID_;
        private int BranchUserID_;
        private int RequestType_;
        private string Secret_key_;
        private int PcRegistrationID_;
        private string ForwardedLocalIP_;
        private string Assembly_;

        public CommonInfo()
        {
        }

        public int CompanyID
        {
            get
            {
                return CompanyID_;
            }
            set
            {
                CompanyID_ = value;
            }
        }
        public int BranchID
        {
            get
            {
                return BranchID_;
            }
            set
            {
                BranchID_ = value;
            }
        }
        public int BranchUserID
        {
            get
            {
                return BranchUserID_;
            }
            set
            {
                BranchUserID_ = value;
            }
        }
        /// <summary>
        /// RequestType accepts any int, since this class defines no allowed set of values.
        /// </summary>
        public int RequestType
        {
            get
            {
                return RequestType_;
            }
            set
            {
                RequestType_ = value;
            }
        }
        /// <summary>
        /// The getter returns the stored string unchanged, and nothing here masks or transforms it.
        /// </summary>
        public string Secret_key
        {
            get
            {
                return Secret_key_;
            }
            set
            {
                Secret_key_ = value;
            }
        }
        public int PcRegistrationID
        {
            get
            {
                return PcRegistrationID_;
            }
            set
            {
                PcRegistrationID_ = value;
            }
        }
        /// <summary>
        /// ForwardedLocalIP is kept as a plain string, with no address parsing or format check.
        /// </summary>
        public string ForwardedLocalIP
        {
            get
            {
                return ForwardedLocalIP_;
            }
            set
            {
                ForwardedLocalIP_ = value;
            }
        }
        public string Assembly
        {
            get
            {
                return Assembly_;
            }
            set
            {
                Assembly_ = value;
            }
        }
    }
}
