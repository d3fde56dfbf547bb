/*
 * Service-collection extension for adding JWT bearer authentication; its imports draw on
 * JwtSettings, claims and token validation types.
 */
using System.Security.Claims;
using AccountMicroservice.Settings;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;

namespace AccountMicroservice.Extensions;

public static class JwtExtensions
{
    public static void AddJwtAuthentication(this IServiceCollection services)
    {
    }
}
