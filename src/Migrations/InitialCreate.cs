/*
 * Defines the first migration. Up creates dbo.Invoices with an identity key, type, subscriber and
 * supplier IDs, creation and due dates and a paid flag, all non-nullable. Down drops that table.
 */
namespace InvoiceManagerWeb.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate : DbMigration
    {
        /// <summary>
        /// Creates the invoices table without the line-item columns, which the invoices migration adds.
        /// </summary>
        public override void Up()
        {
            CreateTable(
                "dbo.Invoices",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Type = c.Int(nullable: false),
                        SubscriberID = c.Int(nullable: false),
                        SupplierID = c.Int(nullable: false),
                        Created = c.DateTime(nullable: false),
                        DueDate = c.DateTime(nullable: false),
                        Paid = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
        }
        
        public override void Down()
        {
            // Undoes Up, so every stored invoice row is lost with the table.
            DropTable("dbo.Invoices");
        }
    }
}
