using System;
using System.Diagnostics;
using Xunit;

// Requests the page served at http://127.0.0.1:8080/ from a loopback address that tests/rows.sql places.
public class PageTests
{
    static string Page(string from)
    {
        var curl = Process.Start(new ProcessStartInfo("curl", "-s --interface " + from + " http://127.0.0.1:8080/") { RedirectStandardOutput = true, UseShellExecute = false });
        string html = curl.StandardOutput.ReadToEnd();
        curl.WaitForExit();
        return html;
    }

    [Fact]
    public void ShowsTodaysSunriseAndSunsetOfTheVisitorsRow()
    {
        // 127.0.0.1: NP, latitude 27.7172, longitude 85.324, +05:45
        var sun = new Sun();
        sun.c_sunset_sunrise(85.324, 27.7172);
        DateTime today = DateTime.UtcNow.AddHours(5.75);
        string html = Page("127.0.0.1");
        Assert.Contains("Country: NP", html);
        Assert.Contains("Sunrise: " + sun.convert_to_hour(sun.calculate(today, 1, 5.75)) + "<", html);
        Assert.Contains("Sunset: " + sun.convert_to_hour(sun.calculate(today, 0, 5.75)) + "<", html);
    }

    [Fact]
    public void WhereTheSunNeverCrossesTheHorizonShowsTheWarningAndNoTime()
    {
        // 127.0.0.2: the South Pole, in polar day or night on every day of the year
        string html = Page("127.0.0.2");
        Assert.Contains("Country: AQ", html);
        Assert.Matches("Sun never (rises|sets) on this day", html);
        Assert.DoesNotContain("Sunrise:", html);
        Assert.DoesNotContain("Sunset:", html);
    }
}
