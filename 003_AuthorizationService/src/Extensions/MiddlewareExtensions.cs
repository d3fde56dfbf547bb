/*
 * Pairs DI registration with pipeline insertion for ErrorHandlerMiddleware. Because the middleware
 * implements IMiddleware, UseMiddleware resolves it from the container, so
 * AddErrorHandlerMiddleware must have been called.
 */
using AuthorizationService.Middleware;

namespace AuthorizationService.Extensions
{
    public static class MiddlewareExtensions
    {
        public static void AddErrorHandlerMiddleware(this IServiceCollection services)
        {
            services.AddTransient<ErrorHandlerMiddleware>();
        }

        public static void ConfigureCustomMiddleware(this WebApplication app)
        {
            app.UseMiddleware<ErrorHandlerMiddleware>();
        }
    }
}
