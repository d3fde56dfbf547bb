/*
 * End-to-end tests of the account service, run over HTTP against the processes the shared fixture
 * starts. Each test registers fresh users, so tests don't see each other's data. The tests cover
 * creation, listing, reading by the user-scoped and the plain account routes, partial update,
 * deletion, balance changes and the bearer-token requirement.
 */
using System.Net;
using System.Net.Http.Json;
using Xunit;
using static BackEnd.Tests.ServicesFixture;

namespace BackEnd.Tests;

[Collection("services")]
public class AccountTests
{
    [Fact]
    public async Task Create_returns_the_account_of_the_user()
    {
        var (userId, token, _) = await RegisterAsync();

        // accountType 4 is echoed back unchanged, along with the owner and the starting balance.
        var response = await Client(Account, token).PostAsJsonAsync($"api/users/{userId}/accounts", new { accountType = 4, balance = 100m });
        var account = await ReadAsync(response, HttpStatusCode.Created);

        Assert.Equal(userId, account.GetProperty("userId").GetGuid());
        Assert.Equal(4, account.GetProperty("accountType").GetInt32());
        Assert.Equal(100m, account.GetProperty("balance").GetDecimal());
    }

    [Fact]
    public async Task List_returns_only_the_users_accounts()
    {
        var (userId, token, _) = await RegisterAsync();
        var (otherId, _, _) = await RegisterAsync();
        var id = await CreateAccountAsync(userId, token, 10m);
        // The second account belongs to the other user, so a single entry in the list shows that
        // the listing is filtered by the user id in the path.
        await CreateAccountAsync(otherId, token, 10m);

        var accounts = await ReadAsync(await Client(Account, token).GetAsync($"api/users/{userId}/accounts"));

        Assert.Equal(id, Assert.Single(accounts.EnumerateArray()).GetProperty("accountId").GetGuid());
    }

    [Fact]
    public async Task Get_returns_the_account_and_404_for_another_users_or_unknown_id()
    {
        var (userId, token, _) = await RegisterAsync();
        var (otherId, _, _) = await RegisterAsync();
        var id = await CreateAccountAsync(userId, token, 10m);

        var account = await ReadAsync(await Client(Account, token).GetAsync($"api/users/{userId}/accounts/{id}"));

        Assert.Equal(id, account.GetProperty("accountId").GetGuid());
        // Pairing the right account id with a different user id in the path gives 404, the same as
        // an id that doesn't exist.
        await ReadAsync(await Client(Account, token).GetAsync($"api/users/{otherId}/accounts/{id}"), HttpStatusCode.NotFound);
        await ReadAsync(await Client(Account, token).GetAsync($"api/users/{userId}/accounts/{Guid.NewGuid()}"), HttpStatusCode.NotFound);
    }

    [Fact]
    public async Task Get_by_account_id_alone_returns_the_account()
    {
        var (userId, token, _) = await RegisterAsync();
        var id = await CreateAccountAsync(userId, token, 42m);

        // This route takes no user id, and BalanceAsync in the fixture relies on it.
        var account = await ReadAsync(await Client(Account, token).GetAsync($"api/accounts/{id}"));

        Assert.Equal(userId, account.GetProperty("userId").GetGuid());
        Assert.Equal(42m, account.GetProperty("balance").GetDecimal());
    }

    [Fact]
    public async Task Update_changes_only_the_given_fields()
    {
        var (userId, token, _) = await RegisterAsync();
        var id = await CreateAccountAsync(userId, token, 10m);

        // Only accountType is sent. The balance staying at 10 shows that fields left out of the
        // PATCH body are kept.
        var account = await ReadAsync(await Client(Account, token).PatchAsJsonAsync($"api/users/{userId}/accounts/{id}", new { accountType = 1 }));

        Assert.Equal(1, account.GetProperty("accountType").GetInt32());
        Assert.Equal(10m, account.GetProperty("balance").GetDecimal());
    }

    [Fact]
    public async Task Delete_removes_the_account()
    {
        var (userId, token, _) = await RegisterAsync();
        var id = await CreateAccountAsync(userId, token, 10m);

        await ReadAsync(await Client(Account, token).DeleteAsync($"api/users/{userId}/accounts/{id}"), HttpStatusCode.NoContent);

        // The deleted id is read back through the route that needs no user id, and a 404 is
        // expected.
        await ReadAsync(await Client(Account, token).GetAsync($"api/accounts/{id}"), HttpStatusCode.NotFound);
    }

    [Fact]
    public async Task Balance_is_increased_and_decreased_but_never_below_zero()
    {
        var (userId, token, _) = await RegisterAsync();
        var id = await CreateAccountAsync(userId, token, 10m);
        var client = Client(Account, token);

        // Trace: 10 + 5.5 = 15.5, then 15.5 − 15.5 = 0. Taking 0.01 more from 0 is refused with
        // 400, and the stored balance stays 0.
        var raised = await ReadAsync(await client.PostAsJsonAsync($"api/users/{userId}/accounts/{id}/increase-balance", 5.5m));
        var lowered = await ReadAsync(await client.PostAsJsonAsync($"api/users/{userId}/accounts/{id}/decrease-balance", 15.5m));
        var refused = await client.PostAsJsonAsync($"api/users/{userId}/accounts/{id}/decrease-balance", 0.01m);

        Assert.Equal(15.5m, raised.GetProperty("balance").GetDecimal());
        Assert.Equal(0m, lowered.GetProperty("balance").GetDecimal());
        await ReadAsync(refused, HttpStatusCode.BadRequest);
        Assert.Equal(0m, await BalanceAsync(id, token));
    }

    [Fact]
    public async Task A_call_without_a_token_is_refused()
    {
        var (userId, _, _) = await RegisterAsync();

        // A client built without a token sends no Authorization header, and the service answers
        // with 401.
        var response = await Client(Account).GetAsync($"api/users/{userId}/accounts");

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
    }
}
