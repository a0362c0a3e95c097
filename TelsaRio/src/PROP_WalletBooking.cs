/*
 * Holds twenty-three independent values as get/set properties: contact details, amount, cities,
 * route, seats, pickup and order identifiers. Nothing here validates or links them. The empty
 * constructor leaves strings null, integer and long fields at 0, and TotalAmount at 0.0.
 */
namespace TelsaRio
{
	public class PROP_WalletBooking
	{
		private string _name;

		private string _mobileNo;

		private double _totalAmount;

		private string _promoCode;

		private string _comment;

		private string _email;

		/// <summary>
		/// The journey date and the time fields below are plain strings, so no parsing or format
		/// check happens here; any text, including an empty string, is stored as given.
		/// </summary>
		private string _journeyDate;

		/// <summary>
		/// City IDs and city names are separate fields; setting FromCityID does not update
		/// FromCityName, so callers must keep each pair in step themselves.
		/// </summary>
		private int _fromCityId;

		private int _toCityId;

		private string _fromCityName;

		private string _toCityName;

		private int _routeCompanyId;

		private int _arrangementId;

		/// <summary>
		/// All seats travel in one string; this class defines no separator or count, so splitting
		/// it is left to the code that reads it.
		/// </summary>
		private string _seatList;

		/// <summary>
		/// RouteID and RouteTimeID are long while the other IDs are int, so assigning them to an
		/// int needs an explicit cast. In an unchecked context that cast wraps values above
		/// 2,147,483,647; for example, 2,147,483,648 becomes -2,147,483,648.
		/// </summary>
		private long _routeId;

		private long _routeTimeId;

		private string _cityTime;

		private string _routeTime;

		private int _pickupId;

		private string _pickupTime;

		private string _pickupName;

		private string _orderId;

		private int _pnrNo;

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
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

		public double TotalAmount
		{
			get
			{
				return _totalAmount;
			}
			set
			{
				_totalAmount = value;
			}
		}

		public string PromoCode
		{
			get
			{
				return _promoCode;
			}
			set
			{
				_promoCode = value;
			}
		}

		public string Comment
		{
			get
			{
				return _comment;
			}
			set
			{
				_comment = value;
			}
		}

		public string Email
		{
			get
			{
				return _email;
			}
			set
			{
				_email = value;
			}
		}

		public string JourneyDate
		{
			get
			{
				return _journeyDate;
			}
			set
			{
				_journeyDate = value;
			}
		}

		public int FromCityID
		{
			get
			{
				return _fromCityId;
			}
			set
			{
				_fromCityId = value;
			}
		}

		public int ToCityID
		{
			get
			{
				return _toCityId;
			}
			set
			{
				_toCityId = value;
			}
		}

		public string FromCityName
		{
			get
			{
				return _fromCityName;
			}
			set
			{
				_fromCityName = value;
			}
		}

		public string ToCityName
		{
			get
			{
				return _toCityName;
			}
			set
			{
				_toCityName = value;
			}
		}

		public int RouteCompanyID
		{
			get
			{
				return _routeCompanyId;
			}
			set
			{
				_routeCompanyId = value;
			}
		}

		public int ArrangementID
		{
			get
			{
				return _arrangementId;
			}
			set
			{
				_arrangementId = value;
			}
		}

		public string SeatList
		{
			get
			{
				return _seatList;
			}
			set
			{
				_seatList = value;
			}
		}

		public long RouteID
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

		public long RouteTimeID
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

		public string CityTime
		{
			get
			{
				return _cityTime;
			}
			set
			{
				_cityTime = value;
			}
		}

		public string RouteTime
		{
			get
			{
				return _routeTime;
			}
			set
			{
				_routeTime = value;
			}
		}

		public int PickupID
		{
			get
			{
				return _pickupId;
			}
			set
			{
				_pickupId = value;
			}
		}

		public string PickupTime
		{
			get
			{
				return _pickupTime;
			}
			set
			{
				_pickupTime = value;
			}
		}

		public string PickupName
		{
			get
			{
				return _pickupName;
			}
			set
			{
				_pickupName = value;
			}
		}

		public string OrderId
		{
			get
			{
				return _orderId;
			}
			set
			{
				_orderId = value;
			}
		}

		public int JM_PNRNO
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

		public PROP_WalletBooking()
		{
		}
	}
}
