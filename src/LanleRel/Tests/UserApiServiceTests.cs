/*
 * Checks UserApiService's result tuples against the running server's api/users and against
 * handlers that fail in set ways: a port with no listener, a plain-text body, and a request never
 * answered. Success comes back as true with a null message and every failure as false with a
 * message. The list call also returns the users, or null on failure.
 */
using System.Net;
using System.Net.Sockets;
using LanleRel.Client.Services;
using LanleRel.Shared.Models;
using Microsoft.AspNetCore.Mvc.Testing;

namespace LanleRel.Tests;

/// <summary>
/// Runs UserApiService against the real server, where the users stand-in answers api/users.
/// </summary>
public class UserApiServiceTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    [Fact]
    public async Task CreatesListsUpdatesAndDeletesUsers()
    {
        // This class's other server test only touches Id 999, so the two users created here are
        // the only ones listed.
        var service = new UserApiService(factory.CreateClient());

        Assert.Equal((true, null), await service.CreateUserAsync(new User()));
        Assert.Equal((true, null), await service.CreateUserAsync(new User()));
        var (listed, users, error) = await service.GetUsersAsync();
        Assert.True(listed, error);
        Assert.Equal(2, users!.Count);
        // The server hands out Ids from one counter, so the two Ids differ; the list is ordered by
        // Id, so deleting the second user leaves only the first.
        Assert.NotEqual(users[0].Id, users[1].Id);

        Assert.Equal((true, null), await service.UpdateUserAsync(users[0]));
        Assert.Equal((true, null), await service.DeleteUserAsync(users[1].Id));
        Assert.Equal(new[] { users[0].Id }, (await service.GetUsersAsync()).Users!.Select(u => u.Id));
    }

    [Fact]
    public async Task UnknownIdIsReportedWithTheServersReason()
    {
        var service = new UserApiService(factory.CreateClient());

        // The server's 404 skips the host's status pages, so its reason phrase Not Found reaches
        // the message after the action's prefix.
        Assert.Equal((false, "Fehler beim Aktualisieren: Not Found"), await service.UpdateUserAsync(new User { Id = 999 }));
        Assert.Equal((false, "Fehler beim Löschen: Not Found"), await service.DeleteUserAsync(999));
    }

    [Fact]
    public async Task NoServerListeningGivesTheConnectionMessages()
    {
        // Port 0 lets the system pick a free port, and stopping the listener leaves nothing there,
        // so each request is refused.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        var service = new UserApiService(new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/") });

        Assert.Equal((false, null, "Keine Verbindung zum Server. Bitte später erneut versuchen."), await service.GetUsersAsync());
        Assert.Equal((false, "Server nicht erreichbar."), await service.CreateUserAsync(new User()));
        Assert.Equal((false, "Server nicht erreichbar."), await service.UpdateUserAsync(new User { Id = 1 }));
        Assert.Equal((false, "Server nicht erreichbar."), await service.DeleteUserAsync(1));
    }

    [Fact]
    public async Task BodyThatIsNotJsonGivesTheUnexpectedErrorMessage()
    {
        // A 200 answer whose body is not JSON makes the list call fail with the unexpected-error
        // prefix, not a connection message.
        var service = new UserApiService(new HttpClient(new TextHandler()) { BaseAddress = new Uri("http://localhost/") });

        var (success, users, error) = await service.GetUsersAsync();

        Assert.False(success);
        Assert.Null(users);
        Assert.StartsWith("Unerwarteter Fehler:", error);
    }

    [Fact]
    public async Task CreateThatTimesOutGivesAFailure()
    {
        // The handler never answers, so the 50 ms timeout ends the request; the test requires only
        // a failure with some message, not its wording.
        var service = new UserApiService(new HttpClient(new SilentHandler()) { BaseAddress = new Uri("http://localhost/"), Timeout = TimeSpan.FromMilliseconds(50) });

        var (success, error) = await service.CreateUserAsync(new User());

        Assert.False(success);
        Assert.NotNull(error);
    }

    /// <summary>Never answers, so the client's timeout ends every request.</summary>
    private sealed class SilentHandler : HttpMessageHandler
    {
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The delay ends only when the client's token is cancelled.
            await Task.Delay(Timeout.Infinite, cancellationToken);
            throw new OperationCanceledException(cancellationToken);
        }
    }

    /// <summary>Answers every request with 200 and a plain-text body.</summary>
    private sealed class TextHandler : HttpMessageHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
            Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent("kein JSON") });
    }
}
