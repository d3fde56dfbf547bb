/*
 * Sets up OpenAPI generation with a single v1 document and example bodies, then serves the
 * generated JSON and the Swagger UI.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Swashbuckle.AspNetCore.Filters;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace AuthorizationService.Extensions
{
    public static class SwaggerExtensions
    {
        public static void AddSwaggerDocumentation(this IServiceCollection services)
        {
            services.AddEndpointsApiExplorer();
            services.AddSwaggerGen(s =>
            {
                s.SwaggerDoc("v1", new Microsoft.OpenApi.Models.OpenApiInfo
                {
                    Version = "v1",
                    Title = "Authorization Service",
                    Description = "A Banking Web API!"
                });
                // Enables the SwaggerRequestExample and SwaggerResponseExample attributes on the
                // controller, so the IExamplesProvider classes supply the documented sample
                // bodies.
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
