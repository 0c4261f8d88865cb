using Microsoft.EntityFrameworkCore;

namespace Core.Persistence;

/// <summary>The context whose schema, <c>core</c>, the migrations in this project build.</summary>
public class CoreDbContext(DbContextOptions<CoreDbContext> options) : DbContext(options);
