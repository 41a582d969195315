// Stand-in for the users backend, a server outside this repository. It answers api/users as
// UserApiService expects, with the users kept in memory for as long as the app runs.
using System.Collections.Concurrent;
using LanleRel.Shared.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;

namespace UsersApi
{
    public static class UsersApiStub
    {
        /// <summary>
        /// Maps list, create, update and delete of users onto the app. A new user gets the next
        /// free Id; update and delete of an Id that is not stored answer 404. Each app gets its
        /// own store.
        /// </summary>
        public static IEndpointRouteBuilder MapUsersApi(this IEndpointRouteBuilder app)
        {
            var users = new ConcurrentDictionary<int, User>();
            var lastId = 0;

            // The host's HTML status pages are not for this API: its 404s reach the caller as they are.
            var api = app.MapGroup("api/users").WithMetadata(new SkipStatusCodePagesAttribute());

            api.MapGet("", () => users.Values.OrderBy(u => u.Id).ToList());

            api.MapPost("", (User user) =>
            {
                user.Id = Interlocked.Increment(ref lastId);
                users[user.Id] = user;
                return Results.Created($"/api/users/{user.Id}", user);
            });

            api.MapPut("{id:int}", (int id, User user) =>
            {
                user.Id = id;
                return users.TryGetValue(id, out var stored) && users.TryUpdate(id, user, stored)
                    ? Results.NoContent()
                    : Results.NotFound();
            });

            api.MapDelete("{id:int}", (int id) =>
                users.TryRemove(id, out _) ? Results.NoContent() : Results.NotFound());

            return app;
        }
    }
}
