using Microsoft.AspNetCore.Components;

namespace LanleRel.Client.Layout
{
    /// <summary>
    /// Navigation component; its links are defined in markup only.
    /// </summary>
    public partial class NavMenu : ComponentBase
    {
    }
}
