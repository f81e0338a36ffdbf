using System;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Office = Microsoft.Office.Core;

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
internal sealed class RibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase {

    internal RibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory) :
            base(factory) {
    }
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
internal sealed class AddInHost {

    private static Word.ThisAddIn wordAddIn;

    private static Microsoft.Office.Tools.Word.ApplicationFactory applicationFactory;

    private static RibbonCollection ribbonCollection;

    private AddInHost() {
    }

    internal static Word.ThisAddIn GetWordAddIn() {
        return wordAddIn;
    }

    internal static void SetWordAddIn(Word.ThisAddIn value) {
        if ((wordAddIn == null)) {
            wordAddIn = value;
        }
        else {
            throw new System.NotSupportedException();
        }
    }
    
    internal static Microsoft.Office.Tools.Word.ApplicationFactory GetApplicationFactory() {
        return applicationFactory;
    }

    internal static void SetApplicationFactory(Microsoft.Office.Tools.Word.ApplicationFactory value) {
        if ((applicationFactory == null)) {
            applicationFactory = value;
        }
        else {
            throw new System.NotSupportedException();
        }
    }

    internal static RibbonCollection GetRibbonCollection() {
        if ((ribbonCollection == null)) {
            ribbonCollection = new RibbonCollection(applicationFactory.GetRibbonFactory());
        }
        return ribbonCollection;
    }
}
