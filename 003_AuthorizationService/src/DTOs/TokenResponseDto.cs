/*
 * Response body for both auth endpoints, carrying the signed JWT as a compact string.
 */
namespace AuthorizationService.DTOs;

public class TokenResponseDto
{
    public string Token { get; set; }
}
