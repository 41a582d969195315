using LanleRel.Server.Components;
using MudBlazor.Services;
using UsersApi;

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
// The users backend is outside this repository; its stand-in answers api/users here.
app.MapUsersApi();

app.Run();
