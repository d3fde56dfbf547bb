/*
 * Service-collection extension hook for registering AccountMicroserviceDbContext with Entity
 * Framework Core.
 */
using AccountMicroservice.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace AccountMicroservice.Extensions.BaseExtensions;

public static class DatabaseExtensions
{
    public static void AddDatabase(this IServiceCollection services)
    {
        var provider = services.BuildServiceProvider();
        var configuration = provider.GetRequiredService<IConfiguration>();

        var env = configuration.GetValue<string>("ASPNETCORE_ENVIRONMENT");

        if (env == "Development")
        {
            services.AddDbContext<AccountMicroserviceDbContext>(options =>
                options.UseNpgsql(configuration.GetConnectionString("DbConnection")));
            Console.WriteLine("--> Using client-SQL DB");
        }
        else
        {
            services.AddDbContext<AccountMicroserviceDbContext>(options =>
                options.UseSqlite(@"Data Source=LocalDatabase.db"));
            Console.WriteLine("--> Using in-memory DB");
        }
    }
}
