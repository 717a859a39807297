/*
 * Declares five build steps that take no arguments and return nothing; the interface itself fixes
 * no order among them.
 */
namespace PowerExcel.Builder
{
    using Microsoft.Office.Interop.Excel;
    using PowerExcel;
    using System;
    using System.Collections.Generic;

    public interface ISliceBuilder
    {
        void BuildCube();
        void BuildContent();
        void BuildDatabase();
        void BuildDimensionMembers();
        void BuildRowsAndColumns();
    }
}
