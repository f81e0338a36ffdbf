// Stand-in for Word and the Office add-in runtime, which no registry serves: the members that the
// add-in calls, and the calls with which a host (the example, the tests) plays Word's part.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Microsoft.Office.Core
{
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string ribbonID);
    }

    public interface IRibbonUI
    {
    }

    public interface IRibbonControl
    {
        string Id { get; }
    }

    // What Word hands the ribbon's callbacks.
    public class RibbonUI : IRibbonUI
    {
    }

    public class RibbonControl : IRibbonControl
    {
        public RibbonControl(string id) { Id = id; }
        public string Id { get; }
    }
}

namespace Microsoft.Office.Interop.Word
{
    public delegate void DocumentBeforeCloseEventHandler(Document doc, ref bool Cancel);

    public class Application
    {
        public event Action<Document> NewDocument;
        public event Action<Document> DocumentOpen;
        public event DocumentBeforeCloseEventHandler DocumentBeforeClose;
        public event Action<Document, Window> WindowActivate;

        public KeyBindings KeyBindings { get; } = new KeyBindings();

        // Host calls: a new document, its window activated, the document closed.
        public Document Add(string name)
        {
            var doc = new Document(name);
            NewDocument?.Invoke(doc);
            return doc;
        }

        public void Activate(Document doc)
        {
            WindowActivate?.Invoke(doc, doc.ActiveWindow);
        }

        public bool Close(Document doc)
        {
            bool cancel = false;
            DocumentBeforeClose?.Invoke(doc, ref cancel);
            return !cancel;
        }
    }

    public class KeyBindings
    {
        // The add-in's key bindings; the host may set it to see them cleared.
        public int Count { get; set; }

        /// <summary>
        /// Here ClearAll only resets Count, unlike Word, where it removes all custom key
        /// assignments and restores Word's own shortcut keys.
        /// </summary>
        public void ClearAll()
        {
            Count = 0;
        }
    }

    public class Document
    {
        public Document(string name) { Name = name; }
        public string Name { get; }
        public Window ActiveWindow { get; } = new Window();
    }

    public class Window
    {
    }
}

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index) { }
    }
}

namespace Microsoft.Office.Tools
{
    // The cached data of a document; this host caches none, so DataHost is null.
    public interface IDataHost
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        bool NeedsFill(object hostItem, string cacheKey);
        void StartCaching(object hostItem, string cacheKey);
        void StopCaching(object hostItem, string cacheKey);
        bool IsCached(object hostItem, string cacheKey);
    }

    public abstract class AddInBase
    {
        readonly IServiceProvider serviceProvider;

        protected AddInBase(Word.ApplicationFactory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        protected IDataHost DataHost => null;

        protected T GetHostItem<T>(Type type, string primaryCookie)
        {
            return (T)serviceProvider.GetService(type);
        }

        protected virtual void Initialize() { }
        protected virtual void InitializeDataBindings() { }
        protected virtual void FinishInitialization() { }
        protected virtual Core.IRibbonExtensibility CreateRibbonExtensibilityObject() => null;
        protected virtual void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);
        protected virtual void OnShutdown() => Shutdown?.Invoke(this, EventArgs.Empty);
        protected void BeginInit() { }
        protected void EndInit() { }

        // Host calls: Word loads the add-in, asks for its ribbon, and unloads it.
        public void Load()
        {
            Initialize();
            InitializeDataBindings();
            FinishInitialization();
        }

        public Core.IRibbonExtensibility GetRibbon() => CreateRibbonExtensibilityObject();

        public void Unload() => OnShutdown();
    }

    public class CustomTaskPane
    {
        public CustomTaskPane(UserControl control, string title)
        {
            Control = control;
            Title = title;
        }

        public UserControl Control { get; }
        public string Title { get; }
        public bool Visible { get; set; }
    }

    public class CustomTaskPaneCollection : Collection<CustomTaskPane>, IDisposable
    {
        /// <summary>
        /// The window argument is ignored here, so the pane belongs to no document window, unlike
        /// VSTO, where the pane is tied to the window it is added for.
        /// </summary>
        public CustomTaskPane Add(UserControl control, string title, Interop.Word.Window window)
        {
            var pane = new CustomTaskPane(control, title);
            Add(pane);
            return pane;
        }

        public void BeginInit() { }
        public void EndInit() { }

        public void Dispose()
        {
            foreach (var pane in this)
            {
                pane.Control.Dispose();
            }
            Clear();
        }
    }

    public class SmartTagCollection : IDisposable
    {
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonFactory
    {
    }

    public abstract class RibbonCollectionBase
    {
        protected RibbonCollectionBase(RibbonFactory factory) { }
    }
}

namespace Microsoft.Office.Tools.Word
{
    public class ApplicationFactory
    {
        // The panes of the add-in, kept so that the host can show them.
        public CustomTaskPaneCollection CustomTaskPanes { get; private set; }

        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, object hostItemProvider, string primaryCookie, string identifier, object containerComponent)
        {
            return CustomTaskPanes = new CustomTaskPaneCollection();
        }

        public SmartTagCollection CreateSmartTagCollection(IServiceProvider serviceProvider, object hostItemProvider, string primaryCookie, string identifier, object containerComponent)
        {
            return new SmartTagCollection();
        }

        public Ribbon.RibbonFactory GetRibbonFactory() => new Ribbon.RibbonFactory();
    }
}
