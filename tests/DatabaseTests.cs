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
        public FreshDatabases()
        {
            Utf8mb3Alias.Register();
            foreach (DbContext context in new DbContext[] { new InvoiceContext(), new PersonContext(), new ItemContext(), new UsersContext() })
                using (context)
                    context.Database.Delete();
        }
    }

    public class DatabaseTests : IClassFixture<FreshDatabases>
    {
        [Fact]
        public void InvoiceDatabaseIsCreatedAndMigratedDownAndUpThroughTheMigrations()
        {
            using (InvoiceContext context = new InvoiceContext())
            {
                context.Database.Delete();
                context.Database.Initialize(force: true);
            }
            Configuration configuration = new Configuration();
            DbMigrator migrator = new DbMigrator(configuration);
            Assert.False(configuration.AutomaticMigrationsEnabled);
            Assert.Equal(new[] { "201305191200000_InitialCreate", "201305192150157_invoices" },
                migrator.GetDatabaseMigrations().OrderBy(migration => migration));
            int id;
            using (InvoiceContext context = new InvoiceContext())
            {
                Assert.Empty(context.Invoice);
                Invoice invoice = context.Invoice.Add(new Invoice { Item1 = 7, Created = DateTime.Today, DueDate = DateTime.Today });
                context.SaveChanges();
                id = invoice.ID;
            }

            migrator.Update("201305191200000_InitialCreate");
            Assert.Equal(new[] { "201305191200000_InitialCreate" }, migrator.GetDatabaseMigrations());
            migrator.Update();

            using (InvoiceContext context = new InvoiceContext())
            {
                Invoice invoice = context.Invoice.Find(id);
                Assert.Equal(0, invoice.Item1);
                Assert.Equal("Neuvedeno", Invoice.getItem(invoice.Item1));
            }
        }

        [Fact]
        public void InvoiceIsStoredAndReadBackWithAllItsFields()
        {
            Invoice stored = new Invoice
            {
                Type = TypeInv.prijata, SubscriberID = 1, SupplierID = 2,
                Item1 = 1, Item2 = 2, Item3 = 3, Item4 = 4, Item5 = 5,
                Created = new DateTime(2013, 5, 20), DueDate = new DateTime(2013, 6, 3), Paid = true
            };
            using (InvoiceContext context = new InvoiceContext())
            {
                context.Invoice.Add(stored);
                context.SaveChanges();
            }
            using (InvoiceContext context = new InvoiceContext())
            {
                Invoice read = context.Invoice.Find(stored.ID);
                Assert.Equal(new object[] { TypeInv.prijata, 1, 2, 1, 2, 3, 4, 5, stored.Created, stored.DueDate, true },
                    new object[] { read.Type, read.SubscriberID, read.SupplierID, read.Item1, read.Item2, read.Item3,
                        read.Item4, read.Item5, read.Created, read.DueDate, read.Paid });
                Assert.Equal("Přijatá", read.TypeString);
                Assert.Equal("ANO", read.PaidString);
            }
            Assert.Equal("Vydaná", new Invoice().TypeString);
            Assert.Equal("NE", new Invoice().PaidString);
        }

        [Fact]
        public void InvoiceShowsStoredPersonsAndItemsAndNeuvedenoForZeroOrUnknownIDs()
        {
            Person person = new Person { Name = "Jan", Surname = "Novák" };
            using (PersonContext context = new PersonContext())
            {
                context.Persons.Add(person);
                context.SaveChanges();
            }
            Item item = new Item { Description = "Židle" };
            using (ItemContext context = new ItemContext())
            {
                context.Items.Add(item);
                context.SaveChanges();
            }

            Assert.Equal("Jan Novák", Invoice.getPerson(person.ID));
            Assert.Equal("Neuvedeno", Invoice.getPerson(0));
            Assert.Equal("Neuvedeno", Invoice.getPerson(int.MaxValue));
            Assert.Equal("Židle", Invoice.getItem(item.ID));
            Assert.Equal("Neuvedeno", Invoice.getItem(0));
            Assert.Equal("Neuvedeno", Invoice.getItem(int.MaxValue));
        }

        [Fact]
        public void PersonsAreStoredAndListedByCompleteNameWithNoEmptyEntry()
        {
            Person person = new Person { Name = "Eva", Surname = "Svobodová", BankAccount = "123/0100", TaxId = "CZ1", Street = "Dlouhá", Nr = 12, PostCode = 11000 };
            Assert.Equal("Eva Svobodová", person.CompleteName);
            Assert.Equal("Eva Svobodová", person.ToString());
            using (PersonContext context = new PersonContext())
            {
                context.Persons.Add(person);
                context.Persons.Add(new Person { Name = "Jan", Surname = "Novák" });
                context.SaveChanges();
            }
            using (PersonContext context = new PersonContext())
            {
                Person read = context.Persons.Find(person.ID);
                Assert.Equal(new object[] { "123/0100", "CZ1", "Dlouhá", 12, 11000 },
                    new object[] { read.BankAccount, read.TaxId, read.Street, read.Nr, read.PostCode });
                Assert.Equal(context.Persons.ToList().Select(p => p.ID + " " + p.CompleteName),
                    Person.createList().Select(o => o.Value + " " + o.Text));
            }
        }

        [Fact]
        public void ItemsAreStoredWithTheirPriceAndListedAfterAnEmptyOption()
        {
            Item item = new Item { Description = "Stůl", PricePerQ = 50, Quantity = 3 };
            Assert.Equal(150, item.Price);
            using (ItemContext context = new ItemContext())
            {
                context.Items.Add(item);
                context.SaveChanges();
            }
            using (ItemContext context = new ItemContext())
            {
                Assert.Equal(150, context.Items.Find(item.ID).Price);
                Assert.Equal(new[] { " " }.Concat(context.Items.ToList().Select(i => i.ID + " " + i.Description)),
                    Item.createList().Select(o => o.Value + " " + o.Text));
            }
        }

        [Fact]
        public void UserProfilesAreStoredInTableUserProfileOfDefaultConnectionWithGeneratedIDs()
        {
            using (UsersContext context = new UsersContext())
            {
                UserProfile first = context.UserProfiles.Add(new UserProfile { UserName = "jan" });
                UserProfile second = context.UserProfiles.Add(new UserProfile { UserName = "eva" });
                context.SaveChanges();
                Assert.NotEqual(0, first.UserId);
                Assert.NotEqual(first.UserId, second.UserId);
                Assert.Equal("eva", context.Database.SqlQuery<string>(
                    "SELECT UserName FROM UserProfile WHERE UserId = {0}", second.UserId).Single());
            }
            Assert.True(Database.Exists("DefaultConnection"));
        }
    }
}
