// Stand-in for VSTO's ribbon controls (Microsoft.Office.Tools.Ribbon): RibbonTab, RibbonGroup, RibbonButton, the
// Click event. Layout calls do nothing: the host lays the ribbon out when it shows it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Microsoft.Office.Tools.Ribbon
{
    public enum RibbonControlSize
    {
        RibbonControlSizeRegular = 0,
        RibbonControlSizeLarge = 1
    }

    public class RibbonControlEventArgs : EventArgs
    {
    }

    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public class RibbonControl : Component
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public bool Visible { get; set; } = true;

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void PerformLayout()
        {
        }
    }

    public class RibbonTab : RibbonControl
    {
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonControl
    {
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonButton : RibbonControl
    {
        public RibbonControlSize ControlSize { get; set; }

        public Image Image { get; set; }

        public bool ShowImage { get; set; }

        public string OfficeImageId { get; set; }

        public event RibbonControlEventHandler Click;

        /// <summary>What Office does when the user clicks the button.</summary>
        public void PerformClick()
        {
            Click?.Invoke(this, new RibbonControlEventArgs());
        }
    }
}
