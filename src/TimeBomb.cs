using System;
using System.Globalization;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// This class is used to encapsulate 'time-bombed' logic.  Several actions are available & are described below.
	///	</summary>
	public sealed class TimeBomb
	{
		/// <summary>
		/// While false, HasExpired and InWarningPeriod always return false.
		/// </summary>
		static bool s_timeBombEnabled = false;
	    static string s_expirationDateString = "12/31/2050";
		static System.TimeSpan s_warningInterval = new System.TimeSpan(14, 0, 0, 0);  // days, hours, minutes, seconds
		/// <summary>
		/// Declared after s_expirationDateString because static initializers run in text order;
		/// placed earlier, Parse would get null. en-US fixes month/day order whatever the machine
		/// culture; the result is midnight local time, so expiry starts as the date begins.
		/// </summary>
		static System.DateTime s_expirationDate = System.DateTime.Parse(s_expirationDateString, new CultureInfo("en-US")); // Assume en-US is the basis

		private TimeBomb() {}


		/// <summary>
		/// Gets a boolean indicating whether or not time bomb functionality is enabled.
		/// </summary>
		public static bool TimeBombEnabled
		{
			get { return s_timeBombEnabled; }
		}


		/// <summary>
		/// Check to determine if the software should expire.
		/// Returns true if at or after the expiration date.
		/// </summary>
		/// <returns>A boolean indicating whether or not the expiration date has been reached.</returns>
		public static bool HasExpired
		{
			get
			{
				bool bHasExpired = false;
				if ( TimeBomb.TimeBombEnabled )
				{
					bHasExpired = (ExpirationDate <= System.DateTime.Now);
				}
				return bHasExpired;
			}
		}


		/// <summary>
		/// Check to determine if the end of the user interface activity will occur shortly at the end
		/// of the warning interval. Returns true if at or before the warning interval.
		/// </summary>
		/// <returns>A boolean indicating whether or not we are within the expiration warning period.</returns>
		public static bool InWarningPeriod
		{
			get 
			{
				bool inWarningPeriod = false;
				// Excluding expiry keeps the warning and expired states exclusive.
				if ( TimeBomb.TimeBombEnabled && !HasExpired )
				{
					inWarningPeriod = (TimeToExpiration < WarningInterval);
				}
				return inWarningPeriod;
			}
		}


		/// <summary>
		/// Gets the date when the software will expire.
		/// </summary>
		public static DateTime ExpirationDate
		{
			get { return s_expirationDate; }
		}

		
		/// <summary>
		/// Gets the length of time before the expiration date that will trigger the warning.
		/// </summary>
		public static TimeSpan WarningInterval
		{
			get { return s_warningInterval; }
		}


		/// <summary>
		/// Gets the time the software has left before it expires.
		/// </summary>
		public static TimeSpan TimeToExpiration
		{
			get 
			{
				TimeSpan timeToExpiration = new System.TimeSpan(0);
				System.DateTime now = System.DateTime.Now;
				// Clamped so the time left is never negative once expired.
				if ( now < ExpirationDate )
				{
					timeToExpiration = ExpirationDate - now;
				}
				return timeToExpiration;
			}
		}


		/// <summary>
		/// Gets a string description of the time before the software will expire.
		/// </summary>
		public static string SoftwareExpiresString
		{
			get 
			{
				// F0 rounds to whole days: 0.4 days shows "0" and reads "tomorrow", and 1.6 days
				// shows "2". After expiry the time left is zero, so this also reads "tomorrow".
				string expirationInDays = string.Format("{0:F0}", TimeBomb.TimeToExpiration.TotalDays);
				if (expirationInDays == "0")
				{
					expirationInDays =	"tomorrow";
				} 
				else if (expirationInDays == "1") 
				{
					expirationInDays =	"in " + expirationInDays + " day";
				}
				else 
				{
					expirationInDays =	"in " + expirationInDays + " days";
				}
				return expirationInDays;
			}
		}
	}
}
