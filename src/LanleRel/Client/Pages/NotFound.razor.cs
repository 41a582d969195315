using Microsoft.AspNetCore.Components;

namespace LanleRel.Client.Pages
{
    /// <summary>
    /// Sets MainLayout explicitly so this page keeps the shared layout even outside the router's
    /// default.
    /// </summary>
    [Layout(typeof(Layout.MainLayout))]
    [Route("/not-found")]
    public partial class NotFound : ComponentBase
    {
    }
}
