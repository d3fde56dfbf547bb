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
        }
    }
}
