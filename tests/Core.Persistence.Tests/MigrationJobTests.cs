namespace Core.Persistence.Tests;

public class MigrationJobTests
{
    private const string CoreSchemaExists = "SELECT count(*) FROM pg_namespace WHERE nspname = 'core'";

    [Fact]
    public void InitialMinimalCoreSchemaCreatesCoreAndRollingBackToZeroDropsIt()
    {
        using var database = new TestDatabase();

        database.Migrate("InitialMinimalCoreSchema");
        Assert.Equal(1L, database.Scalar(CoreSchemaExists));

        database.Migrate("0");
        Assert.Equal(0L, database.Scalar(CoreSchemaExists));
    }
}
