using System.Diagnostics;
using System.Reflection;
using Microsoft.Office.Core;

namespace Library
{
    public static class G
    {
        // The host process; the add-in keeps the panes of closed documents in one other host.
        public static string Soft = Process.GetCurrentProcess().ProcessName;
        public static IDocument iDocument;
        public static IRibbonUI UI;

        public static void Shutdown()
        {
            UI = null;
        }

        public static string Invoke(string type, string method, params object[] args)
        {
            return Invoke<string>(type, method, args);
        }

        // Calls the public static method of Library.<type>; an empty name calls its default member.
        public static T Invoke<T>(string type, string method, params object[] args)
        {
            return (T)typeof(G).Assembly.GetType(nameof(Library) + "." + type, true)
                .InvokeMember(method, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null, args);
        }
    }
}
