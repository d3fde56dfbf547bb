/*
 * JSON error body written by the error middleware and by the 404 status page.
 */
namespace LoanMicroservice.Middleware.DTOs
{
    public class ErrorResponseDto
    {
        public int StatusCode { get; set; }
        public string Error { get; set; }
    }
}
