namespace LanleRel.Client.Pages
{
    [global::Microsoft.AspNetCore.Components.Route("/employee-management")]
    public class EmployeeManagement : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        /// <summary>
        /// Employee row model. DailyWorkHours is a double to allow part hours; Tenant holds a name,
        /// not an Id.
        /// </summary>
        public class Employee
        {
            public global::System.Guid Id { get; set; }
            public string Name { get; set; }
            public string Email { get; set; }
            public string Tenant { get; set; }
            public string Role { get; set; }
            public double DailyWorkHours { get; set; }
            public bool IsAadSynced { get; set; }
        }
    }
}
