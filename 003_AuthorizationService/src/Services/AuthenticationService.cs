/*
 * Registers and logs in users by calling a separate user service over the injected HttpClient,
 * then issues an HMAC-SHA256 signed JWT for that user. Registration hashes the password locally
 * and posts the new user. Login fetches the stored user by username and verifies the password with
 * the injected hasher. Both paths end in CreateToken. Failures are thrown as ArgumentException or
 * UnauthorizedAccessException, which the error middleware maps to 400 and 401.
 */
using AuthorizationService.DTOs;
using AuthorizationService.Settings;
using Microsoft.AspNetCore.Identity;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using System.Security.Claims;
using System.Text;
using System.Text.Json;

namespace AuthorizationService.Services;

public class AuthenticationService(HttpClient httpClient, IPasswordHasher<UserDto> passwordHasher, JwtSettings jwtSettings) : IAuthenticationService
{
    public async Task<TokenResponseDto> RegisterAsync(RegisterUserDto registerUserDto)
    {
        var userDto = new UserDto
        {
            FirstName = registerUserDto.FirstName,
            LastName = registerUserDto.LastName,
            Username = registerUserDto.Username,
            Email = registerUserDto.Email,
            PhoneNumber = registerUserDto.PhoneNumber,
            Role = UserRole.Customer
        };
        // Hashing happens before the POST, so the user service receives only the hashed form; Role
        // is fixed to Customer whatever the request holds.
        userDto.Password = passwordHasher.HashPassword(userDto, registerUserDto.Password);

        var response = await httpClient.PostAsync("api/users",
            new StringContent(JsonSerializer.Serialize(userDto), Encoding.UTF8, "application/json"));
        var body = await response.Content.ReadAsStringAsync();
        if (!response.IsSuccessStatusCode)
        {
            throw new ArgumentException($"User could not be registered: {body}");
        }
        // The token is built from the user service's reply, not the local userDto, so claims such
        // as the user id come from what that service stored.
        return CreateToken(JsonSerializer.Deserialize<UserDto>(body)!);
    }

    public async Task<TokenResponseDto> LoginAsync(LoginUserDto loginUserDto)
    {
        // EscapeDataString keeps the username a single path segment, so a/b becomes a%2Fb. Any
        // non-success status, including not-found, gives the same message as a wrong password.
        var response = await httpClient.GetAsync($"api/users/auth/{Uri.EscapeDataString(loginUserDto.Username)}");
        if (!response.IsSuccessStatusCode)
        {
            throw new UnauthorizedAccessException("Invalid username or password.");
        }
        var userDto = JsonSerializer.Deserialize<UserDto>(await response.Content.ReadAsStringAsync())!;
        // Only Failed is rejected, so SuccessRehashNeeded also logs the user in.
        if (passwordHasher.VerifyHashedPassword(userDto, userDto.Password, loginUserDto.Password) == PasswordVerificationResult.Failed)
        {
            throw new UnauthorizedAccessException("Invalid username or password.");
        }
        return CreateToken(userDto);
    }

    private TokenResponseDto CreateToken(UserDto userDto)
    {
        var descriptor = new SecurityTokenDescriptor
        {
            Subject = new ClaimsIdentity(
            [
                new Claim(ClaimTypes.NameIdentifier, userDto.UserId.ToString()),
                new Claim(ClaimTypes.Name, userDto.Username),
                new Claim(ClaimTypes.Role, userDto.Role.ToString())
            ]),
            Expires = DateTime.UtcNow.Add(jwtSettings.TokenLifetime),
            SigningCredentials = new SigningCredentials(
                new SymmetricSecurityKey(Encoding.ASCII.GetBytes(jwtSettings.Secret)), SecurityAlgorithms.HmacSha256)
        };
        return new TokenResponseDto { Token = new JsonWebTokenHandler().CreateToken(descriptor) };
    }
}
