namespace LanleRel.Shared.Models
{
    /// <summary>
    /// User record exchanged with the users API. The client only needs the Id, which names the
    /// record in the update and delete routes.
    /// </summary>
    public class User
    {
        public int Id { get; set; }
    }
}
