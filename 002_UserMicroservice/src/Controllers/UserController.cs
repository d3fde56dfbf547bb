using System.Net.Mime;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Filters;
using UserMicroservice.DTOs;
using UserMicroservice.DTOs.Examples;
using UserMicroservice.Middleware.CustomAttributes;
using UserMicroservice.Model;
using UserMicroservice.Services;

namespace UserMicroservice.Controllers;

/// <summary>
/// Manages <see cref="User"/> management operations.
/// </summary>
/// <remarks>
/// <p>Token authentication:<br/> Uses API Key</p>
/// </remarks>
[Route("api/users", Name = "User Management")]
[ApiController]
[Produces(MediaTypeNames.Application.Json)]
public class UserController : ControllerBase
{
}
