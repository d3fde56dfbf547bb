/*
 * Registers one Swagger document, "v1", with an HTTP bearer scheme required on every operation and
 * example filters, and serves the JSON and the UI.
 */
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.Filters;

namespace PaymentMicroservice.Extensions
{
    public static class SwaggerExtensions
    {
        public static void AddSwaggerDocumentation(this IServiceCollection services)
        {
            services.AddEndpointsApiExplorer();
            services.AddSwaggerGen(s =>
            {
                s.SwaggerDoc("v1", new OpenApiInfo
                {
                    Version = "v1",
                    Title = "Payment Microservice",
                    Description = "A Banking Web API!"
                });
                // With Type Http and Scheme "bearer", the UI takes the bare token and sends it as
                // "Authorization: Bearer <token>", which the JWT handler reads.
                s.AddSecurityDefinition("Bearer", new OpenApiSecurityScheme
                {
                    Description = "JWT Authorization header is used",
                    Type = SecuritySchemeType.Http,
                    Scheme = "bearer"
                });
                // The reference Id must equal the name "Bearer" given above, or the requirement
                // points at nothing.
                s.AddSecurityRequirement(new OpenApiSecurityRequirement
                {
                    {
                        new OpenApiSecurityScheme
                        {
                            Reference = new OpenApiReference { Type = ReferenceType.SecurityScheme, Id = "Bearer" }
                        },
                        Array.Empty<string>()
                    }
                });
                // Enables the IExamplesProvider samples that Program registers.
                s.ExampleFilters();
            });
        }

        public static void UseSwaggerDocumentation(this IApplicationBuilder app)
        {
            app.UseSwagger();
            app.UseSwaggerUI();
        }
    }
}
