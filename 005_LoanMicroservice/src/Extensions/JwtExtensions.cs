/*
 * Sets up bearer-token authentication: the JwtSettings configuration section is bound once,
 * registered as a singleton, and its Secret becomes the symmetric key that incoming token
 * signatures are checked against.
 */
using LoanMicroservice.Settings;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.Extensions.Configuration;
using Microsoft.IdentityModel.Tokens;
using System.Text;

namespace LoanMicroservice.Extensions
{
    public static class JwtExtensions
    {
        public static void AddJwtAuthentication(this IServiceCollection services)
        {
            // A temporary provider is built so IConfiguration can be resolved during registration;
            // if no configuration is found, a KeyNotFoundException is thrown.
            var serviceProvider = services.BuildServiceProvider();
            var configuration = serviceProvider.GetService<IConfiguration>() ?? throw new KeyNotFoundException();

            var jwtSettings = new JwtSettings();
            configuration.Bind("JwtSettings", jwtSettings);

            services.AddSingleton(jwtSettings);
            services.AddAuthentication(x =>
            {
                x.DefaultAuthenticateScheme = JwtBearerDefaults.AuthenticationScheme;
                x.DefaultChallengeScheme = JwtBearerDefaults.AuthenticationScheme;
            }).AddJwtBearer(x =>
            {
                x.SaveToken = true;
                // Only the signing key is validated, while issuer and audience checks are off;
                // Secret must be present in configuration, because UTF8.GetBytes throws on a null
                // string.
                x.TokenValidationParameters = new TokenValidationParameters
                {
                    ValidateIssuerSigningKey = true,
                    IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(jwtSettings.Secret)),
                    ValidateIssuer = false,
                    ValidateAudience = false
                };
            });

        }
    }
}
