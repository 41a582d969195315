using LanleRel.Server.Components;
using MudBlazor.Services;

var builder = WebApplication.CreateBuilder(args);
// Serves the client's and MudBlazor's files from the build output in every environment, not only in Development.
builder.WebHost.UseStaticWebAssets();

builder.Services.AddMudServices();
builder.Services.AddSingleton(TimeProvider.System);
builder.Services.AddRazorComponents()
    .AddInteractiveServerComponents()
    .AddInteractiveWebAssemblyComponents();

var app = builder.Build();

// Unknown addresses are rendered again as /not-found, so they show the NotFound page with 404.
app.UseStatusCodePagesWithReExecute("/not-found", createScopeForStatusCodePages: true);
app.UseAntiforgery();

app.MapStaticAssets();
app.MapRazorComponents<App>()
    .AddInteractiveServerRenderMode()
    .AddInteractiveWebAssemblyRenderMode()
    .AddAdditionalAssemblies(typeof(LanleRel.Client._Imports).Assembly);

app.Run();
