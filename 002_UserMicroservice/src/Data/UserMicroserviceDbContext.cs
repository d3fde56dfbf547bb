/*
 * EF Core context that exposes the Users set.
 */
using Microsoft.EntityFrameworkCore;
using UserMicroservice.Model;

namespace UserMicroservice.Data;

public class UserMicroserviceDbContext(DbContextOptions<UserMicroserviceDbContext> options) : DbContext(options)
{
    public DbSet<User> Users { get; init; }
}
