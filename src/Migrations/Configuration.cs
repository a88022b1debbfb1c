/*
 * Configures Entity Framework migrations for the invoice database context.
 */
namespace InvoiceManagerWeb.Migrations {
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    using InvoiceManagerWeb.Models;

    internal sealed class Configuration : DbMigrationsConfiguration<InvoiceManagerWeb.Models.InvoiceContext>
    {
        public Configuration()
        {
            // Model changes then need explicit migration classes, such as invoices, before the
            // schema is updated.
            AutomaticMigrationsEnabled = false;
        }

        protected override void Seed(InvoiceManagerWeb.Models.InvoiceContext context)
        {
            
        }
    }
}
