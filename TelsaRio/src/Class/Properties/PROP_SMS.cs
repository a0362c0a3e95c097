/*
 * Carries one set of message-related values between callers as plain get/set pairs, with no
 * validation and no derived values. Several values come in pairs, such as the _Cur and _Prev
 * members and the plain and _QS strings. Each member of a pair is stored on its own, so a caller
 * that needs both must set both. The constructor gives most strings an empty-string start, while
 * the enum, integer and boolean members keep their zero defaults.
 */
namespace TelsaRio.Class.Properties
{
	public class PROP_SMS
	{
		/// <summary>
		/// Enum-typed fields start at default(T), which is the member whose underlying value is 0,
		/// or a bare 0 if the enum declares no such member.
		/// </summary>
		private AppShared.TransactionType _tranType;

		private int _pnrNo;

		private int _companyId;

		private string _companyName;

		private string _customerName;

		private string _customerEmail;

		/// <summary>
		/// The constructor does not set this field, so EmailType reads null until assigned, unlike
		/// most other string members.
		/// </summary>
		private string _emailType;

		/// <summary>
		/// The current and previous pickup IDs are separate fields; nothing here compares them or
		/// copies one into the other.
		/// </summary>
		private int _pickUpIdCur;

		private int _pickUpIdPrev;

		private AppShared.BookingType _bookingTypeIdPrev;

		private AppShared.BookingType _bookingTypeIdCur;

		private AppShared.AgentType _isOnlineCur;

		private AppShared.AgentType _isOnlinePrev;

		private string _userName;

		private string _userNameQs;

		private string _password;

		private string _passwordQs;

		private string _mobileNo;

		private string _mobileNoQs;

		private string _gsmQs;

		private string _gsm;

		private string _messageQs;

		private string _message;

		private string _url;

		/// <summary>
		/// Status and the other int members accept any value, including negatives, because no range
		/// is enforced here.
		/// </summary>
		private int _status;

		/// <summary>
		/// This is only a stored flag; nothing in this class inspects Message to compute it, so it
		/// can disagree with Message's actual content.
		/// </summary>
		private bool _isPromptMessageEmpty;

		private AppShared.ITSSMSTType _smsType;

		private int _routeId;

		private int _routeTimeId;

		private int _branchId;

		private int _branchUserId;

		/// <summary>
		/// The constructor also leaves this field out, so SMSChartParam starts as null.
		/// </summary>
		private string _smsChartParam;

		public AppShared.TransactionType TranType
		{
			get
			{
				return _tranType;
			}
			set
			{
				_tranType = value;
			}
		}

		public int PNRNO
		{
			get
			{
				return _pnrNo;
			}
			set
			{
				_pnrNo = value;
			}
		}

		public int CM_CompanyID
		{
			get
			{
				return _companyId;
			}
			set
			{
				_companyId = value;
			}
		}

		public string CM_CompanyName
		{
			get
			{
				return _companyName;
			}
			set
			{
				_companyName = value;
			}
		}

		public string CustomerName
		{
			get
			{
				return _customerName;
			}
			set
			{
				_customerName = value;
			}
		}

		public string CustomerEmail
		{
			get
			{
				return _customerEmail;
			}
			set
			{
				_customerEmail = value;
			}
		}

		public string EmailType
		{
			get
			{
				return _emailType;
			}
			set
			{
				_emailType = value;
			}
		}

		public int PickUpID_Cur
		{
			get
			{
				return _pickUpIdCur;
			}
			set
			{
				_pickUpIdCur = value;
			}
		}

		public int PickUpID_Prev
		{
			get
			{
				return _pickUpIdPrev;
			}
			set
			{
				_pickUpIdPrev = value;
			}
		}

		/// <summary>
		/// These hold enum values; an int cast to the enum that matches no declared member is still
		/// stored without error.
		/// </summary>
		public AppShared.BookingType BookingTypeID_Prev
		{
			get
			{
				return _bookingTypeIdPrev;
			}
			set
			{
				_bookingTypeIdPrev = value;
			}
		}

		public AppShared.BookingType BookingTypeID_Cur
		{
			get
			{
				return _bookingTypeIdCur;
			}
			set
			{
				_bookingTypeIdCur = value;
			}
		}

		public AppShared.ITSSMSTType SMSType
		{
			get
			{
				return _smsType;
			}
			set
			{
				_smsType = value;
			}
		}

		public AppShared.AgentType CAM_IsOnline_Cur
		{
			get
			{
				return _isOnlineCur;
			}
			set
			{
				_isOnlineCur = value;
			}
		}

		public AppShared.AgentType CAM_IsOnline_Prev
		{
			get
			{
				return _isOnlinePrev;
			}
			set
			{
				_isOnlinePrev = value;
			}
		}

		public string UserName
		{
			get
			{
				return _userName;
			}
			set
			{
				_userName = value;
			}
		}

		public string UserName_QS
		{
			get
			{
				return _userNameQs;
			}
			set
			{
				_userNameQs = value;
			}
		}

		public string Password
		{
			get
			{
				return _password;
			}
			set
			{
				_password = value;
			}
		}

		public string Password_QS
		{
			get
			{
				return _passwordQs;
			}
			set
			{
				_passwordQs = value;
			}
		}

		public string MobileNo
		{
			get
			{
				return _mobileNo;
			}
			set
			{
				_mobileNo = value;
			}
		}

		public string MobileNo_QS
		{
			get
			{
				return _mobileNoQs;
			}
			set
			{
				_mobileNoQs = value;
			}
		}

		public string GSM_QS
		{
			get
			{
				return _gsmQs;
			}
			set
			{
				_gsmQs = value;
			}
		}

		public string GSM
		{
			get
			{
				return _gsm;
			}
			set
			{
				_gsm = value;
			}
		}

		public string Message_QS
		{
			get
			{
				return _messageQs;
			}
			set
			{
				_messageQs = value;
			}
		}

		public string Message
		{
			get
			{
				return _message;
			}
			set
			{
				_message = value;
			}
		}

		public string URL
		{
			get
			{
				return _url;
			}
			set
			{
				_url = value;
			}
		}

		public int Status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
			}
		}

		public bool IsPromptMessageEmpty
		{
			get
			{
				return _isPromptMessageEmpty;
			}
			set
			{
				_isPromptMessageEmpty = value;
			}
		}

		public int RM_RouteID
		{
			get
			{
				return _routeId;
			}
			set
			{
				_routeId = value;
			}
		}

		public int RT_RouteTimeID
		{
			get
			{
				return _routeTimeId;
			}
			set
			{
				_routeTimeId = value;
			}
		}

		public int BM_BranchID
		{
			get
			{
				return _branchId;
			}
			set
			{
				_branchId = value;
			}
		}

		public int BUM_BranchUserID
		{
			get
			{
				return _branchUserId;
			}
			set
			{
				_branchUserId = value;
			}
		}

		public string SMSChartParam
		{
			get
			{
				return _smsChartParam;
			}
			set
			{
				_smsChartParam = value;
			}
		}

		/// <summary>
		/// Sets fourteen string fields to empty so that calls such as .Length or .Trim() on them do
		/// not throw right after construction; EmailType and SMSChartParam are the two strings left
		/// null.
		/// </summary>
		public PROP_SMS()
		{
			_customerName = "";
			_customerEmail = "";
			_mobileNo = "";
			_gsm = "";
			_message = "";
			_password = "";
			_userName = "";
			_mobileNoQs = "";
			_gsmQs = "";
			_messageQs = "";
			_passwordQs = "";
			_userNameQs = "";
			_companyName = "";
			_url = "";
		}
	}
}
