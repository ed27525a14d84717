// Stand-in for SQL Server: registers SQLite with EF and writes SQLite SQL for this project's migrations.
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.Linq;

namespace Persistance
{
    public class SQLiteConfiguration : DbConfiguration
    {
        internal static readonly DbProviderServices Services =
            (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices));

        public SQLiteConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderServices("System.Data.SQLite", Services);
            SetMigrationSqlGenerator("System.Data.SQLite", () => new SQLiteMigrationSqlGenerator());
        }
    }

    public class SQLiteMigrationSqlGenerator : MigrationSqlGenerator
    {
        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            ProviderManifest = SQLiteConfiguration.Services.GetProviderManifest(providerManifestToken);
            // Foreign keys go only into the CREATE TABLE of that table in the same batch. A
            // foreign key on any other table is dropped, where SQL Server emits ALTER TABLE ADD
            // CONSTRAINT.
            var foreignKeys = migrationOperations.OfType<AddForeignKeyOperation>().ToList();
            return migrationOperations.Except(foreignKeys)
                .SelectMany(o => o is HistoryOperation h ? h.CommandTrees.Select(History) : new[] { Sql(o, foreignKeys) })
                .Select(sql => new MigrationStatement { Sql = sql });
        }

        private string Sql(MigrationOperation operation, List<AddForeignKeyOperation> foreignKeys)
        {
            switch (operation)
            {
                case CreateTableOperation t:
                    return "CREATE TABLE " + Name(t.Name) + " (" + string.Join(", ", t.Columns.Select(Column)
                        .Concat(t.Columns.Any(c => c.IsIdentity) ? new string[0] : new[] { "PRIMARY KEY (" + Names(t.PrimaryKey.Columns) + ")" })
                        .Concat(foreignKeys.Where(f => f.DependentTable == t.Name).Select(f => "FOREIGN KEY (" + Names(f.DependentColumns)
                            + ") REFERENCES " + Name(f.PrincipalTable) + " (" + Names(f.PrincipalColumns) + ")" + (f.CascadeDelete ? " ON DELETE CASCADE" : "")))) + ")";
                case CreateIndexOperation i:
                    return "CREATE INDEX " + Name(i.Name) + " ON " + Name(i.Table) + " (" + Names(i.Columns) + ")";
                case AddColumnOperation a:
                    // As on SQL Server, existing rows get a non-null column's default value, else its CLR default.
                    return "ALTER TABLE " + Name(a.Table) + " ADD COLUMN " + Column(a.Column)
                        + (a.Column.IsNullable == false ? " DEFAULT " + Literal(a.Column.DefaultValue ?? a.Column.ClrDefaultValue) : "");
                case DropForeignKeyOperation _:
                    // Gives an empty statement, where SQL Server drops the constraint, so the key
                    // stays in place.
                    return "";
                case DropIndexOperation i:
                    return "DROP INDEX " + Name(i.Name);
                case DropColumnOperation c:
                    return "ALTER TABLE " + Name(c.Table) + " DROP COLUMN " + Name(c.Name);
                case DropTableOperation t:
                    return "DROP TABLE " + Name(t.Name);
            }
            // Any other operation, such as altering or renaming, throws here, while SQL Server's
            // generator handles them.
            throw new NotSupportedException(operation.GetType().Name);
        }

        private string Column(ColumnModel column)
        {
            return Name(column.Name) + (column.IsIdentity ? " INTEGER PRIMARY KEY AUTOINCREMENT"
                : " " + ProviderManifest.GetStoreType(column.TypeUsage).EdmType.Name) + (column.IsNullable == false ? " NOT NULL" : "");
        }

        // EF runs the history row's SQL as text alone, so its values go in as literals.
        private static string History(DbCommandTree tree)
        {
            using (var command = SQLiteConfiguration.Services.CreateCommandDefinition(tree).CreateCommand())
                return command.Parameters.Cast<SQLiteParameter>().OrderByDescending(p => p.ParameterName.Length)
                    .Aggregate(command.CommandText, (sql, p) => sql.Replace(p.ParameterName, Literal(p.Value)));
        }

        private static string Literal(object value)
        {
            return value is byte[] bytes ? "X'" + Convert.ToHexString(bytes) + "'" : "'" + value.ToString().Replace("'", "''") + "'";
        }

        private static string Name(string name)
        {
            return "[" + name.Substring(name.IndexOf('.') + 1) + "]";
        }

        private static string Names(IEnumerable<string> names)
        {
            return string.Join(", ", names.Select(Name));
        }
    }
}
