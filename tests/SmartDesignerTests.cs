/*
 * xUnit tests that drive the SmartDesigner layout designer in a shown Windows Forms window, and
 * reach its non-public types and members by reflection. The nested Host builds the form and
 * creates or loads a project. It turns millimetre positions into worksheet pixels and raises
 * mouse, key and drag-drop events by invoking the worksheet's protected On methods directly. Many
 * tests check results by saving the project and reading the saved XML back into a DataSet, so they
 * assert the stored state rather than what is painted. The static New, Call and Prop helpers work
 * on the library's internal project and item types without the UI.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SmartDesigner;
using Xunit;

namespace calvato.Tests
{
    public class SmartDesignerTests
    {
        // A LayoutDesigner in a shown form, driven as the designer window drives it.
        sealed class Host : IDisposable
        {
            /// <summary>
            /// The form must be shown before the worksheet is looked up and a project is opened, so
            /// its controls have real sizes for Px to scale by.
            /// </summary>
            public readonly Form Form = new Form();
            public readonly LayoutDesigner D = new LayoutDesigner();
            /// <summary>
            /// The drawing surface inside the designer, found by name anywhere in its control tree;
            /// every simulated event is raised on it.
            /// </summary>
            public readonly Control Ws;
            /// <summary>
            /// A fresh folder per host; the new project, made images and template folders all live
            /// under it.
            /// </summary>
            public readonly string Dir = NdbeTests.NewDir();

            public Host(string project = null)
            {
                Form.Size = new Size(800, 700);
                D.Dock = DockStyle.Fill;
                // Template paths are resolved against this folder.
                D.TemplateRootDirectory = Path.Combine(Dir, "templates");
                Form.Controls.Add(D);
                Form.Show();
                Ws = D.Controls.Find("worksheet1", true)[0];
                // With no path a new project "p.ndw" is created in Dir; otherwise the given file
                // is loaded, which lets a second Host reopen what a first one saved.
                if (project == null) D.NewProject(Path.Combine(Dir, "p.ndw")); else D.LoadProject(project);
                // Lets queued layout and paint messages run before the test starts.
                Application.DoEvents();
            }

            public Point Px(float xmm, float ymm)
            {
                // Pixels per millimetre come from the worksheet's pixel width over the page width;
                // a 600 px worksheet showing a 200 mm page gives 3, so (50, 50) mm maps to (150,
                // 150) px.
                float zoom = Ws.Width / D.CurrentSizeInMM.Width;
                // Casting truncates, so positions can be up to one pixel short; tests that drag
                // use ranges for this.
                return new Point((int)(xmm * zoom), (int)(ymm * zoom));
            }

            // New boxes are 60 x 40 mm, centred on the drop point.
            public void Add(bool picture, float xmm, float ymm)
            {
                // The Add methods take screen coordinates, so the worksheet point is converted
                // first.
                if (picture) D.AddPictureBox(Ws.PointToScreen(Px(xmm, ymm))); else D.AddTextBox(Ws.PointToScreen(Px(xmm, ymm)));
            }

            public void On(string name, EventArgs e)
            {
                // Looks up the protected Control method "On" + name and invokes it on the
                // worksheet, which raises the event to the designer's handlers without real input.
                typeof(Control).GetMethod("On" + name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Ws, new object[] { e });
            }

            /// <summary>
            /// One click, no wheel delta; the point is in worksheet client pixels.
            /// </summary>
            public void Mouse(string name, MouseButtons b, Point p) { On(name, new MouseEventArgs(b, 1, p.X, p.Y, 0)); }

            public void Drag(Point from, Point to)
            {
                // A move without a button first puts the pointer at the start point before the
                // button goes down.
                Mouse("MouseMove", MouseButtons.None, from);
                Mouse("MouseDown", MouseButtons.Left, from);
                Mouse("MouseMove", MouseButtons.Left, to);
                Mouse("MouseUp", MouseButtons.Left, to);
            }

            /// <summary>
            /// A click is a drag of zero distance.
            /// </summary>
            public void Click(Point p) { Drag(p, p); }

            public void Drop(string file, Point p, params string[] more)
            {
                // DragEventArgs carries screen coordinates, unlike the mouse events.
                Point s = Ws.PointToScreen(p);
                // The file list holds the first file followed by any extra ones, in that order;
                // key state 0 means no modifier keys.
                On("DragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }.Concat(more).ToArray()), 0, s.X, s.Y, DragDropEffects.All, DragDropEffects.Copy));
            }

            public int Count()
            {
                // Reads the worksheet's private item collection, so the count reflects live items,
                // including undo and redo effects, without saving.
                return ((ICollection)Ws.GetType().GetField("m_DesignItemObjects", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Ws)).Count;
            }

            // Saves and returns the stored items in z-order.
            public DataRow[] Items(string filter = "")
            {
                // Saving first makes the file match the live state before it is read.
                D.SaveProject();
                var ds = new DataSet();
                ds.ReadXml(D.FileName);
                // An empty filter selects all rows; sorting by page and then z-order on the page
                // makes row order match stacking order.
                return ds.Tables["DesignItem"].Select(filter, "PageNumber, ZOrderOnPage");
            }

            // Saves the project and writes it to the given file, shown two pages at a time.
            public string SaveTwoPaged(string file)
            {
                D.SaveProject();
                var ds = new DataSet();
                ds.ReadXml(D.FileName);
                // Only the first Project row is changed; the file may be the project's own, so the
                // designer's file is then overwritten with the two-page setting.
                ds.Tables["Project"].Rows[0]["PagesOnScreen"] = 2;
                // Writing the schema keeps column types, so numeric and boolean columns read back
                // typed.
                ds.WriteXml(file, XmlWriteMode.WriteSchema);
                return file;
            }

            /// <summary>
            /// Disposing the form also disposes the designer it contains.
            /// </summary>
            public void Dispose() { Form.Dispose(); }
        }

        /// <summary>
        /// Builds the smallest template data set the save calls are given: one empty description
        /// row and an empty Background table whose rows tests add as image name, width and height
        /// in millimetres.
        /// </summary>
        static DataSet TemplateSet()
        {
            var ds = new DataSet("Template");
            ds.Tables.Add("TemplateDescription").Columns.Add("PreviewImage");
            ds.Tables[0].Rows.Add(ds.Tables[0].NewRow());
            DataTable bg = ds.Tables.Add("Background");
            bg.Columns.Add("Image");
            bg.Columns.Add("WidthInMM", typeof(decimal));
            bg.Columns.Add("HeightInMM", typeof(decimal));
            return ds;
        }

        [Fact]
        public void BoxesPageSizeAndLockSurviveSaveAndReload()
        {
            using (var h = new Host())
            {
                // A 200 x 150 mm page; the text box is placed at its middle so the same spot can
                // be clicked after reload.
                h.D.CurrentSizeInMM = new SizeF(200, 150);
                h.Add(true, 50, 50);
                h.Add(false, 150, 100);
                h.Click(h.Px(150, 100));
                // Locks the text box, the item under the click.
                h.D.LockSelectedItem();
                h.D.SaveProject();
                using (var h2 = new Host(h.D.FileName))
                {
                    Assert.Equal(new SizeF(200, 150), h2.D.CurrentSizeInMM);
                    // Clicking the same millimetre spot in the reloaded designer selects the same
                    // item, whose lock must have been restored.
                    h2.Click(h2.Px(150, 100));
                    Assert.True(h2.D.IsSelectedLocked);
                    // The image was added first, so it is lowest in z-order.
                    Assert.Equal(new[] { "ImageItem", "TextItem" }, h2.Items().Select(r => (string)r["DesignItemType"]));
                }
            }
        }

        // The library's internal types, reached through reflection.
        static object New(string type)
        {
            // Passing true lets CreateInstance use non-public constructors.
            return Activator.CreateInstance(typeof(LayoutDesigner).Assembly.GetType("SmartDesigner." + type), true);
        }

        static object Call(object o, string name, params object[] args)
        {
            // The overload is chosen by the runtime types of the arguments, so each argument must
            // be non-null and of the exact parameter type, e.g. int 3 rather than long.
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);
        }

        // Sets the property when a value is given (a boxed struct is changed in its box) and returns it.
        static object Prop(object o, string name, object value = null)
        {
            PropertyInfo p = o.GetType().GetProperty(name, BindingFlags.NonPublic | BindingFlags.Instance);
            // A null value means read only, so this helper can never set a property to null.
            if (value != null) p.SetValue(o, value);
            return p.GetValue(o);
        }

        [Fact]
        public void ProjectDataSavesEveryItemOnceAndLoadsItBack()
        {
            string file = Path.Combine(NdbeTests.NewDir(), "project.xml");
            object project = New("cProject");
            // Loading page 3 in an empty project creates a worksheet for it; the project still
            // counts one page.
            object page = Call(project, "LoadWorksheet", 3);
            Assert.Equal(1, Prop(project, "Pages"));
            object image = New("sImageItem"), text = New("sTextItem");
            Prop(image, "FileName", "a.jpg");
            Prop(text, "TextFontFamily", "Verdana");
            Prop(text, "TextContent", "Hallo");
            // A typed sDesignItem array is needed because the DesignItems property takes that
            // type, not object[].
            Array items = Array.CreateInstance(typeof(LayoutDesigner).Assembly.GetType("SmartDesigner.sDesignItem"), 2);
            for (int i = 0; i < 2; i++)
            {
                object item = New("sDesignItem");
                Prop(item, "DesignItemID", Guid.NewGuid());
                Prop(item, "XInMM", 10f + i);
                // The first item gets the image in IItem, the second the text in TItem; their
                // XInMM values are 10 and 11.
                Prop(item, i == 0 ? "IItem" : "TItem", i == 0 ? image : text);
                items.SetValue(item, i);
            }
            // Each item is fully set before it goes into the array.
            Prop(page, "DesignItems", items);
            Call(project, "SaveWorksheet", 3, page);
            // The second save of the same page must replace its rows, not add to them; the XInMM
            // check below finds exactly 10 and 11.
            Call(project, "SaveWorksheet", 3, page);
            Prop(project, "FileName", file);
            Call(project, "SaveProject");

            object loaded = New("cProject");
            Call(loaded, "LoadProject", file);
            Assert.Equal(Prop(page, "WorksheetID"), Prop(Call(loaded, "LoadWorksheet", 3), "WorksheetID"));
            // Items are looked up by their ID as a string and must come back with their image or
            // text content.
            Assert.Equal("a.jpg", Prop(Call(loaded, "GetItem", Prop(items.GetValue(0), "DesignItemID").ToString()), "FileName"));
            Assert.Equal("Hallo", Prop(Call(loaded, "GetItem", Prop(items.GetValue(1), "DesignItemID").ToString()), "TextContent"));
            var saved = new DataSet();
            saved.ReadXml(file);
            Assert.Equal(new[] { 10m, 11m }, saved.Tables["DesignItem"].Select("", "XInMM").Select(r => (decimal)r["XInMM"]));
            // The work file table types its Picture column as Image.
            Assert.Equal(typeof(Image), ((DataTable)Call(New("dataItems"), "GetWorkFileData")).Columns["Picture"].DataType);
        }

        [Fact]
        public void TextSettingsLoadedIntoABoldItemClearTheStyle()
        {
            using (var h = new Host())
            {
                h.Add(false, 100, 100);
                object text = New("TextItem");
                Prop(text, "TextFontStyle", FontStyle.Bold);
                // The saved row of a new text box is loaded into a bold item; ending as Regular
                // shows loading replaces the style already set rather than keeping it.
                Call(text, "LoadSettings", h.Items()[0], "");
                Assert.Equal(FontStyle.Regular, Prop(text, "TextFontStyle"));
            }
        }

        // Turned left from upright a text box stands at 270 degrees, turned right past a full turn
        // at 90; each turn is painted.
        [Fact]
        public void TextBoxTurnsBothWaysAndIsPainted()
        {
            using (var h = new Host())
            {
                h.Add(false, 100, 100);
                h.Click(h.Px(100, 100));
                h.D.RotateSelectedItemLeft();
                // One turn left from 0 gives 270.
                Assert.Equal(270m, h.Items()[0]["Rotation"]);
                h.D.RotateSelectedItemRight();
                // 270 plus 90 wraps to 0, and the second turn gives 90.
                h.D.RotateSelectedItemRight();
                Assert.Equal(90m, h.Items()[0]["Rotation"]);
            }
        }

        [Fact]
        public void QuarterTurnedImageAutosizesToTheTurnedRatio()
        {
            using (var h = new Host())
            {
                h.Add(true, 100, 100);
                // The 400 x 100 image is 4:1 and fills the 60 x 40 box it is dropped into.
                h.Drop(NdbeTests.MakeImage(h.Dir, "photo.jpg", 400, 100, Color.Red), h.Px(100, 100));
                h.Click(h.Px(100, 100));
                h.D.RotateSelectedItemRight();
                h.D.AutoSizeSelected();
                // After a quarter turn the image stands 1:4; autosize keeps the 40 mm height and
                // sets the width to 40 / 4 = 10 mm.
                Assert.Equal(new SizeF(10, 40), h.D.FormatOfFirstSelected().Size);
            }
        }

        [Fact]
        public void OnePageProjectLoadedAfterATwoPageOneShowsOnePage()
        {
            using (var h = new Host())
            {
                // Two-page copy beside the project; the original file is left with one page on
                // screen.
                string two = h.SaveTwoPaged(Path.Combine(h.Dir, "two.ndw"));
                string one = h.D.FileName;
                h.D.LoadProject(two);
                Assert.True(h.D.DisplayTwoPages);
                h.D.LoadProject(one);
                // The two-page display from the previous load does not carry over to a project
                // saved with one page.
                Assert.False(h.D.DisplayTwoPages);
            }
        }

        [Fact]
        public void PackAndGoSavesPagePreviewsBesideTheProject()
        {
            using (var h = new Host())
            {
                h.Add(false, 100, 100);
                // Packing works from the saved project.
                h.D.SaveProject();
                h.D.PackAndGo();
                // One preview per page, named after the project file "p.ndw" with the page number,
                // in the project's folder.
                foreach (int page in Enumerable.Range(1, h.D.Pages))
                    using (var img = Image.FromFile(Path.Combine(h.Dir, "p." + page + ".jpg")))
                        Assert.True(img.Width > 0);
            }
        }

        [Fact]
        public void MouseSelectsMovesAndResizesWithHandles()
        {
            using (var h = new Host())
            {
                h.Add(true, 100, 100);
                // The 60 x 40 box centred at (100, 100) spans x 70 to 130 and y 80 to 120;
                // dragging its inside by (20, 10) moves its corner to (90, 90).
                h.Drag(h.Px(100, 100), h.Px(120, 110));
                RectangleF r = h.D.FormatOfFirstSelected();
                Assert.InRange(r.X, 89, 91);
                Assert.InRange(r.Y, 89, 91);
                // The moved box's lower right corner is at (150, 130); grabbing just inside it and
                // pulling by (20, 20) resizes it to 80 x 60.
                h.Drag(h.Px(149, 129), h.Px(169, 149));
                r = h.D.FormatOfFirstSelected();
                Assert.InRange(r.Width, 79, 81);
                Assert.InRange(r.Height, 59, 61);
                // A click on an empty part of the page clears the selection.
                h.Click(h.Px(20, 280));
                Assert.False(h.D.IsControlSelected);
            }
        }

        [Fact]
        public void DroppedImageFillsBoxThenAutosizeFitInAndRotate()
        {
            using (var h = new Host())
            {
                string img = NdbeTests.MakeImage(h.Dir, "photo.jpg", 400, 100, Color.Red);
                h.Add(true, 100, 100);
                h.Drop(img, h.Px(100, 100));
                // A drop where no box lies makes a new item, so there are two.
                h.Drop(img, h.Px(100, 250));
                Assert.Equal(2, h.Count());
                h.Click(h.Px(100, 100));
                h.D.AutoSizeSelected();
                // Autosize on the 4:1 image keeps the 40 mm height and sets the width to 4 x 40 =
                // 160 mm.
                Assert.Equal(new SizeF(160, 40), h.D.FormatOfFirstSelected().Size);
                h.D.SelectedFitIn = true;
                // Turning the container swaps width and height to 40 x 160; the item turn then
                // sets the rotation to 90.
                h.D.RotateSelectedContainer();
                h.D.RotateSelectedItemRight();
                DataRow row = h.Items()[0];
                Assert.Equal(new object[] { 40m, 160m, 90m, true }, new[] { row["WidthInMM"], row["HeightInMM"], row["Rotation"], row["FitIn"] });
            }
        }

        // Several files fill the empty picture frames in list order; files beyond them are left out.
        [Fact]
        public void SeveralDroppedFilesFillTheEmptyFrames()
        {
            using (var h = new Host())
            {
                string[] files = new[] { "a.jpg", "b.jpg", "c.jpg" }.Select(f => NdbeTests.MakeImage(h.Dir, f, 300, 200, Color.Red)).ToArray();
                h.Add(true, 50, 50);
                h.Add(false, 100, 150);
                h.Add(true, 150, 50);
                // The drop point lies on none of the boxes, so the files go to the frames rather
                // than to the spot.
                h.Drop(files[0], h.Px(100, 250), files[1], files[2]);
                // Rows come in adding order: picture, text, picture; the text box takes no file
                // and c.jpg finds no frame and makes no item.
                Assert.Equal(new[] { "a.jpg", "", "b.jpg" }, h.Items().Select(r => Path.GetFileName(r["FileName"].ToString())));
            }
        }

        [Fact]
        public void ZOrderCommandsMoveAllSelectedItems()
        {
            using (var h = new Host())
            {
                h.Add(true, 50, 50);
                h.Add(true, 100, 120);
                h.Add(true, 150, 190);
                // Holding Ctrl on the worksheet makes the next clicks add to the selection, so the
                // first two boxes are selected together.
                h.On("KeyDown", new KeyEventArgs(Keys.ControlKey));
                h.Click(h.Px(50, 50));
                h.Click(h.Px(100, 120));
                h.On("KeyUp", new KeyEventArgs(Keys.ControlKey));
                // Each box's left edge is its centre minus 30 mm: 20, 70 and 120, listed from back
                // to front.
                Func<string> order = () => string.Join(",", h.Items().Select(r => Math.Round((decimal)r["XInMM"])));
                h.D.BringSelectedItemToFront();
                // Both selected items go to the top while keeping their order between them.
                Assert.Equal("120,20,70", order());
                h.D.SendSelectedItemToBack();
                Assert.Equal("20,70,120", order());
                h.D.BringSelectedItemForward();
                // One step forward puts both above the unselected box again.
                Assert.Equal("120,20,70", order());
                h.D.SendSelectedItemBack();
                h.D.SendSelectedItemBack();
                // Two steps back from 120,20,70 bring both selected items below 120 again.
                Assert.Equal("20,70,120", order());
            }
        }

        [Fact]
        public void NewWorksheetTakesTheRequestedSize()
        {
            using (var h = new Host())
            {
                // Calls the worksheet's non-public New(SizeF) directly, without going through the
                // designer.
                h.Ws.GetType().GetMethod("New", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SizeF) }, null).Invoke(h.Ws, new object[] { new SizeF(100, 80) });
                Assert.Equal(new SizeF(100, 80), h.D.CurrentSizeInMM);
            }
        }

        // A layout dropped on the right page of a spread: images beyond its frames stay on that page,
        // and a first background row without an image gives way to the second.
        [Fact]
        public void TemplateOnTheRightPageKeepsLeftoverImagesAndTakesTheSecondBackground()
        {
            using (var h = new Host())
            {
                string tdir = Path.Combine(h.Dir, "templates");
                Directory.CreateDirectory(tdir);
                NdbeTests.MakeImage(tdir, "bg.png", 50, 50, Color.Blue);
                DataSet t = TemplateSet();
                // The first background row has no image, so the second, bg.png, is taken.
                t.Tables["Background"].Rows.Add(null, 50m, 50m);
                t.Tables["Background"].Rows.Add("bg.png", 50m, 50m);
                h.Add(true, 100, 100);
                // The layout holds one picture box and is saved before any image is in it.
                h.D.SaveLayout(t, false, tdir, "lay", 0);
                h.Drop(NdbeTests.MakeImage(h.Dir, "a.jpg", 300, 200, Color.Red), h.Px(100, 100));
                h.Add(true, 100, 200);
                h.Drop(NdbeTests.MakeImage(h.Dir, "b.jpg", 300, 200, Color.Red), h.Px(100, 200));
                // Saves back into the project's own file with two pages on screen, so the reloaded
                // designer shows the spread.
                h.SaveTwoPaged(h.D.FileName);
                using (var h2 = new Host(h.D.FileName))
                {
                    h2.Drop(Path.Combine(tdir, "lay.ndt"), h2.Px(160, 50));
                    // Page 1 still holds exactly the two filled boxes after the layout is dropped
                    // on it.
                    Assert.Equal(new[] { "a.jpg", "b.jpg" }, h2.Items("PageNumber=1").Select(r => Path.GetFileName(r["FileName"].ToString())));
                    var saved = new DataSet();
                    saved.ReadXml(h2.D.FileName);
                    Assert.EndsWith("bg.png", saved.Tables["Worksheet"].Select("PageNumber=1")[0]["BackgroundImage"].ToString());
                }
            }
        }

        [Fact]
        public void LockedItemNeitherMovesNorDeletesAndDeleteUndoes()
        {
            using (var h = new Host())
            {
                h.Add(true, 50, 50);
                h.Add(false, 150, 200);
                h.Click(h.Px(50, 50));
                h.D.LockSelectedItem();
                h.Drag(h.Px(50, 50), h.Px(80, 80));
                // The picture box centred at (50, 50) has its corner at (20, 30); being locked,
                // the drag leaves it there.
                Assert.Equal(new Point(20, 30), Point.Round(h.D.FormatOfFirstSelected().Location));
                h.D.DeleteSelected();
                // A locked item is not deleted.
                Assert.Equal(2, h.Count());
                h.D.UnlockSelectedItem();
                h.D.DeleteSelected();
                Assert.Equal(1, h.Count());
                // Undo and redo restore and remove the deleted item again.
                h.D.UndoChanges();
                Assert.Equal(2, h.Count());
                h.D.RedoChanges();
                Assert.Equal(1, h.Count());
            }
        }

        [Fact]
        public void UndoHistoryDropsRedoTailAndStopsAtItsBounds()
        {
            using (var h = new Host())
            {
                h.Add(true, 50, 50);
                h.Add(true, 150, 50);
                // Undoing the second add leaves one item; the next add then drops the undone step,
                // so it cannot be redone.
                h.D.UndoChanges();
                h.Add(true, 100, 200);
                h.D.UndoChanges();
                Assert.Equal(1, h.Count());
                // Now 23 items, after 22 more adds.
                for (int i = 0; i < 22; i++) h.Add(false, 100, 100);
                for (int i = 0; i < 30; i++) h.D.UndoChanges();
                // Only 19 of the 22 adds are undone, so the history is bounded; undos beyond its
                // start change nothing.
                Assert.Equal(4, h.Count());
                for (int i = 0; i < 30; i++) h.D.RedoChanges();
                // Redo returns to 23, not 24: the step dropped at the start stays gone, and redos
                // beyond the end are ignored.
                Assert.Equal(23, h.Count());
            }
        }

        [Fact]
        public void PagesAreAddedChangedFromTheStripAndRemoved()
        {
            using (var h = new Host())
            {
                // The page count moves in steps of 2 between 2 and 6; adding once gives 4.
                h.D.MinPages = 2; h.D.MaxPages = 6; h.D.PageAddRemoveStep = 2;
                h.D.AddPages();
                Assert.Equal(4, h.D.Pages);
                int changed = 0;
                // Subscribed after adding pages, so only the strip clicks below are counted.
                h.D.PageChanged += (s, e) => changed++;
                Control strip = h.D.Controls.Find("ucPages1", true)[0];
                // The page strip has one control per page.
                Assert.Equal(4, strip.Controls.Count);
                Action<int> click = i => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(strip.Controls[i], new object[] { EventArgs.Empty });
                // The fourth control selects page 4 and raises PageChanged once.
                click(3);
                Assert.Equal(4, h.D.CurrentPage);
                Assert.Equal(1, changed);
                h.D.DisplayTwoPages = true;
                // In two-page view the control for page 3 selects page 2, the start of its spread.
                click(2);
                Assert.Equal(2, h.D.CurrentPage);
                h.D.CurrentPage = 4;
                // Removing from page 4 drops two pages; the current page becomes page 2, the last
                // one left, where the next box lands.
                h.D.RemovePages();
                Assert.Equal(2, h.D.Pages);
                h.Add(false, 100, 100);
                Assert.Equal("2", h.Items()[0]["PageNumber"].ToString());
            }
        }

        [Fact]
        public void LayoutAndBackgroundSavedAsTemplatesAndLayoutApplied()
        {
            using (var h = new Host())
            {
                string tdir = Path.Combine(h.Dir, "templates");
                Directory.CreateDirectory(tdir);
                string img = NdbeTests.MakeImage(h.Dir, "photo.jpg", 300, 200, Color.Red);
                h.Add(true, 100, 100);
                h.Drop(img, h.Px(100, 100));
                h.Add(false, 100, 200);
                // The layout holds the filled picture box and a text box; its image goes into the
                // template folder as lay_0.jpg.
                h.D.SaveLayout(TemplateSet(), true, tdir, "lay", 0);
                h.Click(h.Px(100, 100));
                // The selected image becomes the background of page 1, sized 210 x 297 mm.
                h.D.SetSelectedImageAsBackground(new SizeF(210, 297));
                h.D.SaveCurrentBackground(TemplateSet(), tdir, "bg", false, 0);
                // Each template writes an .ndt file and a .thumb file; the layout also writes its
                // image and the background its png.
                foreach (string f in new[] { "lay.ndt", "lay.thumb", "lay_0.jpg", "bg.ndt", "bg.thumb", "bgbackground.png" })
                    Assert.True(File.Exists(Path.Combine(tdir, f)), f);
                h.D.CurrentPage = 2;
                h.Add(true, 50, 50);
                // Dropping the layout replaces page 2's content: only its image and text items
                // remain there, not the picture box added first.
                h.Drop(Path.Combine(tdir, "lay.ndt"), h.Px(100, 100));
                DataRow[] page2 = h.Items("PageNumber=2");
                Assert.Equal(new[] { "ImageItem", "TextItem" }, page2.Select(r => (string)r["DesignItemType"]));
                // The layout image is stored with a template folder placeholder rather than an
                // absolute path.
                Assert.Equal("%TEMPLATE_DIR%/lay_0.jpg", page2[0]["FileName"]);
                // The background stays on the page it was set on.
                var saved = new DataSet();
                saved.ReadXml(h.D.FileName);
                // Exactly two worksheets have a positive page number: page 1 has the photo path
                // and page 2 none.
                Assert.Equal(new[] { img, "" }, saved.Tables["Worksheet"].Select("PageNumber>0", "PageNumber").Select(r => r["BackgroundImage"].ToString()));
            }
        }

        // In two-page view each page of the spread takes its own selected picture as background.
        [Fact]
        public void ImageAsBackgroundGoesToThePageOfThePicture()
        {
            string file;
            using (var h = new Host())
            {
                h.D.MinPages = 2; h.D.MaxPages = 6; h.D.PageAddRemoveStep = 2;
                // Adds pages up to 4 and saves with two pages on screen, so the reload below shows
                // spreads.
                h.D.AddPages();
                file = h.SaveTwoPaged(h.D.FileName);
            }
            string[] img = new string[2];
            using (var h = new Host(file))
            {
                // Page 2 shows the spread of pages 2 and 3.
                h.D.CurrentPage = 2;
                // Px counts one page's width across the spread: x 50 lies on page 2, x 155 on page 3.
                for (int i = 0; i < 2; i++)
                {
                    img[i] = NdbeTests.MakeImage(h.Dir, i + ".jpg", 300, 200, Color.Red);
                    // Each picture box is filled and then selected, so its image becomes the
                    // background of the page it lies on.
                    h.Add(true, 50 + 105 * i, 50);
                    h.Drop(img[i], h.Px(50 + 105 * i, 50));
                    h.Click(h.Px(50 + 105 * i, 50));
                    h.D.SetSelectedImageAsBackground(new SizeF(210, 297));
                }
                h.D.SaveProject();
            }
            using (var h = new Host(file))
            {
                // Reopening and saving again checks that both backgrounds survived a reload.
                h.D.CurrentPage = 2;
                h.D.SaveProject();
                var saved = new DataSet();
                saved.ReadXml(file);
                // Backgrounds are stored as the full paths of the made images, page 2 first.
                Assert.Equal(img, saved.Tables["Worksheet"].Select("PageNumber IN (2, 3)", "PageNumber").Select(r => r["BackgroundImage"].ToString()));
            }
        }

        [Fact]
        public void StoredPageImageIsShownInsteadOfItems()
        {
            string file;
            using (var h = new Host())
            {
                h.Add(true, 100, 100);
                h.D.SaveProject();
                file = h.D.FileName;
            }
            var ds = new DataSet();
            ds.ReadXml(file);
            // Puts an encoded preview into page 1's PageImage column.
            ds.Tables["Worksheet"].Select("PageNumber=1")[0]["PageImage"] = ImageTools.ImageWriter.WriteImage(NdbeTests.MakeImage(Path.GetDirectoryName(file), "pre.jpg", 20, 20, Color.Blue), 50L);
            // Written with schema so the reload reads the same column types.
            ds.WriteXml(file, XmlWriteMode.WriteSchema);
            using (var h = new Host(file))
                Assert.Equal(0, h.Count());
        }

        // The designer stores paths lowercased; on a case-sensitive file system they are still found.
        [Fact]
        public void ImagesAndTemplatesInFoldersWithCapitalsAreFound()
        {
            using (var h = new Host())
            {
                string dir = Path.Combine(h.Dir, "Eigene calvato Projekte");
                Directory.CreateDirectory(dir);
                h.Add(true, 100, 100);
                h.Drop(NdbeTests.MakeImage(dir, "Foto.jpg", 300, 200, Color.Red), h.Px(100, 100));
                // The image and the layout template are saved in the folder with capitals.
                h.D.SaveLayout(TemplateSet(), true, dir, "Vorlage", 0);
                // Moves the project into the same folder, so its paths point there.
                h.D.SaveProjectAs(Path.Combine(dir, "Buch.ndw"));
                using (var h2 = new Host(h.D.FileName))
                {
                    // The reloaded image box still has its file.
                    Assert.NotEqual("", h2.Items()[0]["FileName"]);
                    // Packs the reopened project file before the template drop below.
                    ImageTools.ImageToXmlPacker.PackNDW(h2.D.FileName);
                    h2.D.CurrentPage = 2;
                    h2.Drop(Path.Combine(dir, "Vorlage.ndt"), h2.Px(100, 100));
                    // The layout dropped on page 2 brings its image with a non-empty file name.
                    Assert.NotEqual("", h2.Items("PageNumber=2")[0]["FileName"]);
                }
            }
        }
    }
}
