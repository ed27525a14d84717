/*
 * Identity database context that opens the connection string named DefaultConnection.
 */
using Microsoft.AspNet.Identity.EntityFramework;

namespace Persistance
{
    public class ApplicationDbContext : IdentityDbContext
    {
        public ApplicationDbContext() : base("DefaultConnection")
        {
        }
    }
}
