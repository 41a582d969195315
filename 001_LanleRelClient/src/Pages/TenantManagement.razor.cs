namespace LanleRel.Client.Pages
{
    [global::Microsoft.AspNetCore.Components.Route("/tenant-management")]
    public class TenantManagement : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        /// <summary>
        /// Row model for the tenant table. EmployeeCount is a plain settable number with no link to
        /// any employee list.
        /// </summary>
        public class Tenant
        {
            public global::System.Guid Id { get; set; }
            public string Name { get; set; }
            public string ContactPerson { get; set; }
            public bool IsActive { get; set; }
            public int EmployeeCount { get; set; }
        }
    }
}
