using System.Reflection;
using Microsoft.Office.Core;

namespace Library
{
    // What the ribbon's callbacks call through G.Invoke.
    [DefaultMember(nameof(OnAction))]
    public static class Ribbon
    {
        // The control's label in the ini, else its id.
        public static string GetLabel(object sender, IRibbonControl control)
        {
            return Common.Ini.Gets(nameof(Ribbon), control.Id, control.Id, "", "");
        }

        // Shown when the licence grants the control.
        public static bool ShowControl(object sender, IRibbonControl control)
        {
            return Auth.GetAuthsDeEncryed().TryGetValue(control.Id, out int id) && id != 0;
        }

        // Every button shows the current document's pane when hidden and hides it when shown.
        public static void OnAction(object sender, IRibbonControl control)
        {
            if (G.iDocument != null)
            {
                G.iDocument.TaskPane.Visible = !G.iDocument.TaskPane.Visible;
            }
        }
    }
}
