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

    // Each element is found and triggered in one step on the renderer, so that a re-render in
    // between (MudBlazor re-renders its inputs on its own) cannot drop the event handler.
    protected static void Click(IRenderedComponent<MainLayout> cut, string text) =>
        cut.InvokeAsync(() => cut.FindAll("button").First(b => b.TextContent.Trim() == text).Click()).Wait();

    protected static void EditRow(IRenderedComponent<MainLayout> cut, int row) =>
        cut.InvokeAsync(() => cut.FindAll(".mud-table-body tr")[row].QuerySelector("button")!.Click()).Wait();

    /// <summary>Fields with Immediate take the text on input, the others on change.</summary>
    protected static void Enter(IRenderedComponent<MainLayout> cut, int field, string value) =>
        cut.InvokeAsync(() =>
        {
            var input = cut.FindAll(".mud-dialog input")[field];
            if (input.HasAttribute("blazor:onchange")) input.Change(value); else input.Input(value);
        }).Wait();

    protected static void Search(IRenderedComponent<MainLayout> cut, string text) =>
        cut.InvokeAsync(() => cut.Find(".mud-table-toolbar input").Input(text)).Wait();

    protected static List<string> Rows(IRenderedComponent<MainLayout> cut) =>
        cut.FindAll(".mud-table-body tr").Select(r => string.Join("|", r.QuerySelectorAll("td").Select(td => td.TextContent.Trim()))).ToList();

    public Task InitializeAsync() => Task.CompletedTask;

    public Task DisposeAsync() => Context.DisposeAsync().AsTask();
}
