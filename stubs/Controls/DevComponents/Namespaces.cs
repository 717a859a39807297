// Stand-in for DevComponents DotNetBar: PowerExcel only imports these namespaces (OlaDataTableSliceBuilder,
// OlaPivotTableSliceBuilder, MemberPicker.Designer) and uses none of their types; one placeholder type each.
namespace DevComponents.DotNetBar
{
    public class DotNetBarPlaceholder { }
}

namespace DevComponents.DotNetBar.Controls
{
    public class ControlsPlaceholder { }
}

namespace DevComponents.Editors
{
    public class EditorsPlaceholder { }
}
