// Stand-in shim, not part of the invoice manager: Connector/NET 6.9.5 (MySql.Data) doesn't know the
// charset name utf8mb3 that MariaDB 10.11 reports for nvarchar columns, so this registers it as an
// alias of utf8 in the connector's charset map. Call Register() once before the first connection.
using System.Collections;
using System.Reflection;
using MySql.Data.MySqlClient;

namespace InvoiceManagerWeb.Stubs
{
    public static class Utf8mb3Alias
    {
        public static void Register()
        {
            IDictionary map = (IDictionary)typeof(MySqlConnection).Assembly
                .GetType("MySql.Data.MySqlClient.CharSetMap")
                .GetField("mapping", BindingFlags.Static | BindingFlags.NonPublic)
                .GetValue(null);
            map["utf8mb3"] = map["utf8"];
        }
    }
}
