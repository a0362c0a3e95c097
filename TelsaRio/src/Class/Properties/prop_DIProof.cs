/*
 * Stores one integer and three strings set by callers, with no validation; the empty constructor
 * leaves the integer at 0 and the strings null.
 */
namespace TelsaRio.Class.Properties
{
	public class prop_DIProof
	{
		private int _idpTransType;

		private string _seatNo;

		private string _idProofId;

		private string _cardNumber;

		public int idptransType
		{
			get
			{
				return _idpTransType;
			}
			set
			{
				_idpTransType = value;
			}
		}

		public string SeatNo
		{
			get
			{
				return _seatNo;
			}
			set
			{
				_seatNo = value;
			}
		}

		public string IDPRoofID
		{
			get
			{
				return _idProofId;
			}
			set
			{
				_idProofId = value;
			}
		}

		/// <summary>
		/// CardNumber is a string, so leading zeros such as "0042" are kept as given.
		/// </summary>
		public string CardNumber
		{
			get
			{
				return _cardNumber;
			}
			set
			{
				_cardNumber = value;
			}
		}

		public prop_DIProof()
		{
		}
	}
}
