using LoanMicroservice.DTOs;
using LoanMicroservice.DTOs.Examples;
using LoanMicroservice.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Filters;

namespace LoanMicroservice.Controllers
{
    [Route("api/users/{userId:guid}/loans", Name = "Loan Management")]
    [ApiController]
    [Produces("application/json")]
    [Authorize]
    public class LoanController(ILoanService loanService) : ControllerBase
    {
        /// <summary>
        /// Retrieves all loans associated with a specific user.
        /// </summary>
        /// <param name="userId">The unique identifier of the user.</param>
        /// <returns>A list of loans related to the user if found; otherwise, a 404 Not Found response.</returns>
        /// <response code="200">Returns a list of user's loans.</response>
        /// <response code="404">If the user has no associated loans.</response>
        /// <response code="500">An unexpected error occurred when fetching user's loans.</response>
        [HttpGet]
        [SwaggerResponseExample(StatusCodes.Status200OK, typeof(ViewLoanDtoExample))]
        [ProducesResponseType(typeof(IEnumerable<ViewLoanDto>), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<ActionResult<IEnumerable<ViewLoanDto>>> GetAllLoansByUserIdAsync(Guid userId)
        {
            var loans = await loanService.GetAllLoansByUserIdAsync(userId);

            return Ok(loans);
        }

        /// <summary>
        /// Retrieves the details of a specific loan owned by a user based on their unique identifiers (GUIDs).
        /// </summary>
        /// <param name="userId">The unique identifier of the user.</param>
        /// <param name="loanId">The unique identifier of the loan.</param>
        /// <returns>A loan object matching the provided loanId if found; otherwise, a 404 Not Found response.</returns>
        /// <response code="200">Returns the loan.</response>
        /// <response code="404">If the loan with the specified ID does not exist.</response>
        /// <response code="500">An unexpected error occurred when getting loan.</response>
        [HttpGet("{loanId:guid}")]
        [SwaggerResponseExample(StatusCodes.Status200OK, typeof(ViewLoanDtoExample))]
        [ProducesResponseType(typeof(ViewLoanDto), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<ActionResult<ViewLoanDto>> GetLoanByUserIdAsync(Guid userId, Guid loanId)
        {
            var loan = await loanService.GetLoanByUserIdAsync(userId, loanId);

            return Ok(loan);
        }
        

        /// <summary>
        /// Processes a loan request submitted by a user.
        /// </summary>
        /// <param name="userId">The unique identifier of the user.</param>
        /// <param name="loanDto">The details of the loan request.</param>
        /// <returns>A response indicating whether the loan request was successfully processed.</returns>
        /// <response code="201">Returns HTTP 201.</response>
        /// <response code="500">An unexpected error occurred when creating a new loan.</response>
        [HttpPost]
        [SwaggerRequestExample(typeof(CreateLoanDto), typeof(CreateLoanDtoExample))]
        [SwaggerResponseExample(StatusCodes.Status201Created, typeof(ViewLoanDtoExample))]
        [ProducesResponseType(typeof(ViewLoanDto), StatusCodes.Status201Created)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<ActionResult<ViewLoanDto>> RequestLoanAsync(Guid userId, CreateLoanDto loanDto)
        {
            var loan = await loanService.RequestLoanAsync(userId, loanDto);

            return Created($"/api/users/{userId}/loans/{loan.LoanId}", loan);
        }

        /// <summary>
        /// Approves another user's requested loan, found by its id; the route's user must be an Admin.
        /// </summary>
        /// <param name="userId">The unique identifier of the Admin who approves the loan.</param>
        /// <param name="loanId">The unique identifier of the loan.</param>
        /// <returns>A response indicating the result of the approval operation:</returns>
        /// <response code="200">Returns the updated loan after the approval.</response>
        /// <response code="404">If the specified loan does not exist.</response>
        /// <response code="500">An unexpected error occurred when approving the loan.</response>
        [HttpPatch("{loanId:guid}")]
        [SwaggerResponseExample(StatusCodes.Status200OK, typeof(ViewLoanDtoExample))]
        [ProducesResponseType(typeof(ViewLoanDto), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<ActionResult<ViewLoanDto>> ApproveLoanAsync(Guid userId, Guid loanId)
        {
            var loan = await loanService.ApproveLoanAsync(userId, loanId);

            return Ok(loan);
        }

        /// <summary>
        /// Rejects another user's requested loan, found by its id; the route's user must be an Admin.
        /// </summary>
        /// <param name="userId">The unique identifier of the Admin who rejects the loan.</param>
        /// <param name="loanId">The unique identifier of the loan.</param>
        /// <returns>A response indicating the result of the rejection operation:</returns>
        /// <response code="200">Returns the updated loan after the rejection.</response>
        /// <response code="404">If the specified loan does not exist.</response>
        /// <response code="500">An unexpected error occurred when rejecting the loan.</response>
        [HttpPatch("{loanId:guid}/reject")]
        [SwaggerResponseExample(StatusCodes.Status200OK, typeof(ViewLoanDtoExample))]
        [ProducesResponseType(typeof(ViewLoanDto), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<ActionResult<ViewLoanDto>> RejectLoanAsync(Guid userId, Guid loanId)
        {
            var loan = await loanService.RejectLoanAsync(userId, loanId);

            return Ok(loan);
        }

        /// <summary>
        /// Processes the payment for a specific loan belonging to a user
        /// </summary>
        /// <param name="userId">The unique identifier of the user.</param>
        /// <param name="loanId">The unique identifier of the loan.</param>
        /// <returns>A response indicating the result of the payment operation:</returns>
        /// <response code="200">Returns the updated loan after the payment.</response>
        /// <response code="404">If the specified loan does not exist for the given user.</response>
        /// <response code="500">An unexpected error occurred when paying the loan.</response>
        [HttpPatch("{loanId:guid}/pay")]
        [SwaggerRequestExample(typeof(UpdateLoanDto), typeof(UpdateLoanDtoExample))]
        [SwaggerResponseExample(StatusCodes.Status200OK, typeof(ViewLoanDtoExample))]
        [ProducesResponseType(typeof(ViewLoanDto), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<ActionResult<ViewLoanDto>> PayLoanAsync(Guid userId, Guid loanId, UpdateLoanDto loanDto)
        {
            var loan = await loanService.PayLoanAsync(userId, loanId, loanDto);

            return Ok(loan);
        }

        /// <summary>
        /// Deletes a loan belonging to a specific user based on their unique identifiers (GUIDs).
        /// </summary>
        /// <param name="userId">The unique identifier of the user.</param>
        /// <param name="loanId">The unique identifier of the loan.</param>
        /// <returns>A result indicating the success or failure of the delete operation.</returns>
        /// <response code="204">If the loan was successfully deleted.</response>
        /// <response code="500">An unexpected error occurred when deleting the loan.</response>
        [HttpDelete("{loanId:guid}")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<IActionResult> DeleteLoanAsync(Guid userId, Guid loanId)
        {
            await loanService.DeleteLoanAsync(userId, loanId);
            
            return NoContent();
        }
    }
}
