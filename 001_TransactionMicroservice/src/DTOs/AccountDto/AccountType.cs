/*
 * Lists the account kinds, numbered 0 to 3 in declared order.
 */
using System.ComponentModel.DataAnnotations;

namespace TransactionMicroservice.DTOs.AccountDto;

public enum AccountType
{
    Checking,
    Savings,
    Student,
    Investment
}
