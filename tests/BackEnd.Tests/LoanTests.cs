/*
 * Tests the loan service's life cycle: a user requests a loan, an admin approves or rejects it,
 * and the owner pays it down until it is paid. Admins are created directly through the user
 * service, while ordinary users come from the fixture's RegisterAsync. The constants mirror the
 * loanStatus integers the service returns.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;
using static BackEnd.Tests.ServicesFixture;

namespace BackEnd.Tests;

[Collection("services")]
public class LoanTests
{
    private const int Requested = 0, Approved = 1, Rejected = 2, Paid = 3;

    /// <summary>
    /// Posts straight to the user service with role 2 and a fixed name, and returns the id from the
    /// 201 reply. NewNames keeps the username, email and phone unique, so repeated calls don't
    /// collide.
    /// </summary>
    private static async Task<Guid> CreateAdminAsync()
    {
        var (username, email, phone) = NewNames();
        var response = await Client(User).PostAsJsonAsync("api/users", new
        {
            firstName = "Ada", lastName = "Admin", username, email, phoneNumber = phone, password = "x", role = 2
        });
        return (await ReadAsync(response, HttpStatusCode.Created)).GetProperty("userId").GetGuid();
    }

    /// <summary>
    /// Every request here uses loanType 1 and expects 201. The amount defaults to 1000.
    /// </summary>
    private static async Task<JsonElement> RequestAsync(Guid userId, string token, decimal amount = 1000m) =>
        await ReadAsync(await Client(Loan, token).PostAsJsonAsync($"api/users/{userId}/loans", new { amount, loanType = 1 }),
            HttpStatusCode.Created);

    [Fact]
    public async Task A_requested_loan_is_listed_and_read()
    {
        var (userId, token, _) = await RegisterAsync();

        var loan = await RequestAsync(userId, token, 2500m);
        var list = await ReadAsync(await Client(Loan, token).GetAsync($"api/users/{userId}/loans"));
        // The loanId element goes into the URL through its ToString, which gives the GUID text.
        var read = await ReadAsync(await Client(Loan, token).GetAsync($"api/users/{userId}/loans/{loan.GetProperty("loanId")}"));

        Assert.Equal(Requested, loan.GetProperty("loanStatus").GetInt32());
        Assert.Single(list.EnumerateArray());
        Assert.Equal(2500m, read.GetProperty("amount").GetDecimal());
        Assert.Equal(1, read.GetProperty("loanType").GetInt32());
        // Checks only that the service filled in an application date, not its value.
        Assert.NotEqual(default, read.GetProperty("applicationDate").GetDateTime());
    }

    [Fact]
    public async Task An_admin_approves_one_users_loan_and_rejects_anothers()
    {
        var admin = await CreateAdminAsync();
        var (first, token, _) = await RegisterAsync();
        var (second, secondToken, _) = await RegisterAsync();
        var approvedId = (await RequestAsync(first, token)).GetProperty("loanId");
        var rejectedId = (await RequestAsync(second, secondToken)).GetProperty("loanId");

        // The bearer token belongs to an ordinary user, and the calls still succeed with the
        // admin's id in the path. An approval must also set a non-null approvalDate.
        var approved = await ReadAsync(await Client(Loan, token).PatchAsync($"api/users/{admin}/loans/{approvedId}", null));
        var rejected = await ReadAsync(await Client(Loan, token).PatchAsync($"api/users/{admin}/loans/{rejectedId}/reject", null));

        Assert.Equal(Approved, approved.GetProperty("loanStatus").GetInt32());
        Assert.NotEqual(JsonValueKind.Null, approved.GetProperty("approvalDate").ValueKind);
        Assert.Equal(Rejected, rejected.GetProperty("loanStatus").GetInt32());
        // Reading back through the owner's route confirms the approval was stored, not only
        // returned.
        var stored = await ReadAsync(await Client(Loan, token).GetAsync($"api/users/{first}/loans/{approvedId}"));
        Assert.Equal(Approved, stored.GetProperty("loanStatus").GetInt32());
    }

    [Fact]
    public async Task Approval_by_a_non_admin_or_of_ones_own_loan_is_refused()
    {
        var admin = await CreateAdminAsync();
        var (userId, token, _) = await RegisterAsync();
        var (otherId, otherToken, _) = await RegisterAsync();
        var othersLoan = (await RequestAsync(otherId, otherToken)).GetProperty("loanId");
        // This loan is requested under the admin's own id, so the approval attempt below checks
        // that an admin cannot approve their own loan.
        var adminsLoan = (await RequestAsync(admin, token)).GetProperty("loanId");
        var client = Client(Loan, token);

        // A non-admin id in the path makes both approve and reject give 400.
        await ReadAsync(await client.PatchAsync($"api/users/{userId}/loans/{othersLoan}", null), HttpStatusCode.BadRequest);
        await ReadAsync(await client.PatchAsync($"api/users/{userId}/loans/{othersLoan}/reject", null), HttpStatusCode.BadRequest);
        await ReadAsync(await client.PatchAsync($"api/users/{admin}/loans/{adminsLoan}", null), HttpStatusCode.BadRequest);
        // An unknown loan id gives 404 rather than 400, even with a valid admin id.
        await ReadAsync(await client.PatchAsync($"api/users/{admin}/loans/{Guid.NewGuid()}", null), HttpStatusCode.NotFound);

        var stored = await ReadAsync(await client.GetAsync($"api/users/{otherId}/loans/{othersLoan}"));
        // After all the refused calls, the other user's loan is still Requested.
        Assert.Equal(Requested, stored.GetProperty("loanStatus").GetInt32());
    }

    [Fact]
    public async Task Paying_an_approved_loan_reduces_it_until_it_is_paid()
    {
        var admin = await CreateAdminAsync();
        var (userId, token, _) = await RegisterAsync();
        var id = (await RequestAsync(userId, token, 1000m)).GetProperty("loanId");
        var client = Client(Loan, token);
        var pay = $"api/users/{userId}/loans/{id}/pay";

        // Paying before approval is refused with 400.
        await ReadAsync(await client.PatchAsJsonAsync(pay, new { amount = 400m }), HttpStatusCode.BadRequest);
        await ReadAsync(await client.PatchAsync($"api/users/{admin}/loans/{id}", null));
        var part = await ReadAsync(await client.PatchAsJsonAsync(pay, new { amount = 400m }));
        // Trace: 1000 − 400 leaves 600, still Approved. A payment of 600.01 exceeds what is owed
        // and is refused. Paying exactly 600 brings the amount to 0 and the status to Paid.
        await ReadAsync(await client.PatchAsJsonAsync(pay, new { amount = 600.01m }), HttpStatusCode.BadRequest);
        var rest = await ReadAsync(await client.PatchAsJsonAsync(pay, new { amount = 600m }));

        Assert.Equal(600m, part.GetProperty("amount").GetDecimal());
        Assert.Equal(Approved, part.GetProperty("loanStatus").GetInt32());
        Assert.Equal(0m, rest.GetProperty("amount").GetDecimal());
        Assert.Equal(Paid, rest.GetProperty("loanStatus").GetInt32());
    }

    [Fact]
    public async Task Delete_removes_the_loan()
    {
        var (userId, token, _) = await RegisterAsync();
        var id = (await RequestAsync(userId, token)).GetProperty("loanId");
        var client = Client(Loan, token);

        // The reply is a 204 with an empty body, so ReadAsync returns a default element.
        await ReadAsync(await client.DeleteAsync($"api/users/{userId}/loans/{id}"), HttpStatusCode.NoContent);

        await ReadAsync(await client.GetAsync($"api/users/{userId}/loans/{id}"), HttpStatusCode.NotFound);
    }
}
