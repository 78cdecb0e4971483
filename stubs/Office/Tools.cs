// Stand-in for the VSTO runtime (Microsoft.Office.Tools, .Ribbon, .Word) and Microsoft.Office.Core:
// the ribbon controls and factories, the task panes and the factory Globals hands out, with the
// members the add-in uses; the host (WordHost) shows them and raises their events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize { RibbonControlSizeRegular, RibbonControlSizeLarge }
}

namespace Microsoft.Office.Tools
{
    public class CustomTaskPane
    {
        public UserControl Control { get; internal set; }
        public string Title { get; internal set; }
        public bool Visible { get; set; }
    }

    public class CustomTaskPaneCollection : List<CustomTaskPane>
    {
        public CustomTaskPane Add(UserControl control, string title)
        {
            var pane = new CustomTaskPane { Control = control, Title = title };
            Add(pane);
            return pane;
        }
    }
}

namespace Microsoft.Office.Tools.Word
{
    public class ApplicationFactory
    {
        public Ribbon.RibbonFactory GetRibbonFactory()
        {
            return new Ribbon.RibbonFactory();
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControl Control { get; internal set; }
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public class RibbonFactory
    {
        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
        public RibbonSeparator CreateRibbonSeparator() { return new RibbonSeparator(); }
        public RibbonGallery CreateRibbonGallery() { return new RibbonGallery(); }
    }

    public abstract class RibbonComponent
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool Visible { get; set; } = true;
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
    }

    public abstract class RibbonControl : RibbonComponent
    {
        public bool Enabled { get; set; } = true;
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public Core.RibbonControlSize ControlSize { get; set; }
        public string ScreenTip { get; set; }
        public string SuperTip { get; set; }
        public string Description { get; set; }
    }

    public class RibbonButton : RibbonControl
    {
        public event RibbonControlEventHandler Click;

        /// <summary>
        /// What a click on the button in Word does: raises Click.
        /// </summary>
        public void PerformClick()
        {
            Click?.Invoke(this, new RibbonControlEventArgs { Control = this });
        }
    }

    public class RibbonSeparator : RibbonControl
    {
    }

    public class RibbonGallery : RibbonControl
    {
        public List<RibbonButton> Buttons { get; } = new List<RibbonButton>();
        public event RibbonControlEventHandler ButtonClick;

        /// <summary>
        /// What a click on one of the gallery's buttons does: raises ButtonClick with that button as sender.
        /// </summary>
        public void PerformButtonClick(RibbonButton button)
        {
            ButtonClick?.Invoke(button, new RibbonControlEventArgs { Control = this });
        }
    }

    public class RibbonGroup : RibbonComponent
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonTab : RibbonComponent
    {
        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonOfficeMenu
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonBase : Component
    {
        public RibbonFactory Factory { get; }
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public RibbonOfficeMenu OfficeMenu { get; } = new RibbonOfficeMenu();
        public string Name { get; set; }
        public string RibbonType { get; set; }

        public RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
        }

        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
    }
}
