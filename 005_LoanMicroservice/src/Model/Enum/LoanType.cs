/*
 * Loan categories; the repository can look up a user's loan by one.
 */
namespace LoanMicroservice.Model.Enum;

public enum LoanType
{
    Personal,
    Mortgage,
    Student,
    Business,
    Other
}
