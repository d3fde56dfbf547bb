/*
 * Lists the five kinds of bank account a user can open.
 */
namespace AccountMicroservice.Model.Enum;

public enum AccountType
{
    CHECKING,
    Savings,
    Student,
    Investment,
    SALARY,
}
