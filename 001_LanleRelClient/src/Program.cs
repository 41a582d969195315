namespace LanleRel.Client
{
    internal class Program
    {
        /// <summary>
        /// Entry point for the client; the body is empty, so starting the program sets up no
        /// services or components.
        /// </summary>
        static async Task Main(string[] args)
        {
        }
    }
}
