/*
 * The stored user: identity, contact fields that must stay unique, the password as the caller sent
 * it (Authorization hashes it first) and the role.
 */
using UserMicroservice.Model.Enum;

namespace UserMicroservice.Model;

public class User
{
    public Guid UserId { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Username { get; set; }
    public string Email { get; set; }
    public string PhoneNumber { get; set; }
    public string Password { get; set; }
    public UserRole Role { get; set; }
}
