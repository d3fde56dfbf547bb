/*
 * Response body holding a single text message.
 */
namespace LoanMicroservice.Middleware.DTOs
{
    public class ActionResponseDto
    {
        public string Message { get; set; }
    }
}
