/*
 * Pairs the registration and the activation of ErrorHandlerMiddleware. AddErrorHandlerMiddleware
 * must run on the service collection before ConfigureCustomMiddleware, because UseMiddleware
 * resolves an IMiddleware type from the container.
 */
using UserMicroservice.Middleware;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace UserMicroservice.Extensions;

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
