using Newtonsoft.Json;

namespace PowerExcel.Model
{
    /// <summary>
    /// The =OLAReadWrite formula of the selected cell, put back after a value typed over it is written.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ReadWriteFormula : IReadWriteFormula
    {
        /// <summary>
        /// Workbook, Worksheet and Cell locate the cell whose Formula is put back. All five
        /// properties are written by Json.NET.
        /// </summary>
        [JsonProperty] public string Workbook { get; set; }
        [JsonProperty] public string Worksheet { get; set; }
        [JsonProperty] public string Cell { get; set; }
        [JsonProperty] public string Formula { get; set; }
        [JsonProperty] public bool ResettingCell { get; set; }
    }
}
