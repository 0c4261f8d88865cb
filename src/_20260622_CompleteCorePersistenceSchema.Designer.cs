#pragma warning disable 1591

using System;
using Core.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

namespace Core.Persistence.Migrations
{
    [DbContext(typeof(CoreDbContext))]
    [Migration("20260622205537_20260622_CompleteCorePersistenceSchema")]
    partial class _20260622_CompleteCorePersistenceSchema
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasDefaultSchema("core")
                .HasAnnotation("ProductVersion", "10.0.5")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            modelBuilder.HasSequence("periods_ulid_seq");

            modelBuilder.HasSequence("timelines_ulid_seq");

            modelBuilder.HasSequence("trade_idea_candidates_ulid_seq");

            modelBuilder.HasSequence("trade_idea_drafts_ulid_seq");

            modelBuilder.HasSequence("trade_ideas_ulid_seq");

            modelBuilder.Entity("Core.Persistence.Agent", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<bool>("AddContextOnInputLLMCall")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(false);

                    b.Property<bool>("AllowBackpressureLLMCall")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(false);

                    b.Property<bool>("AllowCoordinatorwideInvocationControl")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(false);

                    b.Property<bool>("ApplyLiveInvocationPolicyImmediately")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(false);

                    b.Property<int?>("MaxConcurrentCallsForActiveProfile")
                        .HasColumnType("int");

                    b.Property<string>("Name")
                        .HasColumnType("text");

                    b.Property<bool>("RunInvocation")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(false);

                    b.Property<int?>("StreamingContextBufferSize")
                        .HasColumnType("int");

                    b.Property<string>("TypeId")
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_agents");

                    b.HasIndex("RunInvocation")
                        .HasDatabaseName("ix_agents_run_invocation");

                    b.HasIndex("TypeId")
                        .HasDatabaseName("ix_agents_type_id");

                    b.ToTable("agents", "core");
                });

            modelBuilder.Entity("Core.Persistence.AgentContextLink", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<string>("AgentId")
                        .HasColumnType("text");

                    b.Property<string>("ContextId")
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_agent_context_links");

                    b.HasIndex("AgentId")
                        .HasDatabaseName("ix_agent_context_links_agent_id");

                    b.HasIndex("ContextId")
                        .HasDatabaseName("ix_agent_context_links_context_id");

                    b.ToTable("agent_context_links", "core");
                });

            modelBuilder.Entity("Core.Persistence.Context", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<int?>("DataRetrievalTransportProtocol")
                        .HasColumnType("int");

                    b.Property<int?>("DataRetrievalType")
                        .HasColumnType("int");

                    b.Property<string>("InputType")
                        .HasColumnType("text");

                    b.Property<string>("MetaDataTypes")
                        .HasColumnType("text");

                    b.Property<string>("Name")
                        .HasColumnType("text");

                    b.Property<string>("SelectedByDefaultOnAgentIds")
                        .HasColumnType("text");

                    b.Property<int?>("StorageTransportProtocol")
                        .HasColumnType("int");

                    b.Property<int?>("StorageType")
                        .HasColumnType("int");

                    b.Property<string>("StreamingFormat")
                        .HasColumnType("text");

                    b.Property<string>("StreamingTransportProtocol")
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_contexts");

                    b.ToTable("contexts", "core");
                });

            modelBuilder.Entity("Core.Persistence.ContextVersion", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<string>("ContextId")
                        .HasColumnType("text");

                    b.Property<int>("FieldMask")
                        .HasColumnType("integer");

                    b.Property<string>("InputType")
                        .HasColumnType("text");

                    b.Property<string>("MetaDataTypes")
                        .HasColumnType("text");

                    b.Property<int?>("StorageType")
                        .HasColumnType("integer");

                    b.HasKey("Id")
                        .HasName("pk_context_versions");

                    b.HasIndex("ContextId")
                        .HasDatabaseName("ix_context_versions_context_id");

                    b.ToTable("context_versions", "core");
                });

            modelBuilder.Entity("Core.Persistence.DataCatalogLibrary", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<int?>("Category")
                        .HasColumnType("integer");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Path")
                        .HasColumnType("text");

                    b.Property<long?>("OfferedTimeWindowDurationTicks")
                        .HasColumnType("bigint");

                    b.Property<int?>("OfferedTimeWindowType")
                        .HasColumnType("integer");

                    b.Property<string>("OfferedTimeWindows")
                        .HasColumnType("text");

                    b.Property<string>("QueryType")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_data_catalog_libraries");

                    b.ToTable("data_catalog_libraries", "core");

                    b.HasAnnotation("Npgsql:StorageParameter:fillfactor", "85");
                });

            modelBuilder.Entity("Core.Persistence.DataEntityFieldRelationship", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<string>("A")
                        .HasColumnType("text");

                    b.Property<string>("B")
                        .HasColumnType("text");

                    b.Property<bool>("DeleteRelationship")
                        .HasColumnType("boolean");

                    b.Property<decimal?>("MaxNumberOfLinksToA")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("MaxNumberOfLinksToB")
                        .HasColumnType("numeric");

                    b.Property<int?>("Relationship")
                        .HasColumnType("integer");

                    b.Property<bool>("SoftDelete")
                        .HasColumnType("boolean");

                    b.Property<string>("Type")
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_field_relationships");

                    b.ToTable("field_relationships", "core");
                });

            modelBuilder.Entity("Core.Persistence.DataEntityMetadata", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_data_entity_metadata");

                    b.ToTable("data_entity_metadata", "core");
                });

            modelBuilder.Entity("Core.Persistence.DefaultValueCustomSchema", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<decimal>("CalculationVersion")
                        .HasColumnType("numeric");

                    b.Property<bool>("EnforceRange")
                        .HasColumnType("boolean");

                    b.Property<bool>("ExcludeBoundaryCondition")
                        .HasColumnType("boolean");

                    b.Property<string>("Expression")
                        .HasColumnType("text");

                    b.Property<string>("ObligationExpression")
                        .HasColumnType("text");

                    b.Property<string>("PathMetaTraderCalculationModels")
                        .HasColumnType("text");

                    b.Property<int>("RangeType")
                        .HasColumnType("integer");

                    b.Property<int>("ReferenceType")
                        .HasColumnType("integer");

                    b.Property<string>("Version")
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_default_value_custom_schemas");

                    b.ToTable("default_value_custom_schemas", "core");
                });

            modelBuilder.Entity("Core.Persistence.Experiment", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<string>("Description")
                        .HasColumnType("text");

                    b.Property<string>("EvaluationSummary")
                        .HasColumnType("text");

                    b.Property<string>("Summary")
                        .HasColumnType("text");

                    b.Property<string>("Title")
                        .HasColumnType("text");

                    b.Property<int>("VisibilityScope")
                        .HasColumnType("integer");

                    b.Property<int?>("VisibilityScopeId")
                        .HasColumnType("integer");

                    b.HasKey("Id")
                        .HasName("pk_experiments");

                    b.ToTable("experiments", "core");
                });

            modelBuilder.Entity("Core.Persistence.FeatureFlag", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<string>("AgentIdEmergencyStop")
                        .HasColumnType("text");

                    b.Property<string>("AgentIdMaxCoordinatorwideInvocations")
                        .HasColumnType("text");

                    b.Property<string>("AgentIdMaxInvocations")
                        .HasColumnType("text");

                    b.Property<int?>("DaysDurationStatementIds")
                        .HasColumnType("integer");

                    b.Property<bool?>("EmergencyStopInvocations")
                        .HasColumnType("boolean");

                    b.Property<bool?>("EnableAgenticRAG")
                        .HasColumnType("boolean");

                    b.Property<bool?>("EnableContextAutoSelection")
                        .HasColumnType("boolean");

                    b.Property<bool?>("EnableForwardStatementIds")
                        .HasColumnType("boolean");

                    b.Property<bool?>("EnablePolicyAgentLoopOptIn")
                        .HasColumnType("boolean");

                    b.Property<bool?>("EnableRag")
                        .HasColumnType("boolean");

                    b.Property<bool?>("EnableRagWithoutBackpressure")
                        .HasColumnType("boolean");

                    b.Property<bool?>("EnableRefreshStatementIds")
                        .HasColumnType("boolean");

                    b.Property<bool?>("EnableTemporalContextSelection")
                        .HasColumnType("boolean");

                    b.Property<bool?>("EnableTraceLogging")
                        .HasColumnType("boolean");

                    b.Property<int?>("LlmCatchUpMaxTicks")
                        .HasColumnType("integer");

                    b.Property<int?>("MaxCoordinatorwideInvocations")
                        .HasColumnType("integer");

                    b.Property<int?>("MaxInvocations")
                        .HasColumnType("integer");

                    b.Property<int?>("MonthsDurationStatementIds")
                        .HasColumnType("integer");

                    b.Property<int?>("YearsDurationStatementIds")
                        .HasColumnType("integer");

                    b.HasKey("Id")
                        .HasName("pk_feature_flags");

                    b.ToTable("feature_flags", "core");
                });

            modelBuilder.Entity("Core.Persistence.FieldRelationshipPair", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<decimal?>("MaxNumberOfLinksToA")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("MaxNumberOfLinksToB")
                        .HasColumnType("numeric");

                    b.Property<int?>("Relationship")
                        .HasColumnType("integer");

                    b.Property<string>("SourceEnumDataEntityFieldRelationshipId")
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_field_relationships_pair");

                    b.ToTable("field_relationships_pair", "core");
                });

            modelBuilder.Entity("Core.Persistence.ForecastCoordinatorExecution", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<int?>("ActiveInvocationProfileId")
                        .HasColumnType("integer");

                    b.Property<string>("Args")
                        .HasColumnType("text");

                    b.Property<int?>("BackledPeriodDataPerDataId")
                        .HasColumnType("integer");

                    b.Property<int?>("BackpressureRunAgentId")
                        .HasColumnType("integer");

                    b.Property<string>("Businessprocess")
                        .HasColumnType("text");

                    b.Property<int?>("CoordinatorInvocationState")
                        .HasColumnType("integer");

                    b.Property<string>("ExecutionId")
                        .HasColumnType("text");

                    b.Property<int>("ExecutionType")
                        .HasColumnType("integer");

                    b.Property<bool>("ForwardBackTestBoolFlag")
                        .HasColumnType("boolean");

                    b.Property<int?>("HandoffOption")
                        .HasColumnType("integer");

                    b.Property<bool>("IncludeSessionExperiments")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsCTxFlippedFromRelativeToExactStatementIds")
                        .HasColumnType("boolean");

                    b.Property<int?>("LifecycleStateId")
                        .HasColumnType("integer");

                    b.Property<string>("LifecycleStateName")
                        .HasColumnType("text");

                    b.Property<int>("MostRecentEatlStatementId")
                        .HasColumnType("integer");

                    b.Property<bool>("OrchestratesEvolutionRuns")
                        .HasColumnType("boolean");

                    b.Property<string>("PeriodEnd")
                        .HasColumnType("text");

                    b.Property<int>("PeriodId")
                        .HasColumnType("integer");

                    b.Property<string>("PeriodStart")
                        .HasColumnType("text");

                    b.Property<string>("PeriodTimeline")
                        .HasColumnType("text");

                    b.Property<string>("PersistenceKey")
                        .HasColumnType("text");

                    b.Property<int?>("PersistenceMethodId")
                        .HasColumnType("integer");

                    b.Property<string>("PersistenceMethodName")
                        .HasColumnType("text");

                    b.Property<string>("RequestObject")
                        .HasColumnType("text");

                    b.Property<bool>("ResetPeriods")
                        .HasColumnType("boolean");

                    b.Property<string>("SelectedDataIds")
                        .HasColumnType("text");

                    b.Property<int?>("StatementsAreIncludedInclusive")
                        .HasColumnType("integer");

                    b.Property<int?>("StatementsDirectionForwards")
                        .HasColumnType("integer");

                    b.Property<int?>("StatementsDurationType")
                        .HasColumnType("integer");

                    b.Property<bool>("StatementsEnableAgenticRAG")
                        .HasColumnType("boolean");

                    b.Property<bool>("StatementsEnableContextAutoSelection")
                        .HasColumnType("boolean");

                    b.Property<bool>("StatementsEnableExperimentNotation")
                        .HasColumnType("boolean");

                    b.Property<bool>("StatementsEnableFeaturePerformance")
                        .HasColumnType("boolean");

                    b.Property<bool>("StatementsEnablePromptCaching")
                        .HasColumnType("boolean");

                    b.Property<bool>("StatementsEnableRag")
                        .HasColumnType("boolean");

                    b.Property<bool>("StatementsEnableRagWithoutBackpressure")
                        .HasColumnType("boolean");

                    b.Property<bool>("StatementsEnableTemporalContextSelection")
                        .HasColumnType("boolean");

                    b.Property<bool>("StatementsEnableTraceLogging")
                        .HasColumnType("boolean");

                    b.Property<string>("StatementsExperimentIds")
                        .HasColumnType("text");

                    b.Property<int?>("StatementsIncludeExtractEntitiesAgent")
                        .HasColumnType("integer");

                    b.Property<int?>("StatementsIncludeExtractParametersAgent")
                        .HasColumnType("integer");

                    b.Property<int?>("StatementsIncludeExtractTemplateCandidateParametersAgent")
                        .HasColumnType("integer");

                    b.Property<int?>("StatementsIncludeExtractTransactionCostAgent")
                        .HasColumnType("integer");

                    b.Property<int?>("StatementsIncludeExtractVariablesAgent")
                        .HasColumnType("integer");

                    b.Property<int?>("StatementsIncludeMarketNewsRetrieverAgent")
                        .HasColumnType("integer");

                    b.Property<int?>("StatementsIncludeRollingStatementSummarizerAgent")
                        .HasColumnType("integer");

                    b.Property<int?>("StatementsIncludeSentimentAnalyzerAgent")
                        .HasColumnType("integer");

                    b.Property<int?>("StatementsIncludeVisionCaptionerAgent")
                        .HasColumnType("integer");

                    b.Property<int?>("StatementsLowerBound")
                        .HasColumnType("integer");

                    b.Property<int?>("StatementsLowerBoundDataId")
                        .HasColumnType("integer");

                    b.Property<bool>("StatementsMaterializeNewStatements")
                        .HasColumnType("boolean");

                    b.Property<int?>("StatementsNSteps")
                        .HasColumnType("integer");

                    b.Property<bool>("StatementsUseExperimentNotation")
                        .HasColumnType("boolean");

                    b.Property<decimal?>("StatementsValueThreshold")
                        .HasColumnType("numeric");

                    b.Property<int?>("StatementsValueThresholdCondition")
                        .HasColumnType("integer");

                    b.Property<int?>("StatementsValueThresholdType")
                        .HasColumnType("integer");

                    b.Property<string>("Timeline")
                        .HasColumnType("text");

                    b.Property<int?>("TrainingTestFlag")
                        .HasColumnType("integer");

                    b.Property<int?>("UserId")
                        .HasColumnType("integer");

                    b.Property<int?>("UserRole")
                        .HasColumnType("integer");

                    b.Property<string>("UtcTickStatementIds")
                        .HasColumnType("text");

                    b.Property<int?>("VerbosityLevel")
                        .HasColumnType("integer");

                    b.Property<int?>("VisibilityScope")
                        .HasColumnType("integer");

                    b.Property<int?>("VisibilityScopeId")
                        .HasColumnType("integer");

                    b.Property<bool>("WarmUpMode")
                        .HasColumnType("boolean");

                    b.Property<int?>("WarmUpPeriodType")
                        .HasColumnType("integer");

                    b.HasKey("Id")
                        .HasName("pk_forecast_coordinator_executions");

                    b.ToTable("forecast_coordinator_executions", "core");
                });

            modelBuilder.Entity("Core.Persistence.InputTask", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<string>("AgentExecutionName")
                        .HasColumnType("text");

                    b.Property<bool>("Force")
                        .HasColumnType("boolean");

                    b.Property<int?>("StatementId")
                        .HasColumnType("integer");

                    b.Property<int?>("Status")
                        .HasColumnType("integer");

                    b.HasKey("Id")
                        .HasName("pk_input_tasks");

                    b.HasIndex("AgentExecutionName")
                        .HasDatabaseName("ix_input_tasks_agent_execution_name");

                    b.ToTable("input_tasks", "core");
                });

            modelBuilder.Entity("Core.Persistence.InputTaskCategory", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<int>("InputTaskStatus")
                        .HasColumnType("integer");

                    b.Property<string>("Name")
                        .HasColumnType("text");

                    b.Property<string>("Subtasks")
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_input_task_categories");

                    b.ToTable("input_task_categories", "core");
                });

            modelBuilder.Entity("Core.Persistence.InputTaskType", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<string>("Description")
                        .HasColumnType("text");

                    b.Property<string>("Name")
                        .HasColumnType("text");

                    b.Property<string>("Subtasks")
                        .HasColumnType("text");

                    b.Property<int?>("TaskType")
                        .HasColumnType("integer");

                    b.HasKey("Id")
                        .HasName("pk_input_task_types");

                    b.ToTable("input_task_types", "core");
                });

            modelBuilder.Entity("Core.Persistence.MetricActivityModelJob", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<int?>("AverageProcessingIntervalSeconds")
                        .HasColumnType("integer");

                    b.Property<int?>("BudgetLimitDailyCurrency")
                        .HasColumnType("integer");

                    b.Property<int?>("BudgetLimitProcessingTimeSeconds")
                        .HasColumnType("integer");

                    b.Property<string>("ClassificationSchemeIds")
                        .HasColumnType("text");

                    b.Property<string>("Config")
                        .HasColumnType("text");

                    b.Property<string>("Context")
                        .HasColumnType("text");

                    b.Property<string>("EntityId")
                        .HasColumnType("text");

                    b.Property<string>("Error")
                        .HasColumnType("text");

                    b.Property<string>("ExecutionId")
                        .HasColumnType("text");

                    b.Property<string>("ExecutionName")
                        .HasColumnType("text");

                    b.Property<string>("ExtendedDescription")
                        .HasColumnType("text");

                    b.Property<int?>("Integer2")
                        .HasColumnType("integer");

                    b.Property<int?>("Integer3")
                        .HasColumnType("integer");

                    b.Property<int?>("LastCalculateTimeUtcRunEndEpoch")
                        .HasColumnType("integer");

                    b.Property<int?>("LastCalculateTimeUtcRunEndTicks")
                        .HasColumnType("integer");

                    b.Property<int?>("LastCalculateTimeUtcRunStartEpoch")
                        .HasColumnType("integer");

                    b.Property<int?>("LastCalculateTimeUtcRunStartTicks")
                        .HasColumnType("integer");

                    b.Property<string>("LifecycleCheckpointIds")
                        .HasColumnType("text");

                    b.Property<int?>("Limit")
                        .HasColumnType("integer");

                    b.Property<int?>("LimitType")
                        .HasColumnType("integer");

                    b.Property<int?>("MaxBudgetLimitDailyCurrency")
                        .HasColumnType("integer");

                    b.Property<int?>("MaxBudgetLimitProcessingTimeSeconds")
                        .HasColumnType("integer");

                    b.Property<decimal?>("MaxCost")
                        .HasColumnType("numeric");

                    b.Property<int?>("MaxElapsed")
                        .HasColumnType("integer");

                    b.Property<int?>("MaxInterval")
                        .HasColumnType("integer");

                    b.Property<int?>("MaxIntervalTicks")
                        .HasColumnType("integer");

                    b.Property<int?>("MaxNoOfTasks")
                        .HasColumnType("integer");

                    b.Property<decimal?>("MaxRate")
                        .HasColumnType("numeric");

                    b.Property<int?>("MaxTickLimit")
                        .HasColumnType("integer");

                    b.Property<int?>("MaxTicks")
                        .HasColumnType("integer");

                    b.Property<long?>("Memory")
                        .HasColumnType("bigint");

                    b.Property<string>("Name")
                        .HasColumnType("text");

                    b.Property<string>("Namespace")
                        .HasColumnType("text");

                    b.Property<int?>("NoOfTasks")
                        .HasColumnType("integer");

                    b.Property<int?>("NoOfTasksPerInvocation")
                        .HasColumnType("integer");

                    b.Property<int?>("OutputToDiskLogLevel")
                        .HasColumnType("integer");

                    b.Property<int?>("OutputToUILogLevel")
                        .HasColumnType("integer");

                    b.Property<int?>("PauseResumeStatus")
                        .HasColumnType("integer");

                    b.Property<long?>("PeakBytes")
                        .HasColumnType("bigint");

                    b.Property<long?>("PromptTokenCount")
                        .HasColumnType("bigint");

                    b.Property<int>("ProxyStatus")
                        .HasColumnType("integer");

                    b.Property<long?>("QueueLength")
                        .HasColumnType("bigint");

                    b.Property<int?>("ReasoningEffortLevel")
                        .HasColumnType("integer");

                    b.Property<int?>("ReloadEveryNoOfTasksPerInvocationTicks")
                        .HasColumnType("integer");

                    b.Property<int?>("SamplingUnits")
                        .HasColumnType("integer");

                    b.Property<int?>("SentinelActivityStatusId")
                        .HasColumnType("integer");

                    b.Property<int?>("StreamOutputLevel")
                        .HasColumnType("integer");

                    b.Property<decimal?>("Uncertainty")
                        .HasColumnType("numeric");

                    b.Property<int?>("Value1")
                        .HasColumnType("integer");

                    b.Property<int?>("Value2")
                        .HasColumnType("integer");

                    b.HasKey("Id")
                        .HasName("pk_metric_activity_model_jobs");

                    b.HasIndex("EntityId")
                        .HasDatabaseName("ix_metric_activity_model_jobs_entity_id");

                    b.ToTable("metrics_activity_model_job", "core");
                });

            modelBuilder.Entity("Core.Persistence.InvocationProfile", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<int?>("MaxConcurrentCallsForActiveProfile")
                        .HasColumnType("integer");

                    b.HasKey("Id")
                        .HasName("pk_invocation_profiles");

                    b.ToTable("invocation_profiles", "core");
                });

            modelBuilder.Entity("Core.Persistence.MetricActivityModel", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<string>("Actor")
                        .HasColumnType("text");

                    b.Property<int?>("Completed")
                        .HasColumnType("integer");

                    b.Property<int?>("CostIndex")
                        .HasColumnType("integer");

                    b.Property<string>("CreatedAt")
                        .HasColumnType("text");

                    b.Property<long?>("DurationMs")
                        .HasColumnType("bigint");

                    b.Property<int?>("MaxLLMProcessingTime")
                        .HasColumnType("integer");

                    b.Property<int?>("Operation")
                        .HasColumnType("integer");

                    b.Property<int?>("RateIndex")
                        .HasColumnType("integer");

                    b.Property<string>("ReceivedAt")
                        .HasColumnType("text");

                    b.Property<int>("Scope")
                        .HasColumnType("integer");

                    b.Property<string>("StartedAt")
                        .HasColumnType("text");

                    b.Property<string>("Status")
                        .HasColumnType("text");

                    b.Property<string>("TimeCreated")
                        .HasColumnType("text");

                    b.Property<string>("UncertaintyInterval")
                        .HasColumnType("text");

                    b.Property<int?>("UncertaintyIntervalIndex")
                        .HasColumnType("integer");

                    b.HasKey("Id")
                        .HasName("pk_metric_activity_models");

                    b.ToTable("metrics_activity_models", "core");
                });

            modelBuilder.Entity("Core.Persistence.MetricDataQueryExecution", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<bool?>("BackwardsDirection")
                        .HasColumnType("boolean");

                    b.Property<int?>("CompletionStatus")
                        .HasColumnType("integer");

                    b.Property<string>("CoordinatorExecutionId")
                        .HasColumnType("text");

                    b.Property<string>("DataEntityId")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("DataEntityName")
                        .HasColumnType("text");

                    b.Property<Guid?>("DataSnapshotId")
                        .HasColumnType("uuid");

                    b.Property<int?>("FetchId")
                        .HasColumnType("integer");

                    b.Property<int?>("IdCollectionTypeId")
                        .HasColumnType("integer");

                    b.Property<decimal?>("LatestNumValue")
                        .HasColumnType("numeric");

                    b.Property<string>("LatestStatementTime")
                        .HasColumnType("text");

                    b.Property<string>("LatestStringValue")
                        .HasColumnType("text");

                    b.Property<string>("LatestValue")
                        .HasColumnType("text");

                    b.Property<int?>("LatestValueTypeId")
                        .HasColumnType("integer");

                    b.Property<int?>("MaxNumOfResultsPerDataType")
                        .HasColumnType("integer");

                    b.Property<int?>("PageFetchCount")
                        .HasColumnType("integer");

                    b.Property<int?>("RequestedRangeId")
                        .HasColumnType("integer");

                    b.Property<int?>("ResultCount")
                        .HasColumnType("integer");

                    b.Property<int?>("RowOffset")
                        .HasColumnType("integer");

                    b.Property<string>("SelectedTimeWindow")
                        .HasColumnType("text");

                    b.Property<int?>("SelectionStatus")
                        .HasColumnType("integer");

                    b.Property<int?>("SeriesPreRun")
                        .HasColumnType("integer");

                    b.Property<string>("SnapshotParameterJson")
                        .HasColumnType("text");

                    b.Property<int>("Status")
                        .HasColumnType("integer");

                    b.Property<int?>("StatusReason")
                        .HasColumnType("integer");

                    b.Property<bool>("SuccessOverride")
                        .HasColumnType("boolean");

                    b.Property<decimal?>("TimeSeriesCount")
                        .HasColumnType("numeric");

                    b.Property<int?>("TimeSeriesCounter")
                        .HasColumnType("integer");

                    b.Property<string>("TimeSeriesCountUpdatedAt")
                        .HasColumnType("text");

                    b.Property<int?>("TimeWindowEnd")
                        .HasColumnType("integer");

                    b.Property<int?>("TimeWindowOffset")
                        .HasColumnType("integer");

                    b.Property<int?>("TimeWindowRelativeType")
                        .HasColumnType("integer");

                    b.Property<int?>("TimeWindowStart")
                        .HasColumnType("integer");

                    b.HasKey("Id")
                        .HasName("pk_metric_data_query_executions");

                    b.HasIndex("CoordinatorExecutionId")
                        .HasDatabaseName("ix_metric_data_query_executions_coordinator_execution_id");

                    b.HasIndex("DataEntityId")
                        .HasDatabaseName("ix_metric_data_query_executions_data_entity_id");

                    b.HasIndex("DataSnapshotId")
                        .HasDatabaseName("ix_metric_data_query_executions_data_snapshot_id");

                    b.HasIndex("FetchId")
                        .HasDatabaseName("ix_metric_data_query_executions_fetch_id");

                    b.HasIndex("LatestStatementTime")
                        .HasDatabaseName("ix_metric_data_query_executions_latest_statement_time");

                    b.HasIndex("RowOffset")
                        .HasDatabaseName("ix_metric_data_query_executions_row_offset");

                    b.HasIndex("RowOffset", "FetchId", "DataEntityId")
                        .HasDatabaseName("ix_metric_data_query_executions_row_offset_fetch_id_data_entit");

                    b.ToTable("metrics_data_query_executions", "core");
                });

            modelBuilder.Entity("Core.Persistence.PeriodPoint", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<int?>("ActualChronoUnitType")
                        .HasColumnType("integer");

                    b.Property<int?>("BudgetLimitDailyCurrency")
                        .HasColumnType("integer");

                    b.Property<int?>("BudgetLimitProcessingTimeSeconds")
                        .HasColumnType("integer");

                    b.Property<decimal?>("CDF")
                        .HasColumnType("numeric");

                    b.Property<int?>("ClosingPeriodToStatementIdMapFunctionId")
                        .HasColumnType("integer");

                    b.Property<decimal?>("CompletenessRatio")
                        .HasColumnType("numeric");

                    b.Property<string>("DateTime")
                        .HasColumnType("text");

                    b.Property<int?>("DateTimeOffsetDays")
                        .HasColumnType("integer");

                    b.Property<int?>("DateTimeOffsetHours")
                        .HasColumnType("integer");

                    b.Property<int?>("DateTimeOffsetMilliseconds")
                        .HasColumnType("integer");

                    b.Property<int?>("DateTimeOffsetMinutes")
                        .HasColumnType("integer");

                    b.Property<int?>("DateTimeOffsetMonths")
                        .HasColumnType("integer");

                    b.Property<int?>("DateTimeOffsetSeconds")
                        .HasColumnType("integer");

                    b.Property<int?>("DateTimeOffsetYears")
                        .HasColumnType("integer");

                    b.Property<string>("EligibleApplications")
                        .HasColumnType("text");

                    b.Property<int?>("ExecutionType")
                        .HasColumnType("integer");

                    b.Property<int?>("LastIndex")
                        .HasColumnType("integer");

                    b.Property<string>("LastUpdatedFromStatementId")
                        .HasColumnType("text");

                    b.Property<int?>("LifecycleStateId")
                        .HasColumnType("integer");

                    b.Property<string>("LifecycleStateName")
                        .HasColumnType("text");

                    b.Property<int?>("MaxNoOfTasksPerInvocation")
                        .HasColumnType("integer");

                    b.Property<string>("ParentId")
                        .HasColumnType("text");

                    b.Property<int?>("ParentTarget")
                        .HasColumnType("integer");

                    b.Property<int?>("PeriodIdUlid")
                        .HasColumnType("integer");

                    b.Property<bool?>("PeriodIsIncluded")
                        .HasColumnType("boolean");

                    b.Property<bool?>("PeriodIsLastIndexChanged")
                        .HasColumnType("boolean");

                    b.Property<decimal?>("PIT")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("PITCurveValue")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("PITValue")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("Probability")
                        .HasColumnType("numeric");

                    b.Property<string>("Record")
                        .HasColumnType("text");

                    b.Property<int?>("ReferenceType")
                        .HasColumnType("integer");

                    b.Property<int?>("ReloadEveryNoOfTasksPerInvocationTicks")
                        .HasColumnType("integer");

                    b.Property<int?>("SentinelActivityStatusId")
                        .HasColumnType("integer");

                    b.Property<decimal?>("SignificantDigits")
                        .HasColumnType("numeric");

                    b.Property<int?>("TickLimit")
                        .HasColumnType("integer");

                    b.Property<string>("TimeZone")
                        .HasColumnType("text");

                    b.Property<int?>("TransactionCostId")
                        .HasColumnType("integer");

                    b.Property<string>("TriggerChain")
                        .HasColumnType("text");

                    b.Property<string>("Value")
                        .HasColumnType("text");

                    b.Property<decimal?>("Value1")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("Value2")
                        .HasColumnType("numeric");

                    b.Property<string>("Version")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_period_points");

                    b.HasIndex("ParentTarget", "ParentId")
                        .HasDatabaseName("ix_dateperiods_parent_target_parent_id");

                    b.ToTable("dateperiods", "core");
                });

            modelBuilder.Entity("Core.Persistence.Period", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<int?>("ActualChronoUnitType")
                        .HasColumnType("integer");

                    b.Property<int?>("BudgetLimitDailyCurrency")
                        .HasColumnType("integer");

                    b.Property<int?>("BudgetLimitProcessingTimeSeconds")
                        .HasColumnType("integer");

                    b.Property<decimal?>("CDF")
                        .HasColumnType("numeric");

                    b.Property<int?>("ClosingPeriodToStatementIdMapFunctionId")
                        .HasColumnType("integer");

                    b.Property<decimal?>("CompletenessRatio")
                        .HasColumnType("numeric");

                    b.Property<string>("DateTime")
                        .HasColumnType("text");

                    b.Property<int?>("DateTimeOffsetDays")
                        .HasColumnType("integer");

                    b.Property<int?>("DateTimeOffsetHours")
                        .HasColumnType("integer");

                    b.Property<int?>("DateTimeOffsetMilliseconds")
                        .HasColumnType("integer");

                    b.Property<int?>("DateTimeOffsetMinutes")
                        .HasColumnType("integer");

                    b.Property<int?>("DateTimeOffsetMonths")
                        .HasColumnType("integer");

                    b.Property<int?>("DateTimeOffsetSeconds")
                        .HasColumnType("integer");

                    b.Property<int?>("DateTimeOffsetYears")
                        .HasColumnType("integer");

                    b.Property<string>("EligibleApplications")
                        .HasColumnType("text");

                    b.Property<int?>("ExecutionType")
                        .HasColumnType("integer");

                    b.Property<int?>("LastIndex")
                        .HasColumnType("integer");

                    b.Property<string>("LastUpdatedFromStatementId")
                        .HasColumnType("text");

                    b.Property<int?>("LifecycleStateId")
                        .HasColumnType("integer");

                    b.Property<string>("LifecycleStateName")
                        .HasColumnType("text");

                    b.Property<int?>("MaxNoOfTasksPerInvocation")
                        .HasColumnType("integer");

                    b.Property<Guid?>("ParentId")
                        .HasColumnType("uuid");

                    b.Property<int?>("ParentTarget")
                        .IsRequired()
                        .HasColumnType("integer");

                    b.Property<decimal?>("PIT")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("PITCurveValue")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("PITValue")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("Probability")
                        .HasColumnType("numeric");

                    b.Property<string>("Record")
                        .HasColumnType("text");

                    b.Property<int?>("ReferenceType")
                        .HasColumnType("integer");

                    b.Property<int?>("ReloadEveryNoOfTasksPerInvocationTicks")
                        .HasColumnType("integer");

                    b.Property<int?>("SentinelActivityStatusId")
                        .HasColumnType("integer");

                    b.Property<decimal?>("SignificantDigits")
                        .HasColumnType("numeric");

                    b.Property<int?>("TickLimit")
                        .HasColumnType("integer");

                    b.Property<string>("TimeZone")
                        .HasColumnType("text");

                    b.Property<int?>("TransactionCostId")
                        .HasColumnType("integer");

                    b.Property<string>("TriggerChain")
                        .HasColumnType("text");

                    b.Property<string>("Value")
                        .HasColumnType("text");

                    b.Property<decimal?>("Value1")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("Value2")
                        .HasColumnType("numeric");

                    b.Property<string>("Version")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_periods");

                    b.HasAlternateKey("ParentTarget", "Id")
                        .HasName("ak_periods_parent_target_id");

                    b.HasIndex("ParentTarget", "ParentId")
                        .HasDatabaseName("ix_periods_parent_target_parent_id");

                    b.ToTable("dateperiods_partition", "core");
                });

            modelBuilder.Entity("Core.Persistence.PeriodPointLink", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<string>("ActualChronoUnitType")
                        .HasColumnType("text");

                    b.Property<string>("TimeDeltaData")
                        .HasColumnType("text");

                    b.Property<string>("TimeDeltaPreCalc")
                        .HasColumnType("text");

                    b.Property<string>("TimeDeltaWindow")
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_period_point_links");

                    b.ToTable("dateperiods_links", "core");
                });

            modelBuilder.Entity("Core.Persistence.PeriodEatlRelativeLink", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<string>("ActualChronoUnitType")
                        .HasColumnType("text");

                    b.Property<string>("TimeDeltaData")
                        .HasColumnType("text");

                    b.Property<string>("TimeDeltaPreCalc")
                        .HasColumnType("text");

                    b.Property<string>("TimeDeltaWindow")
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_period_eatl_relative_link");

                    b.ToTable("dateperiods_links_eatl_relative", "core");
                });

            modelBuilder.Entity("Core.Persistence.PeriodEatlToCtxRelativeLink", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<string>("ActualChronoUnitType")
                        .HasColumnType("text");

                    b.Property<string>("TimeDeltaData")
                        .HasColumnType("text");

                    b.Property<string>("TimeDeltaPreCalc")
                        .HasColumnType("text");

                    b.Property<string>("TimeDeltaWindow")
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_period_eatl_to_ctx_relative_link");

                    b.ToTable("dateperiods_links_eatl_relative_ctx", "core");
                });

            modelBuilder.Entity("Core.Persistence.PlatformState", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<bool>("IsActive")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(true);

                    b.Property<string>("Name")
                        .HasColumnType("text");

                    b.Property<string>("Notes")
                        .HasColumnType("text");

                    b.Property<int?>("PlatformStateType")
                        .HasColumnType("integer");

                    b.Property<string>("TomlConfig")
                        .HasColumnType("text");

                    b.Property<decimal>("Version")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("numeric")
                        .HasDefaultValue(1m);

                    b.HasKey("Id")
                        .HasName("pk_platform_states");

                    b.ToTable("platform_states", "core");
                });

            modelBuilder.Entity("Core.Persistence.RelationshipDefinition", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<string>("A")
                        .HasColumnType("text");

                    b.Property<string>("B")
                        .HasColumnType("text");

                    b.Property<bool>("IsSourceRelationship")
                        .HasColumnType("boolean");

                    b.Property<decimal?>("MaxNumberOfLinksToA")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("MaxNumberOfLinksToB")
                        .HasColumnType("numeric");

                    b.Property<int?>("Relationship")
                        .HasColumnType("integer");

                    b.Property<bool>("SoftDelete")
                        .HasColumnType("boolean");

                    b.HasKey("Id")
                        .HasName("pk_relationship_definitions");

                    b.ToTable("relationship_definitions", "core");
                });

            modelBuilder.Entity("Core.Persistence.Statement", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<int?>("ActualChronoUnitType")
                        .HasColumnType("integer");

                    b.Property<int?>("BackLedTargetStatementTypeEnum")
                        .HasColumnType("integer");

                    b.Property<string>("CLKDataEntityFieldRelationships")
                        .HasColumnType("text");

                    b.Property<int?>("ClosingPeriodToStatementIdMapFunctionId")
                        .HasColumnType("integer");

                    b.Property<string>("ContextId")
                        .HasColumnType("text");

                    b.Property<int?>("ExecutionType")
                        .HasColumnType("integer");

                    b.Property<string>("ExperimentIds")
                        .HasColumnType("text");

                    b.Property<bool?>("IsActive")
                        .HasColumnType("boolean");

                    b.Property<bool?>("IsLastIterationComplete")
                        .HasColumnType("boolean");

                    b.Property<int?>("IterationsRemaining")
                        .HasColumnType("integer");

                    b.Property<int?>("LifecycleStateId")
                        .HasColumnType("integer");

                    b.Property<string>("LifecycleStateName")
                        .HasColumnType("text");

                    b.Property<int?>("MaxNoOfTasksPerInvocation")
                        .HasColumnType("integer");

                    b.Property<string>("MineDataEntityFieldRelationships")
                        .HasColumnType("text");

                    b.Property<int?>("OrchestrationRunStateType")
                        .HasColumnType("integer");

                    b.Property<string>("OrderedRelatedStatementIds")
                        .HasColumnType("text");

                    b.Property<string>("ParentId")
                        .HasColumnType("text");

                    b.Property<int?>("ParentTarget")
                        .HasColumnType("integer");

                    b.Property<Guid?>("PeriodId")
                        .HasColumnType("uuid");

                    b.Property<int?>("PeriodIdUlid")
                        .HasColumnType("integer");

                    b.Property<int?>("ReferenceType")
                        .HasColumnType("integer");

                    b.Property<int?>("ReloadEveryNoOfTasksPerInvocationTicks")
                        .HasColumnType("integer");

                    b.Property<int?>("StatementTypeId")
                        .HasColumnType("integer");

                    b.Property<decimal?>("ThresholdValue")
                        .HasColumnType("numeric");

                    b.Property<int?>("ThresholdValueCondition")
                        .HasColumnType("integer");

                    b.Property<int?>("ThresholdValueType")
                        .HasColumnType("integer");

                    b.Property<int?>("TickLimit")
                        .HasColumnType("integer");

                    b.HasKey("Id")
                        .HasName("pk_statements");

                    b.HasIndex("ParentTarget", "ParentId")
                        .HasDatabaseName("ix_statements_parent_target_parent_id");

                    b.HasIndex("PeriodId")
                        .HasDatabaseName("ix_statements_period_id");

                    b.ToTable("statements", "core");
                });

            modelBuilder.Entity("Core.Persistence.SwitchExpressionCase", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<string>("CaseExpression")
                        .HasColumnType("text");

                    b.Property<string>("Expression")
                        .HasColumnType("text");

                    b.Property<string>("IterationParameters")
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_switch_expression_cases");

                    b.ToTable("switch_expression_cases", "core");
                });

            modelBuilder.Entity("Core.Persistence.TemplateConfigurationScope", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<string>("ConfigurationScope")
                        .HasColumnType("text");

                    b.Property<int>("TemplateId")
                        .HasColumnType("integer");

                    b.Property<string>("TemplateStoredScope")
                        .HasColumnType("text");

                    b.Property<int>("TemplateType")
                        .HasColumnType("integer");

                    b.HasKey("Id")
                        .HasName("pk_configuration_scopes");

                    b.ToTable("configuration_scopes", "core");
                });

            modelBuilder.Entity("Core.Persistence.TemplateDefinitionValidationLink", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<decimal?>("InclusiveRangeEnd")
                        .HasColumnType("numeric");

                    b.Property<decimal?>("InclusiveRangeStart")
                        .HasColumnType("numeric");

                    b.Property<string>("Name")
                        .HasColumnType("text");

                    b.Property<string>("Source")
                        .HasColumnType("text");

                    b.Property<int?>("Type")
                        .HasColumnType("integer");

                    b.HasKey("Id")
                        .HasName("pk_template_definition_validation_links");

                    b.ToTable("template_definition_validation_links", "core");
                });

            modelBuilder.Entity("Core.Persistence.Timeline", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<string>("Name")
                        .HasColumnType("text");

                    b.Property<string>("PeriodIsoString")
                        .HasColumnType("text");

                    b.Property<string>("RecordSchemaName")
                        .HasColumnType("text");

                    b.Property<string>("SelectedTemplateLibrariesByDataEntityName")
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_timelines");

                    b.ToTable("timelines", "core");
                });

            modelBuilder.Entity("Core.Persistence.UserContext", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<int>("ContextType")
                        .HasColumnType("integer");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<DateTime?>("ExpiresAt")
                        .IsRequired()
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("IsVerified")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("boolean")
                        .HasDefaultValue(false);

                    b.Property<string>("Name")
                        .HasColumnType("text");

                    b.Property<int>("Priority")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer")
                        .HasDefaultValue(5);

                    b.Property<string>("Scope")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<DateTime>("SubmittedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("timestamp with time zone")
                        .HasDefaultValueSql("CURRENT_TIMESTAMP");

                    b.Property<int>("TargetEntityId")
                        .HasColumnType("integer");

                    b.Property<int>("TargetEntityType")
                        .HasColumnType("integer");

                    b.Property<string>("Text")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("UserId")
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_user_contexts");

                    b.HasIndex("ContextType")
                        .HasDatabaseName("ix_user_contexts_context_type");

                    b.HasIndex("ExpiresAt")
                        .HasDatabaseName("ix_user_contexts_expires_at");

                    b.HasIndex("IsVerified", "ExpiresAt")
                        .HasDatabaseName("ix_user_contexts_is_verified_expires_at");

                    b.HasIndex("Priority")
                        .HasDatabaseName("ix_user_contexts_priority");

                    b.HasIndex("Scope")
                        .HasDatabaseName("ix_user_contexts_scope");

                    b.HasIndex("TargetEntityType", "TargetEntityId")
                        .HasDatabaseName("ix_user_contexts_target_entity");

                    b.ToTable("user_context", "core");
                });

            modelBuilder.Entity("Core.Persistence.ValueConditionKeyValuePair", b =>
                {
                    b.Property<string>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("text");

                    b.Property<bool>("AllowPartialMatch")
                        .HasColumnType("boolean");

                    b.Property<bool>("AlwaysIncludeKey")
                        .HasColumnType("boolean");

                    b.Property<bool>("CompareCaseSensitive")
                        .HasColumnType("boolean");

                    b.Property<string>("PeriodInformationMask")
                        .HasColumnType("text");

                    b.Property<bool>("RequireExactMatch")
                        .HasColumnType("boolean");

                    b.Property<string>("Reverse")
                        .HasColumnType("text");

                    b.Property<string>("Value")
                        .HasColumnType("text");

                    b.HasKey("Id")
                        .HasName("pk_value_condition_key_value_pairs");

                    b.ToTable("value_condition_key_value_pairs", "core");
                });

            modelBuilder.Entity("Core.Persistence.AgentContextLink", b =>
                {
                    b.HasOne("Core.Persistence.Agent", "Agent")
                        .WithMany()
                        .HasForeignKey("AgentId")
                        .HasConstraintName("fk_agent_context_links_agent_id");

                    b.HasOne("Core.Persistence.Context", "Context")
                        .WithMany()
                        .HasForeignKey("ContextId")
                        .HasConstraintName("fk_agent_context_links_context_id");

                    b.Navigation("Agent");

                    b.Navigation("Context");
                });

            modelBuilder.Entity("Core.Persistence.ContextVersion", b =>
                {
                    b.HasOne("Core.Persistence.Context", "Context")
                        .WithMany("ContextVersions")
                        .HasForeignKey("ContextId")
                        .HasConstraintName("fk_context_versions_context_id");

                    b.Navigation("Context");
                });

            modelBuilder.Entity("Core.Persistence.InputTask", b =>
                {
                    b.HasOne("Core.Persistence.Agent", "Agent")
                        .WithMany("Tasks")
                        .HasForeignKey("AgentExecutionName")
                        .HasConstraintName("fk_input_tasks_agent_execution_name");

                    b.Navigation("Agent");
                });

            modelBuilder.Entity("Core.Persistence.MetricActivityModelJob", b =>
                {
                    b.HasOne("Core.Persistence.MetricActivityModel", "Entity")
                        .WithMany("MetricsActivityModelJobCollection")
                        .HasForeignKey("EntityId")
                        .HasConstraintName("fk_metric_activity_model_jobs_entity_id");

                    b.Navigation("Entity");
                });

            modelBuilder.Entity("Core.Persistence.MetricDataQueryExecution", b =>
                {
                    b.HasOne("Core.Persistence.ForecastCoordinatorExecution", "CoordinatorExecution")
                        .WithMany()
                        .HasForeignKey("CoordinatorExecutionId")
                        .HasConstraintName("fk_metric_data_query_executions_coordinator_execution_id");

                    b.HasOne("Core.Persistence.DataCatalogLibrary", "DataEntity")
                        .WithMany()
                        .HasForeignKey("DataEntityId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_metric_data_query_executions_data_entity_id");

                    b.Navigation("CoordinatorExecution");

                    b.Navigation("DataEntity");
                });

            modelBuilder.Entity("Core.Persistence.PeriodPoint", b =>
                {
                    b.HasOne("Core.Persistence.Period", "Parent")
                        .WithMany("Periods")
                        .HasForeignKey("ParentTarget", "ParentId")
                        .HasPrincipalKey("ParentTarget", "Id")
                        .IsRequired()
                        .OnDelete(DeleteBehavior.Cascade)
                        .HasConstraintName("fk_dateperiods_parent_workspace");

                    b.Navigation("Parent");
                });

            modelBuilder.Entity("Core.Persistence.Statement", b =>
                {
                    b.HasOne("Core.Persistence.MetricActivityModel", "MetricActivityModel")
                        .WithOne()
                        .HasForeignKey("Core.Persistence.Statement", "Id")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("fk_statements_id");

                    b.HasOne("Core.Persistence.Period", "ParentWorkspace")
                        .WithMany("Statements")
                        .HasForeignKey("ParentTarget", "ParentId")
                        .HasPrincipalKey("ParentTarget", "Id")
                        .IsRequired()
                        .OnDelete(DeleteBehavior.Cascade)
                        .HasConstraintName("fk_statements_parent_workspace");

                    b.Navigation("MetricActivityModel");

                    b.Navigation("ParentWorkspace");
                });

            modelBuilder.Entity("Core.Persistence.Agent", b =>
                {
                    b.Navigation("Tasks");
                });

            modelBuilder.Entity("Core.Persistence.Context", b =>
                {
                    b.Navigation("ContextVersions");
                });

            modelBuilder.Entity("Core.Persistence.MetricActivityModel", b =>
                {
                    b.Navigation("MetricsActivityModelJobCollection");
                });

            modelBuilder.Entity("Core.Persistence.Period", b =>
                {
                    b.Navigation("Periods");

                    b.Navigation("Statements");
                });
#pragma warning restore 612, 618
        }
    }
}
