#pragma warning disable 1591

using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Core.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class _20260622_CompleteCorePersistenceSchema : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Makes sure the dblink, pgroonga and pg_partman extensions are installed before any
            // table is created. Each one must be available on the PostgreSQL server, and the
            // migrating role must have the right to create it, or the whole migration stops at
            // this step. Down never removes these extensions, so rolling back leaves them
            // installed.
            migrationBuilder.AlterDatabase()
                .Annotation("Npgsql:PostgresExtension:dblink", ",,")
                .Annotation("Npgsql:PostgresExtension:pgroonga", ",,")
                .Annotation("Npgsql:PostgresExtension:pg_partman", ",,");

            // Sequences come before the tables, so anything created later that uses them can
            // already find them. All five are placed in core, the model's default schema. Keep the
            // same form in Down so each drop targets the same object.
            migrationBuilder.CreateSequence(
                name: "periods_ulid_seq",
                schema: "core");

            // No start, increment or type is given, so EF Core's defaults apply: a bigint sequence
            // that starts at 1 and steps by 1. The first nextval call returns 1 and the second
            // returns 2.
            migrationBuilder.CreateSequence(
                name: "timelines_ulid_seq",
                schema: "core");

            // Sequence names must be unique within a schema, and this emits a plain CREATE
            // SEQUENCE. Running Up against a database that already has this sequence in core
            // therefore stops here with an error.
            migrationBuilder.CreateSequence(
                name: "trade_idea_candidates_ulid_seq",
                schema: "core");

            // No step in Up binds this sequence to a table column. Dropping and recreating tables
            // therefore never resets it, and the values it hands out keep rising.
            migrationBuilder.CreateSequence(
                name: "trade_idea_drafts_ulid_seq",
                schema: "core");

            // Down drops this sequence and the other four only after every table is gone. By then
            // nothing Up created is left that could still depend on them.
            migrationBuilder.CreateSequence(
                name: "trade_ideas_ulid_seq",
                schema: "core");

            // agents is the principal for agent_context_links, input_tasks and
            // agent_definition_relationship_links, so Down drops it near the end. Its five flags
            // are non-null with a false default, so an INSERT that leaves any of them out stores
            // false instead of failing.
            migrationBuilder.CreateTable(
                name: "agents",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: true),
                    TypeId = table.Column<string>(type: "text", nullable: true),
                    StreamingContextBufferSize = table.Column<int>(type: "integer", nullable: true),
                    MaxConcurrentCallsForActiveProfile = table.Column<int>(type: "integer", nullable: true),
                    AddContextOnInputLLMCall = table.Column<bool>(type: "boolean", nullable: false, defaultValue: false),
                    AllowBackpressureLLMCall = table.Column<bool>(type: "boolean", nullable: false, defaultValue: false),
                    ApplyLiveInvocationPolicyImmediately = table.Column<bool>(type: "boolean", nullable: false, defaultValue: false),
                    AllowCoordinatorwideInvocationControl = table.Column<bool>(type: "boolean", nullable: false, defaultValue: false),
                    RunInvocation = table.Column<bool>(type: "boolean", nullable: false, defaultValue: false)
                },
                constraints: table =>
                {
                    // Id is text with no database default, so every insert must supply it, and a
                    // second row with the same Id fails on this key. Later migrations that alter
                    // the key must use the name pk_agents.
                    table.PrimaryKey("pk_agents", x => x.Id);
                });

            // Links agents to contexts. AgentId and ContextId are both nullable and have no
            // uniqueness rule, so the same pair can be stored twice, and a row may name only one
            // side or neither. The two keys that check these ids are added after all tables exist.
            migrationBuilder.CreateTable(
                name: "agent_context_links",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    AgentId = table.Column<string>(type: "text", nullable: true),
                    ContextId = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // The key gives each link row its own text Id. Nothing here stops two rows
                    // that differ only in Id from holding the same agent and context.
                    table.PrimaryKey("pk_agent_context_links", x => x.Id);
                });

            // Created before contexts, its principal, so the ContextId key cannot be declared
            // inline and is added after all tables. FieldMask is a non-null integer with no
            // default, so every insert must give it a value.
            migrationBuilder.CreateTable(
                name: "context_versions",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    FieldMask = table.Column<int>(type: "integer", nullable: false),
                    InputType = table.Column<string>(type: "text", nullable: true),
                    StorageType = table.Column<int>(type: "integer", nullable: true),
                    ContextId = table.Column<string>(type: "text", nullable: true),
                    MetaDataTypes = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // Only Id is unique. A context may therefore have any number of version rows,
                    // including several with identical column values.
                    table.PrimaryKey("pk_context_versions", x => x.Id);
                });

            // Principal for context_versions and agent_context_links, whose keys have no delete
            // action. A context can't be deleted while either table still names it.
            // SelectedByDefaultOnAgentIds is plain text with no key to agents, so the database
            // does not check the ids stored in it.
            migrationBuilder.CreateTable(
                name: "contexts",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: true),
                    InputType = table.Column<string>(type: "text", nullable: true),
                    SelectedByDefaultOnAgentIds = table.Column<string>(type: "text", nullable: true),
                    StreamingFormat = table.Column<string>(type: "text", nullable: true),
                    DataRetrievalType = table.Column<int>(type: "integer", nullable: true),
                    StorageType = table.Column<int>(type: "integer", nullable: true),
                    StreamingTransportProtocol = table.Column<string>(type: "text", nullable: true),
                    DataRetrievalTransportProtocol = table.Column<int>(type: "integer", nullable: true),
                    StorageTransportProtocol = table.Column<int>(type: "integer", nullable: true),
                    MetaDataTypes = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // The key is a single text Id. The two foreign keys added later point at this
                    // column alone, not at any composite.
                    table.PrimaryKey("pk_contexts", x => x.Id);
                });

            // Name, Description and QueryType are non-null with no default, so an insert missing
            // any of them fails. OfferedTimeWindowDurationTicks is bigint. For scale, one day in
            // 100-nanosecond ticks is 864,000,000,000, far beyond the 2,147,483,647 ceiling of a
            // 32-bit integer.
            migrationBuilder.CreateTable(
                name: "data_catalog_libraries",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: false),
                    Category = table.Column<int>(type: "integer", nullable: true),
                    Description = table.Column<string>(type: "text", nullable: false),
                    Path = table.Column<string>(type: "text", nullable: true),
                    OfferedTimeWindows = table.Column<string>(type: "text", nullable: true),
                    OfferedTimeWindowDurationTicks = table.Column<long>(type: "bigint", nullable: true),
                    OfferedTimeWindowType = table.Column<int>(type: "integer", nullable: true),
                    QueryType = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    // The fillfactor of 85, set after the constraints, makes PostgreSQL fill this
                    // table's heap pages only to 85 percent on insert. The 15 percent left free
                    // lets an updated row version often stay on the same page.
                    table.PrimaryKey("pk_data_catalog_libraries", x => x.Id);
                })
                .Annotation("Npgsql:StorageParameter:fillfactor", "85");

            // SoftDelete and DeleteRelationship are non-null booleans with no default, so every
            // insert must give both. A and B are free text with no keys. MaxNumberOfLinksToA and
            // MaxNumberOfLinksToB are numeric, so they accept fractional values such as 2.5 as
            // well as whole counts.
            migrationBuilder.CreateTable(
                name: "field_relationships",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    A = table.Column<string>(type: "text", nullable: true),
                    B = table.Column<string>(type: "text", nullable: true),
                    Type = table.Column<string>(type: "text", nullable: true),
                    Relationship = table.Column<int>(type: "integer", nullable: true),
                    SoftDelete = table.Column<bool>(type: "boolean", nullable: false),
                    DeleteRelationship = table.Column<bool>(type: "boolean", nullable: false),
                    MaxNumberOfLinksToA = table.Column<decimal>(type: "numeric", nullable: true),
                    MaxNumberOfLinksToB = table.Column<decimal>(type: "numeric", nullable: true)
                },
                constraints: table =>
                {
                    // The key is the only constraint on this table, so two rows with the same A, B
                    // and Type are both accepted.
                    table.PrimaryKey("pk_field_relationships", x => x.Id);
                });

            // A row here holds nothing but its Id. The table records only which ids exist, and
            // inserting an existing id fails on the key.
            migrationBuilder.CreateTable(
                name: "data_entity_metadata",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    // With Id as the only column, this key index holds the table's entire content.
                    table.PrimaryKey("pk_data_entity_metadata", x => x.Id);
                });

            // Version is text while CalculationVersion is numeric, and they order differently. As
            // text, '10' sorts before '9'; as numeric, 10 is above 9. CalculationVersion,
            // EnforceRange, ExcludeBoundaryCondition, RangeType and ReferenceType are non-null
            // with no default, so every insert must give all five.
            migrationBuilder.CreateTable(
                name: "default_value_custom_schemas",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    Version = table.Column<string>(type: "text", nullable: true),
                    CalculationVersion = table.Column<decimal>(type: "numeric", nullable: false),
                    EnforceRange = table.Column<bool>(type: "boolean", nullable: false),
                    ExcludeBoundaryCondition = table.Column<bool>(type: "boolean", nullable: false),
                    PathMetaTraderCalculationModels = table.Column<string>(type: "text", nullable: true),
                    RangeType = table.Column<int>(type: "integer", nullable: false),
                    Expression = table.Column<string>(type: "text", nullable: true),
                    ObligationExpression = table.Column<string>(type: "text", nullable: true),
                    ReferenceType = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    // Nothing in Up references this table by key, so its rows can be deleted
                    // without checks against other tables.
                    table.PrimaryKey("pk_default_value_custom_schemas", x => x.Id);
                });

            // VisibilityScope is non-null with no default, so every experiment must name one.
            // VisibilityScopeId may stay null.
            migrationBuilder.CreateTable(
                name: "experiments",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    VisibilityScope = table.Column<int>(type: "integer", nullable: false),
                    VisibilityScopeId = table.Column<int>(type: "integer", nullable: true),
                    Title = table.Column<string>(type: "text", nullable: true),
                    Description = table.Column<string>(type: "text", nullable: true),
                    Summary = table.Column<string>(type: "text", nullable: true),
                    EvaluationSummary = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // Experiment ids kept as text elsewhere, such as StatementsExperimentIds or
                    // ExperimentIds, have no key to this column, so deleting an experiment leaves
                    // them untouched.
                    table.PrimaryKey("pk_experiments", x => x.Id);
                });

            // Every column except Id is nullable, so null is stored separately from false or 0. An
            // unset flag and a flag turned off stay distinguishable. The AgentId columns are text
            // with no key to agents, so any string is accepted.
            migrationBuilder.CreateTable(
                name: "feature_flags",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    EmergencyStopInvocations = table.Column<bool>(type: "boolean", nullable: true),
                    MaxInvocations = table.Column<int>(type: "integer", nullable: true),
                    MaxCoordinatorwideInvocations = table.Column<int>(type: "integer", nullable: true),
                    AgentIdEmergencyStop = table.Column<string>(type: "text", nullable: true),
                    AgentIdMaxInvocations = table.Column<string>(type: "text", nullable: true),
                    AgentIdMaxCoordinatorwideInvocations = table.Column<string>(type: "text", nullable: true),
                    EnableRag = table.Column<bool>(type: "boolean", nullable: true),
                    EnableRagWithoutBackpressure = table.Column<bool>(type: "boolean", nullable: true),
                    EnableTraceLogging = table.Column<bool>(type: "boolean", nullable: true),
                    EnableRefreshStatementIds = table.Column<bool>(type: "boolean", nullable: true),
                    EnableForwardStatementIds = table.Column<bool>(type: "boolean", nullable: true),
                    EnableTemporalContextSelection = table.Column<bool>(type: "boolean", nullable: true),
                    EnableAgenticRAG = table.Column<bool>(type: "boolean", nullable: true),
                    EnableContextAutoSelection = table.Column<bool>(type: "boolean", nullable: true),
                    LlmCatchUpMaxTicks = table.Column<int>(type: "integer", nullable: true),
                    YearsDurationStatementIds = table.Column<int>(type: "integer", nullable: true),
                    MonthsDurationStatementIds = table.Column<int>(type: "integer", nullable: true),
                    DaysDurationStatementIds = table.Column<int>(type: "integer", nullable: true),
                    EnablePolicyAgentLoopOptIn = table.Column<bool>(type: "boolean", nullable: true)
                },
                constraints: table =>
                {
                    // The key is the only constraint, so the table can hold any number of flag
                    // rows, one per Id.
                    table.PrimaryKey("pk_feature_flags", x => x.Id);
                });

            // SourceEnumDataEntityFieldRelationshipId is text with no key to field_relationships.
            // The database accepts ids that match no row there and keeps them after that row is
            // deleted.
            migrationBuilder.CreateTable(
                name: "field_relationships_pair",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    SourceEnumDataEntityFieldRelationshipId = table.Column<string>(type: "text", nullable: true),
                    Relationship = table.Column<int>(type: "integer", nullable: true),
                    MaxNumberOfLinksToA = table.Column<decimal>(type: "numeric", nullable: true),
                    MaxNumberOfLinksToB = table.Column<decimal>(type: "numeric", nullable: true)
                },
                constraints: table =>
                {
                    // The key name carries the table's singular suffix,
                    // pk_field_relationships_pair, and must be used exactly as written when
                    // altering it.
                    table.PrimaryKey("pk_field_relationships_pair", x => x.Id);
                });

            // Principal for metrics_data_query_executions. ExecutionType, PeriodId,
            // MostRecentEatlStatementId and all the boolean flags are non-null with no default, so
            // a raw INSERT that omits any of them fails with a not-null violation. Several id
            // lists, such as SelectedDataIds and StatementsExperimentIds, are plain text and are
            // not checked against other tables.
            migrationBuilder.CreateTable(
                name: "forecast_coordinator_executions",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    ExecutionType = table.Column<int>(type: "integer", nullable: false),
                    CoordinatorInvocationState = table.Column<int>(type: "integer", nullable: true),
                    BackledPeriodDataPerDataId = table.Column<int>(type: "integer", nullable: true),
                    TrainingTestFlag = table.Column<int>(type: "integer", nullable: true),
                    WarmUpPeriodType = table.Column<int>(type: "integer", nullable: true),
                    WarmUpMode = table.Column<bool>(type: "boolean", nullable: false),
                    Businessprocess = table.Column<string>(type: "text", nullable: true),
                    BackpressureRunAgentId = table.Column<int>(type: "integer", nullable: true),
                    PersistenceMethodId = table.Column<int>(type: "integer", nullable: true),
                    HandoffOption = table.Column<int>(type: "integer", nullable: true),
                    ForwardBackTestBoolFlag = table.Column<bool>(type: "boolean", nullable: false),
                    StatementsValueThreshold = table.Column<decimal>(type: "numeric", nullable: true),
                    StatementsValueThresholdCondition = table.Column<int>(type: "integer", nullable: true),
                    StatementsValueThresholdType = table.Column<int>(type: "integer", nullable: true),
                    StatementsNSteps = table.Column<int>(type: "integer", nullable: true),
                    StatementsDirectionForwards = table.Column<int>(type: "integer", nullable: true),
                    StatementsAreIncludedInclusive = table.Column<int>(type: "integer", nullable: true),
                    StatementsIncludeExtractVariablesAgent = table.Column<int>(type: "integer", nullable: true),
                    StatementsIncludeExtractParametersAgent = table.Column<int>(type: "integer", nullable: true),
                    StatementsIncludeExtractEntitiesAgent = table.Column<int>(type: "integer", nullable: true),
                    StatementsIncludeSentimentAnalyzerAgent = table.Column<int>(type: "integer", nullable: true),
                    StatementsIncludeExtractTransactionCostAgent = table.Column<int>(type: "integer", nullable: true),
                    StatementsIncludeMarketNewsRetrieverAgent = table.Column<int>(type: "integer", nullable: true),
                    StatementsIncludeVisionCaptionerAgent = table.Column<int>(type: "integer", nullable: true),
                    StatementsIncludeExtractTemplateCandidateParametersAgent = table.Column<int>(type: "integer", nullable: true),
                    StatementsIncludeRollingStatementSummarizerAgent = table.Column<int>(type: "integer", nullable: true),
                    StatementsDurationType = table.Column<int>(type: "integer", nullable: true),
                    StatementsExperimentIds = table.Column<string>(type: "text", nullable: true),
                    StatementsUseExperimentNotation = table.Column<bool>(type: "boolean", nullable: false),
                    StatementsMaterializeNewStatements = table.Column<bool>(type: "boolean", nullable: false),
                    StatementsEnableExperimentNotation = table.Column<bool>(type: "boolean", nullable: false),
                    StatementsEnableRag = table.Column<bool>(type: "boolean", nullable: false),
                    StatementsEnableRagWithoutBackpressure = table.Column<bool>(type: "boolean", nullable: false),
                    StatementsEnableTraceLogging = table.Column<bool>(type: "boolean", nullable: false),
                    StatementsEnablePromptCaching = table.Column<bool>(type: "boolean", nullable: false),
                    StatementsEnableTemporalContextSelection = table.Column<bool>(type: "boolean", nullable: false),
                    StatementsEnableAgenticRAG = table.Column<bool>(type: "boolean", nullable: false),
                    StatementsEnableContextAutoSelection = table.Column<bool>(type: "boolean", nullable: false),
                    StatementsEnableFeaturePerformance = table.Column<bool>(type: "boolean", nullable: false),
                    OrchestratesEvolutionRuns = table.Column<bool>(type: "boolean", nullable: false),
                    StatementsLowerBound = table.Column<int>(type: "integer", nullable: true),
                    StatementsLowerBoundDataId = table.Column<int>(type: "integer", nullable: true),
                    IsCTxFlippedFromRelativeToExactStatementIds = table.Column<bool>(type: "boolean", nullable: false),
                    MostRecentEatlStatementId = table.Column<int>(type: "integer", nullable: false),
                    DaysDurationStatementIds = table.Column<int>(type: "integer", nullable: true),
                    YearsDurationStatementIds = table.Column<int>(type: "integer", nullable: true),
                    MonthsDurationStatementIds = table.Column<int>(type: "integer", nullable: true),
                    EnableRefreshStatementIds = table.Column<bool>(type: "boolean", nullable: false),
                    EnableForwardStatementIds = table.Column<bool>(type: "boolean", nullable: false),
                    LifecycleStateId = table.Column<int>(type: "integer", nullable: true),
                    LifecycleStateName = table.Column<string>(type: "text", nullable: true),
                    PersistenceMethodName = table.Column<string>(type: "text", nullable: true),
                    UserId = table.Column<int>(type: "integer", nullable: true),
                    UserRole = table.Column<int>(type: "integer", nullable: true),
                    VerbosityLevel = table.Column<int>(type: "integer", nullable: true),
                    PeriodId = table.Column<int>(type: "integer", nullable: false),
                    ResetPeriods = table.Column<bool>(type: "boolean", nullable: false),
                    PeriodStart = table.Column<string>(type: "text", nullable: true),
                    PeriodEnd = table.Column<string>(type: "text", nullable: true),
                    IncludeSessionExperiments = table.Column<bool>(type: "boolean", nullable: false),
                    PeriodTimeline = table.Column<string>(type: "text", nullable: true),
                    VisibilityScope = table.Column<int>(type: "integer", nullable: true),
                    VisibilityScopeId = table.Column<int>(type: "integer", nullable: true),
                    ExecutionId = table.Column<string>(type: "text", nullable: true),
                    Timeline = table.Column<string>(type: "text", nullable: true),
                    PersistenceKey = table.Column<string>(type: "text", nullable: true),
                    Args = table.Column<string>(type: "text", nullable: true),
                    RequestObject = table.Column<string>(type: "text", nullable: true),
                    UtcTickStatementIds = table.Column<string>(type: "text", nullable: true),
                    SelectedDataIds = table.Column<string>(type: "text", nullable: true),
                    ActiveInvocationProfileId = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    // The key from metrics_data_query_executions has no delete action. Deleting an
                    // execution row here fails while any query execution still names it in
                    // CoordinatorExecutionId.
                    table.PrimaryKey("pk_forecast_coordinator_executions", x => x.Id);
                });

            // InputTaskStatus is non-null with no default, so every category insert must give it.
            // Subtasks is free text that the database does not parse.
            migrationBuilder.CreateTable(
                name: "input_task_categories",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: true),
                    Subtasks = table.Column<string>(type: "text", nullable: true),
                    InputTaskStatus = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    // The key on Id is the only constraint, so two categories may share a Name.
                    table.PrimaryKey("pk_input_task_categories", x => x.Id);
                });

            // Although agents already exists at this point, the key from AgentExecutionName to
            // agents is added later along with the other deferred keys. Despite its name, the
            // column holds agents Id values. A null value is allowed, so a task need not belong to
            // an agent.
            migrationBuilder.CreateTable(
                name: "input_tasks",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    StatementId = table.Column<int>(type: "integer", nullable: true),
                    Force = table.Column<bool>(type: "boolean", nullable: false),
                    AgentExecutionName = table.Column<string>(type: "text", nullable: true),
                    Status = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    // Deleting a task here has no effect on other tables, because no key in Up
                    // points at input_tasks.
                    table.PrimaryKey("pk_input_tasks", x => x.Id);
                });

            // TaskType is a nullable integer and Subtasks is free text. No key ties either one to
            // input_task_categories.
            migrationBuilder.CreateTable(
                name: "input_task_types",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: true),
                    Subtasks = table.Column<string>(type: "text", nullable: true),
                    TaskType = table.Column<int>(type: "integer", nullable: true),
                    Description = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // Names are not unique here either; only Id is.
                    table.PrimaryKey("pk_input_task_types", x => x.Id);
                });

            // Created before metrics_activity_models, so the EntityId key has to be added after
            // all tables. Apart from Id, ProxyStatus is the only non-null column. QueueLength,
            // PromptTokenCount, Memory and PeakBytes are bigint. A peak of 3 GiB, 3,221,225,472
            // bytes, would overflow the integer columns beside them.
            migrationBuilder.CreateTable(
                name: "metrics_activity_model_job",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: true),
                    ExecutionName = table.Column<string>(type: "text", nullable: true),
                    EntityId = table.Column<string>(type: "text", nullable: true),
                    LimitType = table.Column<int>(type: "integer", nullable: true),
                    Limit = table.Column<int>(type: "integer", nullable: true),
                    PauseResumeStatus = table.Column<int>(type: "integer", nullable: true),
                    AverageProcessingIntervalSeconds = table.Column<int>(type: "integer", nullable: true),
                    NoOfTasks = table.Column<int>(type: "integer", nullable: true),
                    QueueLength = table.Column<long>(type: "bigint", nullable: true),
                    Value1 = table.Column<int>(type: "integer", nullable: true),
                    Value2 = table.Column<int>(type: "integer", nullable: true),
                    MaxRate = table.Column<decimal>(type: "numeric", nullable: true),
                    Integer2 = table.Column<int>(type: "integer", nullable: true),
                    Integer3 = table.Column<int>(type: "integer", nullable: true),
                    ExtendedDescription = table.Column<string>(type: "text", nullable: true),
                    MaxCost = table.Column<decimal>(type: "numeric", nullable: true),
                    MaxInterval = table.Column<int>(type: "integer", nullable: true),
                    MaxNoOfTasks = table.Column<int>(type: "integer", nullable: true),
                    MaxIntervalTicks = table.Column<int>(type: "integer", nullable: true),
                    MaxElapsed = table.Column<int>(type: "integer", nullable: true),
                    MaxTickLimit = table.Column<int>(type: "integer", nullable: true),
                    MaxTicks = table.Column<int>(type: "integer", nullable: true),
                    NoOfTasksPerInvocation = table.Column<int>(type: "integer", nullable: true),
                    ReloadEveryNoOfTasksPerInvocationTicks = table.Column<int>(type: "integer", nullable: true),
                    MaxBudgetLimitDailyCurrency = table.Column<int>(type: "integer", nullable: true),
                    MaxBudgetLimitProcessingTimeSeconds = table.Column<int>(type: "integer", nullable: true),
                    SamplingUnits = table.Column<int>(type: "integer", nullable: true),
                    OutputToUILogLevel = table.Column<int>(type: "integer", nullable: true),
                    OutputToDiskLogLevel = table.Column<int>(type: "integer", nullable: true),
                    StreamOutputLevel = table.Column<int>(type: "integer", nullable: true),
                    LastCalculateTimeUtcRunStartTicks = table.Column<int>(type: "integer", nullable: true),
                    LastCalculateTimeUtcRunStartEpoch = table.Column<int>(type: "integer", nullable: true),
                    LastCalculateTimeUtcRunEndTicks = table.Column<int>(type: "integer", nullable: true),
                    LastCalculateTimeUtcRunEndEpoch = table.Column<int>(type: "integer", nullable: true),
                    SentinelActivityStatusId = table.Column<int>(type: "integer", nullable: true),
                    BudgetLimitDailyCurrency = table.Column<int>(type: "integer", nullable: true),
                    BudgetLimitProcessingTimeSeconds = table.Column<int>(type: "integer", nullable: true),
                    ReasoningEffortLevel = table.Column<int>(type: "integer", nullable: true),
                    PromptTokenCount = table.Column<long>(type: "bigint", nullable: true),
                    Memory = table.Column<long>(type: "bigint", nullable: true),
                    PeakBytes = table.Column<long>(type: "bigint", nullable: true),
                    Uncertainty = table.Column<decimal>(type: "numeric", nullable: true),
                    ProxyStatus = table.Column<int>(type: "integer", nullable: false),
                    ClassificationSchemeIds = table.Column<string>(type: "text", nullable: true),
                    LifecycleCheckpointIds = table.Column<string>(type: "text", nullable: true),
                    Namespace = table.Column<string>(type: "text", nullable: true),
                    ExecutionId = table.Column<string>(type: "text", nullable: true),
                    Context = table.Column<string>(type: "text", nullable: true),
                    Error = table.Column<string>(type: "text", nullable: true),
                    Config = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // The key name is plural while the table name is singular,
                    // metrics_activity_model_job. Any later step that refers to either must use
                    // them exactly as written.
                    table.PrimaryKey("pk_metric_activity_model_jobs", x => x.Id);
                });

            // No foreign key in Up points at this table, so rows can be removed without checks
            // elsewhere. Besides Id it stores one nullable integer.
            migrationBuilder.CreateTable(
                name: "invocation_profiles",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    MaxConcurrentCallsForActiveProfile = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    // Id is text and has no default, so callers supply every profile id
                    // themselves.
                    table.PrimaryKey("pk_invocation_profiles", x => x.Id);
                });

            // Principal for two keys: jobs point at it through EntityId, and statements share its
            // Id. TimeCreated, CreatedAt, ReceivedAt and StartedAt are text, so they sort and
            // compare as strings, not times. For example, '9:00' sorts after '10:00'. Scope is
            // non-null with no default.
            migrationBuilder.CreateTable(
                name: "metrics_activity_models",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    TimeCreated = table.Column<string>(type: "text", nullable: true),
                    CreatedAt = table.Column<string>(type: "text", nullable: true),
                    ReceivedAt = table.Column<string>(type: "text", nullable: true),
                    StartedAt = table.Column<string>(type: "text", nullable: true),
                    Scope = table.Column<int>(type: "integer", nullable: false),
                    Actor = table.Column<string>(type: "text", nullable: true),
                    Operation = table.Column<int>(type: "integer", nullable: true),
                    RateIndex = table.Column<int>(type: "integer", nullable: true),
                    UncertaintyIntervalIndex = table.Column<int>(type: "integer", nullable: true),
                    UncertaintyInterval = table.Column<string>(type: "text", nullable: true),
                    Status = table.Column<string>(type: "text", nullable: true),
                    MaxLLMProcessingTime = table.Column<int>(type: "integer", nullable: true),
                    Completed = table.Column<int>(type: "integer", nullable: true),
                    CostIndex = table.Column<int>(type: "integer", nullable: true),
                    DurationMs = table.Column<long>(type: "bigint", nullable: true)
                },
                constraints: table =>
                {
                    // Deleting a row here cascades to the statements row with the same Id. The
                    // delete still fails while a metrics_activity_model_job row names this Id in
                    // EntityId, because that key has no delete action and is checked after the
                    // cascade.
                    table.PrimaryKey("pk_metric_activity_models", x => x.Id);
                });

            // Both principals, forecast_coordinator_executions and data_catalog_libraries, were
            // created above, so both keys can be declared inline. DataEntityId is non-null, so
            // every row must point at an existing library. Status and SuccessOverride are also
            // non-null with no default.
            migrationBuilder.CreateTable(
                name: "metrics_data_query_executions",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    CoordinatorExecutionId = table.Column<string>(type: "text", nullable: true),
                    DataEntityId = table.Column<string>(type: "text", nullable: false),
                    DataEntityName = table.Column<string>(type: "text", nullable: true),
                    DataSnapshotId = table.Column<Guid>(type: "uuid", nullable: true),
                    SnapshotParameterJson = table.Column<string>(type: "text", nullable: true),
                    Status = table.Column<int>(type: "integer", nullable: false),
                    SuccessOverride = table.Column<bool>(type: "boolean", nullable: false),
                    TimeSeriesCount = table.Column<decimal>(type: "numeric", nullable: true),
                    TimeSeriesCounter = table.Column<int>(type: "integer", nullable: true),
                    TimeWindowStart = table.Column<int>(type: "integer", nullable: true),
                    TimeWindowEnd = table.Column<int>(type: "integer", nullable: true),
                    TimeWindowOffset = table.Column<int>(type: "integer", nullable: true),
                    TimeWindowRelativeType = table.Column<int>(type: "integer", nullable: true),
                    TimeSeriesCountUpdatedAt = table.Column<string>(type: "text", nullable: true),
                    CompletionStatus = table.Column<int>(type: "integer", nullable: true),
                    ResultCount = table.Column<int>(type: "integer", nullable: true),
                    FetchId = table.Column<int>(type: "integer", nullable: true),
                    PageFetchCount = table.Column<int>(type: "integer", nullable: true),
                    RowOffset = table.Column<int>(type: "integer", nullable: true),
                    BackwardsDirection = table.Column<bool>(type: "boolean", nullable: true),
                    StatusReason = table.Column<int>(type: "integer", nullable: true),
                    SelectionStatus = table.Column<int>(type: "integer", nullable: true),
                    LatestValueTypeId = table.Column<int>(type: "integer", nullable: true),
                    LatestValue = table.Column<string>(type: "text", nullable: true),
                    LatestNumValue = table.Column<decimal>(type: "numeric", nullable: true),
                    LatestStringValue = table.Column<string>(type: "text", nullable: true),
                    MaxNumOfResultsPerDataType = table.Column<int>(type: "integer", nullable: true),
                    RequestedRangeId = table.Column<int>(type: "integer", nullable: true),
                    SeriesPreRun = table.Column<int>(type: "integer", nullable: true),
                    SelectedTimeWindow = table.Column<string>(type: "text", nullable: true),
                    LatestStatementTime = table.Column<string>(type: "text", nullable: true),
                    IdCollectionTypeId = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    // The key on Id is the only uniqueness rule. Several rows may share the same
                    // FetchId, RowOffset and DataEntityId.
                    table.PrimaryKey("pk_metric_data_query_executions", x => x.Id);
                    // CoordinatorExecutionId is nullable, so a query execution may exist with no
                    // coordinator execution. With no delete action, deleting a referenced
                    // coordinator execution fails instead of clearing or removing these rows.
                    table.ForeignKey(
                        name: "fk_metric_data_query_executions_coordinator_execution_id",
                        column: x => x.CoordinatorExecutionId,
                        principalSchema: "core",
                        principalTable: "forecast_coordinator_executions",
                        principalColumn: "Id");
                    // Cascade delete: removing the library with Id 'L1' also removes every query
                    // execution whose DataEntityId is 'L1'. Inserting a row whose DataEntityId
                    // matches no library fails.
                    table.ForeignKey(
                        name: "fk_metric_data_query_executions_data_entity_id",
                        column: x => x.DataEntityId,
                        principalSchema: "core",
                        principalTable: "data_catalog_libraries",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // dateperiods and statements point their (ParentTarget, ParentId) keys at
            // (ParentTarget, Id) here, so this table comes before them, with a unique constraint
            // on that pair.
            migrationBuilder.CreateTable(
                name: "dateperiods_partition",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    Version = table.Column<string>(type: "text", nullable: false),
                    DateTime = table.Column<string>(type: "text", nullable: true),
                    PITValue = table.Column<decimal>(type: "numeric", nullable: true),
                    Record = table.Column<string>(type: "text", nullable: true),
                    Value = table.Column<string>(type: "text", nullable: true),
                    Value1 = table.Column<decimal>(type: "numeric", nullable: true),
                    PITCurveValue = table.Column<decimal>(type: "numeric", nullable: true),
                    Value2 = table.Column<decimal>(type: "numeric", nullable: true),
                    Probability = table.Column<decimal>(type: "numeric", nullable: true),
                    DateTimeOffsetYears = table.Column<int>(type: "integer", nullable: true),
                    DateTimeOffsetMonths = table.Column<int>(type: "integer", nullable: true),
                    DateTimeOffsetDays = table.Column<int>(type: "integer", nullable: true),
                    DateTimeOffsetHours = table.Column<int>(type: "integer", nullable: true),
                    DateTimeOffsetMinutes = table.Column<int>(type: "integer", nullable: true),
                    DateTimeOffsetSeconds = table.Column<int>(type: "integer", nullable: true),
                    DateTimeOffsetMilliseconds = table.Column<int>(type: "integer", nullable: true),
                    ParentTarget = table.Column<int>(type: "integer", nullable: false),
                    ParentId = table.Column<Guid>(type: "uuid", nullable: true),
                    TickLimit = table.Column<int>(type: "integer", nullable: true),
                    ReloadEveryNoOfTasksPerInvocationTicks = table.Column<int>(type: "integer", nullable: true),
                    SentinelActivityStatusId = table.Column<int>(type: "integer", nullable: true),
                    TimeZone = table.Column<string>(type: "text", nullable: true),
                    ExecutionType = table.Column<int>(type: "integer", nullable: true),
                    ReferenceType = table.Column<int>(type: "integer", nullable: true),
                    PIT = table.Column<decimal>(type: "numeric", nullable: true),
                    CDF = table.Column<decimal>(type: "numeric", nullable: true),
                    CompletenessRatio = table.Column<decimal>(type: "numeric", nullable: true),
                    SignificantDigits = table.Column<decimal>(type: "numeric", nullable: true),
                    EligibleApplications = table.Column<string>(type: "text", nullable: true),
                    MaxNoOfTasksPerInvocation = table.Column<int>(type: "integer", nullable: true),
                    BudgetLimitDailyCurrency = table.Column<int>(type: "integer", nullable: true),
                    BudgetLimitProcessingTimeSeconds = table.Column<int>(type: "integer", nullable: true),
                    LifecycleStateId = table.Column<int>(type: "integer", nullable: true),
                    LifecycleStateName = table.Column<string>(type: "text", nullable: true),
                    ActualChronoUnitType = table.Column<int>(type: "integer", nullable: true),
                    ClosingPeriodToStatementIdMapFunctionId = table.Column<int>(type: "integer", nullable: true),
                    LastIndex = table.Column<int>(type: "integer", nullable: true),
                    LastUpdatedFromStatementId = table.Column<string>(type: "text", nullable: true),
                    TransactionCostId = table.Column<int>(type: "integer", nullable: true),
                    TriggerChain = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // The key is named pk_periods rather than after the table
                    // dateperiods_partition. Later migrations that touch the key must use that
                    // name.
                    table.PrimaryKey("pk_periods", x => x.Id);
                    // PostgreSQL accepts a foreign key only if the referenced columns carry a
                    // primary key or unique constraint over exactly those columns. The pair is
                    // already unique because Id alone is. This constraint adds no restriction on
                    // data; it exists so the composite keys can point at it. Take a partition row
                    // with ParentTarget 2 and Id 'P'. A child must carry (2, 'P'). A child with
                    // (5, 'P') fails, since Id 'P' cannot appear with any other ParentTarget.
                    table.UniqueConstraint("ak_periods_parent_target_id", x => new { x.ParentTarget, x.Id });
                });

            // ParentTarget and ParentId are nullable here, while in dateperiods_partition
            // ParentTarget is non-null. Under PostgreSQL's default MATCH SIMPLE, a row with either
            // column null skips the key check. ParentId is text, matching the text Id it points
            // at.
            migrationBuilder.CreateTable(
                name: "dateperiods",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    Version = table.Column<string>(type: "text", nullable: false),
                    DateTime = table.Column<string>(type: "text", nullable: true),
                    PITValue = table.Column<decimal>(type: "numeric", nullable: true),
                    Record = table.Column<string>(type: "text", nullable: true),
                    Value = table.Column<string>(type: "text", nullable: true),
                    Value1 = table.Column<decimal>(type: "numeric", nullable: true),
                    PITCurveValue = table.Column<decimal>(type: "numeric", nullable: true),
                    Value2 = table.Column<decimal>(type: "numeric", nullable: true),
                    Probability = table.Column<decimal>(type: "numeric", nullable: true),
                    DateTimeOffsetYears = table.Column<int>(type: "integer", nullable: true),
                    DateTimeOffsetMonths = table.Column<int>(type: "integer", nullable: true),
                    DateTimeOffsetDays = table.Column<int>(type: "integer", nullable: true),
                    DateTimeOffsetHours = table.Column<int>(type: "integer", nullable: true),
                    DateTimeOffsetMinutes = table.Column<int>(type: "integer", nullable: true),
                    DateTimeOffsetSeconds = table.Column<int>(type: "integer", nullable: true),
                    DateTimeOffsetMilliseconds = table.Column<int>(type: "integer", nullable: true),
                    ParentTarget = table.Column<int>(type: "integer", nullable: true),
                    ParentId = table.Column<string>(type: "text", nullable: true),
                    TickLimit = table.Column<int>(type: "integer", nullable: true),
                    ReloadEveryNoOfTasksPerInvocationTicks = table.Column<int>(type: "integer", nullable: true),
                    SentinelActivityStatusId = table.Column<int>(type: "integer", nullable: true),
                    TimeZone = table.Column<string>(type: "text", nullable: true),
                    ExecutionType = table.Column<int>(type: "integer", nullable: true),
                    ReferenceType = table.Column<int>(type: "integer", nullable: true),
                    PIT = table.Column<decimal>(type: "numeric", nullable: true),
                    CDF = table.Column<decimal>(type: "numeric", nullable: true),
                    CompletenessRatio = table.Column<decimal>(type: "numeric", nullable: true),
                    SignificantDigits = table.Column<decimal>(type: "numeric", nullable: true),
                    EligibleApplications = table.Column<string>(type: "text", nullable: true),
                    MaxNoOfTasksPerInvocation = table.Column<int>(type: "integer", nullable: true),
                    BudgetLimitDailyCurrency = table.Column<int>(type: "integer", nullable: true),
                    BudgetLimitProcessingTimeSeconds = table.Column<int>(type: "integer", nullable: true),
                    LifecycleStateId = table.Column<int>(type: "integer", nullable: true),
                    LifecycleStateName = table.Column<string>(type: "text", nullable: true),
                    PeriodIsIncluded = table.Column<bool>(type: "boolean", nullable: true),
                    ActualChronoUnitType = table.Column<int>(type: "integer", nullable: true),
                    ClosingPeriodToStatementIdMapFunctionId = table.Column<int>(type: "integer", nullable: true),
                    LastIndex = table.Column<int>(type: "integer", nullable: true),
                    LastUpdatedFromStatementId = table.Column<string>(type: "text", nullable: true),
                    PeriodIsLastIndexChanged = table.Column<bool>(type: "boolean", nullable: true),
                    PeriodIdUlid = table.Column<int>(type: "integer", nullable: true),
                    TransactionCostId = table.Column<int>(type: "integer", nullable: true),
                    TriggerChain = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // The key is named pk_period_points while the table is dateperiods. Code that
                    // looks the key up by name must use pk_period_points.
                    table.PrimaryKey("pk_period_points", x => x.Id);
                    // Cascade delete: removing the partition row (2, 'P') deletes every
                    // dateperiods row whose ParentTarget is 2 and ParentId is 'P'. Rows with null
                    // in either column are never matched and stay.
                    table.ForeignKey(
                        name: "fk_dateperiods_parent_workspace",
                        columns: x => new { x.ParentTarget, x.ParentId },
                        principalSchema: "core",
                        principalTable: "dateperiods_partition",
                        principalColumns: new[] { "ParentTarget", "Id" },
                        onDelete: ReferentialAction.Cascade);
                });

            // The three link tables that follow have the same five nullable text columns.
            // ActualChronoUnitType is text here, unlike the integer column of the same name in
            // dateperiods, so comparing the two needs a conversion.
            migrationBuilder.CreateTable(
                name: "dateperiods_links",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    ActualChronoUnitType = table.Column<string>(type: "text", nullable: true),
                    TimeDeltaData = table.Column<string>(type: "text", nullable: true),
                    TimeDeltaWindow = table.Column<string>(type: "text", nullable: true),
                    TimeDeltaPreCalc = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // No key points at this table or from it, so rows stand alone and deleting
                    // periods leaves them in place.
                    table.PrimaryKey("pk_period_point_links", x => x.Id);
                });

            // A separate table with the same columns as dateperiods_links. A row written to one of
            // the three link tables is not visible through the others.
            migrationBuilder.CreateTable(
                name: "dateperiods_links_eatl_relative",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    ActualChronoUnitType = table.Column<string>(type: "text", nullable: true),
                    TimeDeltaData = table.Column<string>(type: "text", nullable: true),
                    TimeDeltaWindow = table.Column<string>(type: "text", nullable: true),
                    TimeDeltaPreCalc = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // Its key name, pk_period_eatl_relative_link, is singular, unlike the table
                    // name. Later changes to the key must use that exact name.
                    table.PrimaryKey("pk_period_eatl_relative_link", x => x.Id);
                });

            // The third table with the same shape. There is no key between it and the other two
            // link tables or the period tables.
            migrationBuilder.CreateTable(
                name: "dateperiods_links_eatl_relative_ctx",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    ActualChronoUnitType = table.Column<string>(type: "text", nullable: true),
                    TimeDeltaData = table.Column<string>(type: "text", nullable: true),
                    TimeDeltaWindow = table.Column<string>(type: "text", nullable: true),
                    TimeDeltaPreCalc = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // Nothing in Up references this table, so it can be emptied or dropped on its
                    // own.
                    table.PrimaryKey("pk_period_eatl_to_ctx_relative_link", x => x.Id);
                });

            // IsActive defaults to true and Version to 1, so an INSERT naming neither column
            // stores an active row at version 1. Version is numeric, so a value like 1.5 is kept
            // exactly. TomlConfig is stored as text; the database does not parse it.
            migrationBuilder.CreateTable(
                name: "platform_states",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: true),
                    PlatformStateType = table.Column<int>(type: "integer", nullable: true),
                    TomlConfig = table.Column<string>(type: "text", nullable: true),
                    IsActive = table.Column<bool>(type: "boolean", nullable: false, defaultValue: true),
                    Notes = table.Column<string>(type: "text", nullable: true),
                    Version = table.Column<decimal>(type: "numeric", nullable: false, defaultValue: 1m)
                },
                constraints: table =>
                {
                    // The key on Id is the only constraint. Several rows may be active at once,
                    // because nothing limits how many rows hold IsActive true.
                    table.PrimaryKey("pk_platform_states", x => x.Id);
                });

            // Principal for agent_definition_relationship_links. IsSourceRelationship and
            // SoftDelete are non-null with no default, so every insert must give both.
            migrationBuilder.CreateTable(
                name: "relationship_definitions",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    A = table.Column<string>(type: "text", nullable: true),
                    B = table.Column<string>(type: "text", nullable: true),
                    Relationship = table.Column<int>(type: "integer", nullable: true),
                    IsSourceRelationship = table.Column<bool>(type: "boolean", nullable: false),
                    SoftDelete = table.Column<bool>(type: "boolean", nullable: false),
                    MaxNumberOfLinksToA = table.Column<decimal>(type: "numeric", nullable: true),
                    MaxNumberOfLinksToB = table.Column<decimal>(type: "numeric", nullable: true)
                },
                constraints: table =>
                {
                    // The link key from agent_definition_relationship_links has no delete action.
                    // Deleting a definition still named by a link row fails.
                    table.PrimaryKey("pk_relationship_definitions", x => x.Id);
                });

            // All three expression columns are nullable text. The database stores them as given
            // and does not check their syntax.
            migrationBuilder.CreateTable(
                name: "switch_expression_cases",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    Expression = table.Column<string>(type: "text", nullable: true),
                    CaseExpression = table.Column<string>(type: "text", nullable: true),
                    IterationParameters = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // Only the key constrains this table; no other table references it.
                    table.PrimaryKey("pk_switch_expression_cases", x => x.Id);
                });

            // The table name configuration_scopes differs from the type name in the model.
            // TemplateId and TemplateType are non-null integers with no default, so every insert
            // must give both.
            migrationBuilder.CreateTable(
                name: "configuration_scopes",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    TemplateId = table.Column<int>(type: "integer", nullable: false),
                    TemplateType = table.Column<int>(type: "integer", nullable: false),
                    ConfigurationScope = table.Column<string>(type: "text", nullable: true),
                    TemplateStoredScope = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // A template may have any number of scope rows, since only Id is unique.
                    table.PrimaryKey("pk_configuration_scopes", x => x.Id);
                });

            // InclusiveRangeStart and InclusiveRangeEnd are nullable numeric values. The database
            // applies no check between them, so a start of 10 with an end of 5 is stored as given.
            migrationBuilder.CreateTable(
                name: "template_definition_validation_links",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    Source = table.Column<string>(type: "text", nullable: true),
                    Name = table.Column<string>(type: "text", nullable: true),
                    Type = table.Column<int>(type: "integer", nullable: true),
                    InclusiveRangeStart = table.Column<decimal>(type: "numeric", nullable: true),
                    InclusiveRangeEnd = table.Column<decimal>(type: "numeric", nullable: true)
                },
                constraints: table =>
                {
                    // Nothing in Up references these rows by key.
                    table.PrimaryKey("pk_template_definition_validation_links", x => x.Id);
                });

            // Id is supplied text. timelines_ulid_seq is created above, but nothing in this
            // migration ties it to this column. SelectedTemplateLibrariesByDataEntityName is plain
            // text and is not checked against data_catalog_libraries.
            migrationBuilder.CreateTable(
                name: "timelines",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: true),
                    PeriodIsoString = table.Column<string>(type: "text", nullable: true),
                    RecordSchemaName = table.Column<string>(type: "text", nullable: true),
                    SelectedTemplateLibrariesByDataEntityName = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // The key on Id is the only constraint, so two timelines may share a Name.
                    table.PrimaryKey("pk_timelines", x => x.Id);
                });

            // Priority defaults to 5, IsVerified to false, and SubmittedAt to CURRENT_TIMESTAMP.
            // PostgreSQL evaluates CURRENT_TIMESTAMP at transaction start, so two rows inserted in
            // one transaction get the same SubmittedAt. ExpiresAt, Scope, Text, Description,
            // ContextType and both TargetEntity columns are non-null with no default, so inserts
            // must supply them.
            migrationBuilder.CreateTable(
                name: "user_context",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    TargetEntityType = table.Column<int>(type: "integer", nullable: false),
                    TargetEntityId = table.Column<int>(type: "integer", nullable: false),
                    ContextType = table.Column<int>(type: "integer", nullable: false),
                    Priority = table.Column<int>(type: "integer", nullable: false, defaultValue: 5),
                    Scope = table.Column<string>(type: "text", nullable: false),
                    Text = table.Column<string>(type: "text", nullable: false),
                    Description = table.Column<string>(type: "text", nullable: false),
                    IsVerified = table.Column<bool>(type: "boolean", nullable: false, defaultValue: false),
                    SubmittedAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false, defaultValueSql: "CURRENT_TIMESTAMP"),
                    ExpiresAt = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: true),
                    UserId = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // The key is named pk_user_contexts while the table is user_context. Code that
                    // refers to either must use them as written.
                    table.PrimaryKey("pk_user_contexts", x => x.Id);
                });

            // AlwaysIncludeKey, RequireExactMatch, AllowPartialMatch and CompareCaseSensitive are
            // non-null with no default, so every insert must give all four.
            migrationBuilder.CreateTable(
                name: "value_condition_key_value_pairs",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    Value = table.Column<string>(type: "text", nullable: true),
                    Reverse = table.Column<string>(type: "text", nullable: true),
                    AlwaysIncludeKey = table.Column<bool>(type: "boolean", nullable: false),
                    RequireExactMatch = table.Column<bool>(type: "boolean", nullable: false),
                    AllowPartialMatch = table.Column<bool>(type: "boolean", nullable: false),
                    CompareCaseSensitive = table.Column<bool>(type: "boolean", nullable: false),
                    PeriodInformationMask = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // Only Id is unique. Two rows with the same Value are both accepted.
                    table.PrimaryKey("pk_value_condition_key_value_pairs", x => x.Id);
                });

            // Created after metrics_activity_models and dateperiods_partition, so both keys can be
            // declared inline. PeriodId is a uuid with no key, so its values are not checked
            // against any table. ParentTarget and ParentId are nullable and work as described for
            // dateperiods.
            migrationBuilder.CreateTable(
                name: "statements",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    ParentTarget = table.Column<int>(type: "integer", nullable: true),
                    ParentId = table.Column<string>(type: "text", nullable: true),
                    PeriodId = table.Column<Guid>(type: "uuid", nullable: true),
                    PeriodIdUlid = table.Column<int>(type: "integer", nullable: true),
                    CLKDataEntityFieldRelationships = table.Column<string>(type: "text", nullable: true),
                    MineDataEntityFieldRelationships = table.Column<string>(type: "text", nullable: true),
                    StatementTypeId = table.Column<int>(type: "integer", nullable: true),
                    ThresholdValue = table.Column<decimal>(type: "numeric", nullable: true),
                    ThresholdValueCondition = table.Column<int>(type: "integer", nullable: true),
                    ThresholdValueType = table.Column<int>(type: "integer", nullable: true),
                    TickLimit = table.Column<int>(type: "integer", nullable: true),
                    ReloadEveryNoOfTasksPerInvocationTicks = table.Column<int>(type: "integer", nullable: true),
                    MaxNoOfTasksPerInvocation = table.Column<int>(type: "integer", nullable: true),
                    ActualChronoUnitType = table.Column<int>(type: "integer", nullable: true),
                    ClosingPeriodToStatementIdMapFunctionId = table.Column<int>(type: "integer", nullable: true),
                    LifecycleStateId = table.Column<int>(type: "integer", nullable: true),
                    LifecycleStateName = table.Column<string>(type: "text", nullable: true),
                    ExecutionType = table.Column<int>(type: "integer", nullable: true),
                    ReferenceType = table.Column<int>(type: "integer", nullable: true),
                    BackLedTargetStatementTypeEnum = table.Column<int>(type: "integer", nullable: true),
                    ContextId = table.Column<string>(type: "text", nullable: true),
                    OrchestrationRunStateType = table.Column<int>(type: "integer", nullable: true),
                    OrderedRelatedStatementIds = table.Column<string>(type: "text", nullable: true),
                    ExperimentIds = table.Column<string>(type: "text", nullable: true),
                    IsActive = table.Column<bool>(type: "boolean", nullable: true),
                    IsLastIterationComplete = table.Column<bool>(type: "boolean", nullable: true),
                    IterationsRemaining = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    // Id is both the primary key and a foreign key. Each statement must reuse the
                    // Id of a metrics_activity_models row, which makes the pairing one to one.
                    table.PrimaryKey("pk_statements", x => x.Id);
                    // Inserting statement 'S1' requires a metrics_activity_models row with Id 'S1'
                    // to exist first. Deleting that row deletes 'S1' here through the cascade.
                    table.ForeignKey(
                        name: "fk_statements_id",
                        column: x => x.Id,
                        principalSchema: "core",
                        principalTable: "metrics_activity_models",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade delete: removing partition row (2, 'P') also removes each statement
                    // with ParentTarget 2 and ParentId 'P'. Under MATCH SIMPLE, a statement with a
                    // null in either column skips this check and is never removed by it.
                    table.ForeignKey(
                        name: "fk_statements_parent_workspace",
                        columns: x => new { x.ParentTarget, x.ParentId },
                        principalSchema: "core",
                        principalTable: "dateperiods_partition",
                        principalColumns: new[] { "ParentTarget", "Id" },
                        onDelete: ReferentialAction.Cascade);
                });

            // Created last because it points at both agents and relationship_definitions. Both
            // link columns are nullable, so a row may name only one side.
            migrationBuilder.CreateTable(
                name: "agent_definition_relationship_links",
                schema: "core",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    AgentId = table.Column<string>(type: "text", nullable: true),
                    AgentRelationshipDefinitionId = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // Only Id is unique, so the same agent and definition pair can be linked more
                    // than once.
                    table.PrimaryKey("pk_agent_definition_relationship_links", x => x.Id);
                    // No delete action, so deleting an agent fails while any link row here still
                    // names it.
                    table.ForeignKey(
                        name: "fk_agent_definition_relationship_links_agent_id",
                        column: x => x.AgentId,
                        principalSchema: "core",
                        principalTable: "agents",
                        principalColumn: "Id");
                    // The constraint name is shortened to stay within PostgreSQL's 63-byte
                    // identifier limit. Any step that drops or renames it must use this exact
                    // text. Deleting a referenced definition fails.
                    table.ForeignKey(
                        name: "fk_agent_definition_relationship_links_agent_relationship_de",
                        column: x => x.AgentRelationshipDefinitionId,
                        principalSchema: "core",
                        principalTable: "relationship_definitions",
                        principalColumn: "Id");
                });

            // These keys come after every table, so each principal is in place. None has a delete
            // action, so deleting a row that they still point at fails.
            migrationBuilder.AddForeignKey(
                name: "fk_agent_context_links_agent_id",
                schema: "core",
                table: "agent_context_links",
                column: "AgentId",
                principalSchema: "core",
                principalTable: "agents",
                principalColumn: "Id");

            // contexts is created after agent_context_links, which is why this key waits until
            // here. A ContextId that matches no contexts row is rejected; a null ContextId is
            // accepted.
            migrationBuilder.AddForeignKey(
                name: "fk_agent_context_links_context_id",
                schema: "core",
                table: "agent_context_links",
                column: "ContextId",
                principalSchema: "core",
                principalTable: "contexts",
                principalColumn: "Id");

            // contexts comes after context_versions in Up as well. Once this key exists, every
            // non-null ContextId must name an existing context.
            migrationBuilder.AddForeignKey(
                name: "fk_context_versions_context_id",
                schema: "core",
                table: "context_versions",
                column: "ContextId",
                principalSchema: "core",
                principalTable: "contexts",
                principalColumn: "Id");

            // AgentExecutionName values must equal an agents Id. A task with 'a1' needs an agents
            // row 'a1', while null passes unchecked.
            migrationBuilder.AddForeignKey(
                name: "fk_input_tasks_agent_execution_name",
                schema: "core",
                table: "input_tasks",
                column: "AgentExecutionName",
                principalSchema: "core",
                principalTable: "agents",
                principalColumn: "Id");

            // metrics_activity_models is created after the job table, so this key can only be
            // added now. An EntityId of 'M1' needs a metrics_activity_models row 'M1'.
            migrationBuilder.AddForeignKey(
                name: "fk_metric_activity_model_jobs_entity_id",
                schema: "core",
                table: "metrics_activity_model_job",
                column: "EntityId",
                principalSchema: "core",
                principalTable: "metrics_activity_models",
                principalColumn: "Id");

            // A plain b-tree on the boolean RunInvocation. Queries filtering agents by this flag
            // can use it instead of scanning the table.
            migrationBuilder.CreateIndex(
                name: "ix_agents_run_invocation",
                schema: "core",
                table: "agents",
                column: "RunInvocation");

            // TypeId has no foreign key, so this index serves lookups only and enforces nothing.
            migrationBuilder.CreateIndex(
                name: "ix_agents_type_id",
                schema: "core",
                table: "agents",
                column: "TypeId");

            // PostgreSQL does not index referencing columns on its own. This index lets a delete
            // on agents find link rows that name the agent without scanning the whole link table.
            migrationBuilder.CreateIndex(
                name: "ix_agent_context_links_agent_id",
                schema: "core",
                table: "agent_context_links",
                column: "AgentId");

            // Does the same for deletes on contexts. The no-action check looks up link rows by
            // ContextId.
            migrationBuilder.CreateIndex(
                name: "ix_agent_context_links_context_id",
                schema: "core",
                table: "agent_context_links",
                column: "ContextId");

            // Lets both the lookup of one context's versions and the key check on deleting a
            // context use an index.
            migrationBuilder.CreateIndex(
                name: "ix_context_versions_context_id",
                schema: "core",
                table: "context_versions",
                column: "ContextId");

            // Speeds up the no-action check when an agent is deleted, and lookups of an agent's
            // definition links.
            migrationBuilder.CreateIndex(
                name: "ix_agent_definition_relationship_links_agent_id",
                schema: "core",
                table: "agent_definition_relationship_links",
                column: "AgentId");

            // The name is shortened to fit PostgreSQL's 63-byte identifier limit, and later steps
            // must refer to it exactly as written.
            migrationBuilder.CreateIndex(
                name: "ix_agent_definition_relationship_links_agent_relationship_defin",
                schema: "core",
                table: "agent_definition_relationship_links",
                column: "AgentRelationshipDefinitionId");

            // Lets fetching an agent's tasks, and the check on deleting an agent, use an index on
            // AgentExecutionName.
            migrationBuilder.CreateIndex(
                name: "ix_input_tasks_agent_execution_name",
                schema: "core",
                table: "input_tasks",
                column: "AgentExecutionName");

            // Lets the no-action check find job rows by EntityId when a metrics_activity_models
            // row is deleted.
            migrationBuilder.CreateIndex(
                name: "ix_metric_activity_model_jobs_entity_id",
                schema: "core",
                table: "metrics_activity_model_job",
                column: "EntityId");

            // Lets the check on deleting a coordinator execution find its query executions without
            // a full scan.
            migrationBuilder.CreateIndex(
                name: "ix_metric_data_query_executions_coordinator_execution_id",
                schema: "core",
                table: "metrics_data_query_executions",
                column: "CoordinatorExecutionId");

            // The cascade from data_catalog_libraries uses this index to find every query
            // execution to delete for one library.
            migrationBuilder.CreateIndex(
                name: "ix_metric_data_query_executions_data_entity_id",
                schema: "core",
                table: "metrics_data_query_executions",
                column: "DataEntityId");

            // DataSnapshotId is a uuid with no key. This index serves lookups by snapshot only.
            migrationBuilder.CreateIndex(
                name: "ix_metric_data_query_executions_data_snapshot_id",
                schema: "core",
                table: "metrics_data_query_executions",
                column: "DataSnapshotId");

            // Single-column index for lookups by FetchId. The composite index below cannot serve
            // those, because its leading column is RowOffset.
            migrationBuilder.CreateIndex(
                name: "ix_metric_data_query_executions_fetch_id",
                schema: "core",
                table: "metrics_data_query_executions",
                column: "FetchId");

            // LatestStatementTime is text, so this index orders values by collation, not by time.
            // A range query returns time order only if the stored format sorts the same way as
            // text.
            migrationBuilder.CreateIndex(
                name: "ix_metric_data_query_executions_latest_statement_time",
                schema: "core",
                table: "metrics_data_query_executions",
                column: "LatestStatementTime");

            // Index on RowOffset alone, for filters on that column by itself.
            migrationBuilder.CreateIndex(
                name: "ix_metric_data_query_executions_row_offset",
                schema: "core",
                table: "metrics_data_query_executions",
                column: "RowOffset");

            // Column order matters. WHERE RowOffset = 0 AND FetchId = 7 uses the first two
            // columns, and adding DataEntityId uses all three. A filter on DataEntityId alone
            // cannot use the index's order. The name is shortened for the 63-byte identifier
            // limit.
            migrationBuilder.CreateIndex(
                name: "ix_metric_data_query_executions_row_offset_fetch_id_data_entit",
                schema: "core",
                table: "metrics_data_query_executions",
                columns: new[] { "RowOffset", "FetchId", "DataEntityId" });

            // Matches the (ParentTarget, ParentId) order of the dateperiods key. The cascade from
            // dateperiods_partition uses it to find the child rows to delete.
            migrationBuilder.CreateIndex(
                name: "ix_dateperiods_parent_target_parent_id",
                schema: "core",
                table: "dateperiods",
                columns: new[] { "ParentTarget", "ParentId" });

            // Here ParentId is the uuid column of dateperiods_partition itself. This index serves
            // lookups by that pair and is separate from the unique constraint on (ParentTarget,
            // Id).
            migrationBuilder.CreateIndex(
                name: "ix_periods_parent_target_parent_id",
                schema: "core",
                table: "dateperiods_partition",
                columns: new[] { "ParentTarget", "ParentId" });

            // Lets the statements cascade from dateperiods_partition find matching rows by
            // (ParentTarget, ParentId) without a full scan.
            migrationBuilder.CreateIndex(
                name: "ix_statements_parent_target_parent_id",
                schema: "core",
                table: "statements",
                columns: new[] { "ParentTarget", "ParentId" });

            // PeriodId is a uuid with no key, so this index only speeds up lookups by period.
            migrationBuilder.CreateIndex(
                name: "ix_statements_period_id",
                schema: "core",
                table: "statements",
                column: "PeriodId");

            // Index on ContextType for filtering user contexts by type.
            migrationBuilder.CreateIndex(
                name: "ix_user_contexts_context_type",
                schema: "core",
                table: "user_context",
                column: "ContextType");

            // Serves range queries on ExpiresAt alone, such as rows expiring before a given time.
            migrationBuilder.CreateIndex(
                name: "ix_user_contexts_expires_at",
                schema: "core",
                table: "user_context",
                column: "ExpiresAt");

            // Serves a filter on IsVerified combined with a range on ExpiresAt, for example
            // IsVerified = false AND ExpiresAt < now(). It also serves IsVerified alone, its
            // leading column.
            migrationBuilder.CreateIndex(
                name: "ix_user_contexts_is_verified_expires_at",
                schema: "core",
                table: "user_context",
                columns: new[] { "IsVerified", "ExpiresAt" });

            // Index on Priority. Inserts that omit Priority are indexed under its default of 5.
            migrationBuilder.CreateIndex(
                name: "ix_user_contexts_priority",
                schema: "core",
                table: "user_context",
                column: "Priority");

            // Scope is non-null text, so every row appears in this index with a value.
            migrationBuilder.CreateIndex(
                name: "ix_user_contexts_scope",
                schema: "core",
                table: "user_context",
                column: "Scope");

            // Type comes first, so a lookup by TargetEntityType alone uses the index, but one by
            // TargetEntityId alone does not.
            migrationBuilder.CreateIndex(
                name: "ix_user_contexts_target_entity",
                schema: "core",
                table: "user_context",
                columns: new[] { "TargetEntityType", "TargetEntityId" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // PostgreSQL's DROP TABLE also removes the table's own constraints and indexes.
            // Dropping this table therefore removes its two keys to agents and contexts, clearing
            // the way for dropping those tables.
            migrationBuilder.DropTable(
                name: "agent_context_links",
                schema: "core");

            // Must come before contexts is dropped. While this table's key still pointed at
            // contexts, a DROP TABLE without CASCADE on contexts would be refused.
            migrationBuilder.DropTable(
                name: "context_versions",
                schema: "core");

            // Dropped before agents and relationship_definitions, which its two keys point at.
            migrationBuilder.DropTable(
                name: "agent_definition_relationship_links",
                schema: "core");

            // No keys point to or from this table, so its position in Down does not matter.
            migrationBuilder.DropTable(
                name: "configuration_scopes",
                schema: "core");

            // Allowed now because agent_context_links and context_versions, the only tables with
            // keys to contexts, are already gone.
            migrationBuilder.DropTable(
                name: "contexts",
                schema: "core");

            // A standalone table; its index on Id goes with it.
            migrationBuilder.DropTable(
                name: "data_entity_metadata",
                schema: "core");

            // Has no keys, so it can be dropped at any point.
            migrationBuilder.DropTable(
                name: "default_value_custom_schemas",
                schema: "core");

            // Experiment ids held as text in other tables are not keys, so they do not block this
            // drop.
            migrationBuilder.DropTable(
                name: "experiments",
                schema: "core");

            // Standalone, with no references in either direction.
            migrationBuilder.DropTable(
                name: "feature_flags",
                schema: "core");

            // field_relationships_pair stores ids from this table only as unchecked text, so the
            // drop order between the two is free.
            migrationBuilder.DropTable(
                name: "field_relationships",
                schema: "core");

            // Has no foreign keys, so dropping it affects no other table.
            migrationBuilder.DropTable(
                name: "field_relationships_pair",
                schema: "core");

            // Has no keys to input_tasks or input_task_types.
            migrationBuilder.DropTable(
                name: "input_task_categories",
                schema: "core");

            // Must be dropped before agents, because its AgentExecutionName key points there.
            migrationBuilder.DropTable(
                name: "input_tasks",
                schema: "core");

            // A standalone table with no keys.
            migrationBuilder.DropTable(
                name: "input_task_types",
                schema: "core");

            // No key refers to this table, so it can be dropped here.
            migrationBuilder.DropTable(
                name: "invocation_profiles",
                schema: "core");

            // Must be dropped before metrics_activity_models, which its EntityId key references.
            migrationBuilder.DropTable(
                name: "metrics_activity_model_job",
                schema: "core");

            // Removes both of its keys before forecast_coordinator_executions and
            // data_catalog_libraries are dropped further down.
            migrationBuilder.DropTable(
                name: "metrics_data_query_executions",
                schema: "core");

            // Dropped ahead of dateperiods_partition, since its composite key points at that
            // table's (ParentTarget, Id) pair.
            migrationBuilder.DropTable(
                name: "dateperiods",
                schema: "core");

            // The three link tables have no keys, so their order here is free.
            migrationBuilder.DropTable(
                name: "dateperiods_links",
                schema: "core");

            // Standalone, like the other link tables.
            migrationBuilder.DropTable(
                name: "dateperiods_links_eatl_relative",
                schema: "core");

            // No constraints tie this table to any other.
            migrationBuilder.DropTable(
                name: "dateperiods_links_eatl_relative_ctx",
                schema: "core");

            // Its defaults are dropped with the table and return only if Up runs again.
            migrationBuilder.DropTable(
                name: "platform_states",
                schema: "core");

            // Allowed now because agent_definition_relationship_links, its only referencing table,
            // was dropped above.
            migrationBuilder.DropTable(
                name: "relationship_definitions",
                schema: "core");

            // Dropped before both metrics_activity_models and dateperiods_partition, since its two
            // keys point at them.
            migrationBuilder.DropTable(
                name: "statements",
                schema: "core");

            // No keys in either direction.
            migrationBuilder.DropTable(
                name: "switch_expression_cases",
                schema: "core");

            // A standalone table.
            migrationBuilder.DropTable(
                name: "template_definition_validation_links",
                schema: "core");

            // Dropping this table leaves timelines_ulid_seq in place until the sequence drops
            // below.
            migrationBuilder.DropTable(
                name: "timelines",
                schema: "core");

            // Its six secondary indexes are removed along with it.
            migrationBuilder.DropTable(
                name: "user_context",
                schema: "core");

            // The last standalone table before the principal tables.
            migrationBuilder.DropTable(
                name: "value_condition_key_value_pairs",
                schema: "core");

            // Reached only after agent_context_links, input_tasks and
            // agent_definition_relationship_links are gone, so no key still points here.
            migrationBuilder.DropTable(
                name: "agents",
                schema: "core");

            // metrics_data_query_executions, which cascaded from this table, has already been
            // dropped.
            migrationBuilder.DropTable(
                name: "data_catalog_libraries",
                schema: "core");

            // Its only dependent, metrics_data_query_executions, has already been dropped.
            migrationBuilder.DropTable(
                name: "forecast_coordinator_executions",
                schema: "core");

            // Both jobs and statements reference this table, and both have been dropped above.
            migrationBuilder.DropTable(
                name: "metrics_activity_models",
                schema: "core");

            // Dropped last among the tables because dateperiods and statements both pointed at its
            // unique constraint.
            migrationBuilder.DropTable(
                name: "dateperiods_partition",
                schema: "core");

            // Dropping a sequence discards its current value. If Up runs again, the recreated
            // sequence starts over at 1.
            migrationBuilder.DropSequence(
                name: "periods_ulid_seq",
                schema: "core");

            // Runs after every table has been dropped, so no remaining object of this migration
            // can depend on it.
            migrationBuilder.DropSequence(
                name: "timelines_ulid_seq",
                schema: "core");

            // Like the other four, this is dropped by name in core, matching the name and schema
            // used when Up created it.
            migrationBuilder.DropSequence(
                name: "trade_idea_candidates_ulid_seq",
                schema: "core");

            // A DROP SEQUENCE for a name that no longer exists fails, so Down assumes Up ran
            // fully.
            migrationBuilder.DropSequence(
                name: "trade_idea_drafts_ulid_seq",
                schema: "core");

            // The last step of Down. The extensions enabled at the start of Up remain installed.
            migrationBuilder.DropSequence(
                name: "trade_ideas_ulid_seq",
                schema: "core");
        }
    }
}
