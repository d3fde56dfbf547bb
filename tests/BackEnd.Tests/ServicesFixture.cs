/*
 * Starts the six built services as their own processes, on the ports their appsettings give, each
 * with its own database on the PostgreSQL that BACKEND_TEST_PG names (the connection string without
 * a database; .ci/run starts a throwaway one), and stops them when the tests end.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Xunit;

namespace BackEnd.Tests;

public class ServicesFixture : IAsyncLifetime
{
    /// <summary>
    /// No URL is passed to the started processes, so these addresses must stay in step with the
    /// services' own port settings.
    /// </summary>
    public const string Transaction = "http://localhost:5001/";
    public const string User = "http://localhost:5002/";
    public const string Auth = "http://localhost:5003/";
    public const string Account = "http://localhost:5099/";
    public const string Loan = "http://localhost:5005/";
    public const string Payment = "http://localhost:5006/";
    /// <summary>
    /// Sent as X-Api-Key by every client aimed at the user service; see Client.
    /// </summary>
    public const string ApiKey = "back-end-user-api-key";

    /// <summary>
    /// Each started process with the output it has written. This list lets DisposeAsync stop the
    /// processes and lets a failed start show its log.
    /// </summary>
    private readonly List<(Process Process, StringBuilder Output)> _services = [];

    public async Task InitializeAsync()
    {
        var pg = Environment.GetEnvironmentVariable("BACKEND_TEST_PG")
                 ?? "Host=localhost;Port=5432;Username=postgres;Password=postgres";
        // Prefix shared by this run's databases, so repeated or concurrent runs get separate
        // databases. For example, a run started at 14:30:05 in process 1234 gives
        // bt1430051234_users.
        var run = $"bt{DateTime.UtcNow:HHmmss}{Environment.ProcessId}";
        await StartAsync("002_UserMicroservice", "UserMicroservice", User, pg, $"{run}_users");
        await StartAsync("004_AccountMicroservice", "AccountMicroservice", Account, pg, $"{run}_accounts");
        // With a null database, no connection string is set for the authorization service.
        await StartAsync("003_AuthorizationService", "AuthorizationService", Auth, pg, null);
        await StartAsync("001_TransactionMicroservice", "TransactionMicroservice", Transaction, pg, $"{run}_transactions");
        await StartAsync("005_LoanMicroservice", "LoanMicroservice", Loan, pg, $"{run}_loans");
        await StartAsync("006_PaymentMicroservice", "PaymentMicroservice", Payment, pg, $"{run}_payments");
    }

    private async Task StartAsync(string folder, string name, string url, string pg, string? database)
    {
        var testBin = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        // The test binaries sit in bin/<configuration>/<framework>. The parent folder's name, for
        // example Debug, therefore picks the same build of each service.
        var configuration = testBin.Parent!.Name;
        var root = testBin;
        while (!File.Exists(Path.Combine(root.FullName, "BackEnd.slnx"))) root = root.Parent!;
        var bin = Path.Combine(root.FullName, folder, "src", "bin", configuration, "net10.0");

        var start = new ProcessStartInfo("dotnet", $"{name}.dll")
        {
            WorkingDirectory = bin,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.Environment["ASPNETCORE_ENVIRONMENT"] = "Development";
        if (database != null)
        {
            // Both variable names get the same string, so a service that reads either one lands in
            // this run's database.
            start.Environment["ConnectionStrings__DbConnection"] = $"{pg};Database={database}";
            start.Environment["POSTGRESQL_LOAN"] = $"{pg};Database={database}";
        }

        var process = Process.Start(start)!;
        var output = new StringBuilder();
        // The handlers run on background threads, so the writes and the final read of the buffer
        // share one lock.
        process.OutputDataReceived += (_, e) => { lock (output) output.AppendLine(e.Data); };
        process.ErrorDataReceived += (_, e) => { lock (output) output.AppendLine(e.Data); };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        _services.Add((process, output));

        using var probe = new HttpClient();
        for (var deadline = DateTime.UtcNow.AddSeconds(90); DateTime.UtcNow < deadline;)
        {
            // A process that has died stops the wait at once, and its output goes into the
            // exception.
            if (process.HasExited) break;
            try
            {
                // Any HTTP answer, even a 404 for the root path, counts as started. Only a failed
                // connection retries, every 250 ms for up to 90 seconds.
                await probe.GetAsync(url);
                return;
            }
            catch (HttpRequestException)
            {
                await Task.Delay(250);
            }
        }
        lock (output) throw new InvalidOperationException($"{name} did not start:\n{output}");
    }

    public Task DisposeAsync()
    {
        foreach (var (process, _) in _services)
        {
            // Kill(true) takes down the whole process tree.
            if (!process.HasExited) process.Kill(true);
            process.WaitForExit();
        }
        return Task.CompletedTask;
    }

    public static HttpClient Client(string baseUrl, string? token = null)
    {
        // A new client is built per call, so headers set here never carry over between services or
        // users.
        var client = new HttpClient { BaseAddress = new Uri(baseUrl) };
        if (token != null) client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        if (baseUrl == User) client.DefaultRequestHeaders.Add("X-Api-Key", ApiKey);
        return client;
    }

    public static async Task<JsonElement> ReadAsync(HttpResponseMessage response, HttpStatusCode expected = HttpStatusCode.OK)
    {
        var body = await response.Content.ReadAsStringAsync();
        Assert.True(response.StatusCode == expected, $"{response.StatusCode}: {body}");
        // An empty body, as with a 204, gives default, whose ValueKind is Undefined. Clone keeps
        // the element usable after the document is gone.
        return body.Length == 0 ? default : JsonDocument.Parse(body).RootElement.Clone();
    }

    private static int _counter;

    /// <summary>Fresh unique user fields: username, email and phone number.</summary>
    public static (string Username, string Email, string Phone) NewNames()
    {
        // Interlocked keeps the counter unique if this is called from several threads at once.
        var n = Interlocked.Increment(ref _counter);
        var tag = $"{Environment.ProcessId}x{n}x{DateTime.UtcNow.Ticks % 100000}";
        // The mask clears the sign bit of the hash, so the phone is "+1" followed by non-negative
        // digits. A string's hash code differs between processes.
        return ($"user{tag}", $"user{tag}@example.com", $"+1{tag.GetHashCode() & 0x7fffffff}");
    }

    /// <summary>Registers a user through Authorization; returns its id (read back from User) and token.</summary>
    public static async Task<(Guid UserId, string Token, string Username)> RegisterAsync(string password = "Secret123!")
    {
        var (username, email, phone) = NewNames();
        var response = await Client(Auth).PostAsJsonAsync("api/auth/register", new
        {
            firstName = "Test", lastName = "User", username, email, password, phoneNumber = phone
        });
        // Registration answers with the token only. The id is read back from the user service by
        // username, which needs the API key that Client adds.
        var token = (await ReadAsync(response)).GetProperty("token").GetString()!;
        var info = await ReadAsync(await Client(User).GetAsync($"api/users/auth/{username}"));
        return (info.GetProperty("userId").GetGuid(), token, username);
    }

    /// <summary>Creates an account with the given balance for a user; returns its id.</summary>
    public static async Task<Guid> CreateAccountAsync(Guid userId, string token, decimal balance)
    {
        var response = await Client(Account, token).PostAsJsonAsync($"api/users/{userId}/accounts",
            new { accountType = 0, balance });
        return (await ReadAsync(response, HttpStatusCode.Created)).GetProperty("accountId").GetGuid();
    }

    public static async Task<decimal> BalanceAsync(Guid accountId, string token) =>
        (await ReadAsync(await Client(Account, token).GetAsync($"api/accounts/{accountId}"))).GetProperty("balance").GetDecimal();
}

/// <summary>
/// Every class marked [Collection("services")] shares one fixture instance. The services therefore
/// start once for all of them, and xUnit runs those classes one after another.
/// </summary>
[CollectionDefinition("services")]
public class ServicesCollection : ICollectionFixture<ServicesFixture>;
