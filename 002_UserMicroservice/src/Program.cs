/*
 * Builds and runs the User web host with controllers, database, services, Swagger with examples
 * and the error middleware. The error handler comes first in the pipeline, and there is no
 * authentication middleware.
 */
using UserMicroservice.Data;
using UserMicroservice.DTOs.Examples;
using UserMicroservice.Extensions;
using UserMicroservice.Extensions.BaseExtensions;
using Swashbuckle.AspNetCore.Filters;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllers();
builder.Services.AddDatabase();
builder.Services.AddApplicationServices();
builder.Services.AddSwaggerDocumentation();
builder.Services.AddSwaggerExamplesFromAssemblyOf<CreateUserDtoExample>();
builder.Services.AddErrorHandlerMiddleware();

var app = builder.Build();

using (var scope = app.Services.CreateScope())
{
    // EnsureCreated builds the schema only when the database does not exist yet.
    scope.ServiceProvider.GetRequiredService<UserMicroserviceDbContext>().Database.EnsureCreated();
}

app.ConfigureCustomMiddleware();
app.UseSwaggerDocumentation();
app.MapControllers();

app.Run();
