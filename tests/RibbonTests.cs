/*
 * Tests WordRibbon's callbacks on the shared Host add-in. They cover the callback names in the
 * custom UI, pane toggling, visibility from Auth, and Config.ini labels. They also check that
 * GetImage either draws an icon or logs the error. Files are written beside the WordRibbon
 * assembly and deleted in finally blocks, so other tests see the defaults.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Library;
using Microsoft.Office.Core;
using Word;
using Xunit;

public class RibbonTests
{
    /// <summary>
    /// The cast throws, and every test in this class fails, if GetRibbon returns any other type.
    /// </summary>
    static readonly WordRibbon Ribbon = (WordRibbon)Host.AddIn.GetRibbon();
    static readonly string Dir = Path.GetDirectoryName(typeof(WordRibbon).Assembly.Location);

    [Fact]
    public void CustomUINamesOnlyWordRibbonCallbacks()
    {
        var callbacks = XDocument.Parse(Ribbon.GetCustomUI("")).Descendants().SelectMany(element => element.Attributes())
            .Where(attribute => attribute.Name.LocalName.StartsWith("on") || attribute.Name.LocalName.StartsWith("get")).ToList();
        Assert.Contains(callbacks, attribute => attribute.Value == "ShowAITab");
        Assert.All(callbacks, attribute => Assert.NotNull(typeof(WordRibbon).GetMethod(attribute.Value)));
    }

    [Fact]
    public void ButtonActionHidesThenShowsTheCurrentPane()
    {
        Host.Word.Add("toggled");
        // The document just added is current and its pane starts visible. The first click hides it
        // and the second shows it again.
        Ribbon.ButtonAction(new RibbonControl("Pane"));
        Assert.False(Host.Pane("toggled").Visible);
        Ribbon.ButtonAction(new RibbonControl("Pane"));
        Assert.True(Host.Pane("toggled").Visible);
    }

    [Fact]
    public void ControlsInAuthHideOrNotGrantedAreNotVisible()
    {
        Auth.Hide.Add("hidden");
        try
        {
            Assert.False(Ribbon.GetVisible(new RibbonControl("hidden")));
            Assert.True(Ribbon.GetVisible(new RibbonControl("Pane")));
            // The stub Auth grants nothing, so a control that needs a grant is not shown.
            Assert.False(Ribbon.ShowControl(new RibbonControl("Write")));
        }
        finally
        {
            Auth.Hide.Remove("hidden");
        }
    }

    [Fact]
    public void ConfigIniShowsTheAITabAndGivesLabels()
    {
        var config = Path.Combine(Dir, "Config.ini");
        // Without Config.ini the AI tab is off and the label is expected to fall back to the id.
        Assert.False(Ribbon.ShowAITab(new RibbonControl("AI")));
        Assert.Equal("Pane", Ribbon.GetLabel(new RibbonControl("Pane")));
        // The section and key come from StringResources. The spaces around " = " are trimmed by
        // Gets, and the lines end in "\n", which ReadAllLines splits on.
        File.WriteAllText(config, $"[{StringResources.GetString(-752000972)}]\n{StringResources.GetString(-751994168)} = {StringResources.GetString(-751997391)}\n[Ribbon]\nPane=Panes\n");
        try
        {
            Assert.True(Ribbon.ShowAITab(new RibbonControl("AI")));
            Assert.Equal("Panes", Ribbon.GetLabel(new RibbonControl("Pane")));
        }
        finally
        {
            File.Delete(config);
        }
    }

    [Fact]
    public void GetImageDrawsAnIconOrLogsTheError()
    {
        var image = (System.Drawing.Image)Ribbon.GetImage(new RibbonControl("Pane"));
        Assert.Equal(new System.Drawing.Size(32, 32), image.Size);

        var log = Path.Combine(Dir, "Log.txt");
        // The log is deleted first, so its text can only come from this call. An empty id is
        // expected to give null and a logged error whose text names FontIcon.
        File.Delete(log);
        Assert.Null(Ribbon.GetImage(new RibbonControl("")));
        Assert.Contains(nameof(FontIcon), File.ReadAllText(log));
    }
}
