/*
 * Lists the four kinds of bank account a user can open.
 */
namespace AccountMicroservice.Model.Enum;

public enum AccountType
{
    Checking,
    Savings,
    Student,
    Investment,
}
