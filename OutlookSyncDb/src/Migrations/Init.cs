/*
 * Creates the initial sync-state schema: seven tables, each holding rows tagged with a
 * non-nullable ProfileId Guid that gets its own non-unique index. Up creates every table before
 * any index, because an index can only be built on a table that already exists. Down drops the
 * seven tables, which also removes their indexes and primary keys. The column lengths, nullability
 * and ntext types here match the model that BuildTargetModel in the other half of this partial
 * class describes, and EF Core compares later model changes against that snapshot. The DbContext
 * attribute ties the migration to SyncStateDataContext, and the Migration attribute supplies the
 * ID that EF Core records once Up has been applied.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using OutlookSyncDb.SynchronizeAnalysis;

namespace OutlookSyncDb.Migrations
{
    [DbContext(typeof(SyncStateDataContext))]
    [Migration("20170504082017_Init")]
    public partial class Init : Migration
    {
        /// <summary>
        /// Each identity column carries both a SQL Server and a SQLite annotation, so the same
        /// migration can run against either provider; each provider reads only the annotation with
        /// its own prefix.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // MasterId and RecurrenceIndex are non-nullable here, so every deleted-occurrence row
            // must name both, while DbItemPrimaryKey may be null and holds at most 255 characters.
            migrationBuilder.CreateTable(
                name: "DeletedOccurrenceItem",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", 
                        SqlServerValueGenerationStrategy.IdentityColumn) 
                        .Annotation("Sqlite:Autoincrement", true),
                    DbItemPrimaryKey = table.Column<string>(maxLength: 255, nullable: true),
                    MasterId = table.Column<Guid>(nullable: false),
                    ProfileId = table.Column<Guid>(nullable: false),
                    RecurrenceIndex = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    // The key is the generated Id alone, so the schema itself does not stop two
                    // rows with the same ProfileId, MasterId and RecurrenceIndex.
                    table.PrimaryKey("PK_DeletedOccurrenceItem", x => x.Id);
                });

            // Only a source key and the profile are stored per row, with no hash or recurrence
            // columns.
            migrationBuilder.CreateTable(
                name: "InsertedIcsItems",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", 
                        SqlServerValueGenerationStrategy.IdentityColumn) 
                        .Annotation("Sqlite:Autoincrement", true),
                    OutlookSourceKey = table.Column<string>(maxLength: 255, nullable: true),
                    ProfileId = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_InsertedIcsItems", x => x.Id);
                });

            // Both hash codes are non-nullable ints, so a modified-occurrence row always carries a
            // value for the database side and the Outlook side together.
            migrationBuilder.CreateTable(
                name: "ModifiedOccurrenceItem",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", 
                        SqlServerValueGenerationStrategy.IdentityColumn) 
                        .Annotation("Sqlite:Autoincrement", true),
                    DbItemHashCode = table.Column<int>(nullable: false),
                    DbItemPrimaryKey = table.Column<string>(maxLength: 255, nullable: true),
                    MasterId = table.Column<Guid>(nullable: false),
                    OutlookItemHashCode = table.Column<int>(nullable: false),
                    OutlookSourceKey = table.Column<string>(maxLength: 255, nullable: true),
                    ProfileId = table.Column<Guid>(nullable: false),
                    RecurrenceIndex = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ModifiedOccurrenceItem", x => x.Id);
                });

            // LinkName and Url allow up to 1024 characters, four times the 255 used for the key
            // columns, and every string column here may be null.
            migrationBuilder.CreateTable(
                name: "PagedAttachments",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", 
                        SqlServerValueGenerationStrategy.IdentityColumn) 
                        .Annotation("Sqlite:Autoincrement", true),
                    KeyText = table.Column<string>(maxLength: 255, nullable: true),
                    LinkName = table.Column<string>(maxLength: 1024, nullable: true),
                    OutlookSourceKey = table.Column<string>(maxLength: 255, nullable: true),
                    ProfileId = table.Column<Guid>(nullable: false),
                    Url = table.Column<string>(maxLength: 1024, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PagedAttachments", x => x.Id);
                });

            // Unlike the two occurrence tables, RecurrenceIndex and RecurrenceMasterId are
            // nullable here, so an error row can also describe an item with no recurrence data;
            // WarningType is stored as a plain int.
            migrationBuilder.CreateTable(
                name: "SyncErrorItem",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", 
                        SqlServerValueGenerationStrategy.IdentityColumn) 
                        .Annotation("Sqlite:Autoincrement", true),
                    DbItemPrimaryKey = table.Column<string>(maxLength: 255, nullable: true),
                    IcsData = table.Column<string>(type: "ntext", nullable: true),
                    OutlookSourceKey = table.Column<string>(maxLength: 255, nullable: true),
                    ProfileId = table.Column<Guid>(nullable: false),
                    RecurrenceIndex = table.Column<int>(nullable: true),
                    RecurrenceMasterId = table.Column<Guid>(nullable: true),
                    WarningType = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SyncErrorItem", x => x.Id);
                });

            // The table name is plural although BuildTargetModel maps it from the entity SyncItem;
            // queries depend on the name passed to ToTable, so the two must change together.
            migrationBuilder.CreateTable(
                name: "SyncItems",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", 
                        SqlServerValueGenerationStrategy.IdentityColumn) 
                        .Annotation("Sqlite:Autoincrement", true),
                    ConvertedEMailMessageClass = table.Column<string>(maxLength: 200, nullable: true),
                    DbItemHashCode = table.Column<int>(nullable: false),
                    DbItemPrimaryKey = table.Column<string>(maxLength: 255, nullable: true),
                    EndDate = table.Column<DateTime>(nullable: true),
                    IsRead = table.Column<bool>(nullable: true),
                    OutlookChangeKey = table.Column<string>(maxLength: 255, nullable: true),
                    OutlookItemEntryId = table.Column<string>(maxLength: 1024, nullable: true),
                    OutlookItemHashCode = table.Column<int>(nullable: false),
                    OutlookSourceKey = table.Column<string>(maxLength: 255, nullable: true),
                    ProfileId = table.Column<Guid>(nullable: false),
                    RecurrenceMasterId = table.Column<Guid>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SyncItems", x => x.Id);
                });

            // This table has no generated Id: the string Id is supplied by the caller and must be
            // non-null because it is part of the key.
            migrationBuilder.CreateTable(
                name: "SyncParameters",
                columns: table => new
                {
                    Id = table.Column<string>(maxLength: 255, nullable: false),
                    ProfileId = table.Column<Guid>(nullable: false),
                    ValueText = table.Column<string>(type: "ntext", nullable: true)
                },
                constraints: table =>
                {
                    // With the composite key, the same Id may appear once per profile: Id "X" for
                    // profile A and for profile B are both accepted, but a second "X" for profile
                    // A is rejected.
                    table.PrimaryKey("PK_SyncParameters", x => new { x.Id, x.ProfileId });
                });

            // Indexes are created only after all tables exist; each is named IX_<table>_ProfileId
            // and is non-unique, so many rows per profile are allowed.
            migrationBuilder.CreateIndex(
                name: "IX_DeletedOccurrenceItem_ProfileId",
                table: "DeletedOccurrenceItem",
                column: "ProfileId");

            migrationBuilder.CreateIndex(
                name: "IX_InsertedIcsItems_ProfileId",
                table: "InsertedIcsItems",
                column: "ProfileId");

            migrationBuilder.CreateIndex(
                name: "IX_ModifiedOccurrenceItem_ProfileId",
                table: "ModifiedOccurrenceItem",
                column: "ProfileId");

            migrationBuilder.CreateIndex(
                name: "IX_PagedAttachments_ProfileId",
                table: "PagedAttachments",
                column: "ProfileId");

            migrationBuilder.CreateIndex(
                name: "IX_SyncErrorItem_ProfileId",
                table: "SyncErrorItem",
                column: "ProfileId");

            migrationBuilder.CreateIndex(
                name: "IX_SyncItems_ProfileId",
                table: "SyncItems",
                column: "ProfileId");

            // The primary key of SyncParameters leads with Id, so a lookup by ProfileId alone
            // cannot use it; this separate index covers that case.
            migrationBuilder.CreateIndex(
                name: "IX_SyncParameters_ProfileId",
                table: "SyncParameters",
                column: "ProfileId");
        }

        /// <summary>
        /// Drops the tables in the same order Up created them; there are no foreign keys between
        /// them, so the order does not affect whether the drops succeed.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a table also removes its ProfileId index, so Down needs no separate
            // DropIndex calls.
            migrationBuilder.DropTable(
                name: "DeletedOccurrenceItem");

            migrationBuilder.DropTable(
                name: "InsertedIcsItems");

            migrationBuilder.DropTable(
                name: "ModifiedOccurrenceItem");

            migrationBuilder.DropTable(
                name: "PagedAttachments");

            migrationBuilder.DropTable(
                name: "SyncErrorItem");

            migrationBuilder.DropTable(
                name: "SyncItems");

            // After this last drop every table created in Up is gone, and EF Core removes this
            // migration's ID from its history so Up can be applied again.
            migrationBuilder.DropTable(
                name: "SyncParameters");
        }
    }
}
