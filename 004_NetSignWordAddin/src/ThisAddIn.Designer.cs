namespace NetSignWordAddin
{
    /// <summary>
    /// The add-in's generated part: what Word hands the add-in when it loads it (its Application
    /// and the VSTO factory) and the ribbons the add-in gives back.
    /// </summary>
    public sealed partial class ThisAddIn
    {
        internal Microsoft.Office.Interop.Word.Application Application;
        public Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes = new Microsoft.Office.Tools.CustomTaskPaneCollection();

        public event System.EventHandler Startup;
        public event System.EventHandler Shutdown;

        public ThisAddIn(Microsoft.Office.Tools.Word.ApplicationFactory factory, Microsoft.Office.Interop.Word.Application application)
        {
            Globals.Factory = factory;
            Globals.ThisAddIn = this;
            Application = application;
            InternalStartup();
        }

        /// <summary>
        /// The ribbons Word shows for this add-in.
        /// </summary>
        public Microsoft.Office.Tools.Ribbon.RibbonBase[] CreateRibbonObjects()
        {
            return Globals.Ribbons.Items;
        }

        public void OnStartup()
        {
            Startup?.Invoke(this, System.EventArgs.Empty);
        }

        public void OnShutdown()
        {
            Shutdown?.Invoke(this, System.EventArgs.Empty);
        }
    }

    internal sealed partial class Globals
    {
        internal static Microsoft.Office.Tools.Word.ApplicationFactory Factory { get; set; }
        internal static ThisAddIn ThisAddIn { get; set; }
        internal static ThisRibbonCollection Ribbons { get; } = new ThisRibbonCollection();
    }

    internal sealed partial class ThisRibbonCollection
    {
        private Microsoft.Office.Tools.Ribbon.RibbonBase[] items;

        internal Microsoft.Office.Tools.Ribbon.RibbonBase[] Items
        {
            get { return items ?? (items = new Microsoft.Office.Tools.Ribbon.RibbonBase[] { new RibbonLegal() }); }
        }

        internal T GetRibbon<T>() where T : Microsoft.Office.Tools.Ribbon.RibbonBase
        {
            return System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<T>(Items));
        }
    }
}
