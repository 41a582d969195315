/*
 * Defines the tenant record that the tenant page lists, filters and edits.
 */
using System;

namespace LanleRel.Client.Pages
{
    public partial class TenantManagement
    {
        public class Tenant
        {
            /// <summary>
            /// Each new Tenant gets a fresh Guid, which SaveTenant uses to find the list entry to
            /// replace.
            /// </summary>
            public Guid Id { get; set; } = Guid.NewGuid();
            public string Name { get; set; } = string.Empty;
            public string ContactPerson { get; set; } = string.Empty;
            public bool IsActive { get; set; } = true;
            public int EmployeeCount { get; set; }
        }
    }
}
