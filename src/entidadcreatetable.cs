/*
 * An Entity Framework code-first migration that creates the Entidads table and its child table
 * EntidadLineas, then adds two columns to AspNetUsers. Entity Framework calls Up when applying the
 * migration and Down when rolling it back, so Down must undo exactly what Up creates. This partial
 * class combines with the designer half, which supplies the migration Id and the target model.
 */
namespace Persistance.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class entidadcreatetable : DbMigration
    {
        public override void Up()
        {
            // Id is an identity primary key, and unicode: false maps the strings to varchar;
            // NoCompte is the only string here without nullable: false, so it is the only one that
            // accepts NULL.
            CreateTable(
                "dbo.Entidads",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CodigoEntidad = c.String(nullable: false, maxLength: 50, unicode: false),
                        NoCompte = c.String(unicode: false),
                        ObjetInterm = c.String(nullable: false, maxLength: 100, unicode: false),
                        TauxCommission = c.Decimal(nullable: false, precision: 18, scale: 2),
                        IsActif = c.Boolean(nullable: false),
                        UpdatedDateUTC = c.DateTime(nullable: false),
                        CreatedDateUTC = c.DateTime(nullable: false),
                        DeletedDateUTC = c.DateTime(nullable: false),
                        Created_By = c.String(nullable: false, maxLength: 128),
                        Modified_By = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.Id);
            
            // Each line row points at its parent through EntidadId; cascadeDelete means deleting
            // an Entidad also deletes its lines, and the index backs lookups of lines by parent.
            CreateTable(
                "dbo.EntidadLineas",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        EntidadId = c.Int(nullable: false),
                        Reference = c.String(nullable: false, maxLength: 255, unicode: false),
                        NoParti = c.String(unicode: false),
                        MontantAPaye = c.Decimal(nullable: false, precision: 18, scale: 2),
                        DateApprovals = c.DateTime(nullable: false),
                        CodeApprovals = c.String(unicode: false),
                        UpdatedDateUTC = c.DateTime(nullable: false),
                        CreatedDateUTC = c.DateTime(nullable: false),
                        DeletedDateUTC = c.DateTime(nullable: false),
                        Created_By = c.String(nullable: false, maxLength: 128),
                        Modified_By = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Entidads", t => t.EntidadId, cascadeDelete: true)
                .Index(t => t.EntidadId);
            
            // No maxLength and no nullable flag, so CustomField is an unbounded string that
            // existing users get as NULL.
            AddColumn("dbo.AspNetUsers", "CustomField", c => c.String());
            // Discriminator is NOT NULL, so users that already exist get ApplicationUser, the type
            // that queries for users look for.
            AddColumn("dbo.AspNetUsers", "Discriminator", c => c.String(nullable: false, maxLength: 128, defaultValue: "ApplicationUser"));
        }
        
        public override void Down()
        {
            // The foreign key goes first, because Entidads cannot be dropped while EntidadLineas
            // still references it.
            DropForeignKey("dbo.EntidadLineas", "EntidadId", "dbo.Entidads");
            DropIndex("dbo.EntidadLineas", new[] { "EntidadId" });
            DropColumn("dbo.AspNetUsers", "Discriminator");
            DropColumn("dbo.AspNetUsers", "CustomField");
            // The child table is dropped before its parent for the same reason.
            DropTable("dbo.EntidadLineas");
            DropTable("dbo.Entidads");
        }
    }
}
