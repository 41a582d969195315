using Microsoft.AspNetCore.Components;

namespace LanleRel.Client
{
    /// <summary>
    /// Router component; its routing markup lives in the paired razor file, not here.
    /// </summary>
    public partial class Routes : ComponentBase
    {
    }
}
