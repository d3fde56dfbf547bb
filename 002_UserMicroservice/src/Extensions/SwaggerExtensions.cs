/*
 * Extension pair for registering and serving the Swagger documentation. The Filters namespace it
 * imports supplies IExamplesProvider, which the DTO example classes implement.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.Filters;

namespace UserMicroservice.Extensions;

public static class SwaggerExtensions
{
    /// <summary>
    /// Registers endpoint discovery and one Swagger document, "v1", with an API-key scheme, a
    /// requirement on every operation and example filters.
    /// </summary>
    public static void AddSwaggerDocumentation(this IServiceCollection services)
    {
        services.AddEndpointsApiExplorer();
        services.AddSwaggerGen(s =>
        {
            s.SwaggerDoc("v1", new OpenApiInfo
            {
                Version = "v1",
                Title = "User Microservice",
                Description = "A Banking Web API!"
            });
            // Swagger UI sends the key in the X-Api-Key header, the same name
            // ApiKeyAttribute.HeaderName reads.
            s.AddSecurityDefinition("ApiKey", new OpenApiSecurityScheme
            {
                Description = "API key in the X-Api-Key header",
                Type = SecuritySchemeType.ApiKey,
                In = ParameterLocation.Header,
                Name = "X-Api-Key"
            });
            // This global requirement makes the UI attach the key to every operation; its Id must
            // equal the name given to AddSecurityDefinition.
            s.AddSecurityRequirement(new OpenApiSecurityRequirement
            {
                {
                    new OpenApiSecurityScheme
                    {
                        Reference = new OpenApiReference { Type = ReferenceType.SecurityScheme, Id = "ApiKey" }
                    },
                    Array.Empty<string>()
                }
            });
            // Shows the IExamplesProvider samples that Program registers with
            // AddSwaggerExamplesFromAssemblyOf.
            s.ExampleFilters();
        });
    }

    /// <summary>
    /// Serves the generated JSON and the Swagger UI, which appears at /swagger by default.
    /// </summary>
    public static void UseSwaggerDocumentation(this IApplicationBuilder app)
    {
        app.UseSwagger();
        app.UseSwaggerUI();
    }
}
