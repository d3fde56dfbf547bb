/*
 * Data access for loans over the EF context: lookups by user, loan, type or status, plus insert,
 * update and delete that each save at once. Lookups that return a non-nullable Loan throw
 * KeyNotFoundException when nothing matches, which the error middleware turns into 404;
 * GetLoanByIdAsync returns null instead.
 */
using LoanMicroservice.Data;
using LoanMicroservice.Model;
using LoanMicroservice.Model.Enum;
using Microsoft.EntityFrameworkCore;

namespace LoanMicroservice.Repository
{
    public class LoanRepository(LoanMicroserviceDbContext context) : ILoanRepository
    {
        public async Task<List<Loan>> GetAllLoansByUserIdAsync(Guid userId)
        {
            return await context.Loans.Where(l => l.UserId == userId).ToListAsync() ?? throw new KeyNotFoundException("The user not exist.");
        }

        public async Task<Loan> GetLoanByUserIdAsync(Guid userId, Guid loanId)
        {
            // Both ids must match, so a loan that belongs to another user is reported as not
            // found.
            return await context.Loans.Where(l => l.UserId == userId && l.LoanId == loanId).FirstOrDefaultAsync() ?? throw new KeyNotFoundException("The loan or the user not exist.");
        }

        public async Task<Loan?> GetLoanByIdAsync(Guid loanId)
        {
            // FindAsync checks entities this context already tracks before it queries the
            // database.
            return await context.Loans.FindAsync(loanId);
        }

        public async Task<Loan> GetUserLoanByTypeAsync(Guid userId, LoanType type)
        {
            // Returns only the first matching loan, with no ordering applied.
            return await context.Loans.Where(l => l.UserId == userId && l.LoanType == type).FirstOrDefaultAsync() 
                ?? throw new KeyNotFoundException("Not found level loan by the user or the type.");
        }

        public async Task<Loan> GetUserLoanByStatusAsync(Guid userId, LoanStatus status)
        {
            // Approved, Rejected and Paid are excluded, so asking for any of them always throws;
            // only other statuses, such as Requested, can match.
            return await context.Loans.Where(
                l => l.UserId == userId && 
                l.LoanStatus == status &&
                l.LoanStatus != LoanStatus.Approved &&
                l.LoanStatus != LoanStatus.Rejected &&
                l.LoanStatus != LoanStatus.Paid)
                .FirstOrDefaultAsync() 
                ?? throw new KeyNotFoundException("Not found level loan by the user or the type.");
        }

        public async Task<Loan> CreateLoanAsync(Loan loan) 
        {
            // AddAsync only tracks the entity; SaveChangesAsync writes it, and the returned object
            // then carries its stored id.
            await context.Loans.AddAsync(loan);
            await context.SaveChangesAsync();
            return loan;
        }

        public async Task<Loan> UpdateLoanAsync(Loan loan)
        {
            // Update marks every property modified, so the whole row is written.
            context.Loans.Update(loan);
            await context.SaveChangesAsync();
            return loan;
        }

        public async Task<bool> DeleteLoanAsync(Guid loanId)
        {
            // An unknown id throws KeyNotFoundException (404); otherwise the method returns true.
            var loan = await context.Loans.FindAsync(loanId) ?? throw new KeyNotFoundException("The loan not exist.");
            context.Loans.Remove(loan);
            await context.SaveChangesAsync();
            return true;
        }
    }
}
