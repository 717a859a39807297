using System.Drawing;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.CustomControls
{
    /// <summary>
    /// A ListView that draws where a dragged item will be dropped: a line above item LineBefore or below item LineAfter (-1: no line).
    /// </summary>
    public class CustomListView : ListView
    {
        private const int WM_PAINT = 0x000F;

        public int LineBefore { get; set; } = -1;
        public int LineAfter { get; set; } = -1;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            if (m.Msg == WM_PAINT)
            {
                DrawInsertionLine();
            }
        }

        private void DrawInsertionLine()
        {
            int index = (LineBefore >= 0) ? LineBefore : LineAfter;
            if (index < 0 || index >= Items.Count)
            {
                return;
            }

            Rectangle bounds = Items[index].GetBounds(ItemBoundsPortion.Entire);
            int y = (LineBefore >= 0) ? bounds.Top : bounds.Bottom - 1;
            using (Graphics graphics = CreateGraphics())
            using (Pen pen = new Pen(SystemColors.Highlight, 2))
            {
                graphics.DrawLine(pen, 0, y, ClientSize.Width, y);
            }
        }
    }
}
