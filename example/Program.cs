using System;
using System.Web.Mvc;
using InvoiceManagerWeb.Models;

namespace InvoiceManagerWeb.Example
{
    /// <summary>
    /// Does the host application's part: stores persons, items and an invoice, then shows them as a
    /// page would.
    /// </summary>
    class Program
    {
        static void Main()
        {
            Stubs.Utf8mb3Alias.Register();

            Person subscriber = new Person { Name = "Jan", Surname = "Novák", Street = "Dlouhá", Nr = 12, PostCode = 11000 };
            Person supplier = new Person { Name = "Eva", Surname = "Svobodová", TaxId = "CZ12345678" };
            using (PersonContext persons = new PersonContext())
            {
                persons.Persons.Add(subscriber);
                persons.Persons.Add(supplier);
                persons.SaveChanges();
            }

            Item desk = new Item { Description = "Psací stůl", Quantity = 2, PricePerQ = 3500 };
            Item chair = new Item { Description = "Židle", Quantity = 4, PricePerQ = 900 };
            using (ItemContext items = new ItemContext())
            {
                items.Items.Add(desk);
                items.Items.Add(chair);
                items.SaveChanges();
            }

            int id;
            using (InvoiceContext invoices = new InvoiceContext())
            {
                Invoice stored = invoices.Invoice.Add(new Invoice
                {
                    Type = TypeInv.vydana,
                    SubscriberID = subscriber.ID,
                    SupplierID = supplier.ID,
                    Item1 = desk.ID,
                    Item2 = chair.ID,
                    Created = new DateTime(2013, 5, 20),
                    DueDate = new DateTime(2013, 6, 3)
                });
                invoices.SaveChanges();
                id = stored.ID;
            }

            using (InvoiceContext invoices = new InvoiceContext())
            {
                Invoice invoice = invoices.Invoice.Find(id);
                Console.WriteLine("Faktura {0}: {1}, zaplacená: {2}", invoice.ID, invoice.TypeString, invoice.PaidString);
                Console.WriteLine("Odběratel: " + Invoice.getPerson(invoice.SubscriberID));
                Console.WriteLine("Dodavatel: " + Invoice.getPerson(invoice.SupplierID));
                foreach (int item in new[] { invoice.Item1, invoice.Item2, invoice.Item3, invoice.Item4, invoice.Item5 })
                    Console.WriteLine("Položka: " + Invoice.getItem(item));
                Console.WriteLine("Vytvořena: {0:yyyy-MM-dd}, splatná: {1:yyyy-MM-dd}", invoice.Created, invoice.DueDate);
            }
            Print("Osoby", Person.createList());
            Print("Položky", Item.createList());
        }

        static void Print(string title, SelectList list)
        {
            Console.WriteLine(title + ":");
            foreach (SelectListItem option in list)
                Console.WriteLine("  [{0}] {1}", option.Value, option.Text);
        }
    }
}
