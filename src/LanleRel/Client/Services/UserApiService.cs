/*
 * Wraps the server's users endpoints in calls that never throw to the caller: each method returns
 * a tuple whose Success flag tells whether an error string is set. Exceptions from HttpClient
 * become German messages, with HttpRequestException mapped to a connection message and anything
 * else to its own text. The four methods share only the injected HttpClient and need no call
 * order.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using LanleRel.Shared.Models;

namespace LanleRel.Client.Services
{
    public class UserApiService
    {
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Relative paths such as "api/users" resolve against the client's BaseAddress, so the
        /// injected client must have one set.
        /// </summary>
        public UserApiService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public async Task<(bool Success, List<User>? Users, string? Error)> GetUsersAsync()
        {
            try
            {
                // GetFromJsonAsync also throws HttpRequestException on a non-success status, so a
                // server error here also yields the connection message below.
                var users = await _httpClient.GetFromJsonAsync<List<User>>("api/users");
                // A body of JSON null deserializes to null; replacing it with an empty list keeps
                // Users non-null whenever Success is true.
                return (true, users ?? new List<User>(), null);
            }
            catch (HttpRequestException)
            {
                return (false, null, "Keine Verbindung zum Server. Bitte später erneut versuchen.");
            }
            catch (Exception ex)
            {
                return (false, null, $"Unerwarteter Fehler: {ex.Message}");
            }
        }

        public async Task<(bool Success, string? Error)> CreateUserAsync(User user)
        {
            try
            {
                // Only the status code is checked; the response body is not read.
                var response = await _httpClient.PostAsJsonAsync("api/users", user);
                if (!response.IsSuccessStatusCode)
                {
                    return (false, $"Fehler beim Anlegen: {response.ReasonPhrase}");
                }
                return (true, null);
            }
            catch (HttpRequestException)
            {
                return (false, "Server nicht erreichbar.");
            }
            catch (Exception ex)
            {
                return (false, ex.Message);
            }
        }

        public async Task<(bool Success, string? Error)> UpdateUserAsync(User user)
        {
            try
            {
                // The id goes in the route and, inside the serialized user, in the body too.
                var response = await _httpClient.PutAsJsonAsync($"api/users/{user.Id}", user);
                if (!response.IsSuccessStatusCode)
                {
                    return (false, $"Fehler beim Aktualisieren: {response.ReasonPhrase}");
                }
                return (true, null);
            }
            catch (HttpRequestException)
            {
                return (false, "Server nicht erreichbar.");
            }
            catch (Exception ex)
            {
                return (false, ex.Message);
            }
        }

        public async Task<(bool Success, string? Error)> DeleteUserAsync(int userId)
        {
            try
            {
                var response = await _httpClient.DeleteAsync($"api/users/{userId}");
                if (!response.IsSuccessStatusCode)
                {
                    return (false, $"Fehler beim Löschen: {response.ReasonPhrase}");
                }
                return (true, null);
            }
            catch (HttpRequestException)
            {
                return (false, "Server nicht erreichbar.");
            }
            catch (Exception ex)
            {
                return (false, ex.Message);
            }
        }
    }
}
