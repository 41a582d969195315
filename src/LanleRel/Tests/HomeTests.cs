/*
 * Renders the week view on a fixed date and reads each weekday panel: its heading, date caption,
 * booking cards, summed hours and the today marker.
 */
using Bunit;
using LanleRel.Client.Pages;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Time.Testing;

namespace LanleRel.Tests;

public class HomeTests : PageTests
{
    private IRenderedComponent<LanleRel.Client.Layout.MainLayout> RenderOn(string date)
    {
        // This is registered after the base class's system clock, so the page resolves this fixed
        // clock, set to 10:00 UTC on the given day.
        Context.Services.AddSingleton<TimeProvider>(new FakeTimeProvider(DateTimeOffset.Parse(date + "T10:00:00Z")));
        return RenderPage<Home>();
    }

    private static List<AngleSharp.Dom.IElement> Days(IRenderedComponent<LanleRel.Client.Layout.MainLayout> cut) =>
        cut.FindAll("div[style*='grid-template-columns'] > .mud-paper").ToList();

    [Fact]
    public void ShowsTheWeekWithEachBookingAsCardUnderItsDay()
    {
        // 2026-12-09 is a Wednesday, so the week runs from Monday 07.12. to Friday 11.12. The
        // hours 7.5, 8, 8, 1.5 and 0 belong to 2, 1, 3, 1 and 0 cards, and the empty Friday shows
        // its notice.
        var cut = RenderOn("2026-12-09");

        var days = Days(cut);
        Assert.Equal(new[] { "Montag", "Dienstag", "Mittwoch", "Donnerstag", "Freitag" },
            days.Select(d => d.QuerySelector(".mud-typography-h6")!.TextContent));
        Assert.Equal(new[] { "07.12.2026", "08.12.2026", "09.12.2026", "10.12.2026", "11.12.2026" },
            days.Select(d => d.QuerySelector(".mud-typography-caption")!.TextContent));

        var cards = days.Select(d => d.QuerySelectorAll(".mud-paper").ToList()).ToList();
        Assert.Equal(new[] { 2, 1, 3, 1, 0 }, cards.Select(c => c.Count));
        Assert.Equal(new[] { 7.5, 8, 8, 1.5, 0 }, days.Select(d => double.Parse(d.QuerySelector("p > b")!.TextContent, System.Globalization.CultureInfo.CurrentCulture)));
        Assert.Contains("Keine Buchungen", days[4].TextContent);

        Assert.Contains("API-Anbindung", cards[1][0].TextContent);
        Assert.Contains("Gebucht", cards[2][2].TextContent);
        Assert.Contains("Geplant", cards[3][0].TextContent);
        Assert.Contains("var(--mud-palette-info)", cards[3][0].GetAttribute("style"));
    }

    /// <summary>
    /// A Monday shows its own week with index 0 marked, while Sunday 13.12. still shows the week
    /// from 07.12. and marks no day.
    /// </summary>
    [Theory]
    [InlineData("2026-12-14", "14.12.2026", 0)]
    [InlineData("2026-12-13", "07.12.2026", -1)]
    public void MarksOnlyTodayAndNoDayAtTheWeekend(string today, string monday, int markedDay)
    {
        var days = Days(RenderOn(today));

        Assert.Equal(monday, days[0].QuerySelector(".mud-typography-caption")!.TextContent);
        var marked = days.Select((d, i) => (d, i)).Where(x => x.d.TextContent.Contains("Heute")).Select(x => x.i);
        Assert.Equal(markedDay < 0 ? Array.Empty<int>() : new[] { markedDay }, marked);
    }
}
