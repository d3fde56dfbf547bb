/*
 * Wraps the rest of the pipeline and turns any exception thrown below it into a JSON error body
 * whose status depends on the exception type.
 */
using System.Text.Json;

namespace AuthorizationService.Middleware;

public class ErrorHandlerMiddleware : IMiddleware
{
    public async Task InvokeAsync(HttpContext context, RequestDelegate next)
    {
        try
        {
            await next(context);
        }
        catch (Exception exception)
        {
            await HandleExceptionAsync(context, exception);
        }
    }

    private static async Task HandleExceptionAsync(HttpContext context, Exception exception)
    {
        // Subclasses match too, so an ArgumentNullException also yields 400. For example, the
        // register failure gives {"StatusCode":400,"Error":"User could not be registered: ..."},
        // with PascalCase names because no naming policy is set.
        var statusCode = exception switch
        {
            UnauthorizedAccessException => StatusCodes.Status401Unauthorized,
            ArgumentException => StatusCodes.Status400BadRequest,
            _ => StatusCodes.Status500InternalServerError
        };
        context.Response.StatusCode = statusCode;
        context.Response.ContentType = "application/json";
        await context.Response.WriteAsync(JsonSerializer.Serialize(new ErrorResponseDto { StatusCode = statusCode, Error = exception.Message }));
    }
}
