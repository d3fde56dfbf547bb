/*
 * Service-collection extension hook for registering UserMicroserviceDbContext with Entity
 * Framework Core.
 */
using UserMicroservice.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace UserMicroservice.Extensions.BaseExtensions;

public static class DatabaseExtensions
{
    public static void AddDatabase(this IServiceCollection services)
    {
        // Temporary provider built from the registrations made so far, used only to read
        // IConfiguration before the host is built.
        var provider = services.BuildServiceProvider();
        var configuration = provider.GetRequiredService<IConfiguration>();

        var env = configuration.GetValue<string>("ASPNETCORE_ENVIRONMENT");

        // Only the exact value "Development" selects PostgreSQL with the DbConnection connection
        // string; any other value, or none, goes to the else branch.
        if (env == "Development")
        {
            services.AddDbContext<UserMicroserviceDbContext>(options =>
                options.UseNpgsql(configuration.GetConnectionString("DbConnection")));
            Console.WriteLine("--> Using client-SQL DB");
        }
        else
        {
            // The SQLite file path is resolved against the working directory.
            services.AddDbContext<UserMicroserviceDbContext>(options =>
                options.UseSqlite(@"Data Source=LocalDatabase.db"));
            Console.WriteLine("--> Using in-memory DB");
        }
    }
}
