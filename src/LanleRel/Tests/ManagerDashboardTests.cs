using Bunit;
using LanleRel.Client.Pages;

namespace LanleRel.Tests;

public class ManagerDashboardTests : PageTests
{
    /// <summary>
    /// The page's data holds 110 (over), 50 (under) and 100 (on target); the bar and the number
    /// of a row share one colour.
    /// </summary>
    [Fact]
    public void RendersChartsAndEmployeeRowsWithUtilizationColours()
    {
        var cut = RenderPage<ManagerDashboard>();

        var rows = cut.FindAll(".mud-table-body tr");
        Assert.Equal(5, rows.Count);
        var colours = rows.ToDictionary(
            r => r.QuerySelector("td[data-label='Auslastung']")!.TextContent.Trim(),
            r => (Bar: r.QuerySelector(".mud-progress-linear")!.ClassList.Single(c => c.StartsWith("mud-progress-linear-color-"))[26..],
                  Number: r.QuerySelector("td[data-label='Auslastung'] .mud-typography")!.ClassList.Single(c => c.EndsWith("-text"))[4..^5]));

        Assert.Equal(("warning", "warning"), colours["110%"]);
        Assert.Equal(("error", "error"), colours["50%"]);
        Assert.Equal(("success", "success"), colours["100%"]);

        // Both charts get their labels: the bar chart its weeks, the donut one legend entry a slice.
        Assert.Contains("KW 12", cut.Find(".mud-charts-xaxis").TextContent);
        Assert.NotNull(cut.Find(".mud-chart-donut"));
        Assert.All(cut.FindAll(".mud-chart-legend"), legend => Assert.Contains("Gleitzeit / Urlaub", legend.TextContent));
    }
}
