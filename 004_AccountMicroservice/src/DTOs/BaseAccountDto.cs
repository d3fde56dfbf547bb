/*
 * Base account shape with type, balance and creation time, which ViewAccountDto extends.
 */
using AccountMicroservice.Model.Enum;

namespace AccountMicroservice.DTOs;

public class BaseAccountDto
{
    public AccountType AccountType { get; set; }
    
    public decimal Balance { get; set; }
    
    public DateTime CreatedAt { get; set; }
}
