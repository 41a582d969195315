using Bunit;
using LanleRel.Client.Layout;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor.Services;

namespace LanleRel.Tests;

/// <summary>
/// Renders a page inside MainLayout, as the router does, so its dialogs and snackbar messages
/// have the layout's MudBlazor providers. MudBlazor's own scripts are not run (loose JS interop).
/// The context is disposed asynchronously, because some MudBlazor services only allow that.
/// </summary>
public abstract class PageTests : IAsyncLifetime
{
    protected BunitContext Context { get; } = new();

    protected PageTests()
    {
        Context.JSInterop.Mode = JSRuntimeMode.Loose;
        Context.Services.AddMudServices();
        Context.Services.AddSingleton(TimeProvider.System);
    }

    protected IRenderedComponent<MainLayout> RenderPage<TPage>() where TPage : IComponent =>
        Context.Render<MainLayout>(p => p.Add(l => l.Body, b =>
        {
            b.OpenComponent<TPage>(0);
            b.CloseComponent();
        }));

    public Task InitializeAsync() => Task.CompletedTask;

    public Task DisposeAsync() => Context.DisposeAsync().AsTask();
}
