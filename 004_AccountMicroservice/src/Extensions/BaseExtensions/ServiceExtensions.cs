/*
 * Registers the account service and repository as transient, so every resolution gets a new
 * instance.
 */
using AccountMicroservice.Services;
using AccountMicroservice.Repository;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace AccountMicroservice.Extensions.BaseExtensions;

public static class ServiceExtensions
{
    public static void AddApplicationServices(this IServiceCollection services, IConfiguration configuration)
    {
        // Registered under its concrete type, so consumers resolve AccountService itself, while
        // the repository is registered behind its interface.
        services.AddTransient<AccountService>();
        services.AddTransient<IAccountRepository, AccountRepository>();
    }
}
