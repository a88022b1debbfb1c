/*
 * Defines a catalog item with a unit price and quantity, its context, and a helper that builds a
 * dropdown SelectList of stored items. The list uses ID as the value and Description as the label,
 * with a null placed first.
 */
using System.Collections.Generic;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Web.Mvc;

namespace InvoiceManagerWeb.Models
{
    public class Item
    {
        private int pricePerQ;
        [Display(Name = "ID")]
        public int ID { get; set; }
        [Display(Name = "Název/popis")]
        public string Description { get; set; }
        [Display(Name = "Množství")]
        public int Quantity { get; set; }
        [Display(Name = "Cena za jednotku")]
        public int PricePerQ { 
            get {
                return pricePerQ;
            }
            set {
                pricePerQ = value;
            }
        }
        /// <summary>
        /// Read-only, so Entity Framework does not map it; computed from Quantity and PricePerQ
        /// whenever it is read.
        /// </summary>
        [Display(Name = "Cena celkem")]
        public int Price {
            get {
                // For example, Quantity 3 at PricePerQ 250 yields 750.
                return pricePerQ * Quantity;
            }
        }

        public static SelectList createList()
        {
            List<Item> l = new List<Item>();
            // Added before the stored items, so it occupies the first position of the list.
            l.Add(null);
            using (ItemContext c = new ItemContext())
                l.AddRange(c.Items);
            return new SelectList(l, "ID", "Description");
        }
    }

    public class ItemContext : DbContext
    {
        public DbSet<Item> Items { get; set; }
    }
}
