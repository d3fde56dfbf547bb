/*
 * Wires the loan service and repository with per-request lifetime and adds a named HTTP client for
 * calls to the user microservice.
 */
using LoanMicroservice.Repository;
using LoanMicroservice.Services;

namespace LoanMicroservice.Extensions.BaseExtensions
{
    public static class ServiceExtensions
    {
        public static void AddApplicationServices(this IServiceCollection services, IConfiguration configuration)
        {
            //Services
            services.AddScoped<ILoanService, LoanService>();

            // Repositories
            services.AddScoped<ILoanRepository, LoanRepository>();

            // User service client
            services.AddHttpClient("UserMicroservice", client =>
            {
                // The client name must match the one LoanService passes to CreateClient; the base
                // address comes from configuration, and the X-Api-Key header is sent on every
                // request from this client.
                client.BaseAddress = new Uri(configuration["Services:UserMicroservice"]!);
                client.DefaultRequestHeaders.Add("X-Api-Key", configuration["ApiKey"]);
            });
        }
    }
}
