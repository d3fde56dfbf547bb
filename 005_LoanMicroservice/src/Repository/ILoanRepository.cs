using LoanMicroservice.Model;
using LoanMicroservice.Model.Enum;

namespace LoanMicroservice.Repository;

public interface ILoanRepository
{
    /// <summary>
    /// Retrieves all loans associated with a specific user.
    /// </summary>
    /// <param name="userId">The unique identifier of the user.</param>
    /// <returns>A list of loans related to the user if found; otherwise, null.</returns>
    Task<List<Loan>?> GetAllLoansByUserIdAsync(Guid userId);

    /// <summary>
    /// Retrieves a specific loan by its unique identifier.
    /// </summary>
    /// <param name="userId">The unique identifier of the user to whom the loan belongs.</param>
    /// <param name="loanId">The unique identifier of the loan to retrieve.</param>
    /// <returns>The loan if found; otherwise, null.</returns>
    Task<Loan?> GetLoanByUserIdAsync(Guid userId, Guid loanId);

    /// <summary>
    /// Retrieves a specific loan by its unique identifier, whoever owns it.
    /// </summary>
    /// <param name="loanId">The unique identifier of the loan to retrieve.</param>
    /// <returns>The loan if found; otherwise, null.</returns>
    Task<Loan?> GetLoanByIdAsync(Guid loanId);

    /// <summary>
    /// Retrieves the user loan.
    /// </summary>
    /// <param name="userId">The unique identifier of the user to retrieve the loan for.</param>
    /// <param name="type">The type of the loan to retrieve.</param>
    /// <returns>The user loan if found; otherwise, null.</returns>
    Task<Loan?> GetUserLoanByTypeAsync(Guid userId, LoanType type);
    
    /// <summary>
    /// Retrieves the user loan.
    /// </summary>
    /// <param name="userId">The unique identifier of the user to retrieve the loan for.</param>
    /// <param name="status">The status of the loan to retrieve.</param>
    /// <returns>The user loan if found; otherwise, null.</returns>
    Task<Loan?> GetUserLoanByStatusAsync(Guid userId, LoanStatus status);

    
    /// <summary>
    /// Creates a new loan.
    /// </summary>
    /// <param name="loan">The loan entity to be created.</param>
    /// <returns>The created loan.</returns>
    Task<Loan?> CreateLoanAsync(Loan loan);
    
    /// <summary>
    /// Updates an existing loan.
    /// </summary>
    /// <param name="loan">The loan entity to be updated.</param>
    /// <returns>The updated loan.</returns>
    Task<Loan?> UpdateLoanAsync(Loan loan);
    
    /// <summary>
    /// Deletes a loan by its unique identifier.
    /// </summary>
    /// <param name="loanId">The unique identifier of the loan to be deleted.</param>
    /// <returns>True if the loan is successfully deleted; otherwise, false.</returns>
    Task<bool> DeleteLoanAsync(Guid loanId);
}
