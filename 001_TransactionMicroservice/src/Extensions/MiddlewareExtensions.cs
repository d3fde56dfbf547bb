/*
 * Registers the error middleware and wires the pipeline in this order: CORS, a short-circuit for
 * OPTIONS requests, a root redirect to the Swagger UI, then the error handler.
 */
using TransactionMicroservice.Middleware;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace TransactionMicroservice.Extensions;

public static class MiddlewareExtensions
{
    public static void AddErrorHandlerMiddleware(this IServiceCollection services)
    {
        // ErrorHandlerMiddleware implements IMiddleware, so UseMiddleware resolves it from the
        // container. Without this registration, requests fail.
        services.AddTransient<ErrorHandlerMiddleware>();
    }
    
    public static void ConfigureCustomMiddleware(this WebApplication app)
    {
        app.UseCors();

        // Any OPTIONS request that reaches this point is answered 200 with an empty body and goes
        // no further.
        app.Use(async (context, next) =>
        {
            // Handle preflight request
            if (context.Request.Method == "OPTIONS")
            {
                context.Response.StatusCode = StatusCodes.Status200OK;
                await context.Response.CompleteAsync();
                return;
            }

            await next();
        });

        app.MapGet("/", () =>
                Results.Redirect("/swagger"))
            .ExcludeFromDescription();

        // Because it is added last, it catches exceptions only from the components that run after
        // it, such as the endpoints.
        app.UseMiddleware<ErrorHandlerMiddleware>();
    }
}
