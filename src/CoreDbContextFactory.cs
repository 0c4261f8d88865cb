using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;

namespace Core.Persistence;

/// <summary>
/// Creates <see cref="CoreDbContext"/> for the EF Core tools, on PostgreSQL, with the connection
/// string from <see cref="ConnectionSetting"/>. A <c>--connection</c> given to the tools replaces it.
/// </summary>
public class CoreDbContextFactory : IDesignTimeDbContextFactory<CoreDbContext>
{
    public const string ConnectionSetting = "CORE_PERSISTENCE_CONNECTION";

    /// <inheritdoc />
    public CoreDbContext CreateDbContext(string[] args)
    {
        var connectionString = Environment.GetEnvironmentVariable(ConnectionSetting);
        var options = new DbContextOptionsBuilder<CoreDbContext>();
        if (connectionString is null)
            options.UseNpgsql();
        else
            options.UseNpgsql(connectionString);
        return new CoreDbContext(options.Options);
    }
}
