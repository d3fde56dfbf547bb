/*
 * Wraps the rest of the pipeline and turns any escaping exception into a JSON ErrorResponseDto,
 * with a status code chosen by exception type.
 */
using LoanMicroservice.Middleware.DTOs;

namespace LoanMicroservice.Middleware
{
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

        private async Task HandleExceptionAsync(HttpContext context, Exception exception)
        {
            // Derived types follow their base: ArgumentNullException gives 400.
            // TaskCanceledException gives 401, and the plain Exception thrown by LoanService for a
            // wrong status falls through to 500.
            var statusCode = exception switch
            {
                KeyNotFoundException => StatusCodes.Status404NotFound,
                ArgumentException or InvalidOperationException => StatusCodes.Status400BadRequest,
                UnauthorizedAccessException or TaskCanceledException => StatusCodes.Status401Unauthorized,
                _ => StatusCodes.Status500InternalServerError
            };

            var response = new ErrorResponseDto
            {
                StatusCode = statusCode,
                Error = exception.Message
            };

            // The status is set before the body is written; the exception's message goes to the
            // client as is.
            context.Response.StatusCode = statusCode;
            await context.Response.WriteAsJsonAsync(response);
        }
    }
}
