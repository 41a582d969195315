/*
 * Renders a team dashboard page whose whole output is built in code through BuildRenderTree rather
 * than Razor markup. BuildRenderTree lays out a container holding a header, four KPI cards, two
 * chart cards and an employee data grid. It passes RenderFragment factories (KpiCard,
 * ValueWithIcon, ChartCard, SectionTitle) and render methods down as child content. Static helpers
 * use only their arguments, while the chart and table methods read the component's chart arrays
 * and the _employees list. Every figure shown is a literal or a field initializer, so nothing is
 * loaded or computed from other data at runtime.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace LanleRel.Client.Pages
{
    /// <summary>
    /// Makes the component routable at /manager-dashboard; with no markup, everything the page
    /// shows comes from the BuildRenderTree override below.
    /// </summary>
    [Route("/manager-dashboard")]
    public class ManagerDashboard : ComponentBase
    {
        /// <summary>
        /// Row model for the employee grid; each property feeds one column in
        /// RenderEmployeeColumns, and the avatar cell takes the first character of Name.
        /// </summary>
        public class EmployeeStat
        {
            public string Name { get; set; } = string.Empty;
            public string Role { get; set; } = string.Empty;
            public int ProjectCount { get; set; }
            public double HoursBooked { get; set; }
            /// <summary>
            /// Held as a percentage that may exceed 100 (one sample row holds 110);
            /// GetUtilizationColor classifies it and the progress bar receives it unchanged.
            /// </summary>
            public double Utilization { get; set; }
        }

        /// <summary>
        /// Passed directly as the data grid's Items; the KPI cards are literal strings not computed
        /// from this list, so editing rows changes only the table.
        /// </summary>
        private List<EmployeeStat> _employees = new()
        {
            new() { Name = "Marc Mustermann", Role = "Entwickler", ProjectCount = 3, HoursBooked = 160, Utilization = 100 },
            new() { Name = "Anna Schmidt", Role = "Projektleiterin", ProjectCount = 5, HoursBooked = 145, Utilization = 90 },
            new() { Name = "John Doe", Role = "Entwickler", ProjectCount = 4, HoursBooked = 175, Utilization = 110 },
            new() { Name = "Maria Mayer", Role = "Testerin", ProjectCount = 2, HoursBooked = 150, Utilization = 95 },
            new() { Name = "Peter Parker", Role = "Designer", ProjectCount = 2, HoursBooked = 80, Utilization = 50 },
        };

        /// <summary>
        /// Three bands with strict comparisons: 110 gives Warning, 50 gives Error, and the boundary
        /// values 105 and 75 both fall through to Success.
        /// </summary>
        private Color GetUtilizationColor(double utilization)
        {
            if (utilization > 105) return Color.Warning;
            if (utilization < 75) return Color.Error;
            return Color.Success;
        }

        /// <summary>
        /// One label per bar position; every series in _barSeries holds five values, so adding a
        /// week means extending this array and each Data array together.
        /// </summary>
        private string[] _xAxisLabels = { "KW 08", "KW 09", "KW 10", "KW 11", "KW 12" };

        private List<ChartSeries<double>> _barSeries = new()
        {
            new() { Name = "Kundenaufträge", Data = new double[] { 300, 320, 280, 350, 400 } },
            new() { Name = "Intern", Data = new double[] { 60, 40, 50, 30, 20 } },
            new() { Name = "Gleitzeit / Urlaub", Data = new double[] { 40, 50, 60, 45, 30 } }
        };

        /// <summary>
        /// Slices match _donutLabels by index; the three values sum to 100, so each slice's share
        /// of the ring equals its value in percent.
        /// </summary>
        private double[] _donutData = { 65, 15, 20 };
        private string[] _donutLabels = { "Kundenaufträge", "Intern", "Gleitzeit / Urlaub" };

        /// <summary>
        /// Sequence numbers are literal constants fixed per call site so the renderer's diff can
        /// pair frames across renders; computing or reusing them would make it match the wrong
        /// frames.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Team-Dashboard | CalriNia")));
            builder.CloseComponent();

            builder.OpenComponent<MudContainer>(3);
            builder.AddComponentParameter(4, "MaxWidth", MaxWidth.ExtraLarge);
            builder.AddComponentParameter(5, "Class", "mt-8");
            // Each nested RenderFragment lambda receives its own builder, which is why content
            // goes to the lambda parameter (container, grid) and not the outer builder.
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(container =>
            {
                container.AddContent(7, (RenderFragment)RenderHeader);
                container.OpenComponent<MudGrid>(8);
                container.AddAttribute(9, "ChildContent", (RenderFragment)(grid =>
                {
                    // At md width each KPI card takes 3 of 12 columns, so the four fill one row;
                    // at sm they take 6, two per row. The trailing space in "850 " separates the
                    // number from the small unit.
                    grid.AddContent(10, KpiCard("primary", "Team-Stunden (Aktueller Monat)", ValueWithIcon("850 ", "h", Icons.Material.Filled.People, Color.Primary)));
                    grid.AddContent(11, KpiCard("success", "Auslastung (Durchschnitt)", RenderUtilizationSummary));
                    // A null unit makes ValueText skip the small unit element, so only the number
                    // renders.
                    grid.AddContent(12, KpiCard("info", "Aktive Auftragsprojekte", ValueWithIcon("14", null, Icons.Material.Filled.Domain, Color.Info)));
                    grid.AddContent(13, KpiCard("warning", "Überstundenkonto gesamt", ValueWithIcon("185 ", "h", Icons.Material.Filled.Warning, Color.Warning)));
                    // The chart cards use 8 and 4 medium columns, summing to 12 so they sit side
                    // by side; the chart methods are instance methods, so they read the
                    // component's fields when rendered.
                    grid.AddContent(14, ChartCard(8, "Gebuchte Stunden der letzten 5 Wochen", "flex-grow-1", RenderBarChart));
                    grid.AddContent(15, ChartCard(4, "Projektverteilung gesamt", "flex-grow-1 d-flex justify-center align-center", RenderDonutChart));
                    // RenderEmployeeTable opens its own full-width MudItem, so it is added
                    // directly instead of through a card helper.
                    grid.AddContent(16, (RenderFragment)RenderEmployeeTable);
                }));
                container.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Static because it uses only literals; the flex classes place the title at the left and
        /// the export button at the right of one row.
        /// </summary>
        private static void RenderHeader(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex justify-space-between align-center mb-6");
            builder.OpenComponent<MudText>(2);
            builder.AddComponentParameter(3, "Typo", Typo.h4);
            builder.AddComponentParameter(4, "Class", "fw-bold");
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(text => text.AddContent(6, "Team-Dashboard")));
            builder.CloseComponent();
            builder.OpenComponent<MudButton>(7);
            builder.AddComponentParameter(8, "Variant", Variant.Outlined);
            builder.AddComponentParameter(9, "Color", Color.Primary);
            builder.AddComponentParameter(10, "StartIcon", Icons.Material.Filled.FileDownload);
            builder.AddAttribute(11, "ChildContent", (RenderFragment)(button => button.AddContent(12, "Als PDF exportieren")));
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Returns a RenderFragment instead of rendering at once, so title and body are captured
        /// and emitted when the grid renders. borderColor names a palette entry: "success" yields
        /// border-left: 6px solid var(--mud-palette-success).
        /// </summary>
        private static RenderFragment KpiCard(string borderColor, string title, RenderFragment body) => builder =>
        {
            builder.OpenComponent<MudItem>(0);
            builder.AddComponentParameter(1, "xs", 12);
            builder.AddComponentParameter(2, "sm", 6);
            builder.AddComponentParameter(3, "md", 3);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudPaper>(5);
                item.AddComponentParameter(6, "Elevation", 2);
                item.AddComponentParameter(7, "Class", "pa-4");
                item.AddComponentParameter(8, "Style", $"height: 120px; border-left: 6px solid var(--mud-palette-{borderColor});");
                item.AddAttribute(9, "ChildContent", (RenderFragment)(paper =>
                {
                    paper.OpenComponent<MudText>(10);
                    paper.AddComponentParameter(11, "Typo", Typo.subtitle2);
                    paper.AddComponentParameter(12, "Color", Color.Secondary);
                    paper.AddAttribute(13, "ChildContent", (RenderFragment)(text => text.AddContent(14, title)));
                    paper.CloseComponent();
                    paper.AddContent(15, body);
                }));
                item.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Renders value as text and, when unit is non-null, appends it in a 1rem small element;
        /// ("92 ", "%") gives 92 followed by a smaller %.
        /// </summary>
        private static RenderFragment ValueText(string value, string? unit) => builder =>
        {
            builder.OpenComponent<MudText>(0);
            builder.AddComponentParameter(1, "Typo", Typo.h3);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(text =>
            {
                text.AddContent(3, value);
                // The markup frame keeps sequence 4 whether or not it is emitted, so the diff can
                // tell the frame was added or removed.
                if (unit != null)
                {
                    text.AddMarkupContent(4, $"<small style=\"font-size: 1rem\">{unit}</small>");
                }
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Puts the ValueText number and a large icon in one flex row, aligned at the bottom, with
        /// the icon pushed to the right edge.
        /// </summary>
        private static RenderFragment ValueWithIcon(string value, string? unit, string icon, Color color) => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex align-end justify-space-between mt-2");
            builder.AddContent(2, ValueText(value, unit));
            builder.OpenComponent<MudIcon>(3);
            builder.AddComponentParameter(4, "Icon", icon);
            builder.AddComponentParameter(5, "Color", color);
            builder.AddComponentParameter(6, "Size", Size.Large);
            builder.CloseComponent();
            builder.CloseElement();
        };

        /// <summary>
        /// Body of the utilization KPI card; the 92 in the text and the 92d bar value are separate
        /// literals, so changing one leaves the other as it is.
        /// </summary>
        private static void RenderUtilizationSummary(RenderTreeBuilder builder)
        {
            builder.AddContent(0, ValueText("92 ", "%"));
            builder.OpenComponent<MudProgressLinear>(1);
            builder.AddComponentParameter(2, "Color", Color.Success);
            builder.AddComponentParameter(3, "Value", 92d);
            builder.AddComponentParameter(4, "Class", "mt-2");
            builder.CloseComponent();
        }

        /// <summary>
        /// Shared h6 heading for both chart cards and the employee table so their titles match.
        /// </summary>
        private static RenderFragment SectionTitle(string title) => builder =>
        {
            builder.OpenComponent<MudText>(0);
            builder.AddComponentParameter(1, "Typo", Typo.h6);
            builder.AddComponentParameter(2, "Class", "mb-4");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(text => text.AddContent(4, title)));
            builder.CloseComponent();
        };

        /// <summary>
        /// mediumColumns sets the card's md width; chartClass goes on a wrapper div around chart,
        /// so the bar's flex-grow-1 or the donut's centring classes act on the space left under the
        /// title in the 400px column-flex paper.
        /// </summary>
        private static RenderFragment ChartCard(int mediumColumns, string title, string chartClass, RenderFragment chart) => builder =>
        {
            builder.OpenComponent<MudItem>(0);
            builder.AddComponentParameter(1, "xs", 12);
            builder.AddComponentParameter(2, "md", mediumColumns);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudPaper>(4);
                item.AddComponentParameter(5, "Elevation", 2);
                item.AddComponentParameter(6, "Class", "pa-6");
                item.AddComponentParameter(7, "Style", "height: 400px; display: flex; flex-direction: column;");
                item.AddAttribute(8, "ChildContent", (RenderFragment)(paper =>
                {
                    paper.AddContent(9, SectionTitle(title));
                    paper.OpenElement(10, "div");
                    paper.AddAttribute(11, "class", chartClass);
                    paper.AddContent(12, chart);
                    paper.CloseElement();
                }));
                item.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Binds the _barSeries and _xAxisLabels fields; width follows the container while the
        /// fixed 280px height stays within the 400px card.
        /// </summary>
        private void RenderBarChart(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudChart<double>>(0);
            builder.AddComponentParameter(1, "ChartType", ChartType.Bar);
            builder.AddComponentParameter(2, "ChartSeries", _barSeries);
            builder.AddComponentParameter(3, "ChartLabels", _xAxisLabels);
            builder.AddComponentParameter(4, "Width", "100%");
            builder.AddComponentParameter(5, "Height", "280px");
            builder.CloseComponent();
        }

        private void RenderDonutChart(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudChart<double>>(0);
            builder.AddComponentParameter(1, "ChartType", ChartType.Donut);
            // The chart takes a list of series, so the flat _donutData array is wrapped in one
            // unnamed series; the list is built anew on each render.
            builder.AddComponentParameter(2, "ChartSeries", new List<ChartSeries<double>> { new() { Data = _donutData } });
            builder.AddComponentParameter(3, "ChartLabels", _donutLabels);
            builder.AddComponentParameter(4, "Width", "200px");
            builder.AddComponentParameter(5, "Height", "200px");
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds the full-width card around the data grid; the grid's columns come from
        /// RenderEmployeeColumns, handed over as a RenderFragment in the Columns attribute.
        /// </summary>
        private void RenderEmployeeTable(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudItem>(0);
            builder.AddComponentParameter(1, "xs", 12);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudPaper>(3);
                item.AddComponentParameter(4, "Elevation", 2);
                item.AddComponentParameter(5, "Class", "pa-6 mt-2");
                item.AddAttribute(6, "ChildContent", (RenderFragment)(paper =>
                {
                    paper.AddContent(7, SectionTitle("Performance der Mitarbeiter im aktuellen Monat"));
                    // MudDataGrid needs its generic type fixed in OpenComponent.
                    paper.OpenComponent<MudDataGrid<EmployeeStat>>(8);
                    // Rows come from _employees and appear in list order unless the user sorts by
                    // a column.
                    paper.AddComponentParameter(9, "Items", _employees);
                    paper.AddComponentParameter(10, "Hover", true);
                    paper.AddComponentParameter(11, "Bordered", false);
                    paper.AddComponentParameter(12, "Striped", true);
                    paper.AddComponentParameter(13, "Dense", true);
                    paper.AddComponentParameter(14, "Elevation", 0);
                    paper.AddAttribute(15, "Columns", (RenderFragment)RenderEmployeeColumns);
                    paper.CloseComponent();
                }));
                item.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Defines the columns in display order. Template columns render custom cells and carry an
        /// explicit SortBy key; property columns get their value from an expression the grid reads
        /// to show and sort it.
        /// </summary>
        private void RenderEmployeeColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TemplateColumn<EmployeeStat>>(0);
            builder.AddComponentParameter(1, "Title", "Mitarbeiter");
            builder.AddComponentParameter(2, "SortBy", new Func<EmployeeStat, object>(x => x.Name));
            builder.AddAttribute(3, "CellTemplate", (RenderFragment<CellContext<EmployeeStat>>)(context => cell =>
            {
                cell.OpenElement(4, "div");
                cell.AddAttribute(5, "class", "d-flex align-center");
                cell.OpenComponent<MudAvatar>(6);
                cell.AddComponentParameter(7, "Size", Size.Small);
                cell.AddComponentParameter(8, "Color", Color.Primary);
                cell.AddComponentParameter(9, "Class", "mr-3");
                // Substring(0, 1) takes the first character of Name as the avatar letter, so every
                // name must be at least one character long.
                cell.AddAttribute(10, "ChildContent", (RenderFragment)(avatar => avatar.AddContent(11, context.Item.Name.Substring(0, 1))));
                cell.CloseComponent();
                cell.OpenComponent<MudText>(12);
                cell.AddComponentParameter(13, "Typo", Typo.body2);
                cell.AddAttribute(14, "ChildContent", (RenderFragment)(text =>
                {
                    text.OpenElement(15, "b");
                    text.AddContent(16, context.Item.Name);
                    text.CloseElement();
                }));
                cell.CloseComponent();
                cell.CloseElement();
            }));
            builder.CloseComponent();

            builder.OpenComponent<PropertyColumn<EmployeeStat, string>>(17);
            builder.AddComponentParameter(18, "Property", (Expression<Func<EmployeeStat, string>>)(x => x.Role));
            builder.AddComponentParameter(19, "Title", "Rolle");
            builder.CloseComponent();

            builder.OpenComponent<PropertyColumn<EmployeeStat, int>>(20);
            builder.AddComponentParameter(21, "Property", (Expression<Func<EmployeeStat, int>>)(x => x.ProjectCount));
            builder.AddComponentParameter(22, "Title", "Aktive Projekte");
            builder.CloseComponent();

            builder.OpenComponent<TemplateColumn<EmployeeStat>>(23);
            builder.AddComponentParameter(24, "Title", "Stunden (Monat)");
            // Sorting uses the raw HoursBooked double, while the cell shows it in bold followed by
            // a small secondary "h".
            builder.AddComponentParameter(25, "SortBy", new Func<EmployeeStat, object>(x => x.HoursBooked));
            builder.AddAttribute(26, "CellTemplate", (RenderFragment<CellContext<EmployeeStat>>)(context => cell =>
            {
                cell.OpenComponent<MudText>(27);
                cell.AddComponentParameter(28, "Typo", Typo.body2);
                cell.AddAttribute(29, "ChildContent", (RenderFragment)(text =>
                {
                    text.OpenElement(30, "b");
                    // AddContent with a double formats it through ToString under the current
                    // culture, so 160 renders as 160 and a fraction would use that culture's
                    // decimal separator.
                    text.AddContent(31, context.Item.HoursBooked);
                    text.CloseElement();
                    text.AddContent(32, " ");
                    text.AddMarkupContent(33, "<small class=\"mud-text-secondary ml-1\">h</small>");
                }));
                cell.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<TemplateColumn<EmployeeStat>>(34);
            builder.AddComponentParameter(35, "Title", "Auslastung");
            builder.AddComponentParameter(36, "SortBy", new Func<EmployeeStat, object>(x => x.Utilization));
            builder.AddAttribute(37, "CellTemplate", (RenderFragment<CellContext<EmployeeStat>>)(context => cell =>
            {
                // The color is computed once per cell and used for both the bar and the text so
                // they agree; 110 makes both Warning and 50 makes both Error.
                var color = GetUtilizationColor(context.Item.Utilization);
                cell.OpenElement(38, "div");
                cell.AddAttribute(39, "class", "d-flex align-center");
                cell.OpenComponent<MudProgressLinear>(40);
                cell.AddComponentParameter(41, "Color", color);
                // The raw percentage goes to the bar unchanged, including values above 100 such as
                // 110.
                cell.AddComponentParameter(42, "Value", context.Item.Utilization);
                cell.AddComponentParameter(43, "Class", "mr-2");
                cell.AddComponentParameter(44, "Style", "width: 100px; min-width: 60px;");
                cell.CloseComponent();
                cell.OpenComponent<MudText>(45);
                cell.AddComponentParameter(46, "Typo", Typo.button);
                cell.AddComponentParameter(47, "Color", color);
                cell.AddAttribute(48, "ChildContent", (RenderFragment)(text =>
                {
                    text.OpenElement(49, "b");
                    // Number and "%" are two content frames inside the same bold element, so 95
                    // renders as a bold 95%.
                    text.AddContent(50, context.Item.Utilization);
                    text.AddContent(51, "%");
                    text.CloseElement();
                }));
                cell.CloseComponent();
                cell.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
