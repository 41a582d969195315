/*
 * Maps the root URL to the Home component and nests three data shapes: a mutable item class and
 * two immutable records for days and bookings.
 */
using Microsoft.AspNetCore.Components;

namespace LanleRel.Client.Pages
{
    [Route("/")]
    public partial class Home : ComponentBase
    {
        public class DropItem
        {
            public string Project { get; set; }
            public string Task { get; set; }
            public double Hours { get; set; }
            public string Color { get; set; }
            public string Status { get; set; }
        }

        /// <summary>
        /// Records compare by value, so two DayInfo instances with equal fields count as equal.
        /// </summary>
        public record DayInfo(string Name, DateTime Date, bool IsToday);

        public record BookingPlaceholder(DateTime Date, string Project, string Task, double Hours, string ContactPerson);
    }
}
