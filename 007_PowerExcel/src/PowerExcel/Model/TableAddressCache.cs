using System;
using System.Collections.Generic;
using LorlaTra.Models;
using Newtonsoft.Json;

namespace PowerExcel.Model
{
    /// <summary>
    /// Defines all the formula parameters required for recreate a table in excel.
    /// This class is used to serialize table parameters required for managing function properties.
    /// </summary>
    [Serializable()]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class TableAddressCache : MarshalByRefObject, ITableAddressCache
    {
        /// <summary>
        /// Absent JSON fields leave these members null or false.
        /// </summary>
        [JsonProperty] public string FunctionAddress { get; set; }
        [JsonProperty] public string StartCellAddress { get; set; }
        [JsonProperty] public string TableRangeAddress { get; set; }
        [JsonProperty] public string OldTableRangeAddress { get; set; }
        [JsonProperty] public string DatabaseAddress { get; set; }
        [JsonProperty] public string CubeAddress { get; set; }
        /// <summary>
        /// Not initialized here; stays null unless assigned or present in the JSON.
        /// </summary>
        [JsonProperty] public List<string> DimensionHeaderAddresses { get; set; }
        [JsonProperty] public TableParameters Parameters { get; set; }
        [JsonProperty] public bool Rendered { get; set; }

        /// <summary>
        /// Defaults to PIVOT, so JSON without this property deserializes as a pivot table.
        /// </summary>
        [JsonProperty] public TABLETYPE TableType { get; set; } = TABLETYPE.PIVOT;
    }
}
