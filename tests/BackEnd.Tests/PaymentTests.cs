/*
 * Tests the payment flow against the running services. Pending payments are created without
 * touching the balance, completing takes the amount from the account once, cancelling leaves it
 * alone, and bad amounts or accounts are refused. Balances are read back from the account service
 * to prove each effect.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;
using static BackEnd.Tests.ServicesFixture;

namespace BackEnd.Tests;

[Collection("services")]
public class PaymentTests
{
    /// <summary>
    /// These mirror the paymentStatus integers the service returns.
    /// </summary>
    private const int Pending = 0, Completed = 1, Cancelled = 2;

    private static string Path(Guid userId, Guid accountId) => $"api/users/{userId}/accounts/{accountId}/payments";

    /// <summary>
    /// Only the amount is posted; the service itself sets the user, account, date and status. A 201
    /// is required.
    /// </summary>
    private static async Task<JsonElement> CreateAsync(Guid userId, Guid accountId, string token, decimal amount) =>
        await ReadAsync(await Client(Payment, token).PostAsJsonAsync(Path(userId, accountId), new { amount }), HttpStatusCode.Created);

    [Fact]
    public async Task A_pending_payment_is_created_listed_and_read()
    {
        var (userId, token, _) = await RegisterAsync();
        var account = await CreateAccountAsync(userId, token, 100m);

        var payment = await CreateAsync(userId, account, token, 25m);
        var list = await ReadAsync(await Client(Payment, token).GetAsync(Path(userId, account)));
        var read = await ReadAsync(await Client(Payment, token).GetAsync($"{Path(userId, account)}/{payment.GetProperty("paymentId")}"));

        Assert.Equal(Pending, payment.GetProperty("paymentStatus").GetInt32());
        Assert.Single(list.EnumerateArray());
        Assert.Equal(25m, read.GetProperty("amount").GetDecimal());
        // Creating a payment reserves nothing, so the balance is still 100.
        Assert.Equal(100m, await BalanceAsync(account, token));
    }

    [Fact]
    public async Task Completing_takes_the_amount_from_the_account_once()
    {
        var (userId, token, _) = await RegisterAsync();
        var account = await CreateAccountAsync(userId, token, 100m);
        var id = (await CreateAsync(userId, account, token, 40m)).GetProperty("paymentId");
        var client = Client(Payment, token);

        var done = await ReadAsync(await client.PatchAsync($"{Path(userId, account)}/{id}/complete", null));
        // The repeat is kept as a raw response so that its 400 can be checked after the first
        // result.
        var again = await client.PatchAsync($"{Path(userId, account)}/{id}/complete", null);

        Assert.Equal(Completed, done.GetProperty("paymentStatus").GetInt32());
        await ReadAsync(again, HttpStatusCode.BadRequest);
        // 100 − 40 = 60, taken once despite two completion calls.
        Assert.Equal(60m, await BalanceAsync(account, token));
    }

    [Fact]
    public async Task Cancelling_marks_the_payment_cancelled()
    {
        var (userId, token, _) = await RegisterAsync();
        var account = await CreateAccountAsync(userId, token, 100m);
        var id = (await CreateAsync(userId, account, token, 40m)).GetProperty("paymentId");

        var cancelled = await ReadAsync(await Client(Payment, token).PatchAsync($"{Path(userId, account)}/{id}/cancel", null));

        Assert.Equal(Cancelled, cancelled.GetProperty("paymentStatus").GetInt32());
        // The balance is still 100, because a cancelled payment never reached the account service.
        Assert.Equal(100m, await BalanceAsync(account, token));
    }

    [Fact]
    public async Task A_payment_above_the_balance_a_non_positive_amount_or_an_unknown_account_is_refused()
    {
        var (userId, token, _) = await RegisterAsync();
        var account = await CreateAccountAsync(userId, token, 30m);
        // 30.01 against a balance of 30 can still be created, because the balance is only checked
        // at completion.
        var id = (await CreateAsync(userId, account, token, 30.01m)).GetProperty("paymentId");
        var client = Client(Payment, token);

        var tooMuch = await client.PatchAsync($"{Path(userId, account)}/{id}/complete", null);
        var zero = await client.PostAsJsonAsync(Path(userId, account), new { amount = 0m });
        // A random account id makes the account lookup fail, which surfaces as 404.
        var noAccount = await client.PostAsJsonAsync(Path(userId, Guid.NewGuid()), new { amount = 5m });

        await ReadAsync(tooMuch, HttpStatusCode.BadRequest);
        await ReadAsync(zero, HttpStatusCode.BadRequest);
        await ReadAsync(noAccount, HttpStatusCode.NotFound);
        Assert.Equal(30m, await BalanceAsync(account, token));
        var stored = await ReadAsync(await client.GetAsync($"{Path(userId, account)}/{id}"));
        // The refused completion left the payment Pending, so it can still be completed or
        // cancelled later.
        Assert.Equal(Pending, stored.GetProperty("paymentStatus").GetInt32());
    }
}
