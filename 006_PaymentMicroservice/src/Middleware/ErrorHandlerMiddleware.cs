/*
 * Wraps every later stage in a try block. A caught exception becomes a JSON ErrorResponseDto, with
 * the status chosen by the exception type and set before the body is written.
 */
using PaymentMicroservice.Middleware.DTOs;

namespace PaymentMicroservice.Middleware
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
                // For example, a NotFoundException gives 404 with its message, while an exception
                // of any other type, such as a database error, gives 500.
                var statusCode = exception switch
                {
                    NotFoundException => StatusCodes.Status404NotFound,
                    ValidationException => StatusCodes.Status400BadRequest,
                    _ => StatusCodes.Status500InternalServerError
                };
                context.Response.StatusCode = statusCode;
                await context.Response.WriteAsJsonAsync(new ErrorResponseDto { StatusCode = statusCode, Error = exception.Message });
            }
        }
    }
}
