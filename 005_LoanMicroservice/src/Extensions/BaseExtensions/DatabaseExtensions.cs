/*
 * Registers the loan DbContext on PostgreSQL through Npgsql, reading the connection string from
 * the POSTGRESQL_LOAN environment variable.
 */
using LoanMicroservice.Data;
using Microsoft.EntityFrameworkCore;

namespace LoanMicroservice.Extensions.BaseExtensions
{
    public static class DatabaseExtensions
    {
        /// <summary>
        /// Migrations are looked up in the assembly that holds the context, which is where the
        /// Migrations classes live.
        /// </summary>
        public static void AddDatabase(this IServiceCollection services)
        {
            // Database connection settings
            services.AddDbContext<LoanMicroserviceDbContext>(options =>
                options.UseNpgsql(
                    Environment.GetEnvironmentVariable("POSTGRESQL_LOAN"),
                    b => b.MigrationsAssembly(typeof(LoanMicroserviceDbContext).Assembly.FullName)
                    ));
        }
    }
}
