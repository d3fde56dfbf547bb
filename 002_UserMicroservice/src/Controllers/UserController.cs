using System.Net.Mime;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Filters;
using UserMicroservice.DTOs;
using UserMicroservice.DTOs.Examples;
using UserMicroservice.Middleware.CustomAttributes;
using UserMicroservice.Model;
using UserMicroservice.Services;

namespace UserMicroservice.Controllers;

/// <summary>
/// Manages <see cref="User"/> management operations.
/// </summary>
/// <remarks>
/// <p>Token authentication:<br/> Uses API Key</p>
/// </remarks>
[Route("api/users", Name = "User Management")]
[ApiController]
[Produces(MediaTypeNames.Application.Json)]
[ApiKey]
public class UserController(IUserService userService) : ControllerBase
{
    /// <summary>
    /// Retrieves all users.
    /// </summary>
    /// <returns>A collection of users.</returns>
    [HttpGet]
    [SwaggerResponseExample(StatusCodes.Status200OK, typeof(ViewUserDtoExample))]
    [ProducesResponseType(typeof(IEnumerable<ViewUserDto>), StatusCodes.Status200OK)]
    public async Task<ActionResult<IEnumerable<ViewUserDto>>> GetAllUsersAsync()
    {
        return Ok(await userService.GetAllUsersAsync());
    }

    /// <summary>
    /// Retrieves a user by identifier.
    /// </summary>
    /// <param name="userId">Identifier of the user.</param>
    /// <returns>The requested user.</returns>
    [HttpGet("{userId:guid}")]
    [SwaggerResponseExample(StatusCodes.Status200OK, typeof(ViewUserDtoExample))]
    [ProducesResponseType(typeof(ViewUserDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    public async Task<ActionResult<ViewUserDto>> GetUserByIdAsync(Guid userId)
    {
        return Ok(await userService.GetUserByIdAsync(userId));
    }

    /// <summary>
    /// Retrieves the auth info (id, username, stored password, role) of a user by username.
    /// </summary>
    /// <param name="username">Username of the user.</param>
    /// <returns>The user's auth info.</returns>
    [HttpGet("auth/{username}")]
    [ProducesResponseType(typeof(UserAuthInfoDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    public async Task<ActionResult<UserAuthInfoDto>> GetAuthInfoByUsernameAsync(string username)
    {
        return Ok(await userService.GetAuthInfoByUsernameAsync(username));
    }

    /// <summary>
    /// Creates a user; a taken username, email or phone number is refused.
    /// </summary>
    /// <param name="userDto">The user to create.</param>
    /// <returns>The created user.</returns>
    [HttpPost]
    [SwaggerRequestExample(typeof(CreateUserDto), typeof(CreateUserDtoExample))]
    [SwaggerResponseExample(StatusCodes.Status201Created, typeof(ViewUserDtoExample))]
    [ProducesResponseType(typeof(ViewUserDto), StatusCodes.Status201Created)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    public async Task<ActionResult<ViewUserDto>> CreateUserAsync(CreateUserDto userDto)
    {
        var user = await userService.CreateUserAsync(userDto);
        return Created($"/api/users/{user.UserId}", user);
    }

    /// <summary>
    /// Updates the given fields of a user.
    /// </summary>
    /// <param name="userId">Identifier of the user.</param>
    /// <param name="userDto">The fields to change.</param>
    /// <returns>The updated user.</returns>
    [HttpPatch("{userId:guid}")]
    [SwaggerRequestExample(typeof(UpdateUserDto), typeof(UpdateUserDtoExample))]
    [SwaggerResponseExample(StatusCodes.Status200OK, typeof(ViewUserDtoExample))]
    [ProducesResponseType(typeof(ViewUserDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    public async Task<ActionResult<ViewUserDto>> UpdateUserAsync(Guid userId, UpdateUserDto userDto)
    {
        return Ok(await userService.UpdateUserAsync(userId, userDto));
    }

    /// <summary>
    /// Deletes a user.
    /// </summary>
    /// <param name="userId">Identifier of the user.</param>
    /// <returns>No content when deleted; 404 when the user does not exist.</returns>
    [HttpDelete("{userId:guid}")]
    [ProducesResponseType(StatusCodes.Status204NoContent)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    public async Task<IActionResult> DeleteUserAsync(Guid userId)
    {
        return await userService.DeleteUserAsync(userId) ? NoContent() : NotFound();
    }
}
