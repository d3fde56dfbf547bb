/*
 * Declares the roles a user can hold: None, Customer or Admin.
 */
using AccountMicroservice.DTOs;
using AccountMicroservice.Model;

namespace AccountMicroservice.DTOs;

public enum UserRole
{
    None,
    Customer,
    Admin
}
