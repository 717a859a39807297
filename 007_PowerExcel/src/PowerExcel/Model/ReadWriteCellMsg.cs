/*
 * Exposes a fixed calculating-cell message through a read-only static property.
 */
using LorlaTra.Services;

namespace PowerExcel.Model
{
    public class ReadWriteCellMsg
    {
        public static string CalculatingCell
        {
            get { return "Calculating..."; }
        }
    }
}
