// Stands in for the VSTO add-in runtime (Microsoft.Office.Tools, Microsoft.Office.Tools.Excel): the add-in
// base class the generated ThisAddIn derives from, the factory handed to its constructor, custom task panes,
// and AddInHost, the part of Excel plus the VSTO loader that starts an add-in: it creates ThisAddIn with the
// factory and a service provider, runs Initialize, creates the ribbons and raises their Load, then raises Startup.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Xl = Microsoft.Office.Interop.Excel;

namespace Microsoft.Office.Tools
{
    /// <summary>The runtime's factory (an interface in VSTO): ribbon factory and task pane collections.</summary>
    public class Factory
    {
        readonly RibbonFactory ribbonFactory = new RibbonFactory();
        internal readonly List<CustomTaskPaneCollection> collections = new List<CustomTaskPaneCollection>();
        internal Action<CustomTaskPane> paneChanged;

        public RibbonFactory GetRibbonFactory() => ribbonFactory;

        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(object serviceProvider, object hostItemProvider,
            string primaryCookie, string identifier, object containerComponent)
        {
            var c = new CustomTaskPaneCollection(p => paneChanged?.Invoke(p));
            collections.Add(c);
            return c;
        }
    }

    public class CustomTaskPane : IDisposable
    {
        readonly Action<CustomTaskPane> changed;
        bool visible;

        internal CustomTaskPane(UserControl control, string title, object window, Action<CustomTaskPane> changed)
        {
            Control = control; Title = title; Window = window; this.changed = changed;
            Width = control.Width;
        }

        public UserControl Control { get; }
        public string Title { get; }
        /// <summary>The Excel.Window the pane belongs to.</summary>
        public object Window { get; }
        public int Width { get; set; }
        public event EventHandler VisibleChanged;

        public bool Visible
        {
            get => visible;
            set
            {
                if (visible == value) return;
                visible = value;
                VisibleChanged?.Invoke(this, EventArgs.Empty);
                changed(this);
            }
        }

        public void Dispose() { }
    }

    public class CustomTaskPaneCollection : IEnumerable<CustomTaskPane>, IDisposable
    {
        readonly List<CustomTaskPane> panes = new List<CustomTaskPane>();
        readonly Action<CustomTaskPane> changed;
        internal CustomTaskPaneCollection(Action<CustomTaskPane> changed) { this.changed = changed; }

        /// <summary>A new, hidden pane for that Excel window.</summary>
        public CustomTaskPane Add(UserControl control, string title, object window)
        {
            var p = new CustomTaskPane(control, title, window, changed);
            panes.Add(p);
            changed(p);
            return p;
        }

        public IEnumerator<CustomTaskPane> GetEnumerator() => panes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => panes.GetEnumerator();
        public void Dispose() { }
    }

    /// <summary>The base class of the generated ThisAddIn (Microsoft.Office.Tools.AddInBase in VSTO).</summary>
    public abstract class AddInBase
    {
        readonly IServiceProvider serviceProvider;

        protected AddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        /// <summary>The host object the runtime offers under that type (the Excel Application).</summary>
        protected T GetHostItem<T>(Type type, string primaryCookie) => (T)serviceProvider.GetService(type);

        protected virtual void Initialize() { }
        protected virtual void InitializeDataBindings() { }
        protected virtual void FinishInitialization() { OnStartup(); }
        protected virtual void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);
        protected virtual void OnShutdown() => Shutdown?.Invoke(this, EventArgs.Empty);

        /// <summary>By default, as VSTO does: one instance of each ribbon class (RibbonBase) of the add-in's assembly.</summary>
        protected virtual IRibbonExtension[] CreateRibbonObjects() =>
            GetType().Assembly.GetTypes()
                .Where(t => typeof(RibbonBase).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (IRibbonExtension)Activator.CreateInstance(t)).ToArray();

        internal void RunInitialize() { Initialize(); InitializeDataBindings(); }
        internal IRibbonExtension[] RunCreateRibbonObjects() => CreateRibbonObjects();
        internal void RunFinishInitialization() => FinishInitialization();
        internal void RunShutdown() => OnShutdown();
    }

    /// <summary>Starts an add-in as Excel and the VSTO runtime do, and gives a test or a window what Excel
    /// would show of it: the ribbons (to click) and the task panes (to show when visible).</summary>
    public sealed class AddInHost : IServiceProvider
    {
        AddInHost(Xl.Application app) { Application = app; }

        public Xl.Application Application { get; }
        public Excel.ApplicationFactory Factory { get; } = new Excel.ApplicationFactory();
        public AddInBase AddIn { get; private set; }
        public IReadOnlyList<RibbonBase> Ribbons { get; private set; }
        /// <summary>Every task pane the add-in created.</summary>
        public IEnumerable<CustomTaskPane> TaskPanes => Factory.collections.SelectMany(c => c);
        /// <summary>The task panes Excel would show now (Visible).</summary>
        public IEnumerable<CustomTaskPane> VisibleTaskPanes => TaskPanes.Where(p => p.Visible);
        /// <summary>Raised when a task pane is added, shown or hidden.</summary>
        public event Action<CustomTaskPane> TaskPaneChanged;

        object IServiceProvider.GetService(Type serviceType) => serviceType == typeof(Xl.Application) ? Application : null;

        /// <summary>Creates the add-in class (constructor (ApplicationFactory, IServiceProvider)), runs its
        /// Initialize, creates its ribbons and raises their Load, then raises its Startup.</summary>
        public static AddInHost Start(Type addInType, Xl.Application application = null)
        {
            var host = new AddInHost(application ?? new Xl.Application());
            host.Factory.paneChanged = p => host.TaskPaneChanged?.Invoke(p);
            try
            {
                host.AddIn = (AddInBase)Activator.CreateInstance(addInType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, new object[] { host.Factory, host }, null);
            }
            catch (TargetInvocationException e) { throw e.InnerException; }
            host.AddIn.RunInitialize();
            host.Ribbons = host.AddIn.RunCreateRibbonObjects().OfType<RibbonBase>().ToList();
            foreach (var r in host.Ribbons) r.PerformLoad();
            host.AddIn.RunFinishInitialization();
            return host;
        }

        /// <summary>Clicks the ribbon button or split button of that Name (e.g. "btn_timed").</summary>
        public void Click(string controlName)
        {
            var c = Ribbons.SelectMany(r => r.AllControls()).OfType<RibbonClickable>().FirstOrDefault(x => x.Name == controlName)
                    ?? throw new ArgumentException("no ribbon button named " + controlName);
            c.PerformClick();
        }

        /// <summary>Raises the add-in's Shutdown, as Excel does when it closes.</summary>
        public void Shutdown() => AddIn.RunShutdown();
    }
}

namespace Microsoft.Office.Tools.Excel
{
    /// <summary>The factory the runtime hands the Excel add-in's constructor (Globals.Factory).</summary>
    public class ApplicationFactory : Microsoft.Office.Tools.Factory { }
}
