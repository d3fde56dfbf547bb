/*
 * Service-collection extension hook for registering AccountMicroserviceDbContext with Entity
 * Framework Core.
 */
using AccountMicroservice.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace AccountMicroservice.Extensions.BaseExtensions;

public static class DatabaseExtensions
{
    public static void AddDatabase(this IServiceCollection services)
    {
        
    }
}
