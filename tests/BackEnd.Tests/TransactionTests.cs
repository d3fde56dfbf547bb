/*
 * Tests the transaction service against the running services. Deposits and transfers are created
 * Pending, completing a deposit raises the balance, completing a transfer moves money between
 * accounts, cancelling leaves balances alone, and bad input is refused. A transfer is a withdrawal
 * with a targetAccountId. One test checks the CORS preflight answer.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;
using static BackEnd.Tests.ServicesFixture;

namespace BackEnd.Tests;

[Collection("services")]
public class TransactionTests
{
    /// <summary>
    /// These mirror the transactionType and transactionStatus integers the service returns.
    /// </summary>
    private const int Deposit = 0, Withdrawal = 1;
    private const int Pending = 0, Completed = 1, Cancelled = 2;

    private static string Path(Guid userId, Guid accountId) => $"api/users/{userId}/accounts/{accountId}/transactions";

    /// <summary>
    /// targetAccountId is sent even when null. Unlike payment creation, the expected status is 200,
    /// which is ReadAsync's default.
    /// </summary>
    private static async Task<JsonElement> CreateAsync(Guid userId, Guid accountId, string token, int type, decimal amount, Guid? targetAccountId = null) =>
        await ReadAsync(await Client(Transaction, token).PostAsJsonAsync(Path(userId, accountId),
            new { transactionType = type, amount, targetAccountId }));

    [Fact]
    public async Task Pending_deposit_and_transfer_are_created_listed_and_read()
    {
        var (userId, token, _) = await RegisterAsync();
        var source = await CreateAccountAsync(userId, token, 100m);
        var target = await CreateAccountAsync(userId, token, 0m);

        var deposit = await CreateAsync(userId, source, token, Deposit, 50m);
        var transfer = await CreateAsync(userId, source, token, Withdrawal, 30m, target);
        var list = await ReadAsync(await Client(Transaction, token).GetAsync(Path(userId, source)));
        var read = await ReadAsync(await Client(Transaction, token).GetAsync($"{Path(userId, source)}/{transfer.GetProperty("transactionId")}"));

        Assert.Equal(Pending, deposit.GetProperty("transactionStatus").GetInt32());
        // Both the deposit and the transfer appear under the source account.
        Assert.Equal(2, list.GetArrayLength());
        Assert.Equal(target, read.GetProperty("targetAccountId").GetGuid());
        Assert.Equal(30m, read.GetProperty("amount").GetDecimal());
        // The balance is still 100, because neither pending entry has moved money yet.
        Assert.Equal(100m, await BalanceAsync(source, token));
    }

    [Fact]
    public async Task Completing_a_deposit_raises_the_accounts_balance()
    {
        var (userId, token, _) = await RegisterAsync();
        var account = await CreateAccountAsync(userId, token, 100m);
        var id = (await CreateAsync(userId, account, token, Deposit, 50m)).GetProperty("transactionId");

        var done = await ReadAsync(await Client(Transaction, token).PatchAsync($"{Path(userId, account)}/{id}/complete", null));

        Assert.Equal(Completed, done.GetProperty("transactionStatus").GetInt32());
        // 100 + 50 = 150 once the deposit is completed.
        Assert.Equal(150m, await BalanceAsync(account, token));
    }

    [Fact]
    public async Task Completing_a_transfer_moves_the_money_to_the_target_account()
    {
        var (userId, token, _) = await RegisterAsync();
        var (otherId, otherToken, _) = await RegisterAsync();
        var source = await CreateAccountAsync(userId, token, 100m);
        // The target belongs to another user, so a transfer may cross users.
        var target = await CreateAccountAsync(otherId, otherToken, 5m);
        var id = (await CreateAsync(userId, source, token, Withdrawal, 30m, target)).GetProperty("transactionId");

        await ReadAsync(await Client(Transaction, token).PatchAsync($"{Path(userId, source)}/{id}/complete", null));

        Assert.Equal(70m, await BalanceAsync(source, token));
        // 100 − 30 = 70 on the source and 5 + 30 = 35 on the target.
        Assert.Equal(35m, await BalanceAsync(target, token));
    }

    [Fact]
    public async Task Completing_a_transfer_the_source_no_longer_covers_is_refused_and_moves_nothing()
    {
        var (userId, token, _) = await RegisterAsync();
        var source = await CreateAccountAsync(userId, token, 100m);
        var target = await CreateAccountAsync(userId, token, 0m);
        var first = (await CreateAsync(userId, source, token, Withdrawal, 80m, target)).GetProperty("transactionId");
        // Both 80 transfers pass creation against 100, since neither has taken money yet.
        var second = (await CreateAsync(userId, source, token, Withdrawal, 80m, target)).GetProperty("transactionId");
        var client = Client(Transaction, token);

        await ReadAsync(await client.PatchAsync($"{Path(userId, source)}/{first}/complete", null));
        // After the first transfer the source has 20, which can't cover 80, so the second
        // completion gives 400.
        await ReadAsync(await client.PatchAsync($"{Path(userId, source)}/{second}/complete", null), HttpStatusCode.BadRequest);

        Assert.Equal(20m, await BalanceAsync(source, token));
        // Balances of 20 and 80 show that the refused transfer moved nothing, and it stays
        // Pending.
        Assert.Equal(80m, await BalanceAsync(target, token));
        var stored = await ReadAsync(await client.GetAsync($"{Path(userId, source)}/{second}"));
        Assert.Equal(Pending, stored.GetProperty("transactionStatus").GetInt32());
    }

    [Fact]
    public async Task A_preflight_from_an_allowed_origin_gets_the_cors_headers()
    {
        // Random ids are used and no token is sent; only the CORS headers on the reply are
        // checked.
        var request = new HttpRequestMessage(HttpMethod.Options, Path(Guid.NewGuid(), Guid.NewGuid()));
        request.Headers.Add("Origin", "http://localhost:5173");
        request.Headers.Add("Access-Control-Request-Method", "POST");

        var response = await Client(Transaction).SendAsync(request);

        Assert.True(response.Headers.TryGetValues("Access-Control-Allow-Origin", out var origins));
        // The allowed origin is echoed back as the single Access-Control-Allow-Origin value.
        Assert.Equal("http://localhost:5173", Assert.Single(origins));
    }

    [Fact]
    public async Task Cancelling_marks_a_pending_transaction_cancelled_and_leaves_the_balance()
    {
        var (userId, token, _) = await RegisterAsync();
        var account = await CreateAccountAsync(userId, token, 100m);
        // A withdrawal with no target, created here only to be cancelled.
        var id = (await CreateAsync(userId, account, token, Withdrawal, 40m)).GetProperty("transactionId");
        var client = Client(Transaction, token);

        var cancelled = await ReadAsync(await client.PatchAsync($"{Path(userId, account)}/{id}/cancel", null));

        Assert.Equal(Cancelled, cancelled.GetProperty("transactionStatus").GetInt32());
        // Once the transaction is cancelled, completing it gives 404, and the balance stays 100.
        await ReadAsync(await client.PatchAsync($"{Path(userId, account)}/{id}/complete", null), HttpStatusCode.NotFound);
        Assert.Equal(100m, await BalanceAsync(account, token));
    }

    [Fact]
    public async Task A_withdrawal_above_the_balance_a_zero_amount_or_an_unknown_account_is_refused()
    {
        var (userId, token, _) = await RegisterAsync();
        var account = await CreateAccountAsync(userId, token, 20m);
        var client = Client(Transaction, token);

        // 20.01 against a balance of 20 is refused at creation, unlike a payment, which is only
        // checked when completed.
        var tooMuch = await client.PostAsJsonAsync(Path(userId, account), new { transactionType = Withdrawal, amount = 20.01m });
        var zeroDeposit = await client.PostAsJsonAsync(Path(userId, account), new { transactionType = Deposit, amount = 0m });
        var zeroWithdrawal = await client.PostAsJsonAsync(Path(userId, account), new { transactionType = Withdrawal, amount = 0m });
        // An unknown target gives 404, just like an unknown source account.
        var noTarget = await client.PostAsJsonAsync(Path(userId, account), new { transactionType = Withdrawal, amount = 5m, targetAccountId = Guid.NewGuid() });
        var noAccount = await client.PostAsJsonAsync(Path(userId, Guid.NewGuid()), new { transactionType = Deposit, amount = 5m });

        await ReadAsync(tooMuch, HttpStatusCode.BadRequest);
        await ReadAsync(zeroDeposit, HttpStatusCode.BadRequest);
        await ReadAsync(zeroWithdrawal, HttpStatusCode.BadRequest);
        await ReadAsync(noTarget, HttpStatusCode.NotFound);
        await ReadAsync(noAccount, HttpStatusCode.NotFound);
        // None of the refused requests left a transaction behind.
        Assert.Equal(0, (await ReadAsync(await client.GetAsync(Path(userId, account)))).GetArrayLength());
    }
}
