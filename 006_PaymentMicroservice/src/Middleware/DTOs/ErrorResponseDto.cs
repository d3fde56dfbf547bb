/*
 * Body of every error reply: the exception message and the HTTP status.
 */
namespace PaymentMicroservice.Middleware.DTOs
{
    public class ErrorResponseDto
    {
        public string Error { get; set; }

        public int StatusCode { get; set; }
    }
}
