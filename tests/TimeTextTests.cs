/*
 * Checks both time formatters on new instances: the stats text leaves out zero units but keeps the
 * trailing space, and the game clock pads minutes and seconds to two digits. All tests share one
 * game and PlayerPrefs, so parallel test runs are off for the whole assembly.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TimeTextTests
{
	[Theory]
	[InlineData(3723, "1h 2m 3s")]
	[InlineData(3600, "1h ")]
	[InlineData(120, "2m ")]
	[InlineData(59, "59s")]
	public void StatsShowTimePlayedInHoursMinutesAndSeconds(int seconds, string text)
	{
		Assert.Equal(text, new mainMenu().formatTime(seconds));
	}

	[Theory]
	[InlineData(240, "04:00")]
	[InlineData(605, "10:05")]
	[InlineData(9, "00:09")]
	public void TimeTrialClockShowsMinutesAndSecondsWithLeadingZeros(int seconds, string text)
	{
		Assert.Equal(text, new ballScript().convertTime(seconds));
	}
}
