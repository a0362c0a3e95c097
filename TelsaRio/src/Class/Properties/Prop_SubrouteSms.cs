/*
 * Bundles route, date, place and user values as independent get/set properties with no logic. The
 * constructor does nothing, so strings start null, ints at 0 and the date at DateTime.MinValue.
 */
using System;

namespace TelsaRio.Class.Properties
{
	public class Prop_SubrouteSms
	{
		/// <summary>
		/// The route company ID and the session company ID are kept separately; nothing here
		/// requires them to match.
		/// </summary>
		private int _routeCompanyId;

		private int _sessionCompanyId;

		private DateTime _journeyStartDate;

		private string _routeNameDisplay;

		private int _routeId;

		private int _routeTimeId;

		/// <summary>
		/// This is held as an int rather than a bool, so any integer is accepted; no mapping to
		/// true or false is defined here.
		/// </summary>
		private int _isSameDay;

		private string _pickUpName;

		private string _cityName;

		private int _branchId;

		private int _userId;

		/// <summary>
		/// PickupID is a string here, while the pickup IDs in PROP_SMS are ints. Moving a value
		/// between them needs a conversion such as int.Parse, which throws on null or on
		/// non-numeric text like "A1".
		/// </summary>
		private string _pickupId;

		private string _phoneNumber;

		public int CM_RouteCompanyID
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

		public int CM_SessionCompanyID
		{
			get
			{
				return _sessionCompanyId;
			}
			set
			{
				_sessionCompanyId = value;
			}
		}

		public DateTime JM_JourneyStartDate
		{
			get
			{
				return _journeyStartDate;
			}
			set
			{
				_journeyStartDate = value;
			}
		}

		public string RouteNameDisplay
		{
			get
			{
				return _routeNameDisplay;
			}
			set
			{
				_routeNameDisplay = value;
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

		public int PSI_IsSameDay
		{
			get
			{
				return _isSameDay;
			}
			set
			{
				_isSameDay = value;
			}
		}

		public string PickUpName
		{
			get
			{
				return _pickUpName;
			}
			set
			{
				_pickUpName = value;
			}
		}

		public string RTM_CityName
		{
			get
			{
				return _cityName;
			}
			set
			{
				_cityName = value;
			}
		}

		public int Branch_ID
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

		public int User_ID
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

		public string PickupID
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

		public string Phone_Number
		{
			get
			{
				return _phoneNumber;
			}
			set
			{
				_phoneNumber = value;
			}
		}

		public Prop_SubrouteSms()
		{
		}
	}
}
