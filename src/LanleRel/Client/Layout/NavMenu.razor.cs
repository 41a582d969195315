namespace LanleRel.Client.Layout
{
    /// <summary>
    /// Navigation component; its links are defined in markup only.
    /// </summary>
    public partial class NavMenu : global::Microsoft.AspNetCore.Components.ComponentBase
    {
    }
}
