/*
 * Two small reply shapes: a message-only reply, and an error with a numeric status code.
 */
using System.Text.Json;

namespace AccountMicroservice.Middleware.DTOs;

public class ActionResponseDto
{
    public string Message { get; set; }
}

public class ErrorResponseDto
{
    public int StatusCode { get; set; }
    public string Error { get; set; }
}
