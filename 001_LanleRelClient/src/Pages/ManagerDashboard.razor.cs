namespace LanleRel.Client.Pages
{
    [global::Microsoft.AspNetCore.Components.Route("/manager-dashboard")]
    public class ManagerDashboard : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        /// <summary>
        /// Per-employee workload row. Utilization is stored as given; nothing here derives it from
        /// HoursBooked, and its scale is not fixed.
        /// </summary>
        public class EmployeeStat
        {
            public string Name { get; set; }
            public string Role { get; set; }
            public int ProjectCount { get; set; }
            public double HoursBooked { get; set; }
            public double Utilization { get; set; }
        }
    }
}
