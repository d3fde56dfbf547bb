/*
 * Loan states; Requested, listed first, is the enum's default value.
 */
namespace LoanMicroservice.Model.Enum;

public enum LoanStatus
{
    Requested,
    Approved,
    Rejected,
    Paid
};
