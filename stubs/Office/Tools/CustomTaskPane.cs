// Stand-in for VSTO's Microsoft.Office.Tools.CustomTaskPaneCollection and CustomTaskPane: panes over a UserControl,
// each belonging to the window that was active when it was added; the host shows the visible ones of its window.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools
{
    public class CustomTaskPaneCollection : IEnumerable<CustomTaskPane>, IDisposable
    {
        private readonly List<CustomTaskPane> _panes = new List<CustomTaskPane>();
        private readonly Func<object> _activeWindow;

        internal CustomTaskPaneCollection(Func<object> activeWindow)
        {
            _activeWindow = activeWindow;
        }

        public int Count
        {
            get { return _panes.Count; }
        }

        public CustomTaskPane Add(UserControl control, string title)
        {
            var pane = new CustomTaskPane(control, title, _activeWindow());
            _panes.Add(pane);
            return pane;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public IEnumerator<CustomTaskPane> GetEnumerator()
        {
            return _panes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            foreach (CustomTaskPane pane in _panes)
                pane.Dispose();
            _panes.Clear();
        }
    }

    public class CustomTaskPane : IDisposable
    {
        private bool _visible;

        internal CustomTaskPane(UserControl control, string title, object window)
        {
            Control = control;
            Title = title;
            Window = window;
        }

        public UserControl Control { get; }

        public string Title { get; }

        /// <summary>The window (here: the workbook) the pane belongs to.</summary>
        public object Window { get; }

        public MsoCTPDockPosition DockPosition { get; set; } = MsoCTPDockPosition.msoCTPDockPositionRight;

        /// <summary>
        /// Width here is a plain stored value that accepts anything, including while DockPosition
        /// is top or bottom, where setting the real CustomTaskPane width throws an exception.
        /// </summary>
        public int Width { get; set; }

        public event EventHandler VisibleChanged;

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value) return;
                _visible = value;
                VisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            Control.Dispose();
        }
    }
}
