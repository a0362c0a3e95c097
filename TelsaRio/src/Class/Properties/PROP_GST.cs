/*
 * Holds two integers and two strings as plain get/set pairs with no checks or logic; a new
 * instance has both integers at 0 and both strings null until assigned.
 */
namespace TelsaRio.Class.Properties
{
	public class PROP_GST
	{
		private int _transType;

		private int _stateId;

		private string _regNo;

		private string _regName;

		public int GST_TransType
		{
			get
			{
				return _transType;
			}
			set
			{
				_transType = value;
			}
		}

		public int GST_StateID
		{
			get
			{
				return _stateId;
			}
			set
			{
				_stateId = value;
			}
		}

		public string GST_RegNo
		{
			get
			{
				return _regNo;
			}
			set
			{
				_regNo = value;
			}
		}

		public string GST_RegName
		{
			get
			{
				return _regName;
			}
			set
			{
				_regName = value;
			}
		}

		public PROP_GST()
		{
		}
	}
}
