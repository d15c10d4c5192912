using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using OutlookSyncDb;

namespace OutlookSyncDb.Migrations
{
    partial class Init
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "1.1.1");

            modelBuilder.Entity("OutlookSyncDb.SynchronizeAnalysis.DeletedOccurrenceItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("DbItemPrimaryKey")
                        .HasMaxLength(255);

                    b.Property<Guid>("MasterId");

                    b.Property<Guid>("ProfileId");

                    b.Property<int>("RecurrenceIndex");

                    b.HasKey("Id");

                    b.HasIndex("ProfileId");

                    b.ToTable("DeletedOccurrenceItem");
                });

            modelBuilder.Entity("OutlookSyncDb.SynchronizeAnalysis.InsertedIcsItems", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("OutlookSourceKey")
                        .HasMaxLength(255);

                    b.Property<Guid>("ProfileId");

                    b.HasKey("Id");

                    b.HasIndex("ProfileId");

                    b.ToTable("InsertedIcsItems");
                });

            modelBuilder.Entity("OutlookSyncDb.SynchronizeAnalysis.ModifiedOccurrenceItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("DbItemHashCode");

                    b.Property<string>("DbItemPrimaryKey")
                        .HasMaxLength(255);

                    b.Property<Guid>("MasterId");

                    b.Property<int>("OutlookItemHashCode");

                    b.Property<string>("OutlookSourceKey")
                        .HasMaxLength(255);

                    b.Property<Guid>("ProfileId");

                    b.Property<int>("RecurrenceIndex");

                    b.HasKey("Id");

                    b.HasIndex("ProfileId");

                    b.ToTable("ModifiedOccurrenceItem");
                });

            modelBuilder.Entity("OutlookSyncDb.SynchronizeAnalysis.PagedAttachments", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("KeyText")
                        .HasMaxLength(255);

                    b.Property<string>("LinkName")
                        .HasMaxLength(1024);

                    b.Property<string>("OutlookSourceKey")
                        .HasMaxLength(255);

                    b.Property<Guid>("ProfileId");

                    b.Property<string>("Url")
                        .HasMaxLength(1024);

                    b.HasKey("Id");

                    b.HasIndex("ProfileId");

                    b.ToTable("PagedAttachments");
                });

            modelBuilder.Entity("OutlookSyncDb.SynchronizeAnalysis.SyncErrorItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("DbItemPrimaryKey")
                        .HasMaxLength(255);

                    b.Property<string>("IcsData")
                        .HasColumnType("ntext");

                    b.Property<string>("OutlookSourceKey")
                        .HasMaxLength(255);

                    b.Property<Guid>("ProfileId");

                    b.Property<int?>("RecurrenceIndex");

                    b.Property<Guid?>("RecurrenceMasterId");

                    b.Property<int>("WarningType");

                    b.HasKey("Id");

                    b.HasIndex("ProfileId");

                    b.ToTable("SyncErrorItem");
                });

            modelBuilder.Entity("OutlookSyncDb.SynchronizeAnalysis.SyncItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ConvertedEMailMessageClass")
                        .HasMaxLength(200);

                    b.Property<int>("DbItemHashCode");

                    b.Property<string>("DbItemPrimaryKey")
                        .HasMaxLength(255);

                    b.Property<DateTime?>("EndDate");

                    b.Property<bool?>("IsRead");

                    b.Property<string>("OutlookChangeKey")
                        .HasMaxLength(255);

                    b.Property<string>("OutlookItemEntryId")
                        .HasMaxLength(1024);
                            
                    b.Property<int>("OutlookItemHashCode");

                    b.Property<string>("OutlookSourceKey")
                        .HasMaxLength(255);

                    b.Property<Guid>("ProfileId");

                    b.Property<Guid?>("RecurrenceMasterId");

                    b.HasKey("Id");

                    b.HasIndex("ProfileId");

                    b.ToTable("SyncItems");
                });

            modelBuilder.Entity("OutlookSyncDb.SynchronizeAnalysis.SyncParameter", b =>
                {
                    b.Property<string>("Id")
                        .HasMaxLength(255);

                    b.Property<Guid>("ProfileId");

                    b.Property<string>("ValueText")
                        .HasColumnType("ntext");

                    b.HasKey("Id", "ProfileId");

                    b.HasIndex("ProfileId");

                    b.ToTable("SyncParameters");
                });
        }
    }
}
