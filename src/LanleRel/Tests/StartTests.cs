/*
 * Requests pages from the running server and checks the served HTML as text: the layout's menu
 * links around a page, the 404 page for an unknown address, and the reconnect dialog with its
 * script.
 */
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;

namespace LanleRel.Tests;

/// <summary>
/// Runs the real server, so the host, the router, the layout and the not-found handling are
/// checked as a browser meets them on its first request.
/// </summary>
public class StartTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    [Fact]
    public async Task PageIsServedInsideTheSharedLayout()
    {
        var html = await factory.CreateClient().GetStringAsync("/tenant-management");

        // The page's own text must come after the menu link, which shows the page body was
        // rendered inside the layout and not on its own.
        var nav = html.IndexOf("href=\"tenant-management\"", StringComparison.Ordinal);
        Assert.True(nav >= 0, "NavMenu fehlt");
        foreach (var link in new[] { "href=\"\"", "href=\"employee-management\"", "href=\"manager-dashboard\"" })
            Assert.Contains(link, html);
        Assert.True(html.IndexOf("Übersicht und Settings der Firmen", nav, StringComparison.Ordinal) > nav);
    }

    [Fact]
    public async Task UnknownAddressShowsNotFoundPageWith404()
    {
        var response = await factory.CreateClient().GetAsync("/gibt-es-nicht");

        Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
        var html = await response.Content.ReadAsStringAsync();
        Assert.Contains("Seite nicht gefunden", html);
        // The 404 page still carries the menu link, because the unknown address is rendered again
        // as /not-found.
        Assert.Contains("href=\"employee-management\"", html);
    }

    [Fact]
    public async Task ReconnectDialogAndItsScriptAreServed()
    {
        var client = factory.CreateClient();
        var html = await client.GetStringAsync("/");

        Assert.Contains("<dialog id=\"components-reconnect-modal\"", html);
        // The script address is taken from the page by pattern, so any path or suffix around the
        // ReconnectModal name matches; that address must then load as JavaScript.
        var src = Regex.Match(html, "<script type=\"module\" src=\"([^\"]*ReconnectModal[^\"]*\\.js)\"").Groups[1].Value;
        var script = await client.GetAsync(src);
        Assert.Equal(HttpStatusCode.OK, script.StatusCode);
        Assert.Equal("text/javascript", script.Content.Headers.ContentType?.MediaType);
        Assert.Contains("components-reconnect-state-changed", await script.Content.ReadAsStringAsync());
    }
}
