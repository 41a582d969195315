namespace LanleRel.Client.Layout
{
    /// <summary>
    /// Reconnection component with no members in this class.
    /// </summary>
    public class ReconnectModal : global::Microsoft.AspNetCore.Components.ComponentBase
    {
    }
}
