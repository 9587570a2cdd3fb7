/*
 * Drives the LF reader window end to end. Each test writes the tag the reader should see through
 * Tag, then works the form's buttons, check boxes and tab pages, and reads back result boxes and
 * counter labels by their field names. Dialogs are handled by Answer, which returns the message or
 * window title so a test can assert on it. Some tests switch the thread's UI culture or the tag
 * file mid-test. Reader.Dispose restores the culture, resets NewModule and deletes the file, and
 * the assembly runs tests one at a time so these process-wide settings never overlap.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WincePda.Chinese;
using Xunit;

namespace RFID_125K.Tests
{
    /// <summary>The jobs of the window, one test each, through Form125K and the stand-ins.</summary>
    public class FormJobsTests : Reader
    {
        /// <summary>
        /// Starts the program three times in one process, so the later starts must refuse, first in
        /// English and then, after the culture switch, in Chinese.
        /// </summary>
        [Fact]
        public void OneInstanceRuns()
        {
            // The event's lock file goes to a folder of this test's own.
            Environment.SetEnvironmentVariable("TMPDIR", Directory.CreateDirectory(TagFile + ".d").FullName);
            // The assembly's entry point is invoked with no arguments, so each call runs Main as a
            // fresh start would.
            MethodInfo main = typeof(Form125K).Assembly.EntryPoint;
            // The main window has no msgbox_text field, so Answer closes it instead of answering,
            // which ends this first run and yields the window title.
            Assert.Equal("LF_FDX", Answer(DialogResult.OK, () => main.Invoke(null, null)));

            // The first start holds the event until the process ends.
            Assert.Equal("Programs are running!", Answer(DialogResult.OK, () => main.Invoke(null, null)));
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
            Assert.Equal("重复打开!", Answer(DialogResult.OK, () => main.Invoke(null, null)));
            // Cleared so later tests use the default temp folder; the culture is put back by
            // Reader.Dispose.
            Environment.SetEnvironmentVariable("TMPDIR", null);
        }

        [Fact]
        public void TextsFollowTheSystemLanguage()
        {
            // Form is built and shown under the en-US culture set by the Reader constructor, so
            // every text here is the English one.
            Assert.Equal("LF_FDX", Form.Text);
            Assert.Equal(new[] { "Card ID", "HitagS", "EM4305", "Version" }, Control<TabControl>("tabControl1").TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.Equal("Continuous", Text("checkBoxMul"));
            Assert.Equal("Hardware Version:", Text("lblVersion"));
            // This item order is the index order that ReadsEachCardType selects by.
            Assert.Equal(new[] { "ID Card", "Animal Tag", "HiTag", "HDX", "EM4450", "HID PROXIMITY" }, Control<ComboBox>("cmbCardType").Items.Cast<string>());

            // This second form is never shown, so its Load handler never runs and the Chinese
            // texts must already be set by the constructor.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
            using (Form125K chinese = new Form125K())
            {
                Assert.Equal("低频读卡", chinese.Text);
                Assert.Equal(new[] { "ID卡", "动物标签", "HiTag卡", "HDX卡", "EM4450卡", "HID感应卡" }, Field<ComboBox>(chinese, "cmbCardType").Items.Cast<string>());
                Assert.Equal("硬件版本:", Field<Label>(chinese, "lblVersion").Text);
            }
        }
        [Fact]
        public void ReadsEachCardType()
        {
            // The file holds a line for every kind of read, so one file serves all six card types.
            Tag("version LF-125K 2012 V1.2", "id 0A1B2C3D4E", "fdx 141A99BE1C000000 1002 0000", "hdx CAF3C8F4E5000000 1401 0100",
                "uid 1A2B3C4D", "em4450 A1B2C3D4", "hid 1234");
            string[] shown = new string[6];
            // Indexes 0 to 5 follow the cmbCardType items, from ID Card to HID PROXIMITY.
            for (int type = 0; type < 6; type++)
            {
                Control<ComboBox>("cmbCardType").SelectedIndex = type;
                Click("btnScan");
                shown[type] = Text("textBox1");
            }
            Assert.Equal("ID Card:0A1B2C3D4E\r\n", shown[0]);
            // The Animal Tag and HDX results are checked by prefix only, so whatever follows the
            // field list is not compared.
            Assert.StartsWith("CountryID:528\r\nNationalID:123456789012\r\nReserved:0\r\nID Card:", shown[1]);
            // A HiTag scan also reports the FDX fields, as the CountryID after the UID shows.
            Assert.StartsWith("HiTag:1A2B3C4D\r\nCountryID:528", shown[2]);
            Assert.StartsWith("CountryID:276\r\nNationalID:987654321098\r\nReserved:1\r\nHiTag:", shown[3]);
            Assert.StartsWith("EM4450:A1B2C3D4\r\nCountryID:276", shown[4]);
            // The HID number 1234 is expected padded to five digits.
            Assert.Equal("HID Card:01234\r\n", shown[5]);
            // Six scans all found a tag, so both counters read 6.
            Assert.Equal("6", Text("labelTolTime"));
            Assert.Equal("6", Text("labelSucceTime"));

            // No tag in range: every try counts, no success does.
            Tag();
            // This failed scan still uses the last selected type, HID PROXIMITY; the next one uses
            // ID Card.
            Click("btnScan");
            Assert.Equal("Reading failed!", Text("textBox1"));
            Control<ComboBox>("cmbCardType").SelectedIndex = 0;
            Click("btnScan");
            Assert.Equal("Reading failed!", Text("textBox1"));
            // Two more tries raise the total from 6 to 8 while successes stay at 6.
            Assert.Equal("8", Text("labelTolTime"));
            Assert.Equal("6", Text("labelSucceTime"));
        }

        [Fact]
        public void ClearEmptiesTheCardIdTab()
        {
            Tag("id 01");
            Click("btnScan");
            // Clearing resets both counters as well as the result box.
            Click("btnClear");
            Assert.Equal("", Text("textBox1"));
            Assert.Equal("0", Text("labelTolTime"));
            Assert.Equal("0", Text("labelSucceTime"));
        }

        [Fact]
        public void ReadsContinuouslyOnceConfirmed()
        {
            Tag("id 01");
            CheckBox box = Control<CheckBox>("checkBoxMul");
            System.Windows.Forms.Timer timer = Control<System.Windows.Forms.Timer>("timerScan");
            // Once continuous reading starts, this value becomes the timer interval in
            // milliseconds.
            Control<NumericUpDown>("numericUpDown1").Value = 200;
            // Toggle clicks the box as a user would, so the form asks for confirmation, and OK
            // starts the timer.
            Assert.Equal("Start continuous reading?", Answer(DialogResult.OK, () => Toggle(box)));
            Assert.True(timer.Enabled);
            Assert.Equal(200, timer.Interval);
            // While reading continuously, the single-scan button and the interval box are locked.
            Assert.False(Control<Button>("btnScan").Enabled);
            Assert.False(Control<NumericUpDown>("numericUpDown1").Enabled);
            DateTime end = DateTime.Now.AddSeconds(10);
            // A WinForms timer only ticks while this thread pumps messages, so DoEvents drives the
            // scans; the loop stops as soon as two reads succeed, or after ten seconds.
            while (int.Parse(Text("labelSucceTime")) < 2 && DateTime.Now < end)
                Application.DoEvents();
            // No tick can run between the loop and this check, so the count is exactly 2 unless
            // the ten seconds ran out.
            Assert.Equal("2", Text("labelSucceTime"));

            // Unchecking stops reading at once without any dialog, so Answer returns null.
            Assert.Null(Answer(DialogResult.OK, () => Toggle(box)));
            Assert.False(timer.Enabled);
            Assert.True(Control<Button>("btnScan").Enabled);
            Assert.True(Control<NumericUpDown>("numericUpDown1").Enabled);

            // Refusing the confirmation leaves the box unchecked and the timer off.
            Answer(DialogResult.Cancel, () => Toggle(box));
            Assert.False(box.Checked);
            Assert.False(timer.Enabled);
        }

        [Fact]
        public void ReadsAHitagPage()
        {
            // The tag line holds page 2, the page this test reads.
            Tag("hitag.2 0A0B0C0D");
            // Index 1 is the HitagS tab, by the tab order checked in TextsFollowTheSystemLanguage.
            Control<TabControl>("tabControl1").SelectedIndex = 1;
            Control<TextBox>("txtPage_Hitag").Text = "2";
            Click("btnScan_Hitag");
            Assert.Equal("HiTag:0A0B0C0D\r\n", Text("txtData_Hitag"));

            // Text that is not a whole number is refused with a message box before any read.
            foreach (string bad in new[] { "x", "1.5" })
            {
                Control<TextBox>("txtPage_Hitag").Text = bad;
                Assert.Equal("Please input a page number!", Answer(DialogResult.OK, () => Click("btnScan_Hitag")));
            }
            // Only the one valid read counts; the refused inputs add no try.
            Assert.Equal("1", Text("lblTotal_HitagData"));
            Assert.Equal("1", Text("lblSuccessCount_HitagData"));
        }

        [Fact]
        public void WritesAHitagPage()
        {
            // An unrelated line follows page 3, so the file check below shows that a write
            // replaces only its own page line.
            Tag("hitag.3 00000000", "id 01");
            Control<TabControl>("tabControl1").SelectedIndex = 1;
            Control<TextBox>("txtPage_Hitag").Text = "3";
            // Surrounding spaces are accepted and dropped, as the written file shows.
            Control<TextBox>("txtWriteBuf").Text = " A1B2C3D4 ";
            Click("btnHsWrite");
            Assert.Equal("Writing succeeded!", Text("txtData_Hitag"));
            Assert.Equal(new[] { "hitag.3 A1B2C3D4", "id 01" }, File.ReadAllLines(TagFile));

            // Six hex digits and a non-hex G are both refused.
            foreach (string bad in new[] { "A1B2C3", "A1B2C3G4" })
            {
                Control<TextBox>("txtWriteBuf").Text = bad;
                Assert.Equal("Please input 4 bytes hex", Answer(DialogResult.OK, () => Click("btnHsWrite")));
            }
            // The data box still holds the bad A1B2C3G4, yet the page message appears, so the page
            // number is checked before the data.
            Control<TextBox>("txtPage_Hitag").Text = "";
            Assert.Equal("Please input a page number!", Answer(DialogResult.OK, () => Click("btnHsWrite")));

            // With no tag file the write reaches no tag and reports failure in the result box.
            File.Delete(TagFile);
            Control<TextBox>("txtPage_Hitag").Text = "3";
            Control<TextBox>("txtWriteBuf").Text = "A1B2C3D4";
            Click("btnHsWrite");
            Assert.Equal("Writing failed!", Text("txtData_Hitag"));
        }

        [Fact]
        public void ClearEmptiesTheHitagTab()
        {
            Tag("hitag.0 01020304");
            Control<TabControl>("tabControl1").SelectedIndex = 1;
            Click("btnScan_Hitag");
            Click("btnClear_Hitag");
            Assert.Equal("", Text("txtData_Hitag"));
            Assert.Equal("0", Text("lblTotal_HitagData"));
            Assert.Equal("0", Text("lblSuccessCount_HitagData"));
        }

        [Fact]
        public void ReadsAnEm4305Page()
        {
            Tag("em4305.31 01020304");
            Control<TabControl>("tabControl1").SelectedIndex = 2;
            Control<NumericUpDown>("EM4305PageNumber").Value = 31;
            Click("btnRead_EM4305");
            Assert.Equal("EM4305:01020304\r\n", Text("txtData_EM4305"));
            Assert.Equal("1", Text("lblTotal_EM4305Data"));
            Assert.Equal("1", Text("lblSuccessCount_EM4305Data"));
        }

        [Fact]
        public void WritesAnEm4305Page()
        {
            Tag("em4305.5 00000000");
            Control<TabControl>("tabControl1").SelectedIndex = 2;
            Control<NumericUpDown>("EM4305PageNumber").Value = 5;
            // Unlike the HitagS tab, this tab takes its write data from the same box that shows
            // reads, and it reports the outcome in a message box.
            Control<TextBox>("txtData_EM4305").Text = "CAFEBABE";
            Assert.Equal("Writing succeeded!", Answer(DialogResult.OK, () => Click("btnWrite_EM4305")));
            Assert.Equal(new[] { "em4305.5 CAFEBABE" }, File.ReadAllLines(TagFile));

            // Each is refused: seven digits, seven digits after a space, and eight characters
            // holding a non-hex G.
            foreach (string bad in new[] { "CAFEBAB", " CAFEBAB", "CAFEBAGE" })
            {
                Control<TextBox>("txtData_EM4305").Text = bad;
                Assert.Equal("Please input 4 bytes hex (8 characters)!", Answer(DialogResult.OK, () => Click("btnWrite_EM4305")));
            }

            // With the tag file gone the write fails, and that is also reported in a message box.
            File.Delete(TagFile);
            Control<TextBox>("txtData_EM4305").Text = "CAFEBABE";
            Assert.Equal("Writing failed!", Answer(DialogResult.OK, () => Click("btnWrite_EM4305")));
        }

        [Fact]
        public void ClearEmptiesTheEm4305Tab()
        {
            Tag("em4305.0 01020304");
            Control<TabControl>("tabControl1").SelectedIndex = 2;
            Click("btnRead_EM4305");
            // Clearing this tab resets its own counters to 0.
            Click("btnClear_EM4305");
            Assert.Equal("", Text("txtData_EM4305"));
            Assert.Equal("0", Text("lblTotal_EM4305Data"));
            Assert.Equal("0", Text("lblSuccessCount_EM4305Data"));
        }

        [Fact]
        public void VersionTabShowsTheReadersVersion()
        {
            Tag("version LF-125K 2012 V1.2");
            // Selecting the Version tab fills label1 with the tag line's text after the word
            // version.
            Control<TabControl>("tabControl1").SelectedIndex = 3;
            Assert.Equal("LF-125K 2012 V1.2", Text("label1"));
        }

        [Fact]
        public void ReaderIsReleasedOnClose()
        {
            Tag("version LF-125K 2012 V1.2");
            // Reading Form.Visible creates and shows the form before the module mode is checked.
            Assert.True(Form.Visible);
            Assert.True(RFID_LF.NewModule);
            // Continuous reading is started so that closing has a running timer to stop.
            Answer(DialogResult.OK, () => Toggle(Control<CheckBox>("checkBoxMul")));
            Form.Close();
            // The timer field stays readable after Close, and closing must have stopped it.
            Assert.False(Control<System.Windows.Forms.Timer>("timerScan").Enabled);
        }
    }
}
