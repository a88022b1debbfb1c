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
            ModelMetadata metadata = ModelMetadataProviders.Current.GetMetadataForType(() => model, model.GetType());
            return ModelValidator.GetModelValidator(metadata, new ControllerContext())
                .Validate(null).Select(result => result.Message).ToArray();
        }

        static ModelMetadata Field<T>(string name)
        {
            return ModelMetadataProviders.Current.GetMetadataForProperty(null, typeof(T), name);
        }

        [Fact]
        public void AccountFormsRequireTheirFieldsAndValidPasswords()
        {
            Assert.Empty(Errors(new RegisterModel { UserName = "jan", Password = "heslo1", ConfirmPassword = "heslo1" }));
            Assert.Equal(2, Errors(new RegisterModel()).Length);
            Assert.Equal(new[] { "Heslo musí být 6 znaků dluohé." },
                Errors(new RegisterModel { UserName = "jan", Password = "krátk", ConfirmPassword = "krátk" }));
            Assert.Single(Errors(new RegisterModel { UserName = "jan", Password = new string('x', 101), ConfirmPassword = new string('x', 101) }));
            Assert.Equal(new[] { "Hesla se neshodují!" },
                Errors(new RegisterModel { UserName = "jan", Password = "heslo1", ConfirmPassword = "heslo2" }));

            Assert.Empty(Errors(new LoginModel { UserName = "jan", Password = "x" }));
            Assert.Equal(2, Errors(new LoginModel()).Length);

            Assert.Empty(Errors(new LocalPasswordModel { OldPassword = "x", NewPassword = "heslo1", ConfirmPassword = "heslo1" }));
            Assert.Equal(new[] { "Nové heslo musí být 6 znaků dluohé." },
                Errors(new LocalPasswordModel { OldPassword = "x", NewPassword = "krátk", ConfirmPassword = "krátk" }));
            Assert.Equal(new[] { "Hesla se neshodují!" },
                Errors(new LocalPasswordModel { OldPassword = "x", NewPassword = "heslo1" }));
            Assert.Equal(2, Errors(new LocalPasswordModel()).Length);

            Assert.Single(Errors(new RegisterExternalLoginModel()));
        }

        [Fact]
        public void FormFieldsHaveCzechLabelsAndInvoiceDatesTheirFormat()
        {
            Assert.Equal(new[] { "Položka 1", "Položka 2", "Položka 3", "Položka 4", "Položka 5" },
                Enumerable.Range(1, 5).Select(i => Field<Invoice>("Item" + i).DisplayName));
            Assert.Equal("Odběratel", Field<Invoice>("SubscriberID").DisplayName);
            Assert.Equal("Cena celkem", Field<Item>("Price").DisplayName);
            Assert.Equal("Přijmení", Field<Person>("Surname").DisplayName);
            foreach (string date in new[] { "Created", "DueDate" })
            {
                Assert.Equal("{0:yyyy-MM-dd}", Field<Invoice>(date).DisplayFormatString);
                Assert.Equal("{0:yyyy-MM-dd}", Field<Invoice>(date).EditFormatString);
            }
        }
    }
}
