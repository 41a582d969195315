namespace LanleRel.Client
{
    /// <summary>
    /// Holds shared using directives for razor files; it has no members or behaviour.
    /// </summary>
    public partial class _Imports
    {
    }
}
