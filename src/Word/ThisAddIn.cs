using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Word;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Office = Microsoft.Office.Core;
using Library;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;

namespace Word
{
	[StartupObject(0)]
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
	{
		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ThisAddIn(ApplicationFactory factory, IServiceProvider serviceProvider) : base(factory, serviceProvider, StringResources.GetString(-751994370), StringResources.GetString(-751994390))
		{
			AddInHost.SetApplicationFactory(factory);
		}

		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		private bool NeedsFill(string cacheKey)
		{
			return base.DataHost.NeedsFill(this, cacheKey);
		}

		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		private void StartCaching(string cacheKey)
		{
			base.DataHost.StartCaching(this, cacheKey);
		}

		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		private void StopCaching(string cacheKey)
		{
			base.DataHost.StopCaching(this, cacheKey);
		}

		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		private bool IsCached(string cacheKey)
		{
			return base.DataHost.IsCached(this, cacheKey);
		}

		private void Application_DocumentBeforeClose(Microsoft.Office.Interop.Word.Document doc, ref bool Cancel)
        {
            try
            {
                if (!G.Soft.Contains(StringResources.GetString(-751994610)) && G.iDocument != null)
                {
                    Panel.Remove(documentPanels[doc]);
                    documentPanels.Remove(doc);
                }
            }
            catch (Exception ex)
            { Common.Log.Err(ex); }
        }
		private void Application_NewDocument(Microsoft.Office.Interop.Word.Document doc)
		{
			CreateTaskPane(doc);
		}
		private void Application_WindowActivate(Microsoft.Office.Interop.Word.Document doc, Microsoft.Office.Interop.Word.Window window)
		{
			CreateTaskPane(doc);
		}
        private void Application_DocumentOpen(Microsoft.Office.Interop.Word.Document doc)
        {
          
        }

		protected override IRibbonExtensibility CreateRibbonExtensibilityObject()
		{
			return new WordRibbon();
		}

		[DebuggerNonUserCode]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Initialize()
		{
			base.Initialize();
			this.WordApplication = base.GetHostItem<Microsoft.Office.Interop.Word.Application>(typeof(Microsoft.Office.Interop.Word.Application), StringResources.GetString(-751994504));
			AddInHost.SetWordAddIn(this);
			System.Windows.Forms.Application.EnableVisualStyles();
			this.InitializeCachedData();
			this.InitializeControls();
			this.InitializeComponents();
			this.InitializeData();
		}

		[DebuggerNonUserCode]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void FinishInitialization()
		{
			this.InternalStartup();
			this.OnStartup();
		}

		[DebuggerNonUserCode]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void InitializeDataBindings()
		{
			this.BeginInitialization();
			this.BindToData();
			this.EndInitialization();
		}

		private void InternalStartup()
		{
			base.Startup += this.ThisAddIn_Startup;
			base.Shutdown += this.ThisAddIn_Shutdown; 
		}

		private void ThisAddIn_Startup(object sender, EventArgs e)
		{
			try
			{
				this.WordApplication.NewDocument += Application_NewDocument;
				this.WordApplication.DocumentOpen += Application_DocumentOpen;
				this.WordApplication.WindowActivate += Application_WindowActivate;
				this.WordApplication.DocumentBeforeClose += Application_DocumentBeforeClose;
			}
			catch (Exception ex)
			{
				Common.Log.Err(ex);
			}
		}

		private void CreateTaskPane(Microsoft.Office.Interop.Word.Document doc)
		{
			try
			{
				if (!documentPanels.TryGetValue(doc, out var panel))
				{
					var taskPane = this.CustomTaskPanes.Add(new System.Windows.Forms.UserControl(), doc.Name, doc.ActiveWindow);
					taskPane.Visible = true;
					documentPanels[doc] = panel = new Panel(taskPane);
				}
				G.iDocument = panel;
			}
			catch (Exception ex)
			{
				Common.Log.Err(ex);
			}
		}

		private void ThisAddIn_Shutdown(object sender, EventArgs e)
		{
			try
			{
				G.Shutdown();
				RemovePanels();
				Library.Word.HotKeys.ReMove();
			}
			catch (Exception ex)
			{
                Common.Log.Err(ex);
			}
		}
        private void RemovePanels()
        {
            try
            {
                if (G.iDocument != null)
                {
                    Panel.Remove(G.iDocument);
                }
                documentPanels.Clear();
                G.iDocument = null;
            }
            catch (Exception ex)
            { 
				Common.Log.Err(ex); }
        }
      
		[DebuggerNonUserCode]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void OnShutdown()
		{
			((IDisposable)this.SmartTags).Dispose();
			((IDisposable)this.CustomTaskPanes).Dispose();
			base.OnShutdown();
		}
		[DebuggerNonUserCode]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void InitializeCachedData()
		{
			if (base.DataHost == null)
			{
				return;
			}
			if (base.DataHost.IsCacheInitialized)
			{
				base.DataHost.FillCachedData(this);
			}
		}
		[DebuggerNonUserCode]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void InitializeData()
		{
		}
		[DebuggerNonUserCode]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void BindToData()
		{
		}
		[DebuggerNonUserCode]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void BeginInitialization()
		{
			base.BeginInit();
			this.CustomTaskPanes.BeginInit();
			this.SmartTags.BeginInit();
		}
		[DebuggerNonUserCode]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void EndInitialization()
		{
			this.SmartTags.EndInit();
			this.CustomTaskPanes.EndInit();
			base.EndInit();
		}
		[DebuggerNonUserCode]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void InitializeControls()
        {
            this.CustomTaskPanes = AddInHost.GetApplicationFactory().CreateCustomTaskPaneCollection(null, null, StringResources.GetString(-751994518), StringResources.GetString(-751994518), this);
			this.SmartTags = AddInHost.GetApplicationFactory().CreateSmartTagCollection(null, null, StringResources.GetString(-751994544), StringResources.GetString(-751994544), this);
        }
		[DebuggerNonUserCode]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void InitializeComponents()
		{
		}
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
		internal Microsoft.Office.Interop.Word.Application WordApplication;
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
		private object missing = Type.Missing;
		Dictionary<Microsoft.Office.Interop.Word.Document, IDocument> documentPanels = new();
		internal Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;
		internal Microsoft.Office.Tools.SmartTagCollection SmartTags;
	}

	[ComVisible(true)]
	public class WordRibbon : IRibbonExtensibility
    {
        IRibbonUI ribbon;
        public WordRibbon()
        {
        }
        public void onLoad(IRibbonUI ribbon)
        {
            G.UI = ribbon;
        }
        public object GetImage(IRibbonControl control)
        {
            try
            {
                var id = control.Id;
                if (id == StringResources.GetString(-751994556) && Library.Word.ZhiNengXieZuo.Writing)
                {
                    id = StringResources.GetString(-751994195);
                }
                if (id == StringResources.GetString(-751994219) && Library.Word.ZhiNengXieZuo.Writing)
                {
                    id = StringResources.GetString(-751994118);
                }
                return FontIcon.Image(id, StringResources.GetString(-751994142));
            }
            catch (Exception ex)
            { Common.Log.Err(ex, true); }
            return null;
        }
        public string GetLabel(IRibbonControl control)
        { return G.Invoke("Ribbon", "GetLabel", this, control); }

        public bool GetVisible(IRibbonControl control)
        { return Auth.Hide.Contains(control.Id) == false; }
        public bool ShowControl(IRibbonControl control)
        { return G.Invoke<bool>("Ribbon", "ShowControl", this, control); }
        public bool ShowAITab(IRibbonControl control)
        {
            return ((Common.Ini.Gets(StringResources.GetString(-752000972), StringResources.GetString(-751994168), StringResources.GetString(-751997383), String.Empty, String.Empty) == StringResources.GetString(-751997391)) ||
                (Auth.GetAuthsDeEncryed().TryGetValue(control.Id, out int id) && id != 0)) && !Auth.Hide.Contains(StringResources.GetString(-751994168));
        }
        public void ButtonAction(IRibbonControl control)
        { G.Invoke("Ribbon", "", this, control); }
        public void WordButtonAction(IRibbonControl control)
        {G.Invoke("Ribbon", "", this, control); }
        public void WordAIButtonAction(IRibbonControl control)
        { G.Invoke("Ribbon", "", this, control); }
        public void ButtonNav(IRibbonControl control)
        { G.Invoke("Ribbon", "", this, control); }
        #region Helpers

        public string GetCustomUI(string ribbonID)
        {
            return GetResourceText(StringResources.GetString(-751994305));
        }
        public void Ribbon_Load(IRibbonUI ribbonUI)
        {
            this.ribbon = ribbonUI;
        }
        private static string GetResourceText(string resourceName)
        {
            var asm = System.Reflection.Assembly.GetExecutingAssembly();
            var resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        return resourceReader.ReadToEnd();
                    }
                }
            }
            return null;
        }
        #endregion
    }

}
