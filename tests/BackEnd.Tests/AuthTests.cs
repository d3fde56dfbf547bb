/*
 * Tests registration and login through the authorization service. They check that the stored
 * password differs from the one sent and that a login token is accepted by the account service.
 */
using System.Net;
using System.Net.Http.Json;
using Xunit;
using static BackEnd.Tests.ServicesFixture;

namespace BackEnd.Tests;

[Collection("services")]
public class AuthTests
{
    [Fact]
    public async Task Register_creates_the_user_with_a_hashed_password_and_returns_a_token()
    {
        var (_, token, username) = await RegisterAsync("Secret123!");

        // The user service's lookup by username returns the stored password field, which is
        // compared with the plain text.
        var info = await ReadAsync(await Client(User).GetAsync($"api/users/auth/{username}"));

        Assert.False(string.IsNullOrEmpty(token));
        Assert.NotEqual("Secret123!", info.GetProperty("password").GetString());
    }

    [Fact]
    public async Task Login_returns_a_token_that_the_account_service_accepts()
    {
        var (userId, _, username) = await RegisterAsync("Secret123!");

        var login = await ReadAsync(await Client(Auth).PostAsJsonAsync("api/auth/login", new { username, password = "Secret123!" }));
        var token = login.GetProperty("token").GetString();

        await ReadAsync(await Client(Account, token).GetAsync($"api/users/{userId}/accounts"));
    }

    [Fact]
    public async Task Login_with_a_wrong_password_or_an_unknown_username_is_refused()
    {
        var (_, _, username) = await RegisterAsync("Secret123!");

        var wrong = await Client(Auth).PostAsJsonAsync("api/auth/login", new { username, password = "Wrong123!" });
        // The random suffix keeps this username from matching any registered user. Both failures
        // give 401, so the reply doesn't tell which part was wrong.
        var unknown = await Client(Auth).PostAsJsonAsync("api/auth/login", new { username = "nobody" + Guid.NewGuid(), password = "Secret123!" });

        Assert.Equal(HttpStatusCode.Unauthorized, wrong.StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, unknown.StatusCode);
    }
}
