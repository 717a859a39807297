using Microsoft.Office.Interop.Excel;
using LorlaTra.Models;

namespace PowerExcel.Model
{
    /// <summary>
    ///     Defines property parameters for a particular table that can be used for rendering other tables.
    /// </summary>
    public class TableRenderCondition
    {
        /// <summary>
        /// Plain JSON data holder; absent fields deserialize as null or false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty] public string StartingCellAddress { get; set; }
        [Newtonsoft.Json.JsonProperty] public bool HasMultipleRows { get; set; }
        [Newtonsoft.Json.JsonProperty] public bool HasBlankSpaceOnRowMembers { get; set; }
    }
}
