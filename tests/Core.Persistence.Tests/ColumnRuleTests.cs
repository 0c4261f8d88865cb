/*
 * Checks, against one database the class shares at the latest migration, that PostgreSQL fills the
 * columns an insert leaves out, refuses rows that miss a required value, and keeps a storage
 * parameter on one table. Each test writes raw SQL with positional parameters and reads back
 * through Rows or Scalar, using Ids no other test in the class uses, so the shared rows never
 * collide.
 */
using Npgsql;

namespace Core.Persistence.Tests;

/// <summary>The defaults, required columns and storage parameters of the complete schema.</summary>
public class ColumnRuleTests(LatestDatabase database) : IClassFixture<LatestDatabase>
{
    [Fact]
    public void DefaultsFillWhatAnInsertLeavesOut()
    {
        // Only the key is given, so every other column of agents and platform_states must come
        // from a default or be nullable for the insert to pass.
        database.Scalar("""INSERT INTO core.agents ("Id") VALUES ($1)""", "agent");
        database.Scalar("""INSERT INTO core.platform_states ("Id") VALUES ($1)""", "state");
        // The required text and number columns and ExpiresAt are given, leaving Priority,
        // IsVerified and SubmittedAt to their defaults.
        database.Scalar("""
            INSERT INTO core.user_context ("Id", "TargetEntityType", "TargetEntityId", "ContextType", "Scope", "Text", "Description", "ExpiresAt")
            VALUES ($1, 0, 0, 0, '', '', '', $2)
            """, "context", DateTime.UtcNow);

        Assert.Equal([false, false, false, false, false], database.Rows("""
            SELECT "AddContextOnInputLLMCall", "AllowBackpressureLLMCall", "ApplyLiveInvocationPolicyImmediately",
                "AllowCoordinatorwideInvocationControl", "RunInvocation"
            FROM core.agents WHERE "Id" = $1
            """, "agent").Single());
        Assert.Equal([true, 1m], database.Rows("""SELECT "IsActive", "Version" FROM core.platform_states WHERE "Id" = $1""", "state").Single());
        // The exact default time is not known ahead, so the check only asks that SubmittedAt falls
        // in the minute before the query.
        Assert.Equal([5, false, true], database.Rows("""
            SELECT "Priority", "IsVerified", "SubmittedAt" BETWEEN now() - interval '1 minute' AND now()
            FROM core.user_context WHERE "Id" = $1
            """, "context").Single());
    }

    [Fact]
    public void RequiredColumnsLeftOutAreRefused()
    {
        // The second insert is the passing one above without ExpiresAt, so the NOT NULL refusal
        // comes from that column having no default.
        foreach (var insert in new[]
        {
            """INSERT INTO core.data_catalog_libraries ("Id", "Description", "QueryType") VALUES ($1, '', '')""",
            """
            INSERT INTO core.user_context ("Id", "TargetEntityType", "TargetEntityId", "ContextType", "Scope", "Text", "Description")
            VALUES ($1, 0, 0, 0, '', '', '')
            """,
        })
        {
            var refused = Assert.Throws<PostgresException>(() => database.Scalar(insert, "incomplete"));
            Assert.Equal(PostgresErrorCodes.NotNullViolation, refused.SqlState);
        }
    }

    [Fact]
    public void DataCatalogLibrariesKeepFillfactor85()
    {
        // reloptions is a text array, so the expected value is an array with that one setting; any
        // further option on the table would make it unequal.
        Assert.Equal(new[] { "fillfactor=85" },
            database.Scalar("SELECT reloptions FROM pg_class WHERE oid = 'core.data_catalog_libraries'::regclass"));
    }
}
