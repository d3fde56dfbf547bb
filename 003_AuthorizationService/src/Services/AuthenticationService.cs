using AuthorizationService.DTOs;
using Microsoft.AspNetCore.Identity;
using System.Text.Json;

namespace AuthorizationService.Services;

public class AuthenticationService : IAuthenticationService
{
    public async Task<TokenResponseDto> RegisterAsync(RegisterUserDto registerUserDto)
    {
        return new TokenResponseDto();
    }

    public async Task<TokenResponseDto> LoginAsync(LoginUserDto loginUserDto)
    {
        return new TokenResponseDto();
    }
}
