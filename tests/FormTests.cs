/*
 * Runs ASP.NET MVC's model validation and metadata providers on the account and invoice models,
 * outside any request. The Errors helper collects the validation messages for a whole object. The
 * Field helper reads one property's metadata, and the tests compare those messages, labels and
 * formats with the expected Czech texts.
 */
using System.Linq;
using System.Web.Mvc;
using InvoiceManagerWeb.Models;
using Xunit;

namespace InvoiceManagerWeb.Tests
{
    public class FormTests
    {
        static string[] Errors(object model)
        {
            // The metadata is built for the runtime type, so the attributes of the concrete model
            // class apply.
            ModelMetadata metadata = ModelMetadataProviders.Current.GetMetadataForType(() => model, model.GetType());
            // An empty ControllerContext is enough for attribute validation. Validate(null) checks
            // the model without any container object.
            return ModelValidator.GetModelValidator(metadata, new ControllerContext())
                .Validate(null).Select(result => result.Message).ToArray();
        }

        static ModelMetadata Field<T>(string name)
        {
            // No instance is given, so only what attributes declare, such as the label and format
            // strings, is available.
            return ModelMetadataProviders.Current.GetMetadataForProperty(null, typeof(T), name);
        }

        [Fact]
        public void AccountFormsRequireTheirFieldsAndValidPasswords()
        {
            Assert.Empty(Errors(new RegisterModel { UserName = "jan", Password = "heslo1", ConfirmPassword = "heslo1" }));
            // A five-character password gives exactly one message, the minimum-length one.
            Assert.Equal(new[] { "Heslo musí být 6 znaků dluohé." }, Errors(new RegisterModel { UserName = "jan", Password = "krátk", ConfirmPassword = "krátk" }));
            // 101 characters also fail with a single message, so 100 is the upper bound.
            Assert.Single(Errors(new RegisterModel { UserName = "jan", Password = new string('x', 101), ConfirmPassword = new string('x', 101) }));
            // ConfirmPassword is null and differs from NewPassword. OldPassword "x" adds no error
            // of its own.
            Assert.Equal(new[] { "Hesla se neshodují!" }, Errors(new LocalPasswordModel { OldPassword = "x", NewPassword = "heslo1" }));
            // Each empty form yields this many messages, in order: 2, 2, 2 and 1.
            Assert.Equal(new[] { 2, 2, 2, 1 }, new object[] { new RegisterModel(), new LoginModel(), new LocalPasswordModel(),
                new RegisterExternalLoginModel() }.Select(model => Errors(model).Length));
        }

        [Fact]
        public void FormFieldsHaveCzechLabelsAndInvoiceDatesTheirFormat()
        {
            Assert.Equal(new[] { "Položka 1", "Položka 2", "Položka 3", "Položka 4", "Položka 5", "Cena celkem", "Přijmení" },
                Enumerable.Range(1, 5).Select(i => Field<Invoice>("Item" + i)).Concat(new[] { Field<Item>("Price"), Field<Person>("Surname") })
                .Select(field => field.DisplayName));
            // Created uses this format when edited and DueDate when displayed, so both show the
            // date only, with no time part.
            Assert.Equal(new[] { "{0:yyyy-MM-dd}", "{0:yyyy-MM-dd}" }, new[] { Field<Invoice>("Created").EditFormatString, Field<Invoice>("DueDate").DisplayFormatString });
        }
    }
}
