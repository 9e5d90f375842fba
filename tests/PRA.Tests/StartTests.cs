/*
 * Drives the application's start-up and main window through their private handlers, each test
 * inside its own temporary folder. The static constructor points the file-rule table and the CLUT
 * folder at fixed paths once per class. The instance constructor redirects the config file and
 * temp folder into the test's folder. Dispose disposes the forms opened since construction,
 * restores PRAMain.Instance and both Constants paths, and deletes the folder. Tests write small
 * uniform TVD volumes, call handlers by name, and answer modal boxes from a WinForms Timer that
 * polls Application.OpenForms while the handler's own dialog loop runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Valvivio.Vallerix.Tests.Ui;

namespace Valvivio.Vallerix.Tests
{
    /// <summary>
    /// xUnit builds a fresh instance for every test and calls Dispose after it, so each field below
    /// belongs to one test only.
    /// </summary>
    public class StartTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so repeated or parallel runs never
        /// share a folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "prastart" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Forms already open when the test starts are excluded by opened&lt;T&gt; and by Dispose,
        /// so only the test's own forms count.
        /// </summary>
        readonly Form[] before = Application.OpenForms.Cast<Form>().ToArray();
        /// <summary>
        /// Saved so Dispose can put back whatever instance existed before the test.
        /// </summary>
        readonly PRAMain instance = PRAMain.Instance;
        readonly string configFile = Constants.ConfigFile, tempDir = Constants.TempDir;

        static StartTests()
        {
            Constants.RenrizaFileRuleCsv = Path.Combine(Path.GetTempPath(), "PraStartUserFileRule.csv");
            // An empty table, written once and read by every test of the class.
            File.WriteAllText(Constants.RenrizaFileRuleCsv, "");
            // Ends with a separator, as TempDir does below.
            Constants.ClutDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CLUT") + Path.DirectorySeparatorChar;
        }

        public StartTests()
        {
            // Only the folder itself is created; temp\ is left absent so the start-up test can
            // show that showing PRAMain creates it.
            Directory.CreateDirectory(dir);
            // The exe's folder under the test host is the SDK's: config.ini and temp\ are our own.
            Constants.ConfigFile = Path.Combine(dir, "config.ini");
            Constants.TempDir = Path.Combine(dir, "temp") + Path.DirectorySeparatorChar;
        }

        public void Dispose()
        {
            // ToArray is taken first because disposing a form removes it from OpenForms, which
            // would change the collection during enumeration.
            foreach (Form f in Application.OpenForms.Cast<Form>().Except(before).ToArray()) f.Dispose();
            // PRAMain keeps the last main window for Report; the next test starts without it.
            PRAMain.Instance = instance;
            Constants.ConfigFile = configFile;
            Constants.TempDir = tempDir;
            // Recursive, so config.ini, temp\ and every volume a test wrote go with it.
            Directory.Delete(dir, true);
        }

        // The one form of type T the test opened.
        T opened<T>() where T : Form
        {
            // Single throws when the test opened none or more than one such form, so it also
            // checks that exactly one appeared.
            return Application.OpenForms.Cast<Form>().Except(before).OfType<T>().Single();
        }

        static void volume(string path, float value)
        {
            // A 4x4x2 volume in which every voxel holds value, so any voxel identifies the file it
            // came from.
            new Volume(4, 4, 2).Fill(value).SaveTVD(path);
        }

        // A ViewForm's panels, left to right, by the value their volume holds.
        static float[] panelValues(ViewForm f)
        {
            // Reads voxel 0 of each panel's first volume; with uniform fills, that value names the
            // file the panel shows.
            return f.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<MprPanel>().Select(p => p.Vols[0].GetVal(0)).ToArray();
        }

        static PRAMain main()
        {
            // Constructed and shown as Program.Main would; Dispose disposes it with the other new
            // forms.
            var m = new PRAMain();
            m.Show();
            return m;
        }

        [Fact]
        public void StartShowsMainWindowThatReadItsConfigBesidePreparationForm()
        {
            // Written before PRAMain is constructed, so the value it reads is 7.
            File.WriteAllText(Constants.ConfigFile, "BoxThickness = 7\r\n");
            // Config is static and shared by all tests, so the old value is restored in finally.
            int thickness = Config.BoxThickness;
            try
            {
                // Program.Main's steps; Application.Run shows the main window.
                new PetCtPreparationForm().Show();
                var m = new PRAMain();
                m.Show();
                Assert.StartsWith("Welcome! PRA", field<TextBox>(m, "tbMain").Text);
                Assert.Equal(7, Config.BoxThickness);
                Assert.True(Directory.Exists(Constants.TempDir));
                // The preparation form stays open and visible after the main window is shown.
                Assert.True(opened<PetCtPreparationForm>().Visible);
            }
            finally
            {
                Config.BoxThickness = thickness;
            }
        }

        [Fact]
        public void PreparationOpensTheTwoTypedVolumesInPetCtForm()
        {
            string pet = Path.Combine(dir, "pet.tvd"), ct = Path.Combine(dir, "ct.tvd");
            // PetCtForm takes the coarser volume as PET.
            new Volume(4, 4, 2, 1, 2, 2, 2).Fill(3f).SaveTVD(pet);
            new Volume(8, 8, 4, 1, 1, 1, 1).Fill(-100f).SaveTVD(ct);
            // PetCtForm reads CLUT\ and petctlayouts.txt beside the exe: the shipped copies.
            using (new ExeFolder(AppDomain.CurrentDomain.BaseDirectory))
            using (var f = new PetCtPreparationForm())
            {
                f.Show();
                field<TextBox>(f, "tbPet").Text = pet;
                field<TextBox>(f, "tbCt").Text = ct;
                call(f, "btOpen_Click", null, EventArgs.Empty);
            }
            // The PetCtForm outlives the using block that disposes the preparation form.
            PetCtForm p = opened<PetCtForm>();
            Assert.Equal(3f, field<Volume>(p, "Vpet").GetVal(0));
            Assert.Equal(-100f, field<Volume>(p, "Vct").GetVal(0));
        }

        [Fact]
        public void PreparationOpensNothingWithoutAPetPath()
        {
            string ct = Path.Combine(dir, "ct.tvd");
            // Only the CT box is filled; the PET box stays empty.
            volume(ct, 1);
            string shown = null;
            // A WinForms Timer ticks on the UI thread, so it still fires inside the message box's
            // modal loop while btOpen_Click is blocked.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                // Nothing modal yet: keep ticking.
                if (box == null) return;
                // Stopped before closing so it cannot act on a later modal form.
                timer.Stop();
                // Mono's message box keeps its text in this field.
                shown = field<string>(box, "msgbox_text");
                box.Close();
            };
            timer.Start();
            using (var f = new PetCtPreparationForm())
            {
                f.Show();
                field<TextBox>(f, "tbCt").Text = ct;
                call(f, "btOpen_Click", null, EventArgs.Empty);
            }
            // Stopped again in case no box ever appeared, so it cannot fire during later tests.
            timer.Stop();
            Assert.StartsWith("PET not found", shown);
            Assert.Empty(Application.OpenForms.OfType<PetCtForm>());
        }

        [Fact]
        public void DroppedListFillsFileListInOrderAndClassicalShowsEachEntry()
        {
            volume(Path.Combine(dir, "a.tvd"), 1);
            volume(Path.Combine(dir, "b.tvd"), 2);
            // Names without a backslash are taken relative to the list's folder.
            File.WriteAllText(Path.Combine(dir, "list.txt"), "b.tvd\r\na.tvd\r\n");
            // Dropped first; the final two-item list shows that an empty list adds nothing.
            File.WriteAllText(Path.Combine(dir, "empty.txt"), "");
            PRAMain m = main();
            call(m, "lbxVolumeFiles_DragDrop", m, drop(Path.Combine(dir, "empty.txt")));
            call(m, "lbxVolumeFiles_DragDrop", m, drop(Path.Combine(dir, "list.txt")));
            Assert.Equal(new[] { dir + "\\b.tvd", dir + "\\a.tvd" }, field<ListBox>(m, "lbxVolumeFiles").Items.Cast<string>());
            call(m, "btOpenMulti_Click", null, EventArgs.Empty);
            // Panels hold 2 then 1, the same order as the list box.
            Assert.Equal(new float[] { 2, 1 }, panelValues(opened<ViewForm>()));
        }

        [Fact]
        public void OpenMultiCbfShowsThePatientsFloatingAndP06Cbf()
        {
            // Two parallel study folders hold the same patient name p1, with CBF values 40 and 50.
            string floating = Path.Combine(dir, "FloatingP", "p1"), p06 = Path.Combine(dir, "P06", "p1");
            Directory.CreateDirectory(floating);
            Directory.CreateDirectory(p06);
            volume(Path.Combine(floating, "CBFdata"), 40);
            volume(Path.Combine(p06, "CBFdata"), 50);
            PRAMain m = main();
            call(m, "miOpenMultiCBF_Click", null, EventArgs.Empty);
            DragDrogForm d = opened<DragDrogForm>();
            // Only the FloatingP folder is dropped; 50 appearing as well shows the handler finds
            // the matching P06 patient folder itself.
            call(d, "DragDrogForm_DragDrop", d, drop(floating));
            Assert.Equal(new float[] { 40, 50 }, panelValues(opened<ViewForm>()));
        }

        [Fact]
        public void SimplyOpenAGasStudyOpensNothingWhenTheFolderDialogIsCancelled()
        {
            PRAMain m = main();
            int dialogs = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box == null) return;
                dialogs++;
                // Closing a modal form sets its DialogResult to Cancel, which stands for the user
                // cancelling the folder dialog.
                box.Close();
            };
            timer.Start();
            call(m, "toolStripMenuItem1_Click", null, EventArgs.Empty);
            timer.Stop();
            // Exactly one dialog: the cancel ends the action without a further message.
            Assert.Equal(1, dialogs);
            Assert.Empty(Application.OpenForms.OfType<ViewForm>());
        }

        [Fact]
        public void ReportReachesMessageAreaAndClearEmptiesIt()
        {
            PRAMain m = main();
            PRAMain.Report("hello");
            TextBox tb = field<TextBox>(m, "tbMain");
            // Report appends the text followed by CRLF.
            Assert.EndsWith("hello\r\n", tb.Text);
            call(m, "miClear_Click", null, EventArgs.Empty);
            Assert.Equal("", tb.Text);
            // Copy and Copy All with nothing to copy leave the clipboard alone.
            call(m, "miCopy_Click", null, EventArgs.Empty);
            call(m, "miCopyAll_Click", null, EventArgs.Empty);
        }
    }
}
