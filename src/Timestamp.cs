using System;

namespace BriefClips {
	/// <summary>
	/// Methods used for converting timestamps
	/// </summary>
	public class Timestamp {
		/// <summary>
		/// Convert a date into a CCYYMMDDHHMMSSmmm string
		/// </summary>
		/// <param name="timestamp">Date time value to convert</param>
		/// <returns>Date as of length 17 string</returns>
		public static string CCYYMMDDHHMMSSMMM(DateTime timestamp) {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Fixed-width padding keeps the result at 17 digits for years 1 to 9999, so strings
			// sort in time order; e.g. 2024-03-05 07:08:09.042 gives "20240305070809042".
			sb.Append(timestamp.Year.ToString("d4"));
			sb.Append(timestamp.Month.ToString("d2"));
			sb.Append(timestamp.Day.ToString("d2"));
			sb.Append(timestamp.Hour.ToString("d2"));
			sb.Append(timestamp.Minute.ToString("d2"));
			sb.Append(timestamp.Second.ToString("d2"));
			sb.Append(timestamp.Millisecond.ToString("d3"));
			return sb.ToString();
		}

		/// <summary>
		/// Convert a CCYYMMDDHHMMSSmmm string into a date
		/// </summary>
		/// <param name="CCYYMMDDHHMMSSMMM">Date string length 17 characters</param>
		/// <returns>The date time</returns>
		public static DateTime datetimeFromCCYYMMDDHHMMSSMMM(string CCYYMMDDHHMMSSMMM) {
			// Expects at least 17 digit characters; a shorter string throws from Substring,
			// non-digits throw from Convert, and out-of-range fields throw from the DateTime
			// constructor. The Kind comes back Unspecified.
			DateTime dateTime =
				new DateTime(Convert.ToInt32(CCYYMMDDHHMMSSMMM.Substring(0, 4)), // Yr
					Convert.ToInt32(CCYYMMDDHHMMSSMMM.Substring(4, 2)), // Mon
					Convert.ToInt32(CCYYMMDDHHMMSSMMM.Substring(6, 2)), // Day
					Convert.ToInt32(CCYYMMDDHHMMSSMMM.Substring(8, 2)), // Hr
					Convert.ToInt32(CCYYMMDDHHMMSSMMM.Substring(10, 2)), // min
					Convert.ToInt32(CCYYMMDDHHMMSSMMM.Substring(12, 2)), // sec
					Convert.ToInt32(CCYYMMDDHHMMSSMMM.Substring(14, 3))); // millisec
			return dateTime;
		}

		/// <summary>
		/// Difference in milliseconds between 2 dates.
		/// </summary>
		/// <param name="StartTime">Starting time</param>
		/// <param name="EndTime">Ending time</param>
		/// <returns>Difference</returns>
		public static double TimeDiff(DateTime StartTime, DateTime EndTime) {
			// Negative when EndTime is earlier than StartTime; Kind is ignored, so mixing local
			// and UTC times skews the result.
			TimeSpan ts2 = EndTime.Subtract(StartTime);
			return ts2.TotalMilliseconds;
		}
	}
}
