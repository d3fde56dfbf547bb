/*
 * Turns any exception thrown further down the pipeline into a JSON error response. The exception
 * type picks the status, and its message becomes the body. For example, a NotFoundException with
 * message X yields status 404 and {"Error":"X","StatusCode":404}, using the default PascalCase
 * names.
 */
using System.Text.Json;
using Microsoft.AspNetCore.Http;
using TransactionMicroservice.Middleware.DTOs;

namespace TransactionMicroservice.Middleware;

public class ErrorHandlerMiddleware : IMiddleware
{
    public async Task InvokeAsync(HttpContext context, RequestDelegate next)
    {
        try
        {
            await next(context);
        }
        catch (Exception ex)
        {
            await HandleExceptionAsync(context, ex);
        }
    }

    private async Task HandleExceptionAsync(HttpContext context, Exception exception)
    {
        var statusCode = GetStatusCode(exception);
        var errorResponse = CreateErrorResponse(exception, statusCode);

        // The status and content type can be set only while the response has not yet started.
        context.Response.StatusCode = statusCode;
        context.Response.ContentType = "application/json";

        await context.Response.WriteAsync(JsonSerializer.Serialize(errorResponse));
    }

    private static int GetStatusCode(Exception exception)
    {
        // Arms are tried top to bottom. ApplicationException and every unlisted type both end up
        // as 500.
        return exception switch
        {
            NotFoundException => StatusCodes.Status404NotFound,
            ValidationException => StatusCodes.Status400BadRequest,
            ApplicationException => StatusCodes.Status500InternalServerError, // Handle application exceptions
            _ => StatusCodes.Status500InternalServerError
        };
    }

    private static ErrorResponseDto CreateErrorResponse(Exception exception, int statusCode)
    {
        return new ErrorResponseDto
        {
            StatusCode = statusCode,
            Error = exception.Message
        };
    }
}
