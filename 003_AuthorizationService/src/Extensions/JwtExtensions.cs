using AuthorizationService.Settings;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.IdentityModel.Tokens;

namespace AuthorizationService.Extensions
{
    public static class JwtExtensions
    {
        public static void AddAuthServices(this IServiceCollection services, IConfiguration configuration)
        {
        }
    }
}
