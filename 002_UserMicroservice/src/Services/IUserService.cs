using UserMicroservice.DTOs;

namespace UserMicroservice.Services;

/// <summary>
/// Represents a user service.
/// </summary>
public interface IUserService
{
    /// <summary>
    /// Returns all users in the collection.
    /// </summary>
    /// <returns>A list of users.</returns>
    public Task<IEnumerable<ViewUserDto>> GetAllUsersAsync();

    /// <summary>
    /// Returns a user with the specified identifier.
    /// </summary>
    /// <param name="userId">Identifier of the user to fetch.</param>
    /// <returns>User with the specified identifier.</returns>
    /// <exception cref="EntityNotFoundException">Thrown if user with the specified id does not exist.</exception>
    public Task<ViewUserDto> GetUserByIdAsync(Guid userId);

    /// <summary>
    /// Returns user auth info by the username.
    /// </summary>
    /// <param name="username">Username of the user to fetch.</param>
    /// <returns>User auth info with the specified username.</returns>
    /// <exception cref="EntityNotFoundException">Thrown if user with the specified username does not exist.</exception>
    public Task<UserAuthInfoDto> GetAuthInfoByUsernameAsync(string username);

    /// <summary>
    /// Creates a new user.
    /// </summary>
    /// <param name="userDto">User input value.</param>
    /// <returns>User with the database generated ID set.</returns>
    public Task<ViewUserDto> CreateUserAsync(CreateUserDto userDto);

    /// <summary>
    /// Updates a user in the database using the specified <paramref name="userId"/>.
    /// </summary>
    /// <param name="userId">Identifier of the user to update.</param>
    /// <param name="userDto">User to update.</param>
    /// <returns>Updated user.</returns>
    /// <exception cref="EntityNotFoundException">Thrown if user with the specified id does not exist.</exception>
    public Task<ViewUserDto> UpdateUserAsync(Guid userId, UpdateUserDto userDto);

    /// <summary>
    /// Deletes a user from the database with the specified <paramref name="userId"/>.
    /// </summary>
    /// <param name="userId">Identifier of the user to delete.</param>
    /// <returns>Returns a boolean value indicating whether the deletion was successful.</returns>
    public Task<bool> DeleteUserAsync(Guid userId);
}
