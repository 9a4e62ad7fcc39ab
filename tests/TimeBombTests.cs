using System;
using System.Reflection;
using Agilent.TMFramework.Connectivity;
using Xunit;

namespace TimeBombTests
{
	/// <summary>
	/// Every test reads TimeBomb's static state and some set it, so all stand in this one class, where none run at once.
	/// </summary>
	public class TimeBombTests
	{
		[Fact]
		public void ShippedStatusIsDisabledNeitherExpiredNorWarning()
		{
			Assert.False(TimeBomb.TimeBombEnabled);
			Assert.False(TimeBomb.HasExpired);
			Assert.False(TimeBomb.InWarningPeriod);
		}

		[Fact]
		public void ShippedTimingRunsToMidnightOf31December2050()
		{
			Assert.Equal(new DateTime(2050, 12, 31, 0, 0, 0), TimeBomb.ExpirationDate);
			Assert.Equal(TimeSpan.FromDays(14), TimeBomb.WarningInterval);
			TimeSpan left = TimeBomb.ExpirationDate - DateTime.Now;
			Assert.InRange(left - TimeBomb.TimeToExpiration, TimeSpan.Zero, TimeSpan.FromSeconds(1));
		}

		[Fact]
		public void ShippedMessageGivesWholeDaysLeft()
		{
			double days = Math.Round((TimeBomb.ExpirationDate - DateTime.Now).TotalDays);
			Assert.Equal("in " + days + " days", TimeBomb.SoftwareExpiresString);
		}

		[Theory]
		[InlineData(false, -1.0, false)]	// disabled: never, even past the date
		[InlineData(true, 13.0, true)]		// under 14 days left: warning
		[InlineData(true, 15.0, false)]		// further off: neither
		public void StatusBeforeExpiryFollowsSwitchAndDaysLeft(bool enabled, double daysLeft, bool warning)
		{
			With(enabled, daysLeft, () =>
			{
				Assert.False(TimeBomb.HasExpired);
				Assert.Equal(warning, TimeBomb.InWarningPeriod);
			});
		}

		[Fact]
		public void PastTheDateIsExpiredNotWarningWithNothingLeft()
		{
			With(true, -1.0, () =>
			{
				Assert.True(TimeBomb.HasExpired);
				Assert.False(TimeBomb.InWarningPeriod);
				Assert.Equal(TimeSpan.Zero, TimeBomb.TimeToExpiration);
				Assert.Equal("tomorrow", TimeBomb.SoftwareExpiresString);
			});
		}

		[Theory]
		[InlineData(0.4, "tomorrow")]
		[InlineData(1.25, "in 1 day")]
		[InlineData(1.6, "in 2 days")]
		public void MessageRoundsToWholeDays(double daysLeft, string message)
		{
			With(true, daysLeft, () => Assert.Equal(message, TimeBomb.SoftwareExpiresString));
		}

		/// <summary>
		/// Runs check with the time bomb enabled or not and dated daysLeft days from now, then puts both fields back.
		/// </summary>
		static void With(bool enabled, double daysLeft, Action check)
		{
			FieldInfo enabledField = typeof(TimeBomb).GetField("s_timeBombEnabled", BindingFlags.NonPublic | BindingFlags.Static);
			FieldInfo dateField = typeof(TimeBomb).GetField("s_expirationDate", BindingFlags.NonPublic | BindingFlags.Static);
			object shippedEnabled = enabledField.GetValue(null);
			object shippedDate = dateField.GetValue(null);
			try
			{
				enabledField.SetValue(null, enabled);
				dateField.SetValue(null, DateTime.Now.AddDays(daysLeft));
				check();
			}
			finally
			{
				enabledField.SetValue(null, shippedEnabled);
				dateField.SetValue(null, shippedDate);
			}
		}
	}
}
