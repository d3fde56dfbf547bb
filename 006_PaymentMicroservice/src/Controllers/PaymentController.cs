/*
 * Exposes HTTP endpoints that list, read, create, complete and cancel payments belonging to one
 * account of one user. The user and account GUIDs come from the route, and `[Authorize]` requires
 * an authenticated caller for every action. Each action makes one call to `_paymentService` and
 * wraps the returned DTO in a response. None of the actions catch exceptions, so any failure
 * raised by the service propagates out of the action unchanged.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Filters;
using PaymentMicroservice.Services;
using PaymentMicroservice.DTOs;
using PaymentMicroservice.DTOs.Examples;
using PaymentMicroservice.Middleware.DTOs;


namespace PaymentMicroservice.Controllers
{
    [Route("api/users/{userId:guid}/accounts/{accountId:guid}/payments", Name = "Payment Management")]
    [ApiController]
    [Produces("application/json")]
    [Authorize]
    public partial class PaymentController : ControllerBase
    {
        /// <summary>
        /// Get all payments of a specific account.
        /// </summary>
        [HttpGet]
        [SwaggerResponseExample(200, typeof(ViewPaymentDtoExample))]
        [ProducesResponseType(typeof(IEnumerable<ViewPaymentDto>), 200)]
        [ProducesResponseType(typeof(ErrorResponseDto), 404)]
        [ProducesResponseType(typeof(ErrorResponseDto), 500)]
        public async Task<ActionResult<IEnumerable<ViewPaymentDto>>> GetAllPaymentsByAccountIdAsync(Guid userId, Guid accountId)
        {
            // The `:guid` route constraints mean a request with a non-GUID segment never reaches
            // this method. Whatever sequence the service returns, including an empty one, goes
            // back with status 200.
            var payments = await _paymentService.GetAllPaymentsByAccountIdAsync(userId, accountId);
            return Ok(payments);
        }

        /// <summary>
        /// Get a specific payment of an account by its ID.
        /// </summary>
        [HttpGet("{paymentId:guid}", Name = "GetPaymentById")]
        [SwaggerResponseExample(200, typeof(ViewPaymentDtoExample))]
        [ProducesResponseType(typeof(ViewPaymentDto), 200)]
        [ProducesResponseType(typeof(ErrorResponseDto), 404)]
        [ProducesResponseType(typeof(ErrorResponseDto), 500)]
        public async Task<ActionResult<ViewPaymentDto>> GetPaymentByIdAsync(Guid userId, Guid accountId, Guid paymentId)
        {
            // There is no null check here, so this method never produces the declared 404 itself.
            var payment = await _paymentService.GetPaymentByIdAsync(userId, accountId, paymentId);
            return Ok(payment);
        }

        /// <summary>
        /// Create a new payment for a specific account.
        /// </summary>
        [HttpPost]
        [SwaggerRequestExample(typeof(CreatePaymentDto), typeof(CreatePaymentDtoExample))]
        [SwaggerResponseExample(201, typeof(ViewPaymentDtoExample))]
        [ProducesResponseType(typeof(ViewPaymentDto), 201)]
        [ProducesResponseType(typeof(ErrorResponseDto), 400)]
        [ProducesResponseType(typeof(ErrorResponseDto), 404)]
        [ProducesResponseType(typeof(ErrorResponseDto), 500)]
        public async Task<ActionResult<ViewPaymentDto>> PendingPaymentAsync(Guid userId, Guid accountId, [FromBody] CreatePaymentDto createPaymentDto)
        {
            // `payment.PaymentId` is read right after the call, so a null result from the service
            // would throw here.
            var payment = await _paymentService.PendingPaymentAsync(userId, accountId, createPaymentDto);
            // The anonymous property names must match the route template's `userId`, `accountId`
            // and `paymentId` so that the `GetPaymentById` route can build the `Location` header.
            // If they don't match, link generation for the 201 response fails.
            return CreatedAtRoute("GetPaymentById", new { userId, accountId, paymentId = payment.PaymentId }, payment);
        }

        /// <summary>
        /// Complete a specific payment of an account.
        /// </summary>
        [HttpPatch("{paymentId:guid}/complete")]
        [SwaggerResponseExample(200, typeof(ViewPaymentDtoExample))]
        [ProducesResponseType(typeof(ViewPaymentDto), 200)]
        [ProducesResponseType(typeof(ErrorResponseDto), 404)]
        [ProducesResponseType(typeof(ErrorResponseDto), 500)]
        public async Task<ActionResult<ViewPaymentDto>> CompletePaymentAsync(Guid userId, Guid accountId, Guid paymentId)
        {
            // The request has no body. Whether a payment may move to completed, for example from
            // pending, is left entirely to the service.
            var payment = await _paymentService.CompletePaymentAsync(userId, accountId, paymentId);
            return Ok(payment);
        }

        /// <summary>
        /// Cancel a specific payment of an account.
        /// </summary>
        [HttpPatch("{paymentId:guid}/cancel")]
        [SwaggerResponseExample(200, typeof(ViewPaymentDtoExample))]
        [ProducesResponseType(typeof(ViewPaymentDto), 200)]
        [ProducesResponseType(typeof(ErrorResponseDto), 404)]
        [ProducesResponseType(typeof(ErrorResponseDto), 500)]
        public async Task<ActionResult<ViewPaymentDto>> CancelPaymentAsync(Guid userId, Guid accountId, Guid paymentId)
        {
            // As with completion, the service decides whether a cancel is allowed from the
            // payment's current status.
            var payment = await _paymentService.CancelPaymentAsync(userId, accountId, paymentId);
            return Ok(payment);
        }
    }
}
