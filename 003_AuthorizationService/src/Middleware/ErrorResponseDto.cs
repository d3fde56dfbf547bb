/*
 * Error body written by ErrorHandlerMiddleware: the HTTP status repeated, plus the exception
 * message.
 */
namespace AuthorizationService.Middleware
{
    public class ErrorResponseDto
    {
        public int StatusCode {  get; set; }

        public string Error { get; set; }
    }
}
