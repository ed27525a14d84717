// Stand-in for Microsoft.AspNet.Identity.EntityFramework (not served here): only the members this project calls.
using System;
using System.Data.Entity;

namespace Microsoft.AspNet.Identity.EntityFramework
{
    public class IdentityRole
    {
        public string Id { get; set; } = Guid.NewGuid().ToString();

        public string Name { get; set; }
    }

    public class IdentityDbContext : DbContext
    {
        public IdentityDbContext(string nameOrConnectionString) : base(nameOrConnectionString)
        {
        }

        public virtual IDbSet<IdentityRole> Roles { get; set; }

        /// <summary>
        /// Maps only the roles table, while the library's context also maps the users, claims,
        /// logins and user-role tables.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<IdentityRole>().ToTable("AspNetRoles");
        }
    }
}
