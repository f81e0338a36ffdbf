/*
 * Wraps a document's CustomTaskPane behind IDocument. Remove takes that pane out of the Word
 * add-in's pane collection.
 */
using Microsoft.Office.Tools;

namespace Library
{
    public interface IDocument
    {
        CustomTaskPane TaskPane { get; }
    }

    // A document's task pane.
    public class Panel : IDocument
    {
        public Panel(CustomTaskPane taskPane)
        {
            TaskPane = taskPane;
        }

        public CustomTaskPane TaskPane { get; }

        public static void Remove(IDocument document)
        {
            AddInHost.GetWordAddIn().CustomTaskPanes.Remove(document.TaskPane);
        }
    }
}
