/*
 * Roles a user can hold; None, listed first, is the enum's default value.
 */
namespace LoanMicroservice.DTOs;

public enum UserRole
{
    None,
    Customer,
    Admin
}
