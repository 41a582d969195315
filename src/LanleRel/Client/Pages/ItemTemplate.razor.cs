using Microsoft.AspNetCore.Components;

namespace LanleRel.Client.Pages
{
    /// <summary>
    /// Component with no route attribute, so it can only be placed inside another component.
    /// </summary>
    public partial class ItemTemplate : ComponentBase
    {
    }
}
