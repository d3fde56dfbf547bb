/*
 * Registers the error middleware in the container. On the app, it maps a root redirect and adds
 * that middleware to the pipeline.
 */
using PaymentMicroservice.Middleware;

namespace PaymentMicroservice.Extensions
{
    public static class MiddlewareExtensions
    {
        public static void AddErrorHandlerMiddleware(this IServiceCollection services)
        {
            services.AddTransient<ErrorHandlerMiddleware>();
        }

        public static void ConfigureCustomMiddleware(this WebApplication app)
        {
            // Sends "/" to the Swagger UI; ExcludeFromDescription keeps that route out of the
            // document.
            app.MapGet("/", () => Results.Redirect("/swagger")).ExcludeFromDescription();
            app.UseMiddleware<ErrorHandlerMiddleware>();
        }
    }
}
