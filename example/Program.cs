/*
 * Seeds two persons, two items and one invoice that refers to them, then reads the invoice back
 * and prints it with its persons, items and dates, and lists the person and item options. Persons
 * and items are saved first, because the invoice stores only their generated IDs.
 */
using System;
using System.Web.Mvc;
using InvoiceManagerWeb.Models;

namespace InvoiceManagerWeb.Example
{
    /// <summary>
    /// Does the host application's part: stores persons, items and an invoice, then shows them as a page would.
    /// </summary>
    class Program
    {
        static void Main()
        {
            Stubs.Utf8mb3Alias.Register();
            Person subscriber = new Person { Name = "Jan", Surname = "Novák" };
            Person supplier = new Person { Name = "Eva", Surname = "Svobodová" };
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
            // The IDs exist only after the SaveChanges calls above. Item3 to Item5 stay 0.
            Invoice stored = new Invoice { SubscriberID = subscriber.ID, SupplierID = supplier.ID,
                Item1 = desk.ID, Item2 = chair.ID, Created = new DateTime(2013, 5, 20), DueDate = new DateTime(2013, 6, 3) };
            using (InvoiceContext invoices = new InvoiceContext())
            {
                invoices.Invoice.Add(stored);
                invoices.SaveChanges();
            }
            // A fresh context, so Find reads the invoice from the database rather than from an
            // object already tracked.
            using (InvoiceContext invoices = new InvoiceContext())
            {
                Invoice invoice = invoices.Invoice.Find(stored.ID);
                Console.WriteLine("Faktura {0}: {1}, zaplacená: {2}", invoice.ID, invoice.TypeString, invoice.PaidString);
                Console.WriteLine("Odběratel: {0}, dodavatel: {1}", Invoice.getPerson(invoice.SubscriberID), Invoice.getPerson(invoice.SupplierID));
                // Unset slots are 0, which getItem shows as "Neuvedeno", so all five slots print a
                // line.
                foreach (int item in new[] { invoice.Item1, invoice.Item2, invoice.Item3, invoice.Item4, invoice.Item5 })
                    Console.WriteLine("Položka: " + Invoice.getItem(item));
                Console.WriteLine("Vytvořena: {0:yyyy-MM-dd}, splatná: {1:yyyy-MM-dd}", invoice.Created, invoice.DueDate);
            }
            // The item list starts with an empty option, so its first line shows an empty value
            // and empty text.
            foreach (SelectList list in new[] { Person.createList(), Item.createList() })
                foreach (SelectListItem option in list)
                    Console.WriteLine("[{0}] {1}", option.Value, option.Text);
        }
    }
}
