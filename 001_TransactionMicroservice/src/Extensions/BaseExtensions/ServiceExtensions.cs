/*
 * Registers the typed HttpClient behind TransactionService, Serilog logging, the scoped repository
 * and SignalR.
 */
using Microsoft.Extensions.Configuration;
using Serilog;
using TransactionMicroservice.Repository;
using TransactionMicroservice.Services;

namespace TransactionMicroservice.Extensions.BaseExtensions;

public static class ServiceExtensions
{
    public static void AddApplicationServices(this IServiceCollection services, IConfiguration configuration)
    {
        // Register HttpClient for the Account service, passing on the caller's Authorization header
        services.AddHttpContextAccessor();
        // The configure delegate runs each time a client is created for a new TransactionService.
        // It copies the Authorization header of the request being served at that moment. Outside a
        // request, or when the header is absent, no header is added.
        services.AddHttpClient<ITransactionService, TransactionService>((provider, client) =>
        {
            // Throws when Services:AccountMicroservice is missing. TransactionService resolves its
            // relative paths against this address, so a base path without a trailing slash loses
            // its last segment.
            client.BaseAddress = new Uri(configuration["Services:AccountMicroservice"]!);
            var authorization = provider.GetRequiredService<IHttpContextAccessor>().HttpContext?.Request.Headers.Authorization.ToString();
            if (!string.IsNullOrEmpty(authorization)) client.DefaultRequestHeaders.Add("Authorization", authorization);
        });
        
        // Add Logging Service
        Log.Logger = new LoggerConfiguration()
            .ReadFrom.Configuration(configuration)
            .CreateLogger();
        // The static logger is configured before this call, so the registration uses the logger
        // built from configuration.
        services.AddSerilog();
        
        services.AddScoped<ITransactionRepository, TransactionRepository>();
        
        services.AddSignalR();
    }
}
