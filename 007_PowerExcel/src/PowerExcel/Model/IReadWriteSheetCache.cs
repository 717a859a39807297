/*
 * Holds a database and cube name with a flag recording whether calculation has happened.
 */
using System.Runtime.InteropServices;

namespace PowerExcel.Model
{
    [ComVisible(true)]
    public interface IReadWriteSheetCache
    {
        string Database { get; set; }
        string Cube { get; set; }
        bool Calculated { get; set; }
    }
}
