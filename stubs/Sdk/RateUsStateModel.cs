// Stand-in for the TabTale SDK's TabTale.RateUsStateModel: what the rate-us service remembers, kept in PlayerPrefs; each setter saves.
using System;
using System.Globalization;

namespace TabTale
{
	public class RateUsStateModel : StateModel<RateUsStateData>
	{
		/// <summary>
		/// When the rate-us dialog was last shown; DateTime.MinValue when never.
		/// </summary>
		public DateTime LastDisplayed
		{
			get
			{
				DateTime value;
				if (string.IsNullOrEmpty(_data.lastDisplayed) || !DateTime.TryParse(_data.lastDisplayed, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value))
				{
					return DateTime.MinValue;
				}
				return value;
			}
			set
			{
				_data.lastDisplayed = value.ToString("o", CultureInfo.InvariantCulture);
				Save();
			}
		}

		/// <summary>
		/// The app version the service last reset the points for; empty before the first time.
		/// </summary>
		public string LastUpdateVersion
		{
			get { return _data.lastUpdateVersion ?? string.Empty; }
			set
			{
				_data.lastUpdateVersion = value;
				Save();
			}
		}

		public bool NeverShow
		{
			get { return _data.neverShow; }
			set
			{
				_data.neverShow = value;
				Save();
			}
		}

		public int SatisfactionPoints
		{
			get { return _data.satisfactionPoints; }
			set
			{
				_data.satisfactionPoints = value;
				Save();
			}
		}
	}

	/// <summary>
	/// The saved fields of RateUsStateModel.
	/// </summary>
	public class RateUsStateData
	{
		public string lastDisplayed = string.Empty;
		public string lastUpdateVersion = string.Empty;
		public bool neverShow;
		public int satisfactionPoints;

		public string GetStateName()
		{
			return "rateUsState";
		}
	}
}
