/*
 * Configures OpenAPI generation and the Swagger UI for the loan API. AddSwaggerDocumentation
 * describes the v1 document, loads XML comments and the IExamplesProvider samples, and declares an
 * Authorization header scheme. UseSwaggerDocumentation serves that document and mounts the UI at
 * the site root.
 */
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.Filters;
using System.Reflection;

namespace LoanMicroservice.Extensions
{
    public static class SwaggerExtensions
    {
        public static void AddSwaggerDocumentation(this IServiceCollection services)
        {
            services.AddSwaggerGen(options =>
            {
                options.SwaggerDoc("v1", new OpenApiInfo
                {
                    Version = "v1",
                    Title = "Loan API",
                    Description = "API to manage loan operations",
                    Contact = new OpenApiContact
                    {
                        Name = "YourName",
                        Email = "your.email@example.com",
                        Url = new Uri("https://www.example.com")
                    },
                    License = new OpenApiLicense
                    {
                        Name = "Use under LICENSE",
                        Url = new Uri("https://www.example.com/license")
                    }
                });

                // The XML file is named after the executing assembly and read from the app base
                // directory, so the project's documentation output must land there for the
                // comments to load.
                var xmlFilename = $"{Assembly.GetExecutingAssembly().GetName().Name}.xml";
                options.IncludeXmlComments(Path.Combine(AppContext.BaseDirectory, xmlFilename));

                // Turns on the IExamplesProvider classes in DTOs/Examples so request and response
                // samples appear.
                options.ExampleFilters();

                // Declared as an ApiKey-type header, so the UI sends the typed text exactly as
                // entered, which must include the bearer prefix.
                options.AddSecurityDefinition("oauth2", new OpenApiSecurityScheme
                {
                    Description = "Standard Authorization header using the Bearer scheme (\"bearer {token}\")",
                    In = ParameterLocation.Header,
                    Name = "Authorization",
                    Type = SecuritySchemeType.ApiKey
                });

                // The definition name oauth2 matches the scheme name this filter uses by default,
                // which attaches the requirement to operations.
                options.OperationFilter<SecurityRequirementsOperationFilter>();
            });
        }

        public static void UseSwaggerDocumentation(this IApplicationBuilder app)
        {
            app.UseSwagger();
            app.UseSwaggerUI(options =>
            {
                options.SwaggerEndpoint("/swagger/v1/swagger.json", "Loan API v1");
                // An empty prefix serves the UI at the root URL instead of under /swagger.
                options.RoutePrefix = string.Empty;
            });
        }
    }
}
