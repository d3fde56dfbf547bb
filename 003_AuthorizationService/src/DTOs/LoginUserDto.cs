/*
 * Login request body: a username to look up and the plain password to verify.
 */
namespace AuthorizationService.DTOs;

public class LoginUserDto
{
    public string Username { get; set; }

    public string Password { get; set; }
}
