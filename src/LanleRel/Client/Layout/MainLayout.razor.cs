using Microsoft.AspNetCore.Components;

namespace LanleRel.Client.Layout
{
    /// <summary>
    /// Shared page shell inheriting LayoutComponentBase, which renders the page through Body.
    /// </summary>
    public partial class MainLayout : LayoutComponentBase
    {
    }
}
