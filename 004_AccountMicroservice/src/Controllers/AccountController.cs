/*
 * Exposes HTTP endpoints under api/users/{userId}/accounts for listing, reading, creating,
 * partially updating and deleting a user's accounts. The class-level route and [Authorize] apply
 * to every action, so each request needs an authenticated caller and a GUID-formatted userId
 * segment, and the single-account actions add a GUID accountId segment. The Swashbuckle attributes
 * only shape the generated API documentation: they attach example payload types and declare the
 * status codes and JSON content type shown there. The controller holds only the account service, so
 * no state is shared between actions and no call order is required. Beside them, an account can be
 * read by its id alone and its balance raised or lowered, as the Transaction service calls.
 */
using System.Security.Claims;
using AccountMicroservice.DTOs;
using AccountMicroservice.DTOs.Examples;
using AccountMicroservice.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging.Abstractions;
using Swashbuckle.AspNetCore.Filters;

namespace AccountMicroservice.Controllers;

/// <summary>
/// Manages all account operations for authenticated users.
/// </summary>
[ApiController]
[Route("api/users/{userId:guid}/accounts", Name = "Account Management")]
[Authorize]
[Produces("application/json")]
public class AccountController(AccountService accountService) : ControllerBase
{
    /// <summary>
    /// Retrieves all accounts associated with a specified user ID.
    /// </summary>
    /// <param name="userId">The user ID associated with the accounts.</param>
    /// <returns>A collection of accounts owned by the specified user.</returns>
    [HttpGet]
    [SwaggerResponseExample(StatusCodes.Status200OK, typeof(ViewAccountDtoExample))]
    [ProducesResponseType(typeof(IEnumerable<ViewAccountDto>), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status500InternalServerError)]
    public async Task<ActionResult<IEnumerable<ViewAccountDto>>> GetAllAccountByUserIdAsync(Guid userId)
    {
        // The :guid route constraint means a non-GUID userId segment does not match this action at
        // all, so the request gets 404 rather than reaching the method with a bad value.
        return Ok(await accountService.GetAllAccountsByUserIdAsync(userId));
    }

    /// <summary>
    /// Retrieves a specific account belonging to a user.
    /// </summary>
    /// <param name="userId">The user ID associated with the account.</param>
    /// <param name="accountId">The account ID to retrieve.</param>
    /// <returns>The requested account details.</returns>
    [HttpGet("{accountId:guid}")]
    [SwaggerResponseExample(StatusCodes.Status200OK, typeof(ViewAccountDtoExample))]
    [ProducesResponseType(typeof(IEnumerable<ViewAccountDto>), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status500InternalServerError)]
    public async Task<ActionResult<ViewAccountDto>> GetAccountByUserIdAsync(Guid userId, Guid accountId)
    {
        // Both userId and accountId are bound from the path; because the route is relative to the
        // class template, the full path is api/users/{userId}/accounts/{accountId}.
        return Ok(await accountService.GetAccountByUserIdAsync(userId, accountId));
    }

    /// <summary>
    /// Creates a new account for a specified user.
    /// </summary>
    /// <param name="userId">The user ID to associate with the new account.</param>
    /// <param name="accountDto">The account details used for creation.</param>
    /// <returns>The newly created account.</returns>
    [HttpPost]
    [SwaggerRequestExample(typeof(CreateAccountDto), typeof(CreateAccountDtoExample))]
    [SwaggerResponseExample(StatusCodes.Status201Created, typeof(ViewAccountDtoExample))]
    [ProducesResponseType(typeof(IEnumerable<ViewAccountDto>), StatusCodes.Status201Created)]
    [ProducesResponseType(StatusCodes.Status500InternalServerError)]
    public async Task<ActionResult<ViewAccountDto>> CreateAccountAsync(Guid userId, CreateAccountDto accountDto)
    {
        // With [ApiController], the complex accountDto parameter is bound from the JSON request
        // body, and an invalid model yields an automatic 400 before this body runs.
        var account = await accountService.CreateAccountAsync(userId, accountDto);
        return Created($"/api/users/{userId}/accounts/{account.AccountId}", account);
    }

    /// <summary>
    /// Updates an existing account for a specified user.
    /// </summary>
    /// <param name="userId">The user ID associated with the account.</param>
    /// <param name="accountId">The account ID to update.</param>
    /// <param name="accountDto">The updated account information.</param>
    /// <returns>The updated account.</returns>
    [HttpPatch("{accountId:guid}")]
    [SwaggerRequestExample(typeof(UpdateAccountDto), typeof(UpdateAccountDtoExample))]
    [SwaggerResponseExample(StatusCodes.Status200OK, typeof(ViewAccountDtoExample))]
    [ProducesResponseType(typeof(IEnumerable<ViewAccountDto>), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status500InternalServerError)]
    public async Task<ActionResult<ViewAccountDto>> UpdateAccountAsync(Guid userId, Guid accountId, UpdateAccountDto accountDto)
    {
        // PATCH takes the account from the path and the changes from the body; the attached
        // UpdateAccountDto example is what the documentation shows as the request payload.
        return Ok(await accountService.UpdateAccountAsync(userId, accountId, accountDto));
    }

    /// <summary>
    /// Deletes an existing account belonging to a user.
    /// </summary>
    /// <param name="userId">The user ID associated with the account.</param>
    /// <param name="accountId">The account ID to delete.</param>
    /// <returns>No content if the account was successfully deleted.</returns>
    [HttpDelete("{accountId:guid}")]
    [ProducesResponseType(StatusCodes.Status204NoContent)]
    [ProducesResponseType(StatusCodes.Status500InternalServerError)]
    public async Task<IActionResult> DeleteAccountAsync(Guid userId, Guid accountId)
    {
        // The documented success result is 204 with no body, which is why this action returns
        // IActionResult rather than a typed ActionResult.
        await accountService.DeleteAccountAsync(userId, accountId);
        return NoContent();
    }

    /// <summary>
    /// Retrieves an account by its ID alone.
    /// </summary>
    /// <param name="accountId">The account ID to retrieve.</param>
    /// <returns>The requested account details.</returns>
    [HttpGet("/api/accounts/{accountId:guid}")]
    [SwaggerResponseExample(StatusCodes.Status200OK, typeof(ViewAccountDtoExample))]
    [ProducesResponseType(typeof(ViewAccountDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    public async Task<ActionResult<ViewAccountDto>> GetAccountByIdAsync(Guid accountId)
    {
        return Ok(await accountService.GetAccountByIdAsync(accountId));
    }

    /// <summary>
    /// Raises the balance of an account by the amount in the body.
    /// </summary>
    /// <param name="userId">The user ID associated with the account.</param>
    /// <param name="accountId">The account ID to change.</param>
    /// <param name="amount">The amount to add.</param>
    /// <returns>The account after the change.</returns>
    [HttpPost("{accountId:guid}/increase-balance")]
    [ProducesResponseType(typeof(ViewAccountDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    public async Task<ActionResult<ViewAccountDto>> IncreaseBalanceAsync(Guid userId, Guid accountId, [FromBody] decimal amount)
    {
        return Ok(await accountService.ChangeBalanceAsync(userId, accountId, amount));
    }

    /// <summary>
    /// Lowers the balance of an account by the amount in the body; a balance below zero is refused.
    /// </summary>
    /// <param name="userId">The user ID associated with the account.</param>
    /// <param name="accountId">The account ID to change.</param>
    /// <param name="amount">The amount to take.</param>
    /// <returns>The account after the change.</returns>
    [HttpPost("{accountId:guid}/decrease-balance")]
    [ProducesResponseType(typeof(ViewAccountDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    public async Task<ActionResult<ViewAccountDto>> DecreaseBalanceAsync(Guid userId, Guid accountId, [FromBody] decimal amount)
    {
        return Ok(await accountService.ChangeBalanceAsync(userId, accountId, -amount));
    }
}
