using System.Data.Entity.Migrations;
using Microsoft.AspNet.Identity.EntityFramework;
using Utils;

namespace Persistance.Migrations
{
    /// <summary>
    /// Extiende de clase DbMigrationsConfiguration que permite definir lo que tendra la configuracion.
    /// </summary>
    internal sealed class Configuration : DbMigrationsConfiguration<ApplicationDbContext>
    {
        /// <summary>
        /// Constructor que desactiva las migraciones automaticas y fija la clave del contexto.
        /// </summary>
        public Configuration()
        {
            // Model changes therefore need an explicit migration before the database accepts them.
            AutomaticMigrationsEnabled = false;
            // Migration history rows are keyed by this string; changing it makes Entity Framework
            // treat the database as having no applied migrations.
            ContextKey = "WebForms.Models.ApplicationDbContext";            
        }

        /// <summary>
        /// Metodo Seed que crea o actualiza los roles de la aplicacion, identificados por su nombre.
        /// </summary>
        /// <param name="context">Contexto que pasa los valores.</param>
        protected override void Seed(ApplicationDbContext context)
        {
            // AddOrUpdate matches on Name only, so re-running Seed after every migration leaves
            // existing roles in place and inserts just the missing ones; the role names come from
            // the enum's ToString, so renaming an enum member adds a new role instead of renaming
            // the old one.
            context.Roles.AddOrUpdate(r => r.Name, new IdentityRole()
                {
                    Name = ConstantesYEnumeraciones.Roles.Tecnico.ToString()
                }, new IdentityRole()
                {
                    Name = ConstantesYEnumeraciones.Roles.Secretario.ToString()
                }, new IdentityRole()
                {
                    Name = ConstantesYEnumeraciones.Roles.Designador.ToString()
                },new IdentityRole()
                {
                    Name = ConstantesYEnumeraciones.Roles.Recepcionista.ToString()
                }, new IdentityRole()
                {
                    Name = ConstantesYEnumeraciones.Roles.Responsable.ToString()
                }, new IdentityRole()
                {
                    Name = ConstantesYEnumeraciones.Roles.Cliente.ToString()
                }
            );
        }
    }
}
