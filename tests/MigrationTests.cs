/*
 * xUnit tests run the migrations with DbMigrator against a fresh SQLite file and read the schema
 * and rows back with raw SQL. One test applies InitialCreate, inserts a user, updates to the
 * latest migration twice, and checks the roles, the discriminator, the column types, a cascading
 * foreign key and an index. The other test updates fully, reverts to InitialCreate, and checks
 * that only its tables and history row remain.
 */
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.SQLite;
using System.IO;
using Persistance.Migrations;
using Xunit;

public class MigrationTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own temp database file,
    /// with foreign keys enforced.
    /// </summary>
    private readonly string connection = "Data Source=" + Path.GetTempFileName() + ";Foreign Keys=True";

    /// <summary>
    /// A null target updates to the latest migration. A migration name moves the database up or
    /// down to that migration.
    /// </summary>
    private void Update(string target = null)
    {
        new DbMigrator(new Configuration { TargetDatabase = new DbConnectionInfo(connection, "System.Data.SQLite") }).Update(target);
    }

    private List<string> Query(string sql, object value = null)
    {
        using (var db = new SQLiteConnection(connection).OpenAndReturn())
        using (var command = new SQLiteCommand(sql, db))
        {
            command.Parameters.AddWithValue("@v", value);
            var rows = new List<string>();
            using (var reader = command.ExecuteReader())
                while (reader.Read())
                    rows.Add(reader[0].ToString());
            return rows;
        }
    }

    [Fact]
    public void UpdateKeepsUsersAndSeedsEachRoleOnce()
    {
        Update("InitialCreate");
        Query("INSERT INTO AspNetUsers (Id) VALUES (@v)", "user");
        Update();
        // Concatenating Id with Name means that a second Update which re-created the roles with
        // new ids would fail the next comparison.
        var roles = Query("SELECT Id || Name FROM AspNetRoles");
        Update();
        Assert.Equal(roles, Query("SELECT Id || Name FROM AspNetRoles"));
        Assert.Equal(new[] { "Cliente", "Designador", "Recepcionista", "Responsable", "Secretario", "Tecnico" },
            Query("SELECT Name FROM AspNetRoles ORDER BY Name"));
        Assert.Equal(new[] { "ApplicationUser" }, Query("SELECT Discriminator FROM AspNetUsers"));
        Assert.Equal(new[] { "nvarchar" }, Query("SELECT DISTINCT p.type FROM sqlite_master m, pragma_table_info(m.name) p WHERE p.name LIKE '%By'"));
        Assert.Equal(new[] { "Entidads CASCADE" }, Query("SELECT \"table\" || ' ' || on_delete FROM pragma_foreign_key_list(@v)", "EntidadLineas"));
        Assert.Contains("IX_EntidadId", Query("SELECT name FROM sqlite_master"));
    }

    [Fact]
    public void RevertDropsEntidadTablesAndColumns()
    {
        Update();
        Update("InitialCreate");
        Assert.Equal(new[] { "AspNetRoles", "AspNetUsers", "__MigrationHistory" }, Query("SELECT name FROM sqlite_master WHERE name NOT LIKE 'sqlite%'"));
        Assert.Equal(new[] { "Id" }, Query("SELECT name FROM pragma_table_info(@v)", "AspNetUsers"));
        Assert.Equal(new[] { "202507211150000_InitialCreate" }, Query("SELECT MigrationId FROM __MigrationHistory"));
    }
}
