using System.Collections.Generic;
using Newtonsoft.Json;

namespace PowerExcel.Model
{
    /// <summary>
    /// The =OLAReadWrite cells of one sheet that read from one connection and cube, read together in one call.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ReadWriteSheetCache : List<ReadWriteCell>, IReadWriteSheetCache
    {
        /// <summary>
        /// Database and Cube name the cube that every cell in this list reads from.
        /// </summary>
        [JsonProperty] public string Database { get; set; }
        [JsonProperty] public string Cube { get; set; }
        [JsonProperty] public bool Calculated { get; set; }
    }
}
