/*
 * Migration that adds five integer item columns to the Invoices table and removes them again on
 * rollback.
 */
namespace InvoiceManagerWeb.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class invoices : DbMigration
    {
        public override void Up()
        {
            // These columns match the Item1 to Item5 int properties of Invoice, and they are
            // non-nullable because an int cannot hold null.
            AddColumn("dbo.Invoices", "Item1", c => c.Int(nullable: false));
            AddColumn("dbo.Invoices", "Item2", c => c.Int(nullable: false));
            AddColumn("dbo.Invoices", "Item3", c => c.Int(nullable: false));
            AddColumn("dbo.Invoices", "Item4", c => c.Int(nullable: false));
            AddColumn("dbo.Invoices", "Item5", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            // Drops the columns in the reverse order of Up, which restores the prior schema.
            DropColumn("dbo.Invoices", "Item5");
            DropColumn("dbo.Invoices", "Item4");
            DropColumn("dbo.Invoices", "Item3");
            DropColumn("dbo.Invoices", "Item2");
            DropColumn("dbo.Invoices", "Item1");
        }
    }
}
