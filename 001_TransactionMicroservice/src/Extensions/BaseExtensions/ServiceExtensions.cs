using Microsoft.Extensions.Configuration;
using Serilog;
using TransactionMicroservice.Repository;
using TransactionMicroservice.Services;

namespace TransactionMicroservice.Extensions.BaseExtensions;

public static class ServiceExtensions
{
    public static void AddApplicationServices(this IServiceCollection services, IConfiguration configuration)
    {
        // Register HttpClient
        services.AddHttpClient();
        
        // Add Logging Service
        Log.Logger = new LoggerConfiguration()
            .ReadFrom.Configuration(configuration)
            .CreateLogger();
        services.AddSerilog();
        
        services.AddScoped<ITransactionRepository, TransactionRepository>();
        services.AddScoped<ITransactionService, TransactionService>();
        
        services.AddSignalR();
    }
}
