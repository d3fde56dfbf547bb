/*
 * The controller calls only these two methods; the container maps this interface to
 * AuthenticationService.
 */
using AuthorizationService.DTOs;

namespace AuthorizationService.Services
{
    public interface IAuthenticationService
    {
        Task<TokenResponseDto> RegisterAsync(RegisterUserDto registerUserDto);

        Task<TokenResponseDto> LoginAsync(LoginUserDto loginUserDto);
    }
}
