/*
 * Exercises the schema's foreign keys by inserting minimal rows through Insert, which zero-fills
 * every required column not named, then deleting principals and counting what is left. A refusal
 * shows as a PostgresException with the foreign-key-violation SqlState, and a cascade shows as a
 * count of zero. All tests share one migrated database, so each uses Ids that the others in the
 * class do not.
 */
using Npgsql;

namespace Core.Persistence.Tests;

/// <summary>The foreign keys of the complete schema, as PostgreSQL enforces them.</summary>
public class KeyRuleTests(LatestDatabase database) : IClassFixture<LatestDatabase>
{
    /// <summary>
    /// The table name is spliced into the SQL, so it must be a plain core table name, while the Id
    /// goes in as $1; count(*) returns bigint, hence the cast to long.
    /// </summary>
    private long Count(string table, string id) =>
        (long)database.Scalar($"""SELECT count(*) FROM core.{table} WHERE "Id" = $1""", id)!;

    [Fact]
    public void QueryExecutionsGoWithTheirLibraryButHoldTheirCoordinatorExecution()
    {
        database.Insert("data_catalog_libraries", ("Id", "library"));
        database.Insert("forecast_coordinator_executions", ("Id", "coordinator"));
        // The query execution references both the library and the coordinator execution, so the
        // two deletes below test opposite delete rules on the same row.
        database.Insert("metrics_data_query_executions", ("Id", "query"), ("DataEntityId", "library"),
            ("CoordinatorExecutionId", "coordinator"));

        // The refused delete leaves the query execution in place, which the cascade check below
        // relies on.
        var refused = Assert.Throws<PostgresException>(() =>
            database.Scalar("""DELETE FROM core.forecast_coordinator_executions WHERE "Id" = $1""", "coordinator"));
        Assert.Equal(PostgresErrorCodes.ForeignKeyViolation, refused.SqlState);

        // Deleting the library succeeds and takes the query execution with it.
        database.Scalar("""DELETE FROM core.data_catalog_libraries WHERE "Id" = $1""", "library");
        Assert.Equal(0, Count("metrics_data_query_executions", "query"));
    }

    [Fact]
    public void StatementSharesItsIdWithAnActivityModel()
    {
        // With no activity model of the same Id, the insert into statements fails, showing that a
        // statement's Id is itself a foreign key.
        var refused = Assert.Throws<PostgresException>(() => database.Insert("statements", ("Id", "orphan")));
        Assert.Equal(PostgresErrorCodes.ForeignKeyViolation, refused.SqlState);

        database.Insert("metrics_activity_models", ("Id", "model"));
        database.Insert("statements", ("Id", "model"));
        database.Scalar("""DELETE FROM core.metrics_activity_models WHERE "Id" = $1""", "model");
        Assert.Equal(0, Count("statements", "model"));
    }

    [Fact]
    public void DeletingAPeriodDeletesTheRowsThatNameItAsParent()
    {
        // The child rows name this period through ParentTarget 2 and ParentId; the unparented rows
        // leave both null, which a foreign key does not check, so they insert without any parent.
        database.Insert("dateperiods_partition", ("Id", "period"), ("ParentTarget", 2));
        foreach (var (id, target, parent) in new (string, int?, string?)[] { ("child", 2, "period"), ("unparented", null, null) })
        {
            // Each statement needs an activity model of the same Id first, as the previous test
            // shows.
            database.Insert("metrics_activity_models", ("Id", id));
            database.Insert("statements", ("Id", id), ("ParentTarget", target), ("ParentId", parent));
            database.Insert("dateperiods", ("Id", id), ("ParentTarget", target), ("ParentId", parent));
        }

        database.Scalar("""DELETE FROM core.dateperiods_partition WHERE "Id" = $1""", "period");

        // Both child rows are gone after the period's delete, while both unparented rows remain.
        Assert.Equal([0L, 0L, 1L, 1L], new[] { Count("statements", "child"), Count("dateperiods", "child"),
            Count("statements", "unparented"), Count("dateperiods", "unparented") });
    }

    [Fact]
    public void AgentKeysRefuseLinksToNoAgentAndHoldNamedAgents()
    {
        // An AgentId naming no agent is refused on insert.
        var refused = Assert.Throws<PostgresException>(() =>
            database.Insert("agent_context_links", ("Id", "link"), ("AgentId", "no such agent")));
        Assert.Equal(PostgresErrorCodes.ForeignKeyViolation, refused.SqlState);

        database.Insert("agents", ("Id", "agent"));
        database.Insert("agent_definition_relationship_links", ("Id", "relationship link"), ("AgentId", "agent"));
        // An agent named by a relationship link cannot be deleted; the delete is refused rather
        // than cascading.
        refused = Assert.Throws<PostgresException>(() =>
            database.Scalar("""DELETE FROM core.agents WHERE "Id" = $1""", "agent"));
        Assert.Equal(PostgresErrorCodes.ForeignKeyViolation, refused.SqlState);
    }
}
