using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace PowerExcel.Dialogs.CustomControls
{
    /// <summary>
    /// A ListView that draws where a dragged item will be dropped: a line above item LineBefore or below item LineAfter (-1: no line).
    /// </summary>
    public class CustomListView : ListView
    {
        private const int WM_PAINT = 0x000F;

        public CustomListView()
        {
            // Mono paints the items in a child control of its own, and the line is drawn when that one paints
            Control items = typeof(ListView).GetField("item_control", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(this) as Control;
            // Where the field is absent, only the WM_PAINT path draws the line.
            if (items != null)
            {
                items.Paint += (sender, e) => DrawInsertionLine(e.Graphics);
            }
        }

        public int LineBefore { get; set; } = -1;
        public int LineAfter { get; set; } = -1;

        protected override void WndProc(ref Message m)
        {
            // The control paints first so that its items do not cover the line.
            base.WndProc(ref m);

            if (m.Msg == WM_PAINT)
            {
                using (Graphics graphics = CreateGraphics())
                {
                    DrawInsertionLine(graphics);
                }
            }
        }

        private void DrawInsertionLine(Graphics graphics)
        {
            int index = (LineBefore >= 0) ? LineBefore : LineAfter;
            // Stale indexes, as after items are removed, draw nothing.
            if (index < 0 || index >= Items.Count)
            {
                return;
            }

            Rectangle bounds = Items[index].GetBounds(ItemBoundsPortion.Entire);
            // LineBefore wins when both are set; an item from Top 40 to Bottom 58 gives y 40
            // before it and 57 after it.
            int y = (LineBefore >= 0) ? bounds.Top : bounds.Bottom - 1;
            using (Pen pen = new Pen(SystemColors.Highlight, 2))
            {
                graphics.DrawLine(pen, 0, y, ClientSize.Width, y);
            }
        }
    }
}
