// The example: it plays Word's part in loading the add-in, with the stand-in Word of stubs/.
// It loads Word.ThisAddIn and its ribbon, then reads commands from standard input, one a line:
// new NAME, activate NAME, close NAME, ribbon, click ID, quit. After each it prints the panes.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Word;

static class Program
{
    static void Main()
    {
        // The stub AddInBase.GetHostItem looks host items up in this service provider by type, so
        // Word must be registered under typeof(Application).
        var word = new Application();
        var factory = new ApplicationFactory();
        var services = new ServiceContainer();
        services.AddService(typeof(Application), word);
        var addIn = new global::Word.ThisAddIn(factory, services);
        // In the stub, Load runs Initialize, InitializeDataBindings and FinishInitialization in
        // that order. The ribbon is only asked for after them.
        addIn.Load();
        var ribbon = addIn.GetRibbon();
        var xml = XDocument.Parse(ribbon.GetCustomUI("Microsoft.Word.Document"));
        // As Word does when the ribbon loads, the callback named by the root's onLoad attribute
        // gets a new RibbonUI before any command is read.
        Call(ribbon, xml.Root.Attribute("onLoad").Value, new RibbonUI());

        var documents = new Dictionary<string, Document>();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Splitting into at most two parts keeps spaces in names. "new my doc" names "my doc",
            // and a bare word gets the empty name.
            var words = line.Trim().Split(new[] { ' ' }, 2);
            var name = words.Length > 1 ? words[1] : "";
            try
            {
                switch (words[0])
                {
                    case "new":
                        documents[name] = word.Add(name);
                        break;
                    case "activate":
                        // A name that was never added raises KeyNotFoundException. The catch below
                        // prints it, and then the panes are printed.
                        word.Activate(documents[name]);
                        break;
                    case "close":
                        // The entry is dropped only when no DocumentBeforeClose handler set
                        // Cancel, so after a cancelled close the name still works.
                        if (word.Close(documents[name]))
                        {
                            documents.Remove(name);
                        }
                        break;
                    case "ribbon":
                        foreach (var element in xml.Descendants().Where(element => element.Attribute("id") != null))
                        {
                            var id = element.Attribute("id").Value;
                            // Each attribute named get* is called as a callback with a control of
                            // that id. An element button with id A and a getLabel attribute prints
                            // "button A: getLabel=" followed by the label.
                            var values = element.Attributes().Where(attribute => attribute.Name.LocalName.StartsWith("get"))
                                .Select(attribute => attribute.Name.LocalName + "=" + Text(Call(ribbon, attribute.Value, new RibbonControl(id))));
                            Console.WriteLine(element.Name.LocalName + " " + id + ": " + string.Join(" ", values));
                        }
                        break;
                    case "click":
                        // Single throws when no element, or more than one, carries that id. The
                        // exception is caught and printed like any other.
                        var button = xml.Descendants().Single(element => (string)element.Attribute("id") == name);
                        Call(ribbon, button.Attribute("onAction").Value, new RibbonControl(name));
                        break;
                    default:
                        Console.WriteLine("commands: new NAME, activate NAME, close NAME, ribbon, click ID, quit");
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.GetType().Name + ": " + ex.Message);
            }
            PrintPanes(factory);
        }
        addIn.Unload();
        PrintPanes(factory);
    }

    // Word calls a callback by the name that the XML gives.
    static object Call(object ribbon, string callback, object argument)
    {
        // GetMethod looks the callback up by name alone, so it must be a public method on the
        // ribbon's runtime type that takes exactly the one argument passed.
        return ribbon.GetType().GetMethod(callback).Invoke(ribbon, new[] { argument });
    }

    static string Text(object value)
    {
        // An image prints as its size, such as 32x32. Other values go through Convert.ToString, so
        // null prints as an empty string.
        return value is System.Drawing.Image image ? image.Width + "x" + image.Height : Convert.ToString(value);
    }

    static void PrintPanes(ApplicationFactory factory)
    {
        // Panes that are not visible get " (hidden)" after their title.
        Console.WriteLine("panes: " + string.Join(", ", factory.CustomTaskPanes.Select(pane => pane.Title + (pane.Visible ? "" : " (hidden)"))));
    }
}
