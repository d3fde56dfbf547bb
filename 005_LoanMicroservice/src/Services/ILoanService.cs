using LoanMicroservice.DTOs;

namespace LoanMicroservice.Services;

public interface ILoanService
{      
    /// <summary>
    /// Retrieves all loans associated with a specific user.
    /// </summary>
    /// <param name="userId">The unique identifier of the user.</param>
    /// <returns>A list of loans related to the user if found; otherwise, a 404 Not Found response.</returns>
    Task<IEnumerable<ViewLoanDto>> GetAllLoansByUserIdAsync(Guid userId);

    /// <summary>
    /// Retrieves a specific loan by its user and loan unique identifier.
    /// </summary>
    /// <param name="userId">The unique identifier of the user to whom the loan belongs.</param>
    /// <param name="loanId">The unique identifier of the loan to retrieve.</param>
    /// <returns>The loan if found; otherwise, null.</returns>
    Task<ViewLoanDto?> GetLoanByUserIdAsync(Guid userId, Guid loanId);
    
    /// <summary>
    /// Processes a loan request submitted by a user.
    /// </summary>
    /// <param name="userId">The unique identifier of the user requesting a loan.</param>
    /// <param name="loanDto">The details of the loan request.</param>
    /// <returns>A response indicating whether the loan request was successfully processed, or specific error cases encountered during the process.</returns>
    Task<ViewLoanDto?> RequestLoanAsync(Guid userId, CreateLoanDto loanDto);
    
    /// <summary>
    /// Approves another user's requested loan, found by its id; the route's user must be an Admin.
    /// </summary>
    /// <param name="userId">The unique identifier of the Admin who approves the loan.</param>
    /// <param name="loanId">The unique identifier of the loan.</param>
    /// <returns>A response indicating the result of the approval operation:</returns>
    Task<ViewLoanDto?> ApproveLoanAsync(Guid userId, Guid loanId);

    /// <summary>
    /// Rejects another user's requested loan, found by its id; the route's user must be an Admin.
    /// </summary>
    /// <param name="userId">The unique identifier of the Admin who rejects the loan.</param>
    /// <param name="loanId">The unique identifier of the loan.</param>
    /// <returns>A response indicating the result of the rejection operation:</returns>
    Task<ViewLoanDto?> RejectLoanAsync(Guid userId, Guid loanId);

    /// <summary>
    /// Processes the payment for a specific loan belonging to a user
    /// </summary>
    /// <param name="userId">The unique identifier of the user.</param>
    /// <param name="loanId">The unique identifier of the loan.</param>
    /// <param name="loanDto">The details for updating the payment.</param>
    /// <returns>A response indicating the result of the payment operation:</returns>
    Task<ViewLoanDto?> PayLoanAsync(Guid userId, Guid loanId, UpdateLoanDto loanDto);

    /// <summary>
    /// Deletes a loan belonging to a specific user based on their unique identifiers (GUIDs).
    /// </summary>
    /// <param name="userId">The unique identifier of the user.</param>
    /// <param name="loanId">The unique identifier of the loan.</param>
    /// <returns>A result indicating the success or failure of the delete operation.</returns>
    Task<bool> DeleteLoanAsync(Guid userId, Guid loanId);
}
