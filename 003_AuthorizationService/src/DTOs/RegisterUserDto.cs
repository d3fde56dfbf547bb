/*
 * Registration request body. AuthenticationService copies these fields into a UserDto and hashes
 * Password before anything is sent.
 */
namespace AuthorizationService.DTOs;

public class RegisterUserDto
{
    public string FirstName { get; set; }

    public string LastName { get; set; }

    public string Username { get; set; }

    public string Email { get; set; }

    public string Password { get; set; }

    public string PhoneNumber { get; set; }
}
