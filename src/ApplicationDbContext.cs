using Microsoft.AspNet.Identity.EntityFramework;

namespace Persistance
{
    /// <summary>
    /// Contexto de la aplicacion sobre la cadena de conexion DefaultConnection.
    /// </summary>
    public class ApplicationDbContext : IdentityDbContext
    {
        public ApplicationDbContext() : base("DefaultConnection")
        {
        }
    }
}
