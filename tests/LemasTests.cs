/*
 * These tests drive the LEMAS main window through a `Lemas` helper. It starts the window with or
 * without a file, clicks handlers by name, answers the dialogs they raise and reads back status
 * panels, private fields and a console log. Each test checks one user-visible flow: word lists and
 * auto-complete, typing, loading, building, connecting, download-and-run, program management, the
 * battery timer and the options dialog. Program files written under `lemas.Brick` are what a
 * connected session sees as the programs on the brick.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DRAVOLIO.RichTextBox;
using Xunit;

namespace LEMAS.Tests
{
    public class LemasTests : IDisposable
    {
        /// <summary>
        /// A small valid NXC program ending in a newline. The load test expects the editor to show
        /// it without that final newline, while Build must leave the file on disk byte-for-byte
        /// unchanged.
        /// </summary>
        private const string Good = "task main()\n{\n    OnFwd(OUT_BC, 75);\n    Wait(1000);\n    Off(OUT_BC);\n}\n";
        /// <summary>
        /// xUnit builds a new test class instance per test, so every test gets its own `Lemas` and
        /// its own folders, and `Dispose` releases them afterwards.
        /// </summary>
        private readonly Lemas lemas = new Lemas();

        public void Dispose()
        {
            lemas.Dispose();
        }

        private string ProgramOnBrick(string name)
        {
            return Path.Combine(lemas.Brick, name);
        }

        [Fact]
        public void StartLoadsTheWordLists()
        {
            lemas.Start(null);
            RenmeVan editor = lemas.Editor;
            string tokens = "";
            // Each entry is joined as " token:group" with a leading space, so `Contains("
            // task:KeyWords")` matches only where a whole token begins.
            foreach (SpecialACTextDescriptor d in editor.SpecialAutoCompleteDescriptors) tokens += " " + d.Token + ":" + d.Group;

            Assert.Contains(" task:KeyWords", tokens);
            Assert.Contains(" OUT_BC:Constants", tokens);
            Assert.Contains(" OnFwd:FunctionDefinitions", tokens);

            editor.Text = "LocationType loc;\nloc";
            editor.Select(editor.Text.Length, 0);
            // 0x0102 is the Win32 WM_CHAR message, so this types '.' after "loc" as if from the
            // keyboard, which should open the member list for the `LocationType` variable.
            Lemas.Send(editor, 0x0102, '.');
            // The auto-complete list is held in a non-public instance field of `RenmeVan`, so it
            // is read with reflection.
            AutoCompleteForm list = (AutoCompleteForm) typeof(RenmeVan).GetField("mAutoCompleteForm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(editor);
            Assert.True(list.Visible);
            // After the dot the list offers exactly two members, and `SelectBestItem("Y", true)`
            // must pick "Y" among them.
            Assert.Equal(2, list.ItemsCount());
            list.SelectBestItem("Y", true);
            Assert.Equal("Y", list.SelectedItem);
        }

        [Fact]
        public void TypingUpdatesTheStatusBarAndUndo()
        {
            lemas.Start(lemas.Write("robot.nxc", Good));
            // Offset 4 puts the caret just after "task". Typing 'x' then moves it to offset 5 on
            // the first line, which the status bar must show as "Col 5".
            lemas.Editor.Select(4, 0);
            Lemas.Handle();

            Lemas.Send(lemas.Editor, 0x0102, 'x');
            Lemas.Handle();

            Assert.EndsWith("Col 5", lemas.Status("statusPositionInfo"));
            Assert.True(lemas.Field<ToolStripMenuItem>("menuEditUndo").Enabled);
        }

        [Fact]
        public void DocumentGivenAtStartIsLoadedAndTitled()
        {
            string robot = lemas.Write("robot.nxc", Good);

            MainLEMAS main = lemas.Start(robot);

            Assert.Equal(Good.TrimEnd('\n'), lemas.Editor.Text);
            // The window title is the full path of the document followed by " - LEMAS".
            Assert.Equal(robot + " - LEMAS", main.Text);
            Assert.False(lemas.Editor.Modified);
        }

        [Fact]
        public void BuildGivesTheProgramOrKeepsTheErrorFile()
        {
            // The mixed-case name checks that the compiled program and the error file take the
            // base name "Robot" with their own lowercase extensions.
            string robot = lemas.Write("Robot.NXC", Good);
            lemas.Start(robot);

            lemas.Click("Build_Click");
            Assert.Equal(Good, File.ReadAllText(robot));
            Assert.True(File.Exists(Path.Combine(lemas.Folder, "Robot.rxe")));
            // A successful build must not leave an error file behind.
            Assert.False(File.Exists(Path.Combine(lemas.Folder, "Robot.txt")));

            lemas.Editor.Text = "task main()\n{\n    Wait(;\n}\n";
            lemas.Editor.Modified = true;
            // The source now has a syntax error and is marked modified. Any dialog the build
            // raises is answered No, and the failure must still produce a non-empty Robot.txt.
            lemas.Answering(DialogResult.No, delegate { lemas.Click("Build_Click"); });
            Assert.Equal("Compilation Error", lemas.Status("statusDescription"));
            Assert.NotEqual(0, new FileInfo(Path.Combine(lemas.Folder, "Robot.txt")).Length);

            // Open cancelled leaves an untitled document, which Build must save first.
            lemas.Answering(DialogResult.Cancel, delegate { lemas.Click("Open_Click"); lemas.Click("Build_Click"); });
            Assert.Equal("Compilation Error", lemas.Status("statusDescription"));
        }

        [Fact]
        public void ConnectShowsTheBrickAndItsProgramsOrFails()
        {
            // Only .rxe files count as programs, listed without their extension, so sound.rso must
            // not appear.
            File.WriteAllText(ProgramOnBrick("robot.rxe"), "rxe");
            File.WriteAllText(ProgramOnBrick("sound.rso"), "rso");
            lemas.Start(null);

            lemas.Connect();
            Assert.Equal("NXT", lemas.Status("statusBrick"));
            Assert.Equal(new object[] { "robot" }, lemas.Field<ToolStripComboBox>("ltsPrograms").Items.Cast());

            lemas.Field<ToolStripTextBox>("ltsPortNumber").Text = "7";
            // Port 7 cannot connect. The error dialog is answered OK, after which the `brick`
            // field must be cleared and the status must read "No Brick".
            lemas.Answering(DialogResult.OK, delegate { lemas.Click("ltsConnect_Click"); });
            Assert.Null(lemas.Field<object>("brick"));
            Assert.Equal("No Brick", lemas.Status("statusBrick"));
        }

        [Fact]
        public void BuildDownloadRunPutsTheProgramOnTheBrickAndRunsIt()
        {
            // This older content must be replaced by exactly the bytes of the freshly compiled
            // robot.rxe.
            File.WriteAllText(ProgramOnBrick("robot.rxe"), "an older robot");
            lemas.Start(lemas.Write("robot.nxc", Good));
            lemas.Connect();

            lemas.Click("BuildDownloadRun_Click");

            Assert.Equal(File.ReadAllBytes(Path.Combine(lemas.Folder, "robot.rxe")), File.ReadAllBytes(ProgramOnBrick("robot.rxe")));
            Assert.Equal("robot", lemas.Field<ToolStripComboBox>("ltsPrograms").Text);
            Assert.Contains("COM1: running robot.rxe", lemas.Console.ToString());
            Assert.Equal("Ready", lemas.Status("statusDescription"));

            // A folder of the program's name makes the brick refuse the file; the brick is dropped.
            File.Delete(ProgramOnBrick("robot.rxe"));
            Directory.CreateDirectory(ProgramOnBrick("robot.rxe"));
            lemas.Answering(DialogResult.OK, delegate { lemas.Click("BuildDownloadRun_Click"); });
            Assert.Equal("Downloading file error", lemas.Status("statusDescription"));
            Assert.Equal("No Brick", lemas.Status("statusBrick"));
        }

        [Fact]
        public void DownloadAfterNewOffersNoFile()
        {
            lemas.Start(null);
            lemas.Connect();
            lemas.Click("New_Click");

            // The file dialog is cancelled, and the status bar must report the cancellation.
            lemas.Answering(DialogResult.Cancel, delegate { lemas.Click("Download_Click"); });
            Assert.Equal("Operation canceled by the User", lemas.Status("statusDescription"));
        }

        [Fact]
        public void PortBoxKeepsTheFocusUntilEnterConnectsAndADialogHandsItBack()
        {
            lemas.Start(null);
            ToolStripTextBox port = lemas.Field<ToolStripTextBox>("ltsPortNumber");
            port.Text = "7";
            Lemas.Handle();

            lemas.Click("menuLegoConnect_Click");
            // The editor is invalidated and messages handled to check that a repaint does not take
            // focus away from the port box.
            lemas.Editor.Invalidate();
            Lemas.Handle();
            Assert.True(port.Focused);

            Lemas.Send(port.TextBox, 0x0102, '1');
            // Enter in the port box connects, then hands focus back to the editor.
            Lemas.Send(port.TextBox, 0x0102, '\r');
            Assert.Equal("NXT", lemas.Status("statusBrick"));
            Assert.True(lemas.Editor.Focused);

            // Cancelling the options dialog must also return focus to the editor.
            lemas.Answering(DialogResult.Cancel, delegate { lemas.Click("menuEditOptions_Click"); });
            Lemas.Handle();
            Assert.True(lemas.Editor.Focused);
        }

        [Fact]
        public void RunStopAndDeleteTheSelectedProgram()
        {
            File.WriteAllText(ProgramOnBrick("robot.rxe"), "rxe");
            File.WriteAllText(ProgramOnBrick("tune.rxe"), "rxe");
            lemas.Start(null);
            lemas.Connect();
            ToolStripComboBox programs = lemas.Field<ToolStripComboBox>("ltsPrograms");
            // The second program is selected so the log proves that Run, Stop and Delete act on
            // the selection rather than the first entry.
            programs.SelectedItem = "tune";

            lemas.Click("Run_Click");
            lemas.Click("Stop_Click");
            lemas.Click("ltsDelete_Click");

            // Line endings are normalised before the two log lines are matched.
            Assert.Contains("COM1: running tune.rxe\nCOM1: stopped tune.rxe", lemas.Console.ToString().Replace("\r", ""));
            Assert.False(File.Exists(ProgramOnBrick("tune.rxe")));
            Assert.Equal(new object[] { "robot" }, programs.Items.Cast());
        }

        [Fact]
        public void BatteryTimerShowsTheLevelAndDropsABrickSwitchedOff()
        {
            lemas.Start(null);
            lemas.Connect();

            lemas.Click("timerBattery_Tick");
            // 7400 is the level the connected session reports, written straight into the progress
            // bar.
            Assert.Equal(7400, lemas.Field<ToolStripProgressBar>("statusBattery").Value);

            // With the brick folder gone, the next tick fails. The assertions run only after both
            // the tick and the Paint handler have run.
            Directory.Delete(lemas.Brick);
            lemas.Click("timerBattery_Tick");
            lemas.Click("MainLEMAS_Paint");
            Assert.Null(lemas.Field<object>("brick"));
            Assert.False(lemas.Field<ToolStripButton>("ltsRun").Enabled);
        }

        [Fact]
        public void BatteryTickAfterAFailedCommandLeavesNoBrickAndConnectWorks()
        {
            lemas.Start(null);
            lemas.Connect();

            // The failing Run's error dialog is answered OK. The next tick must then drop the
            // brick and stop the battery timer, and a later Connect must still succeed.
            lemas.Answering(DialogResult.OK, delegate { lemas.Click("Run_Click"); });
            lemas.Click("timerBattery_Tick");
            Assert.Equal("No Brick", lemas.Status("statusBrick"));
            Assert.False(lemas.Field<Timer>("timerBattery").Enabled);

            lemas.Connect();
            Assert.Equal("NXT", lemas.Status("statusBrick"));
        }

        [Fact]
        public void OptionsOkStoresTheValuesAndAppliesThem()
        {
            lemas.Start(null);
            Properties.Settings settings = Properties.Settings.Default;
            int spaces = settings.SpacesPerTab;
            bool complete = settings.AutomaticAutoComplete, help = settings.AutomaticDescription;
            try {
                // The handler receives the shown Options form. "abc" is not a number, so the first
                // OK raises a nested dialog, answered OK, and the form must stay open. Valid
                // values are then entered and OK is clicked again.
                lemas.Answering(delegate(Form form) {
                    Options options = (Options) form;
                    options.optionsEditorSpacesPerTab.Text = "abc";
                    lemas.Answering(DialogResult.OK, delegate { ((Button) options.AcceptButton).PerformClick(); });
                    Assert.True(options.Visible);
                    options.optionsEditorSpacesPerTab.Text = "2";
                    options.optionsEditorAutomaticAutoCompleteForm.Checked = !complete;
                    options.optionsEditorFunctionDescriptor.Checked = !help;
                    ((Button) options.AcceptButton).PerformClick();
                }, delegate { lemas.Click("menuEditOptions_Click"); });

                // The new values must both persist in the settings and reach the editor.
                Assert.Equal(2, settings.SpacesPerTab);
                Assert.Equal(!complete, settings.AutomaticAutoComplete);
                Assert.Equal(!help, settings.AutomaticDescription);
                Assert.Equal(2, lemas.Editor.SpacesPerTab);
                Assert.Equal(!complete, lemas.Editor.AutomaticComplete);
                Assert.Equal(!help, lemas.Editor.AutomaticHelp);
            } finally {
                settings.SpacesPerTab = spaces;
                settings.AutomaticAutoComplete = complete;
                settings.AutomaticDescription = help;
                settings.Save();
            }
        }
    }

    static class ItemsExtension
    {
        /// <summary>
        /// Copies the items into an array so that `Assert.Equal` compares them element by element.
        /// </summary>
        public static object[] Cast(this ComboBox.ObjectCollection items)
        {
            object[] array = new object[items.Count];
            items.CopyTo(array, 0);
            return array;
        }
    }
}
