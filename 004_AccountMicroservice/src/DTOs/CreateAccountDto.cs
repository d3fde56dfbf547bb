/*
 * Request body for opening an account: type and starting balance only, with no id or timestamp.
 */
using AccountMicroservice.Model.Enum;
using System.ComponentModel.DataAnnotations;

namespace AccountMicroservice.DTOs;

public class CreateAccountDto
{
    public AccountType AccountType { get; set; }
    
    public decimal Balance { get; set; }
}
