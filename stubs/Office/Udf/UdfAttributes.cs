// Stand-in for Excel Services' Microsoft.Office.Excel.Server.Udf.dll: the attributes that mark a class and its
// methods as worksheet functions.
using System;

namespace Microsoft.Office.Excel.Server.Udf
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class UdfClassAttribute : Attribute
    {
    }

    /// <summary>
    /// Takes no named arguments here, while Excel Services' UdfMethodAttribute has IsVolatile and
    /// ReturnsPersonalInformation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class UdfMethodAttribute : Attribute
    {
    }
}
