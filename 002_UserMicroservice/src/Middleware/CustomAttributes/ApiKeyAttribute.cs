/*
 * Refuses with 401 any request whose X-Api-Key header is not the ApiKey setting.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace UserMicroservice.Middleware.CustomAttributes;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
public class ApiKeyAttribute : Attribute, IAuthorizationFilter
{
    public const string HeaderName = "X-Api-Key";

    public void OnAuthorization(AuthorizationFilterContext context)
    {
        // The key is read from configuration on each call rather than stored in the attribute.
        var apiKey = context.HttpContext.RequestServices.GetRequiredService<IConfiguration>().GetValue<string>("ApiKey");
        // An absent or empty setting refuses every request, and a missing header, or one with
        // several values, never equals the key.
        if (string.IsNullOrEmpty(apiKey) || context.HttpContext.Request.Headers[HeaderName] != apiKey)
        {
            // Setting Result stops the request before the action runs.
            context.Result = new UnauthorizedResult();
        }
    }
}
