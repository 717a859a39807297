/*
 * Holds the settings that describe a table: a connection, a cube name, filter, column and row
 * edges, and a nested set of boolean table options. The outer and nested classes are both marked
 * serializable.
 */
using System;
using LorlaTra.Models;
using Newtonsoft.Json;

namespace PowerExcel.Model
{
    [System.Serializable]
    public class TableParameters
    {

        /// <summary>
        /// Starts with empty edges and all-false options, so these properties are not null on a
        /// default instance; Connection and Cube stay null.
        /// </summary>
        public TableParameters()
        {
            Filters = new Edge();
            Columns = new Edge();
            Rows = new Edge();
            Options = new TableOptions();
        }
        /// <summary>
        /// Stores each argument as given with no null checks; unlike the parameterless constructor,
        /// null edges or options remain null here.
        /// </summary>
        public TableParameters(Connection conn,String cube, Edge filters, Edge columns, Edge rows, TableOptions options)
        {
            this.Connection = conn;
            this.Cube = cube;
            this.Filters = filters;
            this.Columns = columns;
            this.Rows = rows;
            this.Options = options;
        }

        public Connection Connection { get; set; }
        public String Cube { get; set; }

        public Edge Filters { get; set; }
        public Edge Columns { get; set; }
        public Edge Rows { get; set; }
        public TableOptions Options { get; set; }

        [System.Serializable]
        public class TableOptions
        {
            public TableOptions()
            {
                ConstrainEmptyRows = false;
                DeleteRemovedRows = false;
                DynamicRowLabels = false;
                EmbeddedExcelFormulas = false;
                FormatCells = false;
            }
            /// <summary>
            /// embeddedExcelFormulas and formatCells default to false, so a three-argument call
            /// gets the same values for them as the parameterless constructor.
            /// </summary>
            public TableOptions(bool constrainEmptyRows, bool deleteRemovedRows, bool dynamicRowLabels, bool embeddedExcelFormulas= false, bool formatCells = false)
            {
                ConstrainEmptyRows = constrainEmptyRows;
                DeleteRemovedRows = deleteRemovedRows;
                DynamicRowLabels = dynamicRowLabels;
                EmbeddedExcelFormulas = embeddedExcelFormulas;
                FormatCells = formatCells;
            }
            public bool ConstrainEmptyRows { get; set; }
            public bool DeleteRemovedRows { get; set; }
            public bool DynamicRowLabels { get; set; }
            public bool EmbeddedExcelFormulas { get; set; }
            public bool FormatCells { get; set; }
        }
    }
}
