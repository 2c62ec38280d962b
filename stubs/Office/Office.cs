// Stand-in for the VSTO runtime (Microsoft.Office.Tools, .Tools.Ribbon, .Tools.Excel) and for
// Excel's interop types (Microsoft.Office.Interop.Excel): only the members that the add-in calls.
// The host program (stubs/ExcelHost) plays Excel: it implements the interop interfaces and calls
// AddInBase.Load and Unload where Excel's VSTO loader would start and stop the add-in.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools
{
    public class Factory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();

        public RibbonFactory GetRibbonFactory() { return ribbonFactory; }
    }

    public abstract class AddInBase
    {
        private readonly Factory factory;
        private readonly IServiceProvider serviceProvider;

        protected AddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.factory = factory;
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        protected virtual void Initialize() { }
        protected virtual void FinishInitialization() { }
        protected virtual void OnStartup() { Startup?.Invoke(this, EventArgs.Empty); }
        protected virtual void OnShutdown() { Shutdown?.Invoke(this, EventArgs.Empty); }
        protected virtual IRibbonExtension[] CreateRibbonObjects() { return new IRibbonExtension[0]; }

        protected T GetHostItem<T>(Type type, string cookie) { return (T)serviceProvider.GetService(type); }

        // What the runtime does when the host opens the add-in: start it, create its ribbons and
        // raise their Load.
        public RibbonBase[] Load()
        {
            Initialize();
            FinishInitialization();
            RibbonBase[] ribbons = CreateRibbonObjects().Cast<RibbonBase>().ToArray();
            factory.GetRibbonFactory().Ribbons.AddRange(ribbons);
            foreach (RibbonBase ribbon in ribbons)
                ribbon.OnLoad();
            return ribbons;
        }

        public void Unload() { OnShutdown(); }
    }
}

namespace Microsoft.Office.Tools.Excel
{
    public class ApplicationFactory : Factory { }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public class RibbonUIEventArgs : EventArgs { }
    public class RibbonControlEventArgs : EventArgs { }
    public interface IRibbonExtension { }

    public class RibbonFactory
    {
        internal readonly List<RibbonBase> Ribbons = new List<RibbonBase>();

        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
        public RibbonMenu CreateRibbonMenu() { return new RibbonMenu(); }
    }

    public class RibbonBase : Component, IRibbonExtension
    {
        public RibbonBase(RibbonFactory factory) { Factory = factory; }

        public RibbonFactory Factory { get; private set; }
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public event RibbonUIEventHandler Load;

        internal void OnLoad() { Load?.Invoke(this, new RibbonUIEventArgs()); }
    }

    public abstract class RibbonCollectionBase
    {
        private readonly RibbonFactory factory;

        protected RibbonCollectionBase(RibbonFactory factory) { this.factory = factory; }

        protected T GetRibbon<T>() where T : RibbonBase { return factory.Ribbons.OfType<T>().FirstOrDefault(); }
    }

    public abstract class RibbonControl
    {
        public string Name { get; set; }
        public string Label { get; set; }
    }

    public class RibbonTab : RibbonControl
    {
        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonControl
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonMenu : RibbonControl
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonButton : RibbonControl
    {
        public event RibbonControlEventHandler Click;

        public void PerformClick() { Click?.Invoke(this, new RibbonControlEventArgs()); }
    }
}

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        object ActiveSheet { get; }
    }

    public interface Worksheet
    {
        Range UsedRange { get; }
        Range Cells { get; }
    }

    public interface Range
    {
        Range Rows { get; }
        int Count { get; }
        /// <summary>
        /// The indexer and Value2 only read in this stub, whereas Excel's Range lets both be set as
        /// well.
        /// </summary>
        object this[object RowIndex, object ColumnIndex] { get; }
        object Value2 { get; }
    }
}
