/*
 * Describes where one table sits: its type, function and start cell addresses, current and
 * previous range addresses, the addresses of its database, cube and dimension headers, its
 * parameters and a rendered flag.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PowerExcel.Model
{
    [ComVisible(true)]
    public interface ITableAddressCache
    {
        TABLETYPE TableType { get; set; }

        string FunctionAddress { get; set; }
        string StartCellAddress { get; set; }

        string TableRangeAddress { get; set; }
        string OldTableRangeAddress { get; set; }
        string DatabaseAddress { get; set; }
        string CubeAddress { get; set; }
        List<string> DimensionHeaderAddresses { get; set; }

        TableParameters Parameters { get; set; }
        bool Rendered { get; set; }
    }
}
