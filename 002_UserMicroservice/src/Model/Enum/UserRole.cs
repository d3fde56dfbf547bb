namespace UserMicroservice.Model.Enum;

/// <summary>
/// Represents user role.
/// </summary>
public enum UserRole
{
    /// <summary>
    /// Role not specified.
    /// </summary>
    None,

    /// <summary>
    /// <see cref="User"/> is a customer.
    /// </summary>
    Customer,

    /// <summary>
    /// <see cref="User"/> is an admin.
    /// </summary>
    Admin
}
