namespace Persistance.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class InitialCreate : IMigrationMetadata
    {
        // The model is the same after entidadcreatetable, so both migrations read its Target.
        private readonly ResourceManager Resources = new ResourceManager(typeof(entidadcreatetable));
        
        string IMigrationMetadata.Id
        {
            get { return "202507211150000_InitialCreate"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
