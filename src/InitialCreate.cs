/*
 * Initial migration: Up creates AspNetRoles, with a required string key and a name column, and
 * AspNetUsers, holding only its string key.
 */
namespace Persistance.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.AspNetRoles",
                c => new
                    {
                        Id = c.String(nullable: false, maxLength: 128),
                        Name = c.String(maxLength: 2147483647),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.AspNetUsers",
                c => new
                    {
                        Id = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.Id);
        }
        
        /// <summary>
        /// Down reverses Up by dropping both tables, so the database returns to its state before
        /// this migration.
        /// </summary>
        public override void Down()
        {
            DropTable("dbo.AspNetUsers");
            DropTable("dbo.AspNetRoles");
        }
    }
}
