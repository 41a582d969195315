using LanleRel.Client.Services;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using MudBlazor.Services;

namespace LanleRel.Client
{
    internal class Program
    {
        /// <summary>
        /// Entry point of the WebAssembly side. The HttpClient points at the host's address, so
        /// UserApiService reaches api/users on the server that delivered the app.
        /// </summary>
        static async Task Main(string[] args)
        {
            var builder = WebAssemblyHostBuilder.CreateDefault(args);
            builder.Services.AddMudServices();
            builder.Services.AddSingleton(TimeProvider.System);
            builder.Services.AddScoped(_ => new HttpClient { BaseAddress = new Uri(builder.HostEnvironment.BaseAddress) });
            builder.Services.AddScoped<UserApiService>();
            await builder.Build().RunAsync();
        }
    }
}
