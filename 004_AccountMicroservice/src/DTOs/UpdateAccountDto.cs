/*
 * Both fields are nullable, so a request can leave either one unset.
 */
using AccountMicroservice.Model.Enum;

namespace AccountMicroservice.DTOs;

public class UpdateAccountDto
{
    public AccountType? AccountType { get; set; }
    
    public decimal? Balance { get; set; }
}
