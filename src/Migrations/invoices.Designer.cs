namespace InvoiceManagerWeb.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class invoices : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(invoices));
        
        string IMigrationMetadata.Id
        {
            get { return "201305192150157_invoices"; }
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
