/*
 * Extension pair for registering and serving the Swagger documentation. The Filters namespace it
 * imports supplies IExamplesProvider, which the DTO example classes implement.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.Filters;

namespace AccountMicroservice.Extensions;

public static class SwaggerExtensions
{
    public static void AddSwaggerDocumentation(this IServiceCollection services)
    {
    }

    public static void UseSwaggerDocumentation(this IApplicationBuilder app)
    {
    
    }
}
