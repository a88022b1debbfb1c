/*
 * Defines the person record that invoices name as subscriber or supplier, its context, and a
 * helper that builds a dropdown list of all persons labelled by full name.
 */
using System.Collections.Generic;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Web.Mvc;

namespace InvoiceManagerWeb.Models
{
    public class Person
    {
        [Key]
        public int ID { get; set; }
        [Display(Name = "Jméno")]
        public string Name { get; set; }
        [Display(Name = "Přijmení")]
        public string Surname { get; set; }
        [Display(Name = "Bankovní účet")]
        public string BankAccount { get; set; }
        [Display(Name = "DIČ")]
        public string TaxId { get; set; }
        [Display(Name = "Ulice")]
        public string Street { get; set; }
        [Display(Name = "Číslo popisné")]
        public int Nr { get; set; }
        [Display(Name = "PSČ")]
        public int PostCode { get; set; }
        
        public string CompleteName {
            get {
                // Joined by one space; concatenation treats null as empty, so a missing Surname
                // leaves a trailing space.
                return Name+" " + Surname;
            }
        }

        public override string ToString()
        {
            // Makes a Person render as its full name when converted to text.
            return CompleteName;
        }
        public static SelectList createList()
        {
            List<Person> l = new List<Person>();
            using (PersonContext c = new PersonContext())
                l.AddRange(c.Persons);
            // Option values are ID and labels are CompleteName; unlike Item.createList, there is
            // no leading null entry.
            return new SelectList(l, "ID", "CompleteName");
        }
    }

    public class PersonContext : DbContext
    {
        public DbSet<Person> Persons { get; set; }
    }
}
