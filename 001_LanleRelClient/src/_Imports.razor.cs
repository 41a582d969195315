namespace LanleRel.Client
{
    /// <summary>
    /// Holds shared using directives for razor files; it has no members or behaviour.
    /// </summary>
    public class _Imports
    {
    }
}
