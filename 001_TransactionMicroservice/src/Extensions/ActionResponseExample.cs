using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;
using TransactionMicroservice.Middleware.DTOs;

namespace TransactionMicroservice.Extensions;

/// <summary>
/// Documents the body the error handler writes for every declared 4xx and 5xx response.
/// </summary>
public class ActionResponseExample : IOperationFilter
{
    public void Apply(OpenApiOperation operation, OperationFilterContext context)
    {
        var schema = context.SchemaGenerator.GenerateSchema(typeof(ErrorResponseDto), context.SchemaRepository);
        foreach (var (code, response) in operation.Responses)
        {
            if (code.Length == 3 && code[0] is '4' or '5' && response.Content.Count == 0)
            {
                response.Content["application/json"] = new OpenApiMediaType { Schema = schema };
            }
        }
    }
}
