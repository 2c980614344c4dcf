/*
 * Drives the main window and the forms it opens by invoking their protected and private members
 * through reflection, with the user configuration root pointed at a fresh temporary directory. The
 * constructor sets XDG_CONFIG_HOME, seeds that folder with the sample price list and a user
 * settings file whose CustomFolders row points at a second temporary folder holding one design,
 * and only then creates and shows the form, so the form reads this state while it is built. Raise
 * and OpenProduct stand in for user clicks: OpenProduct raises a catalogue label's click and then
 * the information panel's create event, and returns the newest designer. Dispose closes only the
 * designers the test opened and restores the variable.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace calvato.Tests
{
    /// <summary>
    /// Parallel runs are disabled because each test here changes the process-wide XDG_CONFIG_HOME
    /// variable and the shared Application.OpenForms list.
    /// </summary>
    [CollectionDefinition("user data", DisableParallelization = true)]
    public class UserDataCollection { }

    /// <summary>
    /// The main window's jobs through its own joins; the user's data folder is a fresh directory
    /// with the sample price list and one own-project folder.
    /// </summary>
    [Collection("user data")]
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Reaches public, protected and private instance members of the forms; static members are
        /// left out.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Read during field initialisation, before the constructor overwrites the variable, so
        /// Dispose can restore it; null means it was unset.
        /// </summary>
        readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        readonly string home = NdbeTests.NewDir();
        readonly string projects = NdbeTests.NewDir();
        readonly string userSettings;
        readonly formCalvato form;
        /// <summary>
        /// Designers open before this test's window exists; Dispose uses the snapshot to dispose
        /// only the ones this test added.
        /// </summary>
        readonly formDesigner[] designersBefore = Application.OpenForms.OfType<formDesigner>().ToArray();

        public MainWindowTests()
        {
            // Must come before GetUserSettings and new formCalvato, because both resolve the user
            // data folder below this root.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            string userData = Directory.CreateDirectory(Path.Combine(home, "calvato")).FullName;
            // The catalogue test compares the side panel's labels against this copied price list,
            // row by row.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pricelist.xml"), Path.Combine(userData, "pricelist.xml"));
            // Renamed to foto.ndw, the single design the own-folder test expects to find in the
            // projects folder.
            File.Copy(Path.Combine(formCalvato.TemplateRoot, "produkte", "F1015.ndw"), Path.Combine(projects, "foto.ndw"));
            DataSet settings = AppSettings.GetUserSettings();
            settings.Tables.Add(AppSettings.CreateCustomFoldersTable());
            // The one CustomFolders row, which maps the code 015-001 to the projects folder and
            // gives the side panel exactly one DirectoryLabel.
            settings.Tables["CustomFolders"].Rows.Add("015-001", projects);
            userSettings = Path.Combine(userData, "usersettings.xml");
            // Written before the form is constructed so the form loads the custom folder from the
            // file.
            settings.WriteXml(userSettings);
            form = new formCalvato();
            form.Show();
        }

        public void Dispose()
        {
            // ToArray takes a copy first, because disposing a form removes it from
            // Application.OpenForms while the loop would still be enumerating it.
            foreach (formDesigner designer in Application.OpenForms.OfType<formDesigner>().Except(designersBefore).ToArray())
                designer.Dispose();
            form.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
        }

        /// <summary>
        /// Walks from the runtime type up to object, and DeclaredOnly makes each level look only at
        /// its own methods, so an override in a subclass is found before the base version; the
        /// first match is invoked with e as its one argument. If no type in the chain declares the
        /// name, MissingMethodException is thrown; two overloads on one level make GetMethod throw
        /// AmbiguousMatchException.
        /// </summary>
        static void Raise(object target, string method, EventArgs e)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo raise = type.GetMethod(method, Any | BindingFlags.DeclaredOnly);
                if (raise != null) { raise.Invoke(target, new object[] { e }); return; }
            }
            throw new MissingMethodException(method);
        }

        /// <summary>
        /// Searches every nested control; an absent name throws IndexOutOfRangeException, and when
        /// several controls share the name the first one is returned.
        /// </summary>
        T Find<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        ucBasket Basket { get { return Find<ucBasket>("ucBasket1"); } }

        formDesigner OpenProduct(string article)
        {
            // Single throws unless exactly one catalogue label carries the article number; the
            // label's click is raised before the create event.
            Raise(Find<Control>("panelSide").Controls.OfType<ProductLabel>().Single(l => l.ArticleNumber == article), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            Raise(Find<ProductInformation>("productInformation1"), "OnCreateProduct", EventArgs.Empty);
            // The designer opened by the create event is taken to be the last entry in
            // Application.OpenForms.
            return Application.OpenForms.OfType<formDesigner>().Last();
        }

        [Fact]
        public void StartCreatesTheUserFoldersAndSettingsBeforeTheWindowsOpen()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Written into the output folder that the started program runs from, with all
            // checkboxes off except user data and currency index 0.
            File.WriteAllText(Path.Combine(bin, "Settings.xml"), "<NewDataSet><SETTINGS><ibChbUserData>True</ibChbUserData><ibChbUpdates>False</ibChbUpdates>"
                + "<ibChbPrcLst>False</ibChbPrcLst><ibChbInternet>False</ibChbInternet><iiCurrencyIndex>0</iiCurrencyIndex></SETTINGS></NewDataSet>");
            // Deleted so that the start has to write version.xml again, which makes it one of the
            // three files awaited below.
            File.Delete(Path.Combine(bin, "version.xml"));
            string user = NdbeTests.NewDir();
            // The path is quoted so a folder name with spaces reaches mono as a single argument.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "calvato.exe") + "\"") { UseShellExecute = false };
            start.EnvironmentVariables["HOME"] = user;
            // HOME and XDG_CONFIG_HOME both point into the new folder, so the user folders are
            // created there and not in the test runner's own profile.
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(user, ".config");
            // MONO_IOMAP=all makes Mono match file paths case-insensitively and map path
            // separators.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            string[] made = { Path.Combine(user, ".config", "calvato", "usersettings.xml"), Path.Combine(user, ".config", "calvato", "pricelist.xml"), Path.Combine(bin, "version.xml") };
            using (Process calvato = Process.Start(start))
            {
                // Polls up to 600 times at 100 ms, about 60 seconds, and stops early once all
                // three files exist; the process is then killed either way and the asserts report
                // which file is missing.
                for (int i = 0; i < 600 && !made.All(File.Exists); i++) Thread.Sleep(100);
                calvato.Kill();
            }
            Assert.All(made, f => Assert.True(File.Exists(f), f));
            // The projects folder is made under HOME, not under the configuration root.
            Assert.True(Directory.Exists(Path.Combine(user, "Eigene calvato Projekte")));
        }

        [Fact]
        public void CatalogueHasAProductLabelPerArticleOfThePriceList()
        {
            // Assert.Equal on two sequences checks count and order, so the labels must follow the
            // articles table's row order exactly.
            DataSet prices = new ioData().GetPrizeList(false);
            string[] labels = Find<Control>("panelSide").Controls.OfType<ProductLabel>().Select(l => l.ArticleNumber).ToArray();
            Assert.Equal(prices.Tables["articles"].Rows.Cast<DataRow>().Select(r => r["productcode"].ToString()), labels);
        }

        [Fact]
        public void CreateProductOpensTheDesignerOnTheProductTemplate()
        {
            // B2030 is the article opened here, and its designer is expected to be of type
            // Fotobook.
            formDesigner designer = OpenProduct("B2030");
            Assert.Equal("calvato 2006 - Unbenannt.ndw", designer.Text);
            Assert.Equal(DesignTypes.Fotobook, designer.DesignType);
            Assert.NotEmpty(designer.TemplateLayout.Tables["TemplateDescription"].Rows);
            Assert.NotEmpty(designer.TemplateBackground.Tables["TemplateDescription"].Rows);
            Assert.True(File.Exists(designer.TemplateCover.Tables["TemplateDescription"].Rows[0]["PreviewImage"].ToString()));

            // from one cover page to the other the cover templates stay, on a page the layouts come back
            UltraToolbarsManager tools = (UltraToolbarsManager)typeof(formDesigner).GetField("ultraToolbarsManager1", Any).GetValue(designer);
            SmartDesigner.LayoutDesigner layout = (SmartDesigner.LayoutDesigner)typeof(formDesigner).GetField("layoutDesigner1", Any).GetValue(designer);
            // Setting CurrentPage alone is enough to switch the toolbar: page -1 enables the
            // Umschlag tool and disables Layout, and page 2 does the reverse.
            layout.CurrentPage = -1;
            Assert.True(tools.Tools["Umschlag"].SharedProps.Enabled);
            Assert.False(tools.Tools["Layout"].SharedProps.Enabled);
            layout.CurrentPage = 2;
            Assert.True(tools.Tools["Layout"].SharedProps.Enabled);
            Assert.False(tools.Tools["Umschlag"].SharedProps.Enabled);
        }

        [Fact]
        public void DesignerAddToBasketPutsTheSavedDesignIntoTheBasket()
        {
            formDesigner designer = OpenProduct("K3042");
            // The design has not been saved yet, so adding it leaves the basket empty.
            designer.OnAddToBasket(EventArgs.Empty);
            Assert.Empty(Basket.BasketItems);

            string file = Path.Combine(home, "kalender.ndw");
            ((SmartDesigner.LayoutDesigner)typeof(formDesigner).GetField("layoutDesigner1", Any).GetValue(designer)).SaveProjectAs(file);
            designer.OnAddToBasket(EventArgs.Empty);
            Assert.Equal(file, Basket.BasketItems.OfType<ucDesignItem>().Single().FileName);
        }

        [Fact]
        public void OwnFolderShowsItsDesignsWhichGoIntoTheBasketAndItsLinkIsDropped()
        {
            // Single holds because the settings contain only one CustomFolders row.
            DirectoryLabel label = Find<Control>("panelSide").Controls.OfType<DirectoryLabel>().Single();
            Raise(label, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            // The click fills panelProjects with one ProductDetail for the folder's only design.
            ProductDetail detail = Find<Control>("panelProjects").Controls.OfType<ProductDetail>().Single();
            Assert.Equal(Path.Combine(projects, "foto.ndw"), detail.FileName);

            Raise(detail, "OnAddToBasket", EventArgs.Empty);
            Assert.Equal(detail.FileName, Basket.BasketItems.OfType<ucDesignItem>().Single().FileName);

            Raise(label, "OnDropLink", EventArgs.Empty);
            // Dropping the link rewrites the settings file; the check is that the folder path no
            // longer appears anywhere in its text.
            Assert.DoesNotContain(projects, File.ReadAllText(userSettings));
            Assert.Empty(Find<Control>("panelSide").Controls.OfType<DirectoryLabel>());
        }

        [Fact]
        public void ProjectTileShowsTheFirstPageOfTheFileLastSet()
        {
            // The string WriteImage returns is stored as each sheet's ThumbnailImage value.
            string thumb = ImageTools.ImageWriter.WriteImage(new System.Drawing.Bitmap(4, 4), 50);
            ProductDetail detail = new ProductDetail();
            // Two files are set on the same tile one after the other, the first with pages -2, -1,
            // 1 and 2 and the second with only page 1; the label must show page 1 of the file set
            // last.
            foreach (int[] pages in new[] { new[] { -2, -1, 1, 2 }, new[] { 1 } })
            {
                DataSet design = new DataSet();
                DataTable sheets = design.Tables.Add("Worksheet");
                sheets.Columns.Add("PageNumber", typeof(int));
                sheets.Columns.Add("ThumbnailImage");
                foreach (int page in pages) sheets.Rows.Add(page, thumb);
                // Named after the page count (4.ndw, then 1.ndw), so the two passes write
                // different files.
                string file = Path.Combine(projects, pages.Length + ".ndw");
                // WriteSchema keeps PageNumber typed as int when the file is read back.
                design.WriteXml(file, XmlWriteMode.WriteSchema);
                detail.FileName = file;
            }
            Assert.Equal("Seite 1", ((Label)typeof(ProductDetail).GetField("lblCurrentPage", Any).GetValue(detail)).Text);
        }

        [Fact]
        public void BasketIsSavedClearedAndOpenedWithTheTitleFollowing()
        {
            string photo = NdbeTests.MakeImage(home, "bild.jpg", 60, 40, System.Drawing.Color.Red);
            string ned = Path.Combine(home, "korb.ned");
            Basket.AddItem(photo);
            Basket.FileName = ned;
            // Setting FileName alone updates the window title to the file's name.
            Assert.Equal("calvato - korb.ned", form.Text);
            // The third item of the first menu saves the basket to FileName.
            form.Menu.MenuItems[0].MenuItems[2].PerformClick();
            Assert.True(File.Exists(ned));

            // The first item of the first menu clears the basket, and the title falls back to
            // Unbenannt.ned.
            form.Menu.MenuItems[0].MenuItems[0].PerformClick();
            Assert.Empty(Basket.BasketItems);
            Assert.Equal("calvato - Unbenannt.ned", form.Text);

            Basket.LoadNedFile(ned);
            Assert.Equal(photo, Basket.BasketItems.OfType<ucBasketItem>().Single().FileName);
        }

        [Fact]
        public void OrderButtonOpensTheOrderDialogWithTheBasket()
        {
            try { new calvato.wsUser.User(); } catch (ArgumentNullException) { } // Mono's System.Web then holds the settings
            // Points the user service at a loopback port where nothing listens, so no request ever
            // leaves the machine.
            System.Web.Configuration.WebConfigurationManager.AppSettings["calvato.wsUser.User"] = "http://127.0.0.1:1/User.asmx";
            Basket.AddItem(NdbeTests.MakeImage(home, "bild.jpg", 60, 40, System.Drawing.Color.Blue));
            formOrderDialog opened = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            // A WinForms timer ticks on the UI thread, so it keeps running while the activation
            // below sits in the dialog's message loop, and it can close the dialog so that Invoke
            // returns.
            timer.Tick += delegate
            {
                opened = Application.OpenForms.OfType<formOrderDialog>().FirstOrDefault();
                if (opened == null) return;
                timer.Stop();
                // The private completion flag is set before Close, as the cleanup in
                // OrderDialogTests also does.
                typeof(formOrderDialog).GetField("blnOrderComplete", Any).SetValue(opened, true);
                opened.Close();
            };
            timer.Start();
            typeof(ucBasket).GetMethod("buttonItem3_Activate", Any).Invoke(Basket, new object[] { null, EventArgs.Empty });
            timer.Dispose();
            Assert.NotNull(opened);
            DataSet order = (DataSet)typeof(formOrderDialog).GetField("dsOrderDetail", Any).GetValue(opened);
            // One photo in the basket becomes a quantity of "1" in the dialog's order summary.
            Assert.Equal("1", order.Tables["ORDERSUMMARY"].Rows[0]["lsQty"].ToString());
        }
    }
}
