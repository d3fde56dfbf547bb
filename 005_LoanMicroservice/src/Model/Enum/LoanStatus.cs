namespace LoanMicroservice.Model.Enum;

public enum LoanStatus
{
    Pending,
    Approved,
    Rejected,
    Paid
};
