/*
 * Exposes POST api/auth/register and POST api/auth/login. Each action passes its JSON body to the
 * injected authentication service and returns the resulting token with status 200. Nothing is
 * caught here, so failures leave as exceptions.
 */
using AuthorizationService.DTOs;
using AuthorizationService.DTOs.Examples;
using AuthorizationService.Services;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Filters;

namespace AuthorizationService.Controllers;

[ApiController]
[Route("api/auth", Name = "Authorization & Registration")]
[Produces("application/json")]
public class AuthController(IAuthenticationService authenticationService) : ControllerBase
{
    [HttpPost("register")]
    [SwaggerResponseExample(200, typeof(TokenResponseDtoExample))]
    [SwaggerRequestExample(typeof(RegisterUserDto), typeof(RegisterUserDtoExample))]
    public async Task<ActionResult<TokenResponseDto>> RegisterAsync([FromBody] RegisterUserDto registerUserDto)
    {
        return Ok(await authenticationService.RegisterAsync(registerUserDto));
    }

    [HttpPost("login")]
    [SwaggerResponseExample(200, typeof(TokenResponseDtoExample))]
    [SwaggerRequestExample(typeof(LoginUserDto), typeof(LoginUserDtoExample))]
    public async Task<ActionResult<TokenResponseDto>> LoginAsync([FromBody] LoginUserDto loginUserDto)
    {
        return Ok(await authenticationService.LoginAsync(loginUserDto));
    }
}
