/*
 * Data access for User entities behind IUserRepository.
 */
using Microsoft.EntityFrameworkCore;
using UserMicroservice.Data;
using UserMicroservice.Exceptions;
using UserMicroservice.Model;

namespace UserMicroservice.Repository;

public class UserRepository(UserMicroserviceDbContext context) : IUserRepository
{
    public async Task<List<User>> GetAllUsersAsync()
    {
        return await context.Users.ToListAsync();
    }

    /// <summary>
    /// FindAsync checks entities the context already tracks before it queries; a missing id throws
    /// EntityNotFoundException, which the middleware turns into 404.
    /// </summary>
    public async Task<User> GetUserByIdAsync(Guid userId)
    {
        return await context.Users.FindAsync(userId)
               ?? throw new EntityNotFoundException($"User with id {userId} does not exist.");
    }

    public async Task<User> GetUserByUsernameAsync(string username)
    {
        // SingleOrDefault throws InvalidOperationException if two users share the username, and
        // that becomes a 500.
        return await context.Users.SingleOrDefaultAsync(u => u.Username == username)
               ?? throw new EntityNotFoundException($"User with username {username} does not exist.");
    }

    /// <summary>
    /// Returns null instead of throwing when nothing matches, and one equal field is enough: a new
    /// user with a different username but an existing email is found.
    /// </summary>
    public async Task<User> GetUserByUniqueKey(string username, string email, string phoneNumber)
    {
        return await context.Users.FirstOrDefaultAsync(u =>
            u.Username == username || u.Email == email || u.PhoneNumber == phoneNumber);
    }

    public async Task<User> CreateUserAsync(User user)
    {
        // Add gives the conventional UserId key a new Guid when it is empty, so the returned user
        // carries its id.
        context.Users.Add(user);
        await context.SaveChangesAsync();
        return user;
    }

    public async Task<User> UpdateUserAsync(User user)
    {
        if (!await context.Users.AnyAsync(u => u.UserId == user.UserId))
        {
            throw new EntityNotFoundException($"User with id {user.UserId} does not exist.");
        }
        // Update marks every property modified, so the whole row is written.
        context.Users.Update(user);
        await context.SaveChangesAsync();
        return user;
    }

    public async Task<bool> DeleteUserAsync(Guid userId)
    {
        var user = await context.Users.FindAsync(userId);
        if (user == null)
        {
            return false;
        }
        context.Users.Remove(user);
        // Returns false when the user is absent or when no row was affected.
        return await context.SaveChangesAsync() > 0;
    }
}
