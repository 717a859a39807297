/*
 * Pairs a read-write cell's address with a Point from LorlaTra.Models.
 */
using LorlaTra.Models;
using System.Runtime.InteropServices;

namespace PowerExcel.Model
{
    [ComVisible(true)]
    public interface IReadWriteCell
    {
        string CellAddress { get; set; }
        Point Point { get; set; }
    }
}
