using System;
using SunsetSunrise;
using Xunit;

class Sun : sunset_sunrise
{
    public new double calculate(DateTime date, int set_rise, double offset) { return base.calculate(date, set_rise, offset); }
    public new string convert_to_hour(double time) { return base.convert_to_hour(time); }
}

public class RuleTests
{
    // Expected hours from NOAA's solar equations, worked for the same 90 degree zenith.
    [Theory]
    [InlineData(2026, 3, 1, 1, -157.8583, 21.3069, -10, 6.9219)]   // Honolulu sunrise: above 24 h before it is brought back
    [InlineData(2026, 6, 21, 0, 139.6917, 35.6895, 9, 18.9269)]    // Tokyo sunset: below 0 h before it is brought back
    [InlineData(2026, 12, 14, 0, 151.2093, -33.8688, 10, 18.9449)] // Sydney sunset: southern hemisphere
    public void CalculateIsWithinTwoMinutesOfNoaa(int year, int month, int day, int set_rise, double longitude, double latitude, double offset, double expected)
    {
        var sun = new Sun();
        sun.c_sunset_sunrise(longitude, latitude);
        Assert.InRange(sun.calculate(new DateTime(year, month, day), set_rise, offset), expected - 2 / 60.0, expected + 2 / 60.0);
    }

    [Theory]
    [InlineData(7.05, "7:03")]
    [InlineData(6.999, "6:59")]
    public void ConvertToHourPadsAndFloorsMinutes(double time, string expected)
    {
        Assert.Equal(expected, new Sun().convert_to_hour(time));
    }

    [Fact]
    public void IpToNumberDoesNotOverflowAbove127()
    {
        Assert.Equal(3362009625L, new Sun().ip_to_number("200.100.50.25"));
    }
}
