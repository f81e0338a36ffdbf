/*
 * xUnit tests that drive one shared add-in through the stub Word's host calls. They check the
 * panes kept in the factory, G.iDocument, G.UI and the key bindings. Parallel runs are turned off
 * because every test changes the same static Host and G state. Documents from earlier tests stay
 * open, so tests look panes up by title rather than counting from zero.
 */
using System.ComponentModel.Design;
using System.Linq;
using Library;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Word;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Word loads one add-in a process: the tests share it.
static class Host
{
    public static readonly Application Word = new Application();
    public static readonly ApplicationFactory Factory = new ApplicationFactory();
    /// <summary>
    /// Static fields initialize in textual order, so Word and Factory exist before Load registers
    /// and uses them.
    /// </summary>
    public static readonly global::Word.ThisAddIn AddIn = Load();

    static global::Word.ThisAddIn Load()
    {
        var services = new ServiceContainer();
        services.AddService(typeof(Application), Word);
        var addIn = new global::Word.ThisAddIn(Factory, services);
        addIn.Load();
        return addIn;
    }

    public static Microsoft.Office.Tools.CustomTaskPane Pane(string title)
    {
        // This gives null when no pane has the title and throws when two do, so each test adds
        // documents under names of its own.
        return Factory.CustomTaskPanes.SingleOrDefault(pane => pane.Title == title);
    }
}

public class AddInTests
{
    [Fact]
    public void EachDocumentGetsOneShownPaneAndBecomesCurrent()
    {
        var first = Host.Word.Add("first");
        Host.Word.Add("second");
        Assert.True(Host.Pane("first").Visible);
        Assert.Same(Host.Pane("second"), G.iDocument.TaskPane);

        // The count is recorded so the test can show that activating an existing document adds no
        // pane.
        int count = Host.Factory.CustomTaskPanes.Count;
        Host.Word.Activate(first);
        Assert.Equal(count, Host.Factory.CustomTaskPanes.Count);
        Assert.Same(Host.Pane("first"), G.iDocument.TaskPane);
    }

    [Fact]
    public void ClosingRemovesThatDocumentsPaneButNotInTheOtherHost()
    {
        var closed = Host.Word.Add("closed");
        Host.Word.Add("current");
        Host.Word.Close(closed);
        Assert.Null(Host.Pane("closed"));
        Assert.NotNull(Host.Pane("current"));

        var soft = G.Soft;
        try
        {
            // G.Soft is switched to a value from StringResources, and the closed document's pane
            // is expected to stay. The finally block restores G.Soft so later tests see the real
            // process name.
            G.Soft = StringResources.GetString(-751994610);
            Host.Word.Close(Host.Word.Add("kept"));
            Assert.NotNull(Host.Pane("kept"));
        }
        finally
        {
            G.Soft = soft;
        }
    }

    [Fact]
    public void UnloadingRemovesPanesRibbonAndHotKeys()
    {
        Host.Word.Add("unloaded");
        G.UI = new RibbonUI();
        // Count is set to 1 so that seeing 0 afterwards proves the key bindings were cleared
        // during unload.
        Host.Word.KeyBindings.Count = 1;
        Host.AddIn.Unload();
        Assert.Empty(Host.Factory.CustomTaskPanes);
        Assert.Null(G.iDocument);
        Assert.Null(G.UI);
        Assert.Equal(0, Host.Word.KeyBindings.Count);
    }
}
