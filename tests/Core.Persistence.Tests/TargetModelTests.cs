/*
 * Compares what the CompleteCorePersistenceSchema migration's target model declares with what the
 * migrated database holds, and stores a row through that model. The first test has EF's differ
 * turn the target model into creation operations, writes each as a line, and requires every line
 * among those that the Created query builds from PostgreSQL's catalogs in the same form; extra
 * catalog lines are allowed. StoreType has the server spell type names so both sides agree, and
 * ForeignKey ends with the same delete-rule letter that pg_constraint uses. Both tests share one
 * migrated database.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Storage;

namespace Core.Persistence.Tests;

/// <summary>
/// What EF derives from CompleteCorePersistenceSchema's target model (its differ, from no model to
/// that one) against what its Up leaves in PostgreSQL, both written as lines of the same form; and
/// rows stored through that model.
/// </summary>
public class TargetModelTests(LatestDatabase database) : IClassFixture<LatestDatabase>
{
    [Fact]
    public void UpCreatesEverythingThatTheTargetModelDeclares()
    {
        using var context = database.CreateContext();
        // The finalized target model still needs design-time initialization before
        // GetRelationalModel can give its tables and columns.
        var model = context.GetService<IModelRuntimeInitializer>().Initialize(TargetModel(context), designTime: true, validationLogger: null);
        // Diffing from no model yields the operations that create the whole target model from
        // nothing, which the migrated database must contain.
        var operations = context.GetService<IMigrationsModelDiffer>().GetDifferences(null, model.GetRelationalModel());
        var typeMappings = context.GetService<IRelationalTypeMappingSource>();

        var expected = new List<string>();
        foreach (var operation in operations)
        {
            switch (operation)
            {
                // A schema gives no line, as each other line already carries its schema.
                case EnsureSchemaOperation:
                    break;
                case CreateSequenceOperation sequence:
                    // A sequence has a CLR type, not a store type, so the mapping source finds the
                    // store type, which StoreType spells as pg_sequences.data_type does; the start
                    // value and increment follow.
                    expected.Add($"sequence {sequence.Schema}.{sequence.Name} {StoreType(typeMappings.FindMapping(sequence.ClrType)!.StoreType)} {sequence.StartValue} {sequence.IncrementBy}");
                    break;
                case CreateTableOperation table:
                    expected.Add($"table {table.Schema}.{table.Name}");
                    foreach (var column in table.Columns)
                    {
                        // A default is either raw SQL or a CLR value; a value becomes its SQL
                        // literal, and both are lowercased to match lower(pg_get_expr(...)) on the
                        // catalog side.
                        var defaultSql = column.DefaultValueSql
                            ?? (column.DefaultValue is { } value ? typeMappings.FindMapping(value.GetType())!.GenerateSqlLiteral(value) : null);
                        expected.Add($"column {table.Schema}.{table.Name}.{column.Name} {StoreType(column.ColumnType!)}"
                            + (column.IsNullable ? " null" : " not null") + (defaultSql is null ? "" : $" default {defaultSql.ToLowerInvariant()}"));
                    }
                    // Key columns are listed in key order, as the catalog side orders conkey by
                    // position.
                    expected.Add($"pk {table.Schema}.{table.Name} {table.PrimaryKey!.Name} ({string.Join(",", table.PrimaryKey.Columns)})");
                    expected.AddRange(table.UniqueConstraints.Select(key => $"unique {table.Schema}.{table.Name} {key.Name} ({string.Join(",", key.Columns)})"));
                    // Foreign keys declared inside a table's creation and those added later as
                    // separate operations share one format.
                    expected.AddRange(table.ForeignKeys.Select(ForeignKey));
                    break;
                case AddForeignKeyOperation foreignKey:
                    expected.Add(ForeignKey(foreignKey));
                    break;
                case CreateIndexOperation index:
                    // The catalog side skips indexes that back a primary or unique constraint, so
                    // only the indexes the model declares itself are expected here.
                    expected.Add($"index {index.Schema}.{index.Table} {index.Name} ({string.Join(",", index.Columns)})" + (index.IsUnique ? " unique" : ""));
                    break;
                default:
                    // Any other operation kind fails the test instead of being skipped, so each
                    // new kind needs its own line form here.
                    throw new NotSupportedException($"The test does not compare {operation.GetType().Name}.");
            }
        }

        // Only presence is checked, so objects the database holds beyond the model do not fail the
        // test.
        var created = database.Rows(Created).Select(row => (string)row[0]).ToHashSet();
        var missing = expected.Where(line => !created.Contains(line)).ToList();
        Assert.True(missing.Count == 0, "Up does not create:\n" + string.Join("\n", missing));
    }

    [Fact]
    public void TheTargetModelStoresAnHoursTicksAsOfferedTimeWindowDuration()
    {
        using var context = database.CreateContext();
        // A second context on the same database takes the migration's target model in place of
        // CoreDbContext's own, so the save maps through that model's entities and columns.
        using var target = new CoreDbContext(new DbContextOptionsBuilder<CoreDbContext>()
            .UseNpgsql(database.ConnectionString).UseModel(TargetModel(context)).Options);
        // One hour is 3,600 seconds of 10,000,000 ticks, 36,000,000,000 ticks, which must come
        // back unchanged.
        var ticks = TimeSpan.FromHours(1).Ticks;

        // The set is looked up by the entity's name and its rows are dictionaries keyed by
        // property name, so no entity class is needed.
        target.Set<Dictionary<string, object>>("Core.Persistence.DataCatalogLibrary").Add(new()
        {
            ["Id"] = "hourly", ["Name"] = "", ["Description"] = "", ["QueryType"] = "", ["OfferedTimeWindowDurationTicks"] = ticks,
        });
        target.SaveChanges();

        // Scalar returns the stored bigint as a long, so it equals ticks directly.
        Assert.Equal(ticks, database.Scalar(
            """SELECT "OfferedTimeWindowDurationTicks" FROM core.data_catalog_libraries WHERE "Id" = $1""", "hourly"));
    }

    /// <summary>CompleteCorePersistenceSchema's target model, finalized; each caller initializes it for its own use.</summary>
    private static IModel TargetModel(CoreDbContext context)
    {
        // The migration is created from its id for the context's provider, so its TargetModel is
        // the one built for PostgreSQL.
        var migrations = context.GetService<IMigrationsAssembly>();
        var migration = migrations.CreateMigration(
            migrations.Migrations["20260622205537_20260622_CompleteCorePersistenceSchema"], context.Database.ProviderName!);
        // The target model is mutable; finalizing gives a read-only IModel, which the first test
        // initializes for design time and the second hands to UseModel.
        return ((IMutableModel)migration.TargetModel!).FinalizeModel();
    }

    /// <summary>
    /// The letters c, r, n, d and a are the codes pg_constraint.confdeltype uses for cascade,
    /// restrict, set null, set default and no action; any other action falls to a.
    /// </summary>
    private static string ForeignKey(AddForeignKeyOperation key) =>
        $"fk {key.Schema}.{key.Table} {key.Name} ({string.Join(",", key.Columns)}) {key.PrincipalSchema}.{key.PrincipalTable} ({string.Join(",", key.PrincipalColumns!)}) "
        + key.OnDelete switch
        {
            ReferentialAction.Cascade => "c", ReferentialAction.Restrict => "r", ReferentialAction.SetNull => "n",
            ReferentialAction.SetDefault => "d", _ => "a",
        };

    /// <summary>
    /// Resolved type names by the spelling asked for; xUnit makes a new class instance per test, so
    /// each test resolves afresh.
    /// </summary>
    private readonly Dictionary<string, string> _storeTypes = [];

    /// <summary>The type's name as PostgreSQL resolves it, so that int is integer; each type is asked once.</summary>
    private string StoreType(string type) => _storeTypes.TryGetValue(type, out var resolved)
        ? resolved
        : _storeTypes[type] = (string)database.Scalar("SELECT format_type($1::text::regtype, NULL)", type)!;

    /// <summary>
    /// Builds one line per object from the catalogs in the form the expected lines use: regclass
    /// gives the table names, format_type gives column types with their modifiers, key columns
    /// follow their position through WITH ORDINALITY, and foreign keys end with confdeltype.
    /// Indexes that back a primary or unique constraint are left out because those constraints
    /// already have lines; sequences are read from pg_sequences in every schema.
    /// </summary>
    private const string Created = """
        SELECT 'sequence ' || schemaname || '.' || sequencename || ' ' || data_type || ' ' || start_value || ' ' || increment_by
        FROM pg_sequences
        UNION ALL
        SELECT 'table ' || c.oid::regclass FROM pg_class c WHERE c.relnamespace = 'core'::regnamespace AND c.relkind = 'r'
        UNION ALL
        SELECT 'column ' || a.attrelid::regclass || '.' || a.attname || ' ' || format_type(a.atttypid, a.atttypmod)
            || CASE WHEN a.attnotnull THEN ' not null' ELSE ' null' END
            || coalesce(' default ' || lower(pg_get_expr(d.adbin, d.adrelid)), '')
        FROM pg_attribute a
        JOIN pg_class c ON c.oid = a.attrelid
        LEFT JOIN pg_attrdef d ON d.adrelid = a.attrelid AND d.adnum = a.attnum
        WHERE c.relnamespace = 'core'::regnamespace AND c.relkind = 'r' AND a.attnum > 0 AND NOT a.attisdropped
        UNION ALL
        SELECT CASE k.contype WHEN 'p' THEN 'pk ' WHEN 'u' THEN 'unique ' ELSE 'fk ' END || k.conrelid::regclass || ' ' || k.conname
            || ' (' || (SELECT string_agg(a.attname, ',' ORDER BY n.i) FROM unnest(k.conkey) WITH ORDINALITY n(attnum, i)
                        JOIN pg_attribute a ON a.attrelid = k.conrelid AND a.attnum = n.attnum) || ')'
            || CASE WHEN k.contype = 'f' THEN ' ' || k.confrelid::regclass || ' ('
                || (SELECT string_agg(a.attname, ',' ORDER BY n.i) FROM unnest(k.confkey) WITH ORDINALITY n(attnum, i)
                    JOIN pg_attribute a ON a.attrelid = k.confrelid AND a.attnum = n.attnum) || ') ' || k.confdeltype::text
               ELSE '' END
        FROM pg_constraint k WHERE k.connamespace = 'core'::regnamespace AND k.contype IN ('p', 'u', 'f')
        UNION ALL
        SELECT 'index ' || x.indrelid::regclass || ' ' || c.relname
            || ' (' || (SELECT string_agg(a.attname, ',' ORDER BY n.i) FROM unnest(x.indkey::int2[]) WITH ORDINALITY n(attnum, i)
                        JOIN pg_attribute a ON a.attrelid = x.indrelid AND a.attnum = n.attnum) || ')'
            || CASE WHEN x.indisunique THEN ' unique' ELSE '' END
        FROM pg_index x JOIN pg_class c ON c.oid = x.indexrelid
        WHERE c.relnamespace = 'core'::regnamespace
            AND NOT EXISTS (SELECT 1 FROM pg_constraint k WHERE k.conindid = x.indexrelid AND k.contype IN ('p', 'u'))
        """;
}
