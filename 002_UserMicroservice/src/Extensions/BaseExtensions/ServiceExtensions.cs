/*
 * Registers the user service and repository behind their interfaces.
 */
using UserMicroservice.Repository;
using UserMicroservice.Services;

namespace UserMicroservice.Extensions.BaseExtensions;

public static class ServiceExtensions
{
    public static void AddApplicationServices(this IServiceCollection services)
    {
        services.AddTransient<IUserService, UserService>();
        services.AddTransient<IUserRepository, UserRepository>();
    }
}
