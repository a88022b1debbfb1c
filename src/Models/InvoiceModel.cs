/*
 * Holds the invoice entity, its context and its type enum, plus static helpers that turn stored
 * values into display text. Invoices refer to parties and items only by integer IDs. getPerson and
 * getItem each open a short-lived PersonContext or ItemContext to fetch the name or description,
 * and return a placeholder for ID 0 or a missing row.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Web.UI.WebControls;
using System.Data.Entity;

namespace InvoiceManagerWeb.Models
{
    public class Invoice
    {
        [Display(Name = "ID")]
        public int ID { get; set; }
        [Display(Name = "Typ")]
        public TypeInv Type { get; set; }
        /// <summary>
        /// This is a Person ID in PersonContext, and getPerson treats 0 as none.
        /// </summary>
        [Display(Name = "Odběratel")]
        public int SubscriberID { get; set; }
        [Display(Name = "Dodavatel")]
        public int SupplierID { get; set; }
        [Display(Name = "Položka 1")]
        public int Item1 { get; set; }
        [Display(Name = "Položka 2")]
        public int Item2 { get; set; }
        [Display(Name = "Položka 3")]
        public int Item3 { get; set; }
        [Display(Name = "Položka 4")]
        public int Item4 { get; set; }
        [Display(Name = "Položka 5")]
        public int Item5 { get; set; }
        [Display(Name="Datum vytvoření")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime Created { get; set; }
        [Display(Name = "Datum splatnosti")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime DueDate { get; set; }
        [Display(Name = "Zaplacená")]
        [DefaultValue(false)]
        public bool Paid { get; set; }

        /// <summary>
        /// Display text for Paid; it has only a getter, so it is not stored as a column.
        /// </summary>
        public string PaidString
        {
            get
            {
                if (Paid)
                    return "ANO";
                else
                    return "NE";
            }
        }
        public string TypeString
        {
            get
            {
                // Any value other than vydana, including an out-of-range number cast to TypeInv,
                // takes the else branch.
                if (Type == TypeInv.vydana)
                    return "Vydaná";
                else
                    return "Přijatá";
            }
        }

        public static string getPerson(int ID)
        {
            if (ID == 0)
                return "Neuvedeno";
            Person p;
            using (PersonContext c = new PersonContext())
                p = c.Persons.Find(ID);
            if (p == null)
                return "Neuvedeno";
            return p.CompleteName;
        }
        public static string getItem(int ID)
        {
            if (ID == 0)
                return "Neuvedeno";
            Item i;
            using (ItemContext c = new ItemContext())
                i = c.Items.Find(ID);
            if (i == null)
                return "Neuvedeno";
            return i.Description;
        }
    }
    
    public class InvoiceContext : DbContext
    {
        /// <summary>
        /// The constructor passes no argument, so Entity Framework chooses the connection by
        /// convention from the context's name.
        /// </summary>
        public DbSet<Invoice> Invoice { get; set; }
    }

    public enum TypeInv
    {
        vydana = 0,
        prijata = 1
    }
}
