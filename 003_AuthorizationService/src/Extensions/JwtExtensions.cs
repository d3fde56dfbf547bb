/*
 * Registers what the auth flow needs: JWT settings bound once from the JwtSettings configuration
 * section, the custom password hasher, and AuthenticationService as a typed HttpClient aimed at
 * the user service.
 */
using AuthorizationService.DTOs;
using AuthorizationService.Services;
using AuthorizationService.Settings;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.IdentityModel.Tokens;

namespace AuthorizationService.Extensions
{
    public static class JwtExtensions
    {
        public static void AddAuthServices(this IServiceCollection services, IConfiguration configuration)
        {
            var jwtSettings = new JwtSettings();
            configuration.GetSection(nameof(JwtSettings)).Bind(jwtSettings);
            services.AddSingleton(jwtSettings);
            services.AddSingleton<IPasswordHasher<UserDto>, UserDtoPasswordHasher>();
            services.AddHttpClient<IAuthenticationService, AuthenticationService>(client =>
            {
                // This lambda runs each time a typed client is created, so a missing
                // Services:UserMicroservice value fails on first use of the service, not at
                // startup.
                client.BaseAddress = new Uri(configuration["Services:UserMicroservice"]!);
                client.DefaultRequestHeaders.Add("X-Api-Key", configuration["ApiKey"]);
            });
        }
    }
}
