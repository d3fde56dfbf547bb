/*
 * Hosts the Authorization service with controllers, auth services bound to configuration, Swagger
 * with examples and the error middleware. It sets up no database and no authentication middleware.
 */
using AuthorizationService.DTOs.Examples;
using AuthorizationService.Extensions;
using Swashbuckle.AspNetCore.Filters;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllers();
builder.Services.AddAuthServices(builder.Configuration);
builder.Services.AddSwaggerDocumentation();
builder.Services.AddSwaggerExamplesFromAssemblyOf<TokenResponseDtoExample>();
builder.Services.AddErrorHandlerMiddleware();

var app = builder.Build();

app.ConfigureCustomMiddleware();
app.UseSwaggerDocumentation();
app.MapControllers();

app.Run();
