/*
 * Business rules for loans, sitting between the API and the repository. Reads, requests, payments
 * and deletions are scoped to the owning user. Approval and rejection instead fetch the acting
 * user from the user microservice and require an admin who does not own the loan. A loan moves
 * from Requested to Approved or Rejected, and an approved loan becomes Paid once payments bring
 * its amount to zero. Each result is copied field by field into a ViewLoanDto, and failures
 * surface as exceptions that ErrorHandlerMiddleware maps to HTTP status codes.
 */
using LoanMicroservice.DTOs;
using LoanMicroservice.Repository;

namespace LoanMicroservice.Services
{
    public class LoanService(ILoanRepository loanRepository, IHttpClientFactory httpClientFactory, ILogger<LoanService> logger) : ILoanService
    {
        public async Task<IEnumerable<ViewLoanDto>> GetAllLoansByUserIdAsync(Guid userId)
        {
            var loans = await loanRepository.GetAllLoansByUserIdAsync(userId);

            // Each stored loan becomes one ViewLoanDto, and the sequence is materialized into a
            // list before it is returned.
            return loans.Select(l => new ViewLoanDto
            {
                LoanId = l.LoanId,
                LoanType = l.LoanType,
                Amount = l.Amount,
                ApplicationDate = l.ApplicationDate,
                ApprovalDate = l.ApprovalDate,
                LoanStatus = l.LoanStatus,
                UserId = l.UserId
            }).ToList() ?? throw new KeyNotFoundException("The user not exist.");
        }

        public async Task<ViewLoanDto> GetLoanByUserIdAsync(Guid userId, Guid loanId)
        {
            // The repository throws KeyNotFoundException when the loan is missing or owned by
            // someone else, which gives a 404.
            var loan = await loanRepository.GetLoanByUserIdAsync(userId, loanId) ?? throw new KeyNotFoundException("The loan or the user not exist.");
            return new ViewLoanDto
            {
                LoanId = loan.LoanId,
                LoanType = loan.LoanType,
                Amount = loan.Amount,
                ApplicationDate = loan.ApplicationDate,
                ApprovalDate = loan.ApprovalDate,
                LoanStatus = loan.LoanStatus,
                UserId = loan.UserId
            };
        }

        public async Task<ViewLoanDto> RequestLoanAsync(Guid userId, CreateLoanDto loanDto)
        {
            logger.LogInformation("Creating a request loan by the user {userId}", userId);
            // Only amount and type come from the client; owner, UTC application date and Requested
            // status are set here, and ApprovalDate stays null.
            var loanCreated = new Model.Loan
            {
                UserId = userId,
                Amount = loanDto.Amount,
                LoanType = loanDto.LoanType,
                ApplicationDate = DateTime.UtcNow,
                LoanStatus = Model.Enum.LoanStatus.Requested
            };

            // The id is assigned while saving, so it is read from the returned entity.
            var loan = await loanRepository.CreateLoanAsync(loanCreated) ?? throw new KeyNotFoundException("Created loan not exist.");
            return new ViewLoanDto
            {
                LoanId = loan.LoanId,
                LoanType = loan.LoanType,
                Amount = loan.Amount,
                ApplicationDate = loan.ApplicationDate,
                ApprovalDate = loan.ApprovalDate,
                LoanStatus = loan.LoanStatus,
                UserId = loan.UserId
            };
        }

        public async Task<ViewLoanDto> ApproveLoanAsync(Guid userId, Guid loanId)
        {
            logger.LogInformation("Approving a loan {loanId} by the user {userId}", loanId, userId);
            // The acting user's record comes from the user service; if that call fails, the
            // request ends with 404 before the loan is loaded.
            var userDto = await GetUserDtoByIdAsync(userId);
            var loan = await loanRepository.GetLoanByIdAsync(loanId) ?? throw new KeyNotFoundException("The loan not exist.");
            // Checks run in this order: a missing loan gives 404, a non-admin gives 400, and an
            // admin whose UserId equals loan.UserId also gives 400.
            if (userDto.Role != UserRole.Admin)
            {
                throw new ArgumentException("The user must be admin to approve the loan.");
            }
            if (loan.UserId.Equals(userDto.UserId)) throw new ArgumentException("The user cannot approve your own request.");

            // Only a Requested loan changes; any other status throws a plain Exception, which the
            // middleware reports as 500.
            if (loan.LoanStatus == Model.Enum.LoanStatus.Requested)
            {
                loan.LoanStatus = Model.Enum.LoanStatus.Approved;
                // ApprovalDate is set only here, in UTC.
                loan.ApprovalDate = DateTime.UtcNow;
                logger.LogInformation("Approving a loan {loanId} by the user {userId}", loanId, userId);
                var loanApproved = await loanRepository.UpdateLoanAsync(loan) ?? throw new KeyNotFoundException("Approved loan not exist.");
                return new ViewLoanDto
                {
                    LoanId = loanApproved.LoanId,
                    LoanType = loanApproved.LoanType,
                    Amount = loanApproved.Amount,
                    ApplicationDate = loanApproved.ApplicationDate,
                    ApprovalDate = loanApproved.ApprovalDate,
                    LoanStatus = loanApproved.LoanStatus,
                    UserId = loanApproved.UserId
                };
            }
            else
            {
                throw new Exception("The request to approved the loan is pending.");
            }
        }

        public async Task<ViewLoanDto> RejectLoanAsync(Guid userId, Guid loanId)
        {
            logger.LogInformation("Rejecting a loan {loanId} by the user {userId}", loanId, userId);
            // Uses the same user lookup and the same order of checks as approval.
            var userDto = await GetUserDtoByIdAsync(userId);
            var loan = await loanRepository.GetLoanByIdAsync(loanId) ?? throw new KeyNotFoundException("The loan not exist.");
            if (userDto.Role != UserRole.Admin)
            {
                throw new ArgumentException("The user must be admin to reject the loan.");
            }
            if (loan.UserId.Equals(userDto.UserId)) throw new ArgumentException("The user cannot reject your own request.");

            // Only a Requested loan can be rejected, and approval also requires Requested, so no
            // method shown moves a loan back out of Rejected.
            if (loan.LoanStatus == Model.Enum.LoanStatus.Requested)
            {
                // Rejection leaves ApprovalDate null.
                loan.LoanStatus = Model.Enum.LoanStatus.Rejected;
                logger.LogInformation("Rejecting a loan {loanId} by the user {userId}", loanId, userId);
                var loanRejected = await loanRepository.UpdateLoanAsync(loan) ?? throw new KeyNotFoundException("Rejected loan not exist.");
                return new ViewLoanDto
                {
                    LoanId = loanRejected.LoanId,
                    LoanType = loanRejected.LoanType,
                    Amount = loanRejected.Amount,
                    ApplicationDate = loanRejected.ApplicationDate,
                    ApprovalDate = loanRejected.ApprovalDate,
                    LoanStatus = loanRejected.LoanStatus,
                    UserId = loanRejected.UserId
                };
            }
            else
            {
                throw new Exception("The request to reject the loan is not pending.");
            }
        }

        public async Task<ViewLoanDto> PayLoanAsync(Guid userId, Guid loanId, UpdateLoanDto loanDto)
        {
            // Ownership is enforced by the repository lookup; the status must then be Approved, so
            // Requested, Rejected or Paid loans give 400.
            var loan = await loanRepository.GetLoanByUserIdAsync(userId, loanId) ?? throw new KeyNotFoundException("Loan or user not exist.");
            if (loan.LoanStatus != Model.Enum.LoanStatus.Approved) throw new ArgumentException("Only an approved loan can be paid.");
            // With no amount, the loan is saved unchanged and returned as it is.
            if (loanDto.Amount.HasValue)
            {
                logger.LogInformation("Paying a loan {loanId} by the user {userId}", loanId, userId);
                // Example: a balance of 10000 and a payment of 2500 leave 7500; paying 10000
                // leaves 0 and marks the loan Paid; paying 10001 is refused.
                if (loanDto.Amount > loan.Amount) throw new ArgumentException("The payment exceeds the amount left on the loan.");
                loan.Amount -= (decimal)loanDto.Amount;
                // Once a loan is Paid, the status check above blocks any further payment.
                if (loan.Amount == 0) loan.LoanStatus = Model.Enum.LoanStatus.Paid;
            }

            logger.LogInformation("Update a the pay loan {loanId} by the user {userId}", loanId, userId);
            var loanUpdated = await loanRepository.UpdateLoanAsync(loan) ?? throw new KeyNotFoundException("Updated loan not exist.");
            return new ViewLoanDto
            {
                LoanId = loanUpdated.LoanId,
                LoanType = loanUpdated.LoanType,
                Amount = loanUpdated.Amount,
                ApplicationDate = loanUpdated.ApplicationDate,
                ApprovalDate = loanUpdated.ApprovalDate,
                LoanStatus = loanUpdated.LoanStatus,
                UserId = loanUpdated.UserId
            };

        }

        public async Task<bool> DeleteLoanAsync(Guid userId, Guid loanId)
        {
            // Ownership is checked first, then the repository looks the loan up again by id; a
            // loan in any status can be deleted.
            var loan = await loanRepository.GetLoanByUserIdAsync(userId, loanId) ?? throw new KeyNotFoundException("The loan or the user not exist.");
            return await loanRepository.DeleteLoanAsync(loan.LoanId);
        }

        /// <summary>
        /// Requests api/users/{id} relative to the configured base address. Any non-success status
        /// becomes KeyNotFoundException (404), and the JSON body is parsed case-insensitively into
        /// a UserDto.
        /// </summary>
        private async Task<UserDto> GetUserDtoByIdAsync(Guid userId)
        {
            var client = httpClientFactory.CreateClient("UserMicroservice");
            var response = await client.GetAsync($"api/users/{userId}") ?? throw new KeyNotFoundException("User not exist.");
            if (!response.IsSuccessStatusCode) throw new KeyNotFoundException("User not exist.");

            var content = await response.Content.ReadAsStringAsync();
            var options = new System.Text.Json.JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            };

            return System.Text.Json.JsonSerializer.Deserialize<UserDto>(content, options);
        }

    }
}
