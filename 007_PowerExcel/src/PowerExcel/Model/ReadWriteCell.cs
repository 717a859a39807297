using System;
using LorlaTra.Models;
using Newtonsoft.Json;

namespace PowerExcel.Model
{
    /// <summary>
    /// One =OLAReadWrite cell waiting for its value: the cell address and the cube point it reads.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ReadWriteCell : MarshalByRefObject, IReadWriteCell
    {
        /// <summary>
        /// A1 address of the cell that receives the value read at Point. Both properties are
        /// written by Json.NET.
        /// </summary>
        [JsonProperty] public string CellAddress { get; set; }
        [JsonProperty] public Point Point { get; set; }
    }
}
