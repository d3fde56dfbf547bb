using UserMicroservice.Model;

namespace UserMicroservice.Repository;

/// <summary>
/// Represents a user repository.
/// </summary>
public interface IUserRepository
{
    /// <summary>
    /// Returns all users in the collection.
    /// </summary>
    /// <returns>A list of users.</returns>
    Task<List<User>> GetAllUsersAsync();

    /// <summary>
    /// Returns a  user with the specified identifier.
    /// </summary>
    /// <param name="userId">Identifier of the user to fetch.</param>
    /// <returns>User with the specified identifier.</returns>
    /// <exception cref="EntityNotFoundException">Thrown if user with the specified id does not exist.</exception>
    Task<User> GetUserByIdAsync(Guid userId);

    /// <summary>
    /// Returns a user with the specified username.
    /// </summary>
    /// <param name="username">Username of the user to fetch.</param>
    /// <returns>User with the specified username.</returns>
    /// <exception cref="EntityNotFoundException">Thrown if user with the specified username does not exist.</exception>
    Task<User> GetUserByUsernameAsync(string username);

    /// <summary>
    /// Returns a user by a unique key.
    /// </summary>
    /// <param name="username">Username of a user.</param>
    /// <param name="email">Email of a user.</param>
    /// <param name="phoneNumber">Phone number of a user.</param>
    /// <returns>User with the unique fields.</returns>
    Task<User> GetUserByUniqueKey(string username, string email, string phoneNumber);

    /// <summary>
    /// Creates a new user in the database using the specified <paramref name="user"/>.
    /// </summary>
    /// <param name="user">User to create.</param>
    /// <returns>User with the database generated ID set.</returns>
    Task<User> CreateUserAsync(User user);

    /// <summary>
    /// Updates a user in the database using the specified <paramref name="user"/>.
    /// </summary>
    /// <param name="user">User to update.</param>
    /// <returns>Updated user.</returns>
    /// <exception cref="EntityNotFoundException">Thrown if user with the specified id does not exist.</exception>
    Task<User> UpdateUserAsync(User user);

    /// <summary>
    /// Deletes a user from the database with the specified <paramref name="userId"/>.
    /// </summary>
    /// <param name="userId">Identifier of the user to delete.</param>
    /// <returns>Returns a boolean value indicating whether the deletion was successful.</returns>
    Task<bool> DeleteUserAsync(Guid userId);
}
