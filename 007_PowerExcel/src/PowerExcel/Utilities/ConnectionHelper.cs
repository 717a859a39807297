using LorlaTra.Models;
using LorlaTra.Services;

namespace PowerExcel.Utilities
{
    public static class ConnectionHelper
    {
        public static bool connectToDatabase(Connection connection)
        {
            bool isconnected = false;

            if (connection != null
                && null != Globals.ThisAddIn.GetOlationServiceURL(connection.Url).GetDatabase(connection.Customer, connection.Database))
            {
                isconnected = Login.Connect(connection, Globals.ThisAddIn.GetOlationServiceURL(connection.Url), "PowerExcel");
            }

            return isconnected;
        }
    }
}
