/*
 * Exercises the users HTTP API of a running service end to end. Each test creates its own user
 * through CreateUserAsync, sends list, get, auth lookup, patch or delete requests through
 * Client(User), and checks status codes and JSON through ReadAsync. Fresh names from NewNames for
 * each user keep the tests independent of rows left by other tests, so assertions look for their
 * own user rather than counting.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;
using static BackEnd.Tests.ServicesFixture;

namespace BackEnd.Tests;

/// <summary>
/// Puts these tests in the xUnit "services" collection, so they share that collection's fixture and
/// don't run in parallel with other tests in it.
/// </summary>
[Collection("services")]
public class UserTests
{
    /// <summary>
    /// Fixes the first name, last name and password, but takes a fresh username, email and phone,
    /// so repeated calls don't clash on uniqueness. Role defaults to 0, and the parsed body of the
    /// expected 201 response is returned.
    /// </summary>
    private static async Task<JsonElement> CreateUserAsync(int role = 0)
    {
        var (username, email, phone) = NewNames();
        var response = await Client(User).PostAsJsonAsync("api/users", new
        {
            firstName = "Ann", lastName = "Lee", username, email, phoneNumber = phone, password = "stored", role
        });
        return await ReadAsync(response, HttpStatusCode.Created);
    }

    [Fact]
    public async Task Create_returns_the_new_user()
    {
        var user = await CreateUserAsync(role: 2);

        Assert.NotEqual(Guid.Empty, user.GetProperty("userId").GetGuid());
        Assert.Equal(2, user.GetProperty("role").GetInt32());
    }

    [Fact]
    public async Task List_holds_a_created_user()
    {
        var id = (await CreateUserAsync()).GetProperty("userId").GetGuid();

        var users = await ReadAsync(await Client(User).GetAsync("api/users"));

        // The shared service also holds users from other tests, so only this id's presence is
        // checked, not the list size.
        Assert.Contains(users.EnumerateArray(), u => u.GetProperty("userId").GetGuid() == id);
    }

    [Fact]
    public async Task Get_by_id_returns_the_user_and_404_for_an_unknown_id()
    {
        var user = await CreateUserAsync();
        var id = user.GetProperty("userId").GetGuid();

        var read = await ReadAsync(await Client(User).GetAsync($"api/users/{id}"));

        Assert.Equal(user.GetProperty("username").GetString(), read.GetProperty("username").GetString());
        // A newly generated Guid matches no stored user, so this lookup must give 404.
        await ReadAsync(await Client(User).GetAsync($"api/users/{Guid.NewGuid()}"), HttpStatusCode.NotFound);
    }

    [Fact]
    public async Task Auth_info_by_username_carries_the_stored_password_and_role()
    {
        var user = await CreateUserAsync(role: 2);

        var info = await ReadAsync(await Client(User).GetAsync($"api/users/auth/{user.GetProperty("username").GetString()}"));

        Assert.Equal(user.GetProperty("userId").GetGuid(), info.GetProperty("userId").GetGuid());
        // The auth lookup must return the password exactly as it was sent at creation.
        Assert.Equal("stored", info.GetProperty("password").GetString());
        Assert.Equal(2, info.GetProperty("role").GetInt32());
    }

    [Fact]
    public async Task Update_changes_only_the_given_fields()
    {
        var user = await CreateUserAsync();
        var id = user.GetProperty("userId").GetGuid();

        var updated = await ReadAsync(await Client(User).PatchAsJsonAsync($"api/users/{id}", new { firstName = "Beth" }));

        Assert.Equal("Beth", updated.GetProperty("firstName").GetString());
        // lastName was left out of the patch, so it must keep the "Lee" set by CreateUserAsync.
        Assert.Equal("Lee", updated.GetProperty("lastName").GetString());
    }

    [Fact]
    public async Task Delete_removes_the_user()
    {
        var id = (await CreateUserAsync()).GetProperty("userId").GetGuid();

        await ReadAsync(await Client(User).DeleteAsync($"api/users/{id}"), HttpStatusCode.NoContent);

        await ReadAsync(await Client(User).GetAsync($"api/users/{id}"), HttpStatusCode.NotFound);
        // Deleting the same id a second time must give 404, not 204.
        await ReadAsync(await Client(User).DeleteAsync($"api/users/{id}"), HttpStatusCode.NotFound);
    }

    [Fact]
    public async Task A_taken_username_is_refused()
    {
        var user = await CreateUserAsync();
        // A fresh email and phone leave the reused username as the only clash, so the 400 can be
        // tied to it.
        var (_, email, phone) = NewNames();

        var response = await Client(User).PostAsJsonAsync("api/users", new
        {
            firstName = "Ann", lastName = "Lee", username = user.GetProperty("username").GetString(),
            email, phoneNumber = phone, password = "stored", role = 0
        });

        await ReadAsync(response, HttpStatusCode.BadRequest);
    }

    [Fact]
    public async Task A_request_without_the_api_key_is_refused()
    {
        // This bare client sets only the base address and none of what Client adds, so the API
        // must answer 401.
        using var client = new HttpClient { BaseAddress = new Uri(User) };

        Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("api/users")).StatusCode);
    }
}
