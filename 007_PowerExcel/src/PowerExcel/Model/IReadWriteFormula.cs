/*
 * Records a formula at a workbook, worksheet and cell, plus a flag marking the cell as resetting.
 */
using System.Runtime.InteropServices;

namespace PowerExcel.Model
{
    [ComVisible(true)]
    public interface IReadWriteFormula
    {
        string Workbook { get; set; }
        string Worksheet { get; set; }
        string Cell { get; set; }
        string Formula { get; set; }
        bool ResettingCell { get; set; }
    }
}
