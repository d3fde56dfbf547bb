/*
 * Registers PaymentService as a typed HttpClient aimed at the Account service URL from
 * configuration, plus a scoped payment repository.
 */
using PaymentMicroservice.Repository;
using PaymentMicroservice.Services;

namespace PaymentMicroservice.Extensions.BaseExtensions
{
    public static class ServiceExtensions
    {
        public static void AddApplicationServices(this IServiceCollection services, IConfiguration configuration)
        {
            // Register HttpClient for the Account service, passing on the caller's Authorization header
            services.AddHttpContextAccessor();
            services.AddHttpClient<IPaymentService, PaymentService>((provider, client) =>
            {
                // If the Services:AccountMicroservice setting is missing, the Uri constructor
                // throws when the client is built.
                client.BaseAddress = new Uri(configuration["Services:AccountMicroservice"]!);
                // The header is read each time a client is built, so it copies the header of the
                // request in progress; with no current request, nothing is added.
                var authorization = provider.GetRequiredService<IHttpContextAccessor>().HttpContext?.Request.Headers.Authorization.ToString();
                if (!string.IsNullOrEmpty(authorization)) client.DefaultRequestHeaders.Add("Authorization", authorization);
            });

            services.AddScoped<IPaymentRepository, PaymentRepository>();
        }
    }
}
