/*
 * Passes four string values and four integer values between callers as plain properties with no
 * logic; the empty constructor leaves every string null and every integer 0.
 */
namespace TelsaRio.PROP
{
	public class PROP_VerifyOTP
	{
		/// <summary>
		/// OTP is a string, so a code such as "0123" keeps its leading zero; stored as an int it
		/// would become 123 and lose a digit.
		/// </summary>
		private string _otp;

		private string _smsString;

		private int _companyId;

		private int _branchId;

		private int _userId;

		private string _secretCode;

		private string _loginApi;

		private int _otpType;

		public string OTP
		{
			get
			{
				return _otp;
			}
			set
			{
				_otp = value;
			}
		}

		public string SMSString
		{
			get
			{
				return _smsString;
			}
			set
			{
				_smsString = value;
			}
		}

		public int CompanyID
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

		public int BranchID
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

		public int UserID
		{
			get
			{
				return _userId;
			}
			set
			{
				_userId = value;
			}
		}

		public string SecretCode
		{
			get
			{
				return _secretCode;
			}
			set
			{
				_secretCode = value;
			}
		}

		public string LoginAPI
		{
			get
			{
				return _loginApi;
			}
			set
			{
				_loginApi = value;
			}
		}

		public int OTPType
		{
			get
			{
				return _otpType;
			}
			set
			{
				_otpType = value;
			}
		}

		public PROP_VerifyOTP()
		{
		}
	}
}
