/*
 * User operations behind IUserService: maps between the entity and its DTOs and refuses a new user
 * whose username, email or phone number is already taken.
 */
using UserMicroservice.DTOs;
using UserMicroservice.Exceptions;
using UserMicroservice.Model;
using UserMicroservice.Repository;

namespace UserMicroservice.Services;

public class UserService(IUserRepository userRepository) : IUserService
{
    public async Task<IEnumerable<ViewUserDto>> GetAllUsersAsync()
    {
        // Select is lazy: the mapping to ViewUserDto happens as the caller enumerates the list
        // that has already been loaded.
        return (await userRepository.GetAllUsersAsync()).Select(ToViewDto);
    }

    public async Task<ViewUserDto> GetUserByIdAsync(Guid userId)
    {
        return ToViewDto(await userRepository.GetUserByIdAsync(userId));
    }

    /// <summary>
    /// Unlike ViewUserDto, the result includes the stored password; an unknown username ends in
    /// EntityNotFoundException and a 404.
    /// </summary>
    public async Task<UserAuthInfoDto> GetAuthInfoByUsernameAsync(string username)
    {
        var user = await userRepository.GetUserByUsernameAsync(username);
        return new UserAuthInfoDto { UserId = user.UserId, Username = user.Username, Password = user.Password, Role = user.Role };
    }

    public async Task<ViewUserDto> CreateUserAsync(CreateUserDto userDto)
    {
        // A match on any one of username, email or phone refuses the request with 400. For
        // example, a new "jane.doe2" using the email of "jane.doe" is refused.
        if (await userRepository.GetUserByUniqueKey(userDto.Username, userDto.Email, userDto.PhoneNumber) != null)
        {
            throw new ValidationException("A user with this username, email or phone number already exists.");
        }
        // UserId is left empty here; the repository's Add supplies it.
        var user = new User
        {
            FirstName = userDto.FirstName,
            LastName = userDto.LastName,
            Username = userDto.Username,
            Email = userDto.Email,
            PhoneNumber = userDto.PhoneNumber,
            Password = userDto.Password,
            Role = userDto.Role
        };
        return ToViewDto(await userRepository.CreateUserAsync(user));
    }

    public async Task<ViewUserDto> UpdateUserAsync(Guid userId, UpdateUserDto userDto)
    {
        // The user is loaded first, so a missing id gives 404 before any field is touched.
        var user = await userRepository.GetUserByIdAsync(userId);
        user.FirstName = userDto.FirstName ?? user.FirstName;
        user.LastName = userDto.LastName ?? user.LastName;
        user.Email = userDto.Email ?? user.Email;
        user.PhoneNumber = userDto.PhoneNumber ?? user.PhoneNumber;
        return ToViewDto(await userRepository.UpdateUserAsync(user));
    }

    /// <summary>
    /// Returns true only when a row was removed; a missing id gives false, not an exception.
    /// </summary>
    public async Task<bool> DeleteUserAsync(Guid userId)
    {
        return await userRepository.DeleteUserAsync(userId);
    }

    /// <summary>
    /// Copies every field except Password.
    /// </summary>
    private static ViewUserDto ToViewDto(User user) => new()
    {
        UserId = user.UserId,
        FirstName = user.FirstName,
        LastName = user.LastName,
        Username = user.Username,
        Email = user.Email,
        PhoneNumber = user.PhoneNumber,
        Role = user.Role
    };
}
