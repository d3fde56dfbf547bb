/*
 * An error reply with a numeric status code.
 */
namespace UserMicroservice.Middleware.DTOs;

public class ErrorResponseDto
{
    public int StatusCode { get; set; }
    public string Error { get; set; }
}
