/*
 * Tests run against real databases that a class fixture deletes once beforehand. Each entity is
 * saved through its own context by a shared helper, then read back or listed, and checked against
 * its Czech display texts. One test deletes and initializes the invoice database, then rolls its
 * migrations back to the first and forward again.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using InvoiceManagerWeb.Migrations;
using InvoiceManagerWeb.Models;
using InvoiceManagerWeb.Stubs;
using Xunit;

namespace InvoiceManagerWeb.Tests
{
    /// <summary>
    /// Begins the run from fresh databases, one for each connection string in App.config.
    /// </summary>
    public class FreshDatabases
    {
        /// <summary>
        /// xUnit creates this fixture before the DatabaseTests tests run, so each run starts
        /// without leftover rows.
        /// </summary>
        public FreshDatabases()
        {
            // Called before any context is created, as the example program does too.
            Utf8mb3Alias.Register();
            // Each context is disposed right after its database is deleted. A database that does
            // not exist yet is not an error here.
            foreach (DbContext context in new DbContext[] { new InvoiceContext(), new PersonContext(), new ItemContext(), new UsersContext() })
                using (context)
                    context.Database.Delete();
        }
    }

    public class DatabaseTests : IClassFixture<FreshDatabases>
    {
        /// <summary>
        /// Saves one entity in a short-lived context of its own and returns the same object. EF
        /// writes the generated identity key back into it, so callers can read the ID.
        /// </summary>
        static T Stored<T, TContext>(T entity) where T : class where TContext : DbContext, new()
        {
            using (TContext context = new TContext())
            {
                context.Set<T>().Add(entity);
                context.SaveChanges();
            }
            return entity;
        }

        [Fact]
        public void InvoiceDatabaseIsCreatedAndMigratedDownAndUpThroughTheMigrations()
        {
            using (InvoiceContext context = new InvoiceContext())
            {
                context.Database.Delete();
                // Once forced initialization is done, the test expects both migrations to be
                // recorded as applied, so initialization must run the database through them.
                context.Database.Initialize(force: true);
                Assert.Empty(context.Invoice);
            }
            Configuration configuration = new Configuration();
            DbMigrator migrator = new DbMigrator(configuration);
            Assert.False(configuration.AutomaticMigrationsEnabled);
            // The expected list puts the newer invoices migration before InitialCreate.
            Assert.Equal(new[] { "201305192150157_invoices", "201305191200000_InitialCreate" }, migrator.GetDatabaseMigrations());
            // Item1 = 7 is a marker that lets the test see whether the line-item data survives the
            // rollback.
            Invoice invoice = Stored<Invoice, InvoiceContext>(new Invoice { Item1 = 7, Created = DateTime.Today, DueDate = DateTime.Today });

            // Rolling back to InitialCreate runs the invoices migration's Down, which removes the
            // line-item columns.
            migrator.Update("201305191200000_InitialCreate");
            Assert.Equal(new[] { "201305191200000_InitialCreate" }, migrator.GetDatabaseMigrations());
            // With no target, Update reapplies every pending migration, so the item columns come
            // back.
            migrator.Update();

            using (InvoiceContext context = new InvoiceContext())
            {
                int item = context.Invoice.Find(invoice.ID).Item1;
                // The marker 7 is gone: Item1 reads back as 0, which getItem shows as "Neuvedeno".
                Assert.Equal(new object[] { 0, "Neuvedeno" }, new object[] { item, Invoice.getItem(item) });
            }
        }

        [Fact]
        public void InvoiceIsStoredAndReadBackAndShowsItsPersonsAndItems()
        {
            Person person = Stored<Person, PersonContext>(new Person { Name = "Jan", Surname = "Novák" });
            Item item = Stored<Item, ItemContext>(new Item { Description = "Židle" });
            // SupplierID and Item2 to Item5 point at IDs that may not exist. The invoice stores
            // them as plain numbers without checking them.
            Invoice stored = Stored<Invoice, InvoiceContext>(new Invoice
            {
                Type = TypeInv.prijata, SubscriberID = person.ID, SupplierID = 2, Item1 = item.ID, Item2 = 2,
                Item3 = 3, Item4 = 4, Item5 = 5, Created = new DateTime(2013, 5, 20), DueDate = new DateTime(2013, 6, 3), Paid = true
            });
            using (InvoiceContext context = new InvoiceContext())
            {
                Invoice read = context.Invoice.Find(stored.ID);
                // The TypeString and PaidString expected for prijata with Paid = true are
                // "Přijatá" and "ANO".
                Assert.Equal(new object[] { TypeInv.prijata, person.ID, 2, item.ID, 2, 3, 4, 5, stored.Created, stored.DueDate, "Přijatá", "ANO" },
                    new object[] { read.Type, read.SubscriberID, read.SupplierID, read.Item1, read.Item2, read.Item3,
                        read.Item4, read.Item5, read.Created, read.DueDate, read.TypeString, read.PaidString });
            }
            // A new Invoice with default Type and Paid shows "Vydaná" and "NE".
            Assert.Equal(new[] { "Vydaná", "NE" }, new[] { new Invoice().TypeString, new Invoice().PaidString });
            // IDs 0 and int.MaxValue match no stored row, and both lookups fall back to
            // "Neuvedeno".
            Assert.Equal(new[] { "Jan Novák", "Neuvedeno", "Neuvedeno", "Židle", "Neuvedeno", "Neuvedeno" }, new[] {
                Invoice.getPerson(person.ID), Invoice.getPerson(0), Invoice.getPerson(int.MaxValue),
                Invoice.getItem(item.ID), Invoice.getItem(0), Invoice.getItem(int.MaxValue) });
        }

        [Fact]
        public void PersonsAreListedByCompleteNameWithNoEmptyEntry()
        {
            Person person = Stored<Person, PersonContext>(new Person { Name = "Eva", Surname = "Svobodová" });
            // ToString joins name and surname with one space.
            Assert.Equal("Eva Svobodová", person.ToString());
            using (PersonContext context = new PersonContext())
                Assert.Equal(context.Persons.ToList().Select(p => p.ID + " " + p.CompleteName),
                    Person.createList().Select(o => o.Value + " " + o.Text));
        }

        [Fact]
        public void ItemsKeepTheirPriceAndAreListedAfterAnEmptyOption()
        {
            Item item = Stored<Item, ItemContext>(new Item { Description = "Stůl", PricePerQ = 50, Quantity = 3 });
            // Price is PricePerQ times Quantity: 50 × 3 = 150, on the new object and again after
            // reading it back.
            Assert.Equal(150, item.Price);
            using (ItemContext context = new ItemContext())
            {
                Assert.Equal(150, context.Items.Find(item.ID).Price);
                // The first option's value and text, joined by a space, give " ", so both are
                // empty. One option per stored item follows.
                Assert.Equal(new[] { " " }.Concat(context.Items.ToList().Select(i => i.ID + " " + i.Description)),
                    Item.createList().Select(o => o.Value + " " + o.Text));
            }
        }

        [Fact]
        public void UserProfilesGetTheirIDsFromTableUserProfileOfDefaultConnection()
        {
            UserProfile first = Stored<UserProfile, UsersContext>(new UserProfile { UserName = "jan" });
            UserProfile second = Stored<UserProfile, UsersContext>(new UserProfile { UserName = "eva" });
            // The database assigns UserId, so it is set after saving and differs between the two
            // profiles.
            Assert.NotEqual(0, first.UserId);
            Assert.NotEqual(first.UserId, second.UserId);
            using (UsersContext context = new UsersContext())
                Assert.Equal("eva", context.Database.SqlQuery<string>("SELECT UserName FROM UserProfile WHERE UserId = {0}", second.UserId).Single());
            // The users database is the one named by the DefaultConnection connection string.
            Assert.True(Database.Exists("DefaultConnection"));
        }
    }
}
