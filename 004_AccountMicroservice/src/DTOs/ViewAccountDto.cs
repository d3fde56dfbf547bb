/*
 * Defines a user record with explicit camelCase JSON names, and the account view that the service
 * returns. ViewAccountDto inherits type, balance and creation time and adds the account and user
 * ids.
 */
using AccountMicroservice.Model.Enum;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace AccountMicroservice.DTOs;

public class UserDto
{
    [JsonPropertyName("userId")]
    public Guid UserId { get; set; }
    
    [JsonPropertyName("firstName")]
    public string FirstName {get; set;}
    [JsonPropertyName("lastName")]
    public string LastName {get; set;}
    [JsonPropertyName("username")]
    public string Username {get; set;}
    [JsonPropertyName("email")]
    public string Email { get; set; }
    [JsonPropertyName("phoneNumber")]
    public string PhoneNumber {get; set;}
    [JsonPropertyName("password")]
    public string Password {get; set;}
    [JsonPropertyName("role")]
    public UserRole Role {get; set;}
}

public class ViewAccountDto : BaseAccountDto
{
    public Guid AccountId { get; set; }
    
    public Guid UserId { get; set; }

    /// <summary>
    /// There is no parameterless constructor, so callers must supply all five values.
    /// System.Text.Json deserializes through this single public constructor by matching parameter
    /// names to properties.
    /// </summary>
    public ViewAccountDto(AccountType accountType, decimal balance, DateTime createdAt, Guid accountId, Guid userId)
    {
        AccountType = accountType;
        Balance = balance;
        CreatedAt = createdAt;
        AccountId = accountId;
        UserId = userId;
    }
}
