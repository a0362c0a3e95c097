/*
 * Holds two enum selections and three city IDs for a search, as plain settable values that start
 * at zero.
 */
using TelsaRio.Class;

namespace TelsaRio.Class.Properties
{
	public class SearchData
	{
		private AppShared.Main_SubRoute_DepartFrom _filterType;

		private AppShared.RouteType _routeType;

		private int _fromCityId;

		private int _toCityId;

		private int _departFromCityId;

		public AppShared.Main_SubRoute_DepartFrom FilterType
		{
			get
			{
				return _filterType;
			}
			set
			{
				_filterType = value;
			}
		}

		public AppShared.RouteType RouteType
		{
			get
			{
				return _routeType;
			}
			set
			{
				_routeType = value;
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

		public int DepartFromCityID
		{
			get
			{
				return _departFromCityId;
			}
			set
			{
				_departFromCityId = value;
			}
		}

		/// <summary>
		/// Resets every field to its type's zero value. Both enums get default(T), the member with
		/// underlying value 0, and all three city IDs get 0, so callers read 0 until an ID is set.
		/// </summary>
		public SearchData()
		{
			_routeType = default(AppShared.RouteType);
			_filterType = default(AppShared.Main_SubRoute_DepartFrom);
			_fromCityId = 0;
			_toCityId = 0;
			_departFromCityId = 0;
		}
	}
}
