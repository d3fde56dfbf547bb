/*
 * Factory-activated middleware: because it implements IMiddleware, it is resolved from the service
 * container on each request.
 */
using AccountMicroservice.Exceptions.Exceptions;
using AccountMicroservice.Middleware.DTOs;

namespace AccountMicroservice.Middleware;

public class ErrorHandlerMiddleware : IMiddleware
{
    public async Task InvokeAsync(HttpContext context, RequestDelegate next)
    {
    }
}
