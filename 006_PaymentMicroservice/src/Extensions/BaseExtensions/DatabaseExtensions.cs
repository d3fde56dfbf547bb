/*
 * Registers PaymentMicroserviceDbContext with one of two providers. When ASPNETCORE_ENVIRONMENT is
 * exactly "Development" it uses PostgreSQL with the DbConnection string; otherwise it uses a
 * SQLite file, LocalDatabase.db, in the working directory.
 */
using Microsoft.EntityFrameworkCore;
using PaymentMicroservice.Data;

namespace PaymentMicroservice.Extensions.BaseExtensions
{
    public static class DatabaseExtensions
    {
        public static void AddDatabase(this IServiceCollection services)
        {
            // Temporary provider built from the registrations made so far, only to read
            // IConfiguration before the host exists.
            var provider = services.BuildServiceProvider();
            var configuration = provider.GetRequiredService<IConfiguration>();

            if (configuration.GetValue<string>("ASPNETCORE_ENVIRONMENT") == "Development")
            {
                services.AddDbContext<PaymentMicroserviceDbContext>(options =>
                    options.UseNpgsql(configuration.GetConnectionString("DbConnection")));
                Console.WriteLine("--> Using client-SQL DB");
            }
            else
            {
                services.AddDbContext<PaymentMicroserviceDbContext>(options =>
                    options.UseSqlite(@"Data Source=LocalDatabase.db"));
                Console.WriteLine("--> Using in-memory DB");
            }
        }
    }
}
