namespace LanleRel.Client.Pages
{
    /// <summary>
    /// Sets MainLayout explicitly so this page keeps the shared layout even outside the router's
    /// default.
    /// </summary>
    [global::Microsoft.AspNetCore.Components.Layout(typeof(global::LanleRel.Client.Layout.MainLayout))]
    [global::Microsoft.AspNetCore.Components.Route("/not-found")]
    public partial class NotFound : global::Microsoft.AspNetCore.Components.ComponentBase
    {
    }
}
