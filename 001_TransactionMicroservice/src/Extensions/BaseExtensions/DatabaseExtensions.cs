/*
 * Registers CORS and the transaction DbContext in one call. The default CORS policy allows any
 * header and method, but only from two fixed local origins. The provider depends on the
 * ASPNETCORE_ENVIRONMENT value. An exact, case-sensitive "Development" selects PostgreSQL with the
 * DbConnection connection string; any other value, "development" included, selects the SQLite file
 * LocalDatabase.db.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.EntityFrameworkCore;

using TransactionMicroservice.Data;

namespace TransactionMicroservice.Extensions.BaseExtensions;

public static class DatabaseExtensions
{
    public static void AddDatabase(this IServiceCollection services)
    {
        // Builds a provider from the registrations so far, only to read IConfiguration before the
        // DbContext options are chosen.
        var provider = services.BuildServiceProvider();
        var configuration = provider.GetRequiredService<IConfiguration>();
        
        services.AddCors(options =>
        {
            options.AddDefaultPolicy(policy => 
            {
                policy.WithOrigins("http://localhost:5173", "http://localhost:5099")
                    .AllowAnyHeader()
                    .AllowAnyMethod();
            });
        });
        
        var env = configuration.GetValue<string>("ASPNETCORE_ENVIRONMENT");

        if (env == "Development")
        {
            services.AddDbContext<TransactionMicroserviceDbContext>(options =>
                options.UseNpgsql(configuration.GetConnectionString("DbConnection")));
            Console.WriteLine("--> Using client-SQL DB");
        }
        else
        {
            services.AddDbContext<TransactionMicroserviceDbContext>(options =>
                options.UseSqlite(@"Data Source=LocalDatabase.db"));
            Console.WriteLine("--> Using in-memory DB");
        }
    }
}
