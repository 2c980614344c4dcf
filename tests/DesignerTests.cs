/*
 * Drives the designer form by clicking its menu and toolbar entries as a user would, and answers
 * the dialogs these open with timers. Click maps a tool key to its caption through the private
 * toolbars manager and clicks the first ToolStripItem with that caption found in the form's
 * control tree. Answer must be started before the Click that opens the dialog, because the click
 * blocks until the dialog closes. EnsurePriceList copies pricelist.xml into the user's application
 * data folder once, and BasketTests reuses it.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace calvato.Tests
{
    public class DesignerTests
    {
        internal static void EnsurePriceList()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "calvato");
            Directory.CreateDirectory(dir);
            // An existing price list is left as it is; CodeBase gives the test assembly's location
            // before any shadow copy, where pricelist.xml sits.
            if (!File.Exists(Path.Combine(dir, "pricelist.xml")))
                File.Copy(Path.Combine(Path.GetDirectoryName(new Uri(typeof(DesignerTests).Assembly.CodeBase).LocalPath), "pricelist.xml"), Path.Combine(dir, "pricelist.xml"));
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // Clicks the menu or toolbar entry of a tool as a user would.
        static void Click(Form form, string key)
        {
            // Tools are found by their key, and the clickable item by the caption that key
            // carries.
            string caption = Field<UltraToolbarsManager>(form, "ultraToolbarsManager1").Tools[key].SharedProps.Caption;
            ToolStripItem item = Find(form, caption);
            Assert.NotNull(item);
            item.PerformClick();
        }

        static ToolStripItem Find(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                ToolStrip strip = c as ToolStrip;
                // A ToolStrip is searched through its items; any other control through its child
                // controls.
                ToolStripItem found = strip != null ? Find(strip.Items, text) : Find(c, text);
                if (found != null) return found;
            }
            return null;
        }

        static ToolStripItem Find(ToolStripItemCollection items, string text)
        {
            foreach (ToolStripItem i in items)
            {
                // A drop-down button with sub-items is skipped even when its text matches, so a
                // menu heading never wins over an entry of the same caption.
                if (i.Text == text && !(i is ToolStripDropDownButton && ((ToolStripDropDownButton)i).DropDownItems.Count > 0)) return i;
                ToolStripDropDownItem d = i as ToolStripDropDownItem;
                ToolStripItem found = d != null ? Find(d.DropDownItems, text) : null;
                if (found != null) return found;
            }
            return null;
        }

        // Answers the next dialog of type T: fill sets its values, then its OK button is clicked.
        internal static void Answer<T>(Action<T> fill) where T : Form
        {
            // Polls every 100 ms for a visible form of type T.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible)
                    {
                        // The timer stops before filling, so only the first matching dialog is
                        // answered.
                        timer.Stop();
                        fill((T)f);
                        // Only buttons one container below the form are searched for an OK button.
                        foreach (Control c in f.Controls)
                            foreach (Control b in c.Controls)
                                if (b is Button && b.Text == "OK") ((Button)b).PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
        }

        [Fact]
        public void UnsavedChangesAreKeptWhenTheSaveIsCancelled()
        {
            EnsurePriceList();
            var designer = new formDesigner();
            designer.Show();
            Field<SmartDesigner.LayoutDesigner>(designer, "layoutDesigner1").NewProject();
            // Adding a text box gives the project an unsaved change, so the following actions
            // prompt to save.
            Click(designer, "Neue Textbox");
            int closed = 0, added = 0;
            designer.Closed += delegate { closed++; };
            designer.AddToBasket += delegate { added++; };

            // message boxes get box, the save dialog is cancelled
            DialogResult box = DialogResult.Yes;
            Timer answer = BasketTests.Answer(new System.Collections.Generic.List<string>(), () => box);
            try
            {
                // Yes to the save prompt and then the cancelled save dialog must keep the design
                // from being added to the basket.
                Click(designer, "Online bestellen");
                Assert.Equal(0, added);

                box = DialogResult.Cancel;
                // Cancel at the prompt, and Yes followed by a cancelled save dialog, both keep the
                // form open.
                designer.Close();
                box = DialogResult.Yes;
                designer.Close();
                Assert.Equal(0, closed);
                Assert.False(designer.IsDisposed);

                box = DialogResult.No;
                // No discards the changes; the form closes once and, shown without a dialog, is
                // disposed.
                designer.Close();
                Assert.Equal(1, closed);
                Assert.True(designer.IsDisposed);
            }
            finally { answer.Stop(); }
        }

        [Fact]
        public void DesignerToolsEditSaveAndReloadAProject()
        {
            EnsurePriceList();
            string dir = NdbeTests.NewDir();
            string file = Path.Combine(dir, "book.ndw");
            var designer = new formDesigner();
            designer.Show();
            var layout = Field<SmartDesigner.LayoutDesigner>(designer, "layoutDesigner1");
            // The layout designer must sit in the form's fill panel.
            Assert.Same(layout.Parent, Field<Panel>(designer, "formDesigner_Fill_Panel"));
            layout.NewProject(file);

            // Answers the page properties dialog with 200 × 100 mm, four pages and article B2030.
            Answer<ifrmSetPageProperties>(d => { d.WidthInMM = 200; d.HeightInMM = 100; d.Pages = 4; d.ArticleNumber = "B2030"; });
            Click(designer, "Seiteneigenschaften");
            Assert.Equal(new SizeF(200, 100), layout.CurrentSizeInMM);
            Assert.Equal(4, layout.Pages);

            Click(designer, "Neue Textbox");
            Click(designer, "Neue Bildbox");
            Click(designer, "Alles markieren");
            Assert.True(layout.IsControlSelected);
            Answer<ifrmSetItemProperties>(d => { d.XInMM = 10; d.YInMM = 20; d.WidthInMM = 30; d.HeightInMM = 40; });
            Click(designer, "Eigenschaften bearbeiten");
            Assert.Equal(new RectangleF(10, 20, 30, 40), layout.FormatOfFirstSelected());

            Click(designer, "Speichern");
            Assert.False(layout.WasChanged);
            var saved = new DataSet();
            saved.ReadXml(file);
            Assert.Equal(2, saved.Tables["DesignItem"].Rows.Count);

            string templates = Path.Combine(dir, "templates");
            Directory.CreateDirectory(templates);
            DataSet catalog = cTemplateData.getTemplateData();
            // Adds a template category whose folder is the new templates directory, so saving a
            // template writes there.
            catalog.Tables["Category"].Rows.Add("Eigene", "", templates);
            designer.TemplateLayout = catalog;
            // The template named "zwei" must produce both a zwei.ndt and a zwei.thumb file.
            Answer<ifrmSaveLayoutAsTemplate>(d => Field<TextBox>(d, "textTemplateName").Text = "zwei");
            Click(designer, "Layout als Vorlage speichern");
            Assert.True(File.Exists(Path.Combine(templates, "zwei.ndt")));
            Assert.True(File.Exists(Path.Combine(templates, "zwei.thumb")));
            Click(designer, "Speichern");
            designer.Dispose();

            var reopened = new formDesigner();
            reopened.Show();
            reopened.LoadProject(file);
            var layout2 = Field<SmartDesigner.LayoutDesigner>(reopened, "layoutDesigner1");
            Assert.Equal(new SizeF(200, 100), layout2.CurrentSizeInMM);
            // The window title names the loaded file.
            Assert.Equal("calvato 2006 - book.ndw", reopened.Text);
            // Adding pages takes the reopened project from 4 pages to 8.
            Click(reopened, "Seiten hinzufügen");
            Assert.Equal(8, layout2.Pages);
            Click(reopened, "Speichern");
            reopened.Dispose();
        }
    }
}
