/*
 * Response body carrying a single message string.
 */
namespace TransactionMicroservice.Middleware.DTOs;

public class ActionResponseDto
{
    public string Message { get; set; }
}
