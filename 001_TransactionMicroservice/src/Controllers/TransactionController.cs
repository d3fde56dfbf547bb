/*
 * Exposes transaction endpoints under a user and account route. Each action passes its route ids,
 * and the body when creating, to the service field and wraps the result in a 200 response. The
 * class-level Authorize attribute covers all five actions, and the guid route constraints stop
 * non-guid ids from matching at all. A transaction is first made pending by POST, then moved on by
 * one of the two PATCH actions.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Filters;
using TransactionMicroservice.DTOs;
using TransactionMicroservice.DTOs.Examples;
using TransactionMicroservice.Services;

namespace TransactionMicroservice.Controllers
{
    [Route("api/users/{userId:guid}/accounts/{accountId:guid}/transactions", Name = "Transaction Management")]
    [ApiController]
    [Produces("application/json")]
    [Authorize]
    public partial class TransactionController : ControllerBase
    {
        /// <summary>
        ///         Get all transactions of account for user. 
        /// </summary>
        [HttpGet]
        [SwaggerResponseExample(statusCode: 200, typeof(ViewTransactionDtoExample))]
        [ProducesResponseType(typeof(IEnumerable<ViewTransactionDto>), statusCode: 200)]
        [ProducesResponseType(statusCode: 500)]
        [ProducesResponseType(statusCode: 404)]
        public async Task<ActionResult<IEnumerable<ViewTransactionDto>>> GetAllTransactionsByAccountIdAsync(Guid userId, Guid accountId)
        {
            // The service returns the list already mapped to view DTOs, so this action does no
            // mapping or filtering of its own.
            var transactions = await _transactionService.GetAllTransactionsByAccountIdAsync(userId, accountId);
            // Ok always gives 200, so the declared 404 and 500 can only come from the framework or
            // from an exception raised in the service call.
            return Ok(transactions);
        }

        /// <summary>
        /// The guid constraint makes a path such as transactions/abc match no action at all, rather
        /// than binding an empty id.
        /// </summary>
        [HttpGet("{transactionId:guid}")]
        [SwaggerResponseExample(statusCode: 200, typeof(ViewTransactionDtoExample))]
        [ProducesResponseType(typeof(ViewTransactionDto), statusCode: 200)]
        [ProducesResponseType(statusCode: 500)]
        [ProducesResponseType(statusCode: 404)]
        public async Task<ActionResult<ViewTransactionDto>> GetTransactionByIdAsync(Guid userId, Guid accountId, Guid transactionId)
        {
            var transaction = await _transactionService.GetTransactionByIdAsync(userId, accountId, transactionId);
            return Ok(transaction);
        }

        /// <summary>
        ///  creates a transaction with pending status
        /// </summary>
        [HttpPost]
        [SwaggerRequestExample(typeof(CreateTransactionDto), typeof(CreateTransactionDtoExample))]
        [SwaggerResponseExample(statusCode: 200, typeof(ViewTransactionDtoExample))]
        [ProducesResponseType(typeof(ViewTransactionDto), statusCode: 200)]
        [ProducesResponseType(statusCode: 400)]
        [ProducesResponseType(statusCode: 401)]
        [ProducesResponseType(statusCode: 404)]
        [ProducesResponseType(statusCode: 500)]
        public async Task<ActionResult<ViewTransactionDto>> PendingTransactionAsync(Guid userId, Guid accountId, [FromBody] CreateTransactionDto transactionDto)
        {
            // Because of ApiController, a body that fails model binding or validation is answered
            // with 400 before this line runs, so the service only ever receives a bound DTO.
            var transaction = await _transactionService.PendingTransactionAsync(userId, accountId, transactionDto);
            // Answers 200 with the new transaction's view; no Created result or location header is
            // produced.
            return Ok(transaction);
        }

        /// <summary>
        ///         complete transaction
        /// </summary>
        [HttpPatch("{transactionId:guid}/complete")]
        [SwaggerResponseExample(statusCode: 200, typeof(ViewTransactionDtoExample))]
        [ProducesResponseType(typeof(ViewTransactionDto), statusCode: 200)]
        [ProducesResponseType(statusCode: 404)]
        [ProducesResponseType(statusCode: 500)]
        [ProducesResponseType(statusCode: 400)]
        public async Task<ActionResult<ViewTransactionDto>> CompleteTransactionAsync(Guid userId, Guid accountId, Guid transactionId)
        {
            // No body is read: the target state is chosen by the URL suffix, and the id must name
            // a transaction already created through the POST action.
            var transaction = await _transactionService.CompleteTransactionAsync(userId, accountId, transactionId);
            return Ok(transaction);
        }

        /// <summary>
        ///         cancel transaction
        /// </summary>
        [HttpPatch("{transactionId:guid}/cancel")]
        [SwaggerResponseExample(statusCode: 200, typeof(ViewTransactionDtoExample))]
        [ProducesResponseType(typeof(ViewTransactionDto), statusCode: 200)]
        [ProducesResponseType(statusCode: 404)]
        [ProducesResponseType(statusCode: 500)]
        [ProducesResponseType(statusCode: 400)]
        public async Task<ActionResult<ViewTransactionDto>> CancelTransactionAsync(Guid userId, Guid accountId, Guid transactionId)
        {
            // Mirrors the complete action except for the service method, so this action itself
            // checks no rule about which states may be cancelled.
            var transaction = await _transactionService.CancelTransactionAsync(userId, accountId, transactionId);
            return Ok(transaction);
        }
    }
}
