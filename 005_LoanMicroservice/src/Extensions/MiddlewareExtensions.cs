/*
 * Registers and installs error handling: the exception middleware is added to DI, as IMiddleware
 * types require, then placed in the pipeline, followed by a status-code page that writes JSON for
 * empty 404 responses.
 */
using LoanMicroservice.Middleware.DTOs;
using LoanMicroservice.Middleware;

namespace LoanMicroservice.Extensions
{
    public static class MiddlewareExtensions
    {
        public static void AddErrorHandlerMiddleware(this IServiceCollection services)
        {
            // IMiddleware instances are resolved from the container per request, so this
            // registration must exist before ConfigureCustomMiddleware runs.
            services.AddScoped<ErrorHandlerMiddleware>();
        }

        public static void ConfigureCustomMiddleware(this WebApplication app)
        {
            app.UseMiddleware<ErrorHandlerMiddleware>();

            // Default error handling
            app.UseStatusCodePages(builder =>
            {
                builder.Run(async context =>
                {
                    // Only 404 responses get a body; other status codes pass through untouched,
                    // and HasStarted prevents writing after headers have been sent.
                    if (context.Response.StatusCode == StatusCodes.Status404NotFound && !context.Response.HasStarted)
                    {
                        context.Response.StatusCode = StatusCodes.Status404NotFound;
                        await context.Response.WriteAsJsonAsync(new ErrorResponseDto { StatusCode = StatusCodes.Status404NotFound, Error = "Not Found" });
                    }
                });
            });
        }
    }
}
