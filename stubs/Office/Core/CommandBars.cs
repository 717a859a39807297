// Stand-in for Office core's CommandBars (office.dll), named only as the type of Excel's Application.CommandBars.
namespace Microsoft.Office.Core
{
    public interface CommandBars
    {
    }
}
