using AuthorizationService.Middleware;

namespace AuthorizationService.Extensions
{
    public static class MiddlewareExtensions
    {
        public static void AddErrorHandlerMiddleware(this IServiceCollection services)
        {
        }

        public static void ConfigureCustomMiddleware(this WebApplication app)
        {
        }
    }
}
