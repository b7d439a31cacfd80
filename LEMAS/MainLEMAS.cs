/*
 * Implements the main window: it fills a syntax-highlighting editor from word lists beside the
 * executable, handles file commands, runs nbc.exe to compile the current document into an .rxe
 * file, and talks to a brick over a COM port to download, list, start, stop and delete programs.
 * The brick field and the bRuning flag are the shared connection state: connecting sets bRuning
 * only after the brick answers, most failed brick calls drop the brick, and the Paint handler and
 * battery timer turn a dropped or unflagged brick back into the disconnected toolbar state.
 * Document state lives in the editor's FileName and Modified properties, and Save_Click reports
 * success only by clearing Modified. New, Open, Compile and the close handling all call Save_Click
 * and then check that flag. Brick commands that need a compiled file go through Compile, then
 * Download, then ReadListOfBrickPrograms, which refills the program combo box that Run and Delete
 * take their target from.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using DRAVOLIO.RichTextBox;
using NKH.MindSqualls;

namespace LEMAS
{
    public partial class MainLEMAS : Form
    {
        #region Members

        // variable to filter all files
        private const string FILTER = "Not exacly C files (*.nxc)|*.nxc|All files (*.*)|*.*";

         // textbox with autocompletion
        private RenmeVan dravolioRtb = null;

        // connection to the brick
        private NxtBrick brick = null;

        // to check brick connection
        private bool bBrickWasConnected = false;

        // colors to display info in statusDescription
        private Color sbCommand = Color.Blue;
        /// <summary>
        /// These colors, with sbCommand above, mark the kind of status message:
        /// sbInformatioCritical when the user must decide something, sbCanceled after a cancel,
        /// sbError on failure and sbReady when idle. Handlers set the label's Text and ForeColor
        /// together.
        /// </summary>
        private Color sbInformatioCritical = Color.Magenta;
        private Color sbCanceled = Color.DarkViolet;
        private Color sbError = Color.Red;
        private Color sbReady = Color.Green;

        // active process 
        private Process mHelpProcess = null;

        /// <summary>
        /// Path of a document to open at startup; MainLEMAS_Load opens it when it is non-empty, so
        /// it has to be set before the form loads. The empty default skips that step and the window
        /// starts on an empty document.
        /// </summary>
        public string SelectedFile = "";

        // variable to check weather brick is connected
        private bool bRuning = false;

        #endregion

        #region IccInitialization

        /// <summary>
        /// Builds the form, creates the editor and fills it from text files in the startup folder:
        /// separator characters, key functions, keywords, constants, types, structures and system
        /// functions. Each file is read in its own try block, so a missing or broken file shows one
        /// error box and the remaining files still load. The editor is not added to Controls here;
        /// MainLEMAS_Load places it and adds the comment, string and preprocessor rules.
        /// </summary>
        public MainLEMAS()
        {
            // someting what initialize form internals
            InitializeComponent();

            // create the editor
            dravolioRtb = new RenmeVan();

            // Default font for all editor text; the highlighting rules below use the same family
            // and size 12 and differ only in color and style.
            dravolioRtb.SetFontForAll(FontFamily.GenericSansSerif, 12, FontStyle.Regular);
            // Tab width comes from saved settings and can be changed later through the Options
            // dialog; the brace characters that follow are handed to the editor as SpacesAdd and
            // SpacesRemove.
            dravolioRtb.SpacesPerTab = Properties.Settings.Default.SpacesPerTab;
            dravolioRtb.SpacesAdd = '{';
            dravolioRtb.SpacesRemove = '}';
            // seperators
            StreamReader f;
            try
            {
                f = new StreamReader(Application.StartupPath + "\\Separators.txt");
                // A constructor call never yields null, so a missing file reaches the catch below
                // by an exception rather than skipping this block.
                if (f != null)
                {
                    while (!f.EndOfStream)
                    {
                        // Read returns one character at a time as an int, so each character of the
                        // file, line-break characters included, becomes its own separator entry. A
                        // file holding ";," followed by a line break adds both punctuation marks
                        // and the line-break characters.
                        dravolioRtb.Seperators.Add((char)f.Read());
                    }
                }
                f.Close();
            }
            catch
            {
                // The message names the full path, so the user can see which support file failed;
                // the constructor then goes on with the next file.
                MessageBox.Show("File error: " + Application.StartupPath + "\\Separators.txt", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // spesial seperators
            try
            {
                // SpecialSeparators.txt follows the same one-entry-per-character rule as
                // Separators.txt and fills a separate list on the editor.
                f = new StreamReader(Application.StartupPath + "\\SpecialSeparators.txt");
                if (f != null)
                {
                    while (!f.EndOfStream)
                    {
                        dravolioRtb.SpecialSeparators.Add((char)f.Read());
                    }
                }
                f.Close();
            }
            catch
            {
                MessageBox.Show("File error: " + Application.StartupPath + "\\SpecialSeparators.txt", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // key functions
            string[] funcDesc;
            try
            {
                // Every line of KeyFunctions.txt that does not start with "//" begins a function
                // entry of three fields separated by '|'. Each line needs at least two characters,
                // since Substring(0, 2) throws on a shorter one and the catch then reports the
                // whole file, keeping the entries already added.
                f = new StreamReader(Application.StartupPath + "\\KeyFunctions.txt");
                if (f != null)
                {
                    while (!f.EndOfStream)
                    {
                        string s = f.ReadLine();
                        if (s.Substring(0, 2) != "//")
                        {
                            // An entry may span several lines: while splitting yields fewer than
                            // three fields, the next line is appended after a newline and the
                            // split is tried again. For example "f|int f(" followed by "int
                            // a)|Adds" joins to "f|int f(\nint a)|Adds", which splits into "f",
                            // "int f(\nint a)" and "Adds".
                            for (;;)
                            {
                                funcDesc = s.Split('|');
                                if (funcDesc.Length < 3)
                                {
                                    if (!f.EndOfStream)
                                    {
                                        s += "\n";
                                        s += f.ReadLine();
                                    }
                                    else
                                    {
                                        // At end of file no further line can be appended, so "||"
                                        // is added to force at least three fields and end the
                                        // loop; an unfinished "g|void g()" becomes "g|void g()||",
                                        // whose third field is empty.
                                        s += "||";
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            // Only the first three fields are used, so a fourth '|' part is
                            // ignored. Key functions become function descriptors only, with no
                            // autocomplete entry, unlike the system functions loaded further down.
                            dravolioRtb.FunctionDescriptors.Add(new FunctionDescriptor(funcDesc[0], funcDesc[1], funcDesc[2]));
                        }
                    }
                    f.Close();
                }
            }
            catch
            {
                MessageBox.Show("File error: " + Application.StartupPath + "\\KeyFunctions.txt", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // keywords
            try
            {
                // Keywords are highlighted blue and bold as whole words, and each is also offered
                // for autocomplete with the text "Key word" on a second line under the keyword
                // itself.
                f = new StreamReader(Application.StartupPath + "\\KeyWords.txt");
                if (f != null)
                {

                    while (!f.EndOfStream)
                    {
                        string s = f.ReadLine();
                        if (s.Substring(0, 2) != "//")
                        {
                            // Keyword entries use the Add overloads without a second argument,
                            // whereas constants, types and structures pass false for each entry
                            // and call RefreshAllList once after their loop.
                            dravolioRtb.SpecialTextDescriptors.Add(new SpecialTextDescriptor(s, Color.Blue, new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold), DescriptorType.Word, DescriptorRecognition.WholeWord, GroupsOfText.KeyWords));
                            dravolioRtb.SpecialAutoCompleteDescriptors.Add(new SpecialACTextDescriptor(s, s + "\nKey word", GroupsOfText.KeyWords));
                        }
                    }
                }
                f.Close();
            }
            catch
            {
                MessageBox.Show("File error: " + Application.StartupPath + "\\KeyWords.txt", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Constants
            try
            {
                // Constants are shown brown in regular weight and described as "Constant value" in
                // the autocomplete list, grouped as Constants.
                f = new StreamReader(Application.StartupPath + "\\Constants.txt");
                if (f != null)
                {

                    while (!f.EndOfStream)
                    {
                        string s = f.ReadLine();
                        if (s.Substring(0, 2) != "//")
                        {
                            dravolioRtb.SpecialTextDescriptors.Add(new SpecialTextDescriptor(s, Color.Brown, new Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular), DescriptorType.Word, DescriptorRecognition.WholeWord, GroupsOfText.Constants), false);
                            dravolioRtb.SpecialAutoCompleteDescriptors.Add(new SpecialACTextDescriptor(s, s + "\nConstant value", GroupsOfText.Constants), false);
                        }
                    }
                    f.Close();
                    // Both lists are refreshed once, after every constant has been added with the
                    // false argument.
                    dravolioRtb.SpecialTextDescriptors.RefreshAllList();
                    dravolioRtb.SpecialAutoCompleteDescriptors.RefreshAllList();
                }
            }
            catch
            {
                MessageBox.Show("File error: " + Application.StartupPath + "\\Constants.txt", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Type
            try
            {
                // Type names share the keyword blue but not the bold style, and are grouped as
                // TypeKeyWords with the description "Type of variable".
                f = new StreamReader(Application.StartupPath + "\\Types.txt");
                if (f != null)
                {

                    while (!f.EndOfStream)
                    {
                        string s = f.ReadLine();
                        if (s.Substring(0, 2) != "//")
                        {
                            dravolioRtb.SpecialTextDescriptors.Add(new SpecialTextDescriptor(s, Color.Blue, new Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular), DescriptorType.Word, DescriptorRecognition.WholeWord, GroupsOfText.TypeKeyWords), false);
                            dravolioRtb.SpecialAutoCompleteDescriptors.Add(new SpecialACTextDescriptor(s, s + "\nType of variable", GroupsOfText.TypeKeyWords), false);
                        }
                    }
                    f.Close();
                    dravolioRtb.SpecialTextDescriptors.RefreshAllList();
                    dravolioRtb.SpecialAutoCompleteDescriptors.RefreshAllList();
                }
            }
            catch
            {
                MessageBox.Show("File error: " + Application.StartupPath + "\\Types.txt", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Structures
            try
            {
                // Structures.txt holds blocks: a structure name line, then member lines, then a
                // line holding only "/". The name is highlighted and offered for autocomplete; the
                // inner loop then reads member lines until the "/" line or the end of file.
                f = new StreamReader(Application.StartupPath + "\\Structures.txt");
                if (f != null)
                {

                    while (!f.EndOfStream)
                    {
                        string s = f.ReadLine();
                        if (s.Substring(0, 2) != "//")
                        {
                            dravolioRtb.SpecialTextDescriptors.Add(new SpecialTextDescriptor(s, Color.Blue, new Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular), DescriptorType.Word, DescriptorRecognition.WholeWord, GroupsOfText.StructureNames), false);
                            dravolioRtb.SpecialAutoCompleteDescriptors.Add(new SpecialACTextDescriptor(s, s + "\nType of structure.", GroupsOfText.StructureNames), false);
                            while (!f.EndOfStream)
                            {
                                string s2 = f.ReadLine();
                                if (s2 == "/")
                                    break;
                                // Member lines of one character are skipped, and member lines
                                // starting with "//" are treated as comments and skipped too.
                                if (s2.Length > 1)
                                {
                                    if (s2.Substring(0, 2) != "//")
                                    {
                                        // The first character of a member line is dropped and the
                                        // rest split on two spaces into type and name. For example
                                        // " int  speed" inside structure S gives the autocomplete
                                        // word "speed" with "int: speed" and "Variable of the S
                                        // structure." as its text, grouped under the name S.
                                        string[] vd = s2.Substring(1).Split(new string[] { "  " }, StringSplitOptions.None);
                                        // A member line without a double space yields a single
                                        // part and adds nothing.
                                        if (vd.Length > 1)
                                        {
                                            dravolioRtb.SpecialAutoCompleteDescriptors.Add(new SpecialACTextDescriptor(vd[1], vd[0] + ": " + vd[1] + "\nVariable of the " + s + " structure.", s), false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    f.Close();
                    dravolioRtb.SpecialTextDescriptors.RefreshAllList();
                    dravolioRtb.SpecialAutoCompleteDescriptors.RefreshAllList();
                }
            }
            catch
            {
                MessageBox.Show("File error: " + Application.StartupPath + "\\Structures.txt", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // System functions
            try
            {
                // SystemFunctions.txt uses the same three-field, multi-line entry format as
                // KeyFunctions.txt, including the "||" padding at end of file.
                f = new StreamReader(Application.StartupPath + "\\SystemFunctions.txt");
                if (f != null)
                {

                    while (!f.EndOfStream)
                    {
                        string s = f.ReadLine();
                        if (s.Substring(0, 2) != "//")
                        {
                            for (;;)
                            {
                                funcDesc = s.Split('|');                                
                                if (funcDesc.Length < 3)
                                {
                                    if (!f.EndOfStream)
                                    {
                                        s += "\n";
                                        s += f.ReadLine();
                                    }
                                    else
                                    {
                                        s += "||";
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            dravolioRtb.FunctionDescriptors.Add(new FunctionDescriptor(funcDesc[0], funcDesc[1], funcDesc[2]));
                            // Unlike key functions, each system function also becomes an
                            // autocomplete entry named by its first field, with the second and
                            // third fields joined by a newline as its description, grouped as
                            // FunctionDefinitions.
                            dravolioRtb.SpecialAutoCompleteDescriptors.Add(new SpecialACTextDescriptor(funcDesc[0], funcDesc[1] + "\n" + funcDesc[2], GroupsOfText.FunctionDefinitions), false);
                        }
                    }
                    f.Close();
                    // Only the autocomplete list is refreshed here, since system functions add
                    // nothing to the highlighting list.
                    dravolioRtb.SpecialAutoCompleteDescriptors.RefreshAllList();
                }
            }
            catch
            {
                MessageBox.Show("File error: " + Application.StartupPath + "\\SystemFunctions.txt", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region EventsHandling

        /// <summary>
        /// Places the editor, adds the highlighting rules that do not come from word lists, adds it
        /// to the form, applies saved editor options and opens SelectedFile when one was given. The
        /// final Modified = false marks the loaded or empty document as unchanged, so closing at
        /// once asks no save question.
        /// </summary>
        private void MainLEMAS_Load(object sender, EventArgs e)
        {
            dravolioRtb.Location = new Point(0, 0);
            dravolioRtb.Width = this.Width;
            dravolioRtb.Height = this.Height;
            // Docking is off because position and size are computed by hand in
            // MainLEMAS_SizeChanged from the strips that are visible; the size set just above is
            // replaced by that call further down.
            dravolioRtb.Dock = DockStyle.None;
            // Highlighting and lookups are case-sensitive, so a keyword typed in another case is
            // not matched.
            dravolioRtb.CaseSensitive = true;

            // spesial word one row comment
            dravolioRtb.SpecialTextDescriptors.Add(new SpecialTextDescriptor(@"//", Color.FromArgb(0, 240, 0), new Font(FontFamily.GenericSansSerif, 12, FontStyle.Italic), DescriptorType.OneRowSeries, DescriptorRecognition.Anywhere, GroupsOfText.Comments));

            // spesial words multi row comment
            dravolioRtb.SpecialTextDescriptors.Add(new SpecialTextDescriptor(@"/*", "*/", Color.FromArgb(0, 240, 0), new Font(FontFamily.GenericSansSerif, 12, FontStyle.Italic), DescriptorType.InDescriptor, DescriptorRecognition.Anywhere, GroupsOfText.Comments));

            // inverted comas
            dravolioRtb.SpecialTextDescriptors.Add(new SpecialTextDescriptor(@"'", "'", Color.Magenta, new Font(FontFamily.GenericSansSerif, 12, FontStyle.Italic), DescriptorType.InDescriptor, DescriptorRecognition.Anywhere, GroupsOfText.Comments));

            // double inverted comas
            dravolioRtb.SpecialTextDescriptors.Add(new SpecialTextDescriptor("\"", "\"", Color.Purple, new Font(FontFamily.GenericSansSerif, 12, FontStyle.Italic), DescriptorType.InDescriptor, DescriptorRecognition.Anywhere, GroupsOfText.Comments));

            // preprocesor
            dravolioRtb.SpecialTextDescriptors.Add(new SpecialTextDescriptor("#", Color.DarkViolet, new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold), DescriptorType.OneRowSeries, DescriptorRecognition.FirstSign, GroupsOfText.Comments));

            // The editor joins the form's controls after the designer strips; its bounds come only
            // from MainLEMAS_SizeChanged.
            this.Controls.Add(dravolioRtb);

            dravolioRtb.WordWrap = false;
            dravolioRtb.ScrollBars = RichTextBoxScrollBars.Both;
            // Autocomplete and the automatic function description start from the saved settings,
            // the same values the Options dialog edits and saves.
            dravolioRtb.AutoCompleteFillItems(Properties.Settings.Default.AutomaticAutoComplete);
            dravolioRtb.AutomaticHelp = Properties.Settings.Default.AutomaticDescription;
            // Called directly with null arguments to lay out the editor now that it is in
            // Controls; the handler does not read its arguments.
            MainLEMAS_SizeChanged(null, null);
            // A non-empty SelectedFile is loaded as plain text; a missing file and a failed load
            // both show the same error box and leave an empty untitled window with an error
            // status.
            if (SelectedFile.Length > 0)
            {
                statusDescription.Text = "Opening startup document file";
                statusDescription.ForeColor = sbCommand;
                FileInfo fi = new FileInfo(SelectedFile);
                if (fi.Exists)
                {
                    dravolioRtb.FileName = SelectedFile;
                    try
                    {
                        // The file is read as plain text, and OnTextRefresh is called only after a
                        // successful load.
                        dravolioRtb.LoadFile(SelectedFile, RichTextBoxStreamType.PlainText);
                        this.Text = dravolioRtb.FileName + " - LEMAS";
                        statusDescription.Text = "Ready";
                        statusDescription.ForeColor = sbReady;
                        dravolioRtb.OnTextRefresh();
                    }
                    catch
                    {
                        MessageBox.Show("Error opening file: \n\n" + SelectedFile + "!", "File error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Text = "LEMAS";
                        statusDescription.Text = "Startup file error";
                        statusDescription.ForeColor = sbError;
                    }
                }
                else
                {
                    MessageBox.Show("Error opening file: \n\n" + SelectedFile + "!", "File error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Text = "LEMAS";
                    statusDescription.Text = "Startup file error";
                    statusDescription.ForeColor = sbError;
                }
            }
            else
            {
                statusDescription.Text = "Ready";
                statusDescription.ForeColor = sbReady;
            }
            // The port box is filled with the last port that connected, which ltsConnect_Click
            // saves only after the brick answered.
            ltsPortNumber.Text = Properties.Settings.Default.PortNumber;
            dravolioRtb.Modified = false;
            // No brick is flagged as running at start, so the Paint handler releases any brick
            // object it might find.
            bRuning = false;
        }

        /// <summary>
        /// Runs on every repaint and keeps the position display, undo and redo items and brick
        /// controls in step with the editor and the brick. It is also called directly with null
        /// arguments after connecting and disconnecting, so the toolbar changes at once. When brick
        /// is set but bRuning is false it disconnects and releases the brick, which is how a brick
        /// left without a completed connect is cleaned up.
        /// </summary>
        private void MainLEMAS_Paint(object sender, PaintEventArgs e)
        {
            // The caret position is shown as current over total for lines and characters, plus the
            // column, for example "Ln 3/40    Ch 57/812    Col 5".
            statusPositionInfo.Text = "Ln " + dravolioRtb.CurrentLineNumber().ToString() + "/" + dravolioRtb.CountLines().ToString()
                + "    Ch " + dravolioRtb.CurrentCharacter().ToString() + "/" + dravolioRtb.CountCharacters().ToString()
                + "    Col " + dravolioRtb.CurrentColumn().ToString();


            // Undo and redo follow the editor's CanUndo and CanRedo on each paint, in both the
            // toolbar and the Edit menu.
            mtsUndo.Enabled = dravolioRtb.CanUndo;
            mtsRedo.Enabled = dravolioRtb.CanRedo;

            menuEditUndo.Enabled = dravolioRtb.CanUndo;
            menuEditRedo.Enabled = dravolioRtb.CanRedo;

             

            // bConnected stays false unless a flagged brick reports IsConnected; any exception
            // while checking or releasing the brick also clears bRuning.
            bool bConnected = false;
            try
            {
                if (brick != null)
                {
                    // While bRuning is set the brick's own IsConnected decides. Without the flag
                    // the brick is treated as stale: its link and the brick are disconnected and
                    // the reference dropped.
                    if (bRuning)
                        bConnected = brick.IsConnected;
                    else
                    {
                        brick.CommLink.Disconnect();
                        brick.Disconnect();
                        brick = null;
                        statusBrick.Text = "No brick";
                        statusBattery.Enabled = false;
                    }
                }
            }
            catch
            {
                bConnected = false;
                bRuning = false;
            }
            // Enablement changes only when the connection state differs from the one last applied,
            // so ordinary repaints leave the brick controls alone. bBrickWasConnected starts
            // false, which matches the designer, where the brick-only items start disabled.
            if (bBrickWasConnected != bConnected)
            {
                bBrickWasConnected = bConnected;

                if (bConnected)
                {
                    // Connected: the connect button, port box and Connect menu item lock, and the
                    // commands that need a brick unlock in both the Lego toolbar and the Lego
                    // menu.
                    ltsConnect.Enabled = false;
                    ltsPortNumber.Enabled = false;
                    ltsDisconnect.Enabled = true;
                    ltsBuildDownload.Enabled = true;
                    ltsBuildDownloadRun.Enabled = true;
                    ltsDownload.Enabled = true;
                    ltsRun.Enabled = true;
                    ltsStop.Enabled = true;
                    ltsDelete.Enabled = true;
                    ltsProgramsRefresh.Enabled = true;
                    ltsPrograms.Enabled = true;
                    ltsNavigate.Enabled = true;
                    ltsBrickMemory.Enabled = true;

                    menuLegoConnect.Enabled = false;
                    menuLegoDisconnect.Enabled = true;
                    menuLegoBuildDownload.Enabled = true;
                    menuLegoBuildDownloadRun.Enabled = true;
                    menuLegoDownload.Enabled = true;
                    menuLegoRun.Enabled = true;
                    menuLegoStop.Enabled = true;
                    menuLegoNavigate.Enabled = true;
                    menuLegoManageMemory.Enabled = true;


                }
                else
                {
                    // Disconnected: the reverse of the branch above. Build is set in neither
                    // branch and stays enabled, because compiling needs no brick.
                    ltsConnect.Enabled = true;
                    ltsPortNumber.Enabled = true;
                    ltsDisconnect.Enabled = false;
                    ltsBuildDownload.Enabled = false;
                    ltsBuildDownloadRun.Enabled = false;
                    ltsDownload.Enabled = false;
                    ltsRun.Enabled = false;
                    ltsStop.Enabled = false;
                    ltsDelete.Enabled = false;
                    ltsProgramsRefresh.Enabled = false;
                    ltsPrograms.Enabled = false;
                    ltsNavigate.Enabled = false;

                    menuLegoConnect.Enabled = true;
                    menuLegoDisconnect.Enabled = false;
                    menuLegoBuildDownload.Enabled = false;
                    menuLegoBuildDownloadRun.Enabled = false;
                    menuLegoDownload.Enabled = false;
                    menuLegoRun.Enabled = false;
                    menuLegoStop.Enabled = false;
                    menuLegoNavigate.Enabled = false;
                    menuLegoManageMemory.Enabled = false;

                }
            }
         
        }

        private void MainLEMAS_SizeChanged(object sender, EventArgs e)
        {
            // SizeChanged can fire during InitializeComponent, before the constructor has created
            // dravolioRtb.
            if (dravolioRtb != null)
            {
                // Each strip counts only while visible, so the View menu toggles give room to the
                // editor or take it back. With the designer sizes, every strip shown and a 547 by
                // 342 client area, menu 24, main toolbar 25, Lego toolbar 25 and status bar 24 put
                // the editor at y = 74 with height 342 - 24 - 25 - 25 - 24 = 244.
                int menuHeight = 0, toolStripHeight = 0, legoToolStripHeight = 0, statusStripHeight = 0;
                if (mainMenuStrip.Visible)
                {
                    menuHeight = mainMenuStrip.Height;
                }
                if (mainToolStrip.Visible)
                {
                    toolStripHeight = mainToolStrip.Height;
                }
                if (legoToolStrip.Visible)
                {
                    legoToolStripHeight = legoToolStrip.Height;
                }
                if (status.Visible)
                {
                    statusStripHeight = status.Height;
                }

                dravolioRtb.Location = new Point(0, menuHeight + toolStripHeight + legoToolStripHeight);
                dravolioRtb.Width = this.ClientRectangle.Width;
                dravolioRtb.Height = this.ClientRectangle.Height - menuHeight - toolStripHeight - legoToolStripHeight - statusStripHeight;
                // The description label takes the width the three fixed-width status items leave,
                // minus 20 pixels of margin: 547 - 210 - 100 - 50 - 20 = 167 at the designer size.
                statusDescription.Width = this.ClientRectangle.Width - statusPositionInfo.Width - statusBrick.Width - statusBattery.Width - 20;
            }
        }

        /// <summary>
        /// Escape released while the form handles the key moves focus back to the editor.
        /// </summary>
        private void MainLEMAS_KeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape)
            {
                dravolioRtb.Focus();
            }
        }

        /// <summary>
        /// Handles the message the code labels "Closing application" before default processing,
        /// running the unsaved-document prompt and the brick disconnect. Returning early, on Cancel
        /// or on a save that left Modified set, skips base.WndProc, so that message gets no default
        /// handling; every other path falls through to base.WndProc at the end.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x10:
                    {
                        statusDescription.Text = "Closing application";
                        statusDescription.ForeColor = sbCommand;
                        // Refresh repaints at once, so the status text is visible before a modal
                        // message box blocks the window; the other command handlers do the same
                        // after setting their status.
                        this.Refresh();
                        if (dravolioRtb.Modified)
                        {
                            statusDescription.Text = "Current document not saved";
                            statusDescription.ForeColor = sbInformatioCritical;

                            switch (MessageBox.Show("Current ducument is not saved!\n\nDo you want to save changes?", "Document not saved", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                            {
                                case DialogResult.No:
                                    {
                                        break;
                                    }
                                // Cancel returns before base.WndProc, so the message is not passed
                                // on.
                                case DialogResult.Cancel:
                                    {
                                        statusDescription.Text = "Operation canceled by the user";
                                        statusDescription.ForeColor = sbCanceled;
                                        return;
                                    }

                                case DialogResult.Yes:
                                    {
                                        // Save_Click reports success only by clearing
                                        // dravolioRtb.Modified. A cancelled save dialog and a failed
                                        // write both leave it set, so this check is the only way
                                        // to tell them apart from a real save.
                                        Save_Click(null, null);
                                        if (dravolioRtb.Modified)
                                        {
                                            statusDescription.Text = "Document not saved";
                                            statusDescription.ForeColor = sbError;
                                            return;
                                        }
                                        break;
                                    }
                            }
                        }
                        // Once the document question is settled, a connected brick is
                        // disconnected; an error there is only reported and the message still
                        // reaches base.WndProc.
                        if (brick != null)
                        {
                            if (brick.IsConnected)
                            {
                                try
                                {
                                    brick.CommLink.Disconnect();
                                    brick.Disconnect();
                                    brick = null;
                                }
                                catch
                                {
                                    statusDescription.Text = "Error disconnecting Brick";
                                    statusDescription.ForeColor = sbError;
                                     MessageBox.Show("Error disconnecting Brick", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                        statusDescription.Text = "Ready";
                        statusDescription.ForeColor = sbReady;
                        break;
                    }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Kills the help viewer started by Help_Click if it is still running, then runs the base
        /// closing logic. Any exception from checking or killing the process is reported and
        /// closing goes on.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (mHelpProcess != null)
            {
                try
                {
                    if (!mHelpProcess.HasExited)
                    {
                        mHelpProcess.Kill();
                    }
                }
                catch
                {
                    statusDescription.Text = "Error closing help wundow";
                    statusDescription.ForeColor = sbError;
                    MessageBox.Show("Error closing help process.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            base.OnClosing(e);
        }
        #endregion

        #region Eventhandling

        /// <summary>
        /// Clears the editor for a new document after the save prompt used also by Open_Click and
        /// the close handling: No continues, Cancel returns with nothing changed, and Yes calls
        /// Save_Click and stops when Modified is still set, meaning the save was cancelled or
        /// failed.
        /// </summary>
        private void New_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Begining new document";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            dravolioRtb.HideAutoCompleteForm();
            if (dravolioRtb.Modified)
            {
                statusDescription.Text = "Current document not saved";
                statusDescription.ForeColor = sbInformatioCritical;

                switch (MessageBox.Show("Current document is not saved!\n\nDo you want to save changes?", "Document not saved", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.No:
                        {
                            break;
                        }
                    case DialogResult.Cancel:
                        {
                            statusDescription.Text = "Operation canceled by the user";
                            statusDescription.ForeColor = sbCanceled;
                            return;
                        }
                    case DialogResult.Yes:
                        {
                            Save_Click(sender, e);
                            if (dravolioRtb.Modified)
                            {
                                statusDescription.Text = "Document not saved";
                                statusDescription.ForeColor = sbError;
                                return;
                            }
                            break;
                        }
                }
            }
            this.Text = "LEMAS";
            dravolioRtb.Text = "";
            dravolioRtb.FileName = "";
            // The new empty document is marked modified, so Compile and the save prompts treat it
            // as unsaved until it is saved under a file name.
            dravolioRtb.Modified = true;
            statusDescription.Text = "Ready";
            statusDescription.ForeColor = sbReady;
        }

        /// <summary>
        /// After the save prompt, the editor and file name are cleared before the file dialog
        /// opens, so cancelling the dialog or a failed load leaves an empty untitled document
        /// rather than the previous one.
        /// </summary>
        private void Open_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Opening document";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();

            if (dravolioRtb.Modified)
            {
                statusDescription.Text = "Current document not saved";
                statusDescription.ForeColor = sbInformatioCritical;

                switch (MessageBox.Show("Current document is not saved!\n\nDo you want to save changes?", "Document not saved", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.No:
                        {
                            break;
                        }
                    case DialogResult.Cancel:
                        {
                            statusDescription.Text = "Operation canceled by the user";
                            statusDescription.ForeColor = sbCanceled;
                            return;
                        }
                    case DialogResult.Yes:
                        {
                            Save_Click(sender, e);
                            if (dravolioRtb.Modified)
                            {
                                statusDescription.Text = "Document not saved";
                                statusDescription.ForeColor = sbError;
                                return;
                            }
                            break;
                        }
                }

            }
            
            this.Text = "LEMAS";
            dravolioRtb.Text = "";
            dravolioRtb.FileName = "";
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.CheckFileExists = true;
            // CheckFileExists lets the dialog accept only existing files, and the shared FILTER
            // lists .nxc files first with all files second.
            ofd.DefaultExt = "*.nxc";
            ofd.Multiselect = false;
            ofd.Filter = FILTER;
            ofd.Title = "LEMAS - open document";

            statusDescription.Text = "Open existing document";
            statusDescription.ForeColor = sbCommand;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                dravolioRtb.FileName = ofd.FileName;
                try
                {
                    dravolioRtb.LoadFile(ofd.FileName, RichTextBoxStreamType.PlainText);
                    this.Text = dravolioRtb.FileName + " - LEMAS";

                    statusDescription.Text = "Ready";
                    statusDescription.ForeColor = sbReady;
                }
                catch
                {
                    statusDescription.Text = "Operation error";
                    statusDescription.ForeColor = sbError;
                    MessageBox.Show("Error opening file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Text = "LEMAS";
                }
            }
            else
            {
                this.Text = "LEMAS";
                statusDescription.Text = "Operation canceled by the user";
                statusDescription.ForeColor = sbCanceled;
            }
            // Modified is cleared on every path out of the dialog, so the loaded file, or the
            // empty editor after a cancel or error, counts as unchanged.
            dravolioRtb.Modified = false;
        }

        /// <summary>
        /// Saves to the current file name, or asks for one when there is none. Success is signalled
        /// only by clearing Modified, which New_Click, Open_Click, Compile and the close handling
        /// check afterwards. A failed save through the dialog resets FileName to empty, so the
        /// title falls back to "LEMAS".
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Saving current document";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            dravolioRtb.HideAutoCompleteForm();
            // A null file name is turned into an empty one, so the comparison below and the Length
            // check at the end work on a string.
            if (dravolioRtb.FileName == null)
            {
                dravolioRtb.FileName = "";
            }
            if (dravolioRtb.FileName == "")
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.FileName = dravolioRtb.FileName;
                sfd.DefaultExt = "*.nxc";
                sfd.Filter = FILTER;
                sfd.Title = "LEMAS - save current document";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    dravolioRtb.FileName = sfd.FileName;
                    try
                    {
                        // The text is written as plain text, matching how documents are loaded and
                        // what the compiler reads.
                        dravolioRtb.SaveFile(sfd.FileName, RichTextBoxStreamType.PlainText);
                        dravolioRtb.Modified = false;
                    }
                    catch
                    {
                        MessageBox.Show("Error saving document.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        statusDescription.Text = "Operation error";
                        statusDescription.ForeColor = sbError;
                        dravolioRtb.FileName = "";
                    }
                }
                else
                {
                    statusDescription.Text = "Operation canceled by the user";
                    statusDescription.ForeColor = sbCanceled;
                }
            }
            else
            {
                try
                {
                    // A failed write to an existing name keeps FileName, so the title still shows
                    // the old path while Modified stays set.
                    dravolioRtb.SaveFile(dravolioRtb.FileName, RichTextBoxStreamType.PlainText);
                    dravolioRtb.Modified = false;
                }
                catch
                {
                    statusDescription.Text = "Error saving document";
                    statusDescription.ForeColor = sbError;
                    MessageBox.Show("Error saving document.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // The title follows FileName: a named document shows "path - LEMAS" and a Ready
            // status; with no name the last status message, such as a cancel, stays.
            if (dravolioRtb.FileName.Length > 0)
            {
                this.Text = dravolioRtb.FileName + " - LEMAS";
                statusDescription.Text = "Ready";
                statusDescription.ForeColor = sbReady;
            }
            else
            {
                this.Text = "LEMAS";
            }
        }

        /// <summary>
        /// Always asks for a file name, starting in the current file's folder when there is one,
        /// and otherwise acts like the dialog branch of Save_Click: success clears Modified and a
        /// failed write empties FileName.
        /// </summary>
        private void menuSaveAs_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Saving current document in another file";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            dravolioRtb.HideAutoCompleteForm();
            SaveFileDialog sfd = new SaveFileDialog();
            if (dravolioRtb.FileName == null)
            {
                dravolioRtb.FileName = "";
            }
            if (dravolioRtb.FileName == "")
            {
                sfd.FileName = "";
            }
            else
            {
                // The current path is split at its last directory separator. For example, "C:\w\r.nxc" opens
                // the dialog in "C:\w" with "r.nxc" filled in.
                sfd.InitialDirectory = dravolioRtb.FileName.Substring(0, dravolioRtb.FileName.LastIndexOf(Path.DirectorySeparatorChar));
                sfd.FileName = dravolioRtb.FileName.Substring(dravolioRtb.FileName.LastIndexOf(Path.DirectorySeparatorChar) + 1);

            }
            sfd.DefaultExt = "*.nxc";
            sfd.Filter = FILTER;
            sfd.ValidateNames = true;
            sfd.Title = "LEMAS - save current project as...";

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                dravolioRtb.FileName = sfd.FileName;
                try
                {
                    dravolioRtb.SaveFile(sfd.FileName, RichTextBoxStreamType.PlainText);
                    dravolioRtb.Modified = false;
                }
                catch
                {
                    statusDescription.Text = "Error saving document";
                    statusDescription.ForeColor = sbError;
                    MessageBox.Show("Error saving document.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    dravolioRtb.FileName = "";
                }
            }
            else
            {
                statusDescription.Text = "Operation canceled by the user";
                statusDescription.ForeColor = sbCanceled;
            }
            if (dravolioRtb.FileName.Length > 0)
            {
                this.Text = dravolioRtb.FileName + " - LEMAS";
                statusDescription.Text = "Ready";
                statusDescription.ForeColor = sbReady;
            }
            else
            {
                this.Text = "LEMAS";
            }
        }

        /// <summary>
        /// Undo marks the document modified whether or not the editor changed anything, so the save
        /// prompts treat it as unsaved afterwards.
        /// </summary>
        private void Undo_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Undo last operation";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            dravolioRtb.Undo();
            dravolioRtb.Modified = true;
            statusDescription.Text = "Ready";
            statusDescription.ForeColor = sbReady;
        }

        /// <summary>
        /// Redo sets Modified the same way as Undo.
        /// </summary>
        private void Redo_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Redo last operation";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            dravolioRtb.Redo();
            dravolioRtb.Modified = true;
            statusDescription.Text = "Ready";
            statusDescription.ForeColor = sbReady;
        }

        /// <summary>
        /// Cut and Paste mark the document modified; Copy below leaves the flag alone because it
        /// does not change the text.
        /// </summary>
        private void Cut_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Cuting text";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            dravolioRtb.Cut();
            dravolioRtb.Modified = true;
            statusDescription.Text = "Ready";
            statusDescription.ForeColor = sbReady;
        }

        private void Copy_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Coping selected text";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            dravolioRtb.Copy();
            statusDescription.Text = "Ready";
            statusDescription.ForeColor = sbReady;
        }

        private void Paste_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Pasting buffer";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            dravolioRtb.Paste();
            dravolioRtb.Modified = true;
            statusDescription.Text = "Ready";
            statusDescription.ForeColor = sbReady;
        }

        /// <summary>
        /// Close runs the form's closing sequence, which includes the help-process cleanup in
        /// OnClosing.
        /// </summary>
        private void Exit_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Closing application";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            Close();
        }

        /// <summary>
        /// Battery polling stops while the modal Options dialog is open and restarts afterwards
        /// only when a brick is flagged running. On OK the three values are stored in settings,
        /// saved and applied to the editor at once; any other result changes nothing.
        /// </summary>
        private void menuEditOptions_Click(object sender, EventArgs e)
        {
            timerBattery.Stop();
            statusDescription.Text = "Editing application options";
            statusDescription.ForeColor = sbCommand;
            Options options = new Options();
            options.optionsEditorSpacesPerTab.Text = Properties.Settings.Default.SpacesPerTab.ToString();
            options.optionsEditorAutomaticAutoCompleteForm.Checked = Properties.Settings.Default.AutomaticAutoComplete;
            options.optionsEditorFunctionDescriptor.Checked = Properties.Settings.Default.AutomaticDescription;
            if (options.ShowDialog() == DialogResult.OK)
            {
                Properties.Settings.Default.SpacesPerTab = Convert.ToInt32(options.optionsEditorSpacesPerTab.Text);
                Properties.Settings.Default.AutomaticAutoComplete = options.optionsEditorAutomaticAutoCompleteForm.Checked;
                Properties.Settings.Default.AutomaticDescription = options.optionsEditorFunctionDescriptor.Checked;
                Properties.Settings.Default.Save();
                // The editor gets the same converted tab width that was just saved, so settings
                // and editor agree.
                dravolioRtb.SpacesPerTab = Convert.ToInt32(options.optionsEditorSpacesPerTab.Text);
                dravolioRtb.AutomaticComplete = options.optionsEditorAutomaticAutoCompleteForm.Checked;
                dravolioRtb.AutomaticHelp = options.optionsEditorFunctionDescriptor.Checked;
            }
            statusDescription.Text = "Ready";
            statusDescription.ForeColor = sbReady;
            if (bRuning)
                timerBattery.Start();
        }

        /// <summary>
        /// Shows product and version lines for the application, the editor control and the
        /// NKHAssemblerVersion object. If building that text throws, a second box lists the
        /// component names without versions.
        /// </summary>
        private void menuHelpAbout_Click(object sender, EventArgs e)
        {
            NKHAssemblerVersion asmb = new NKHAssemblerVersion();

            statusDescription.Text = "About LEMAS";
            statusDescription.ForeColor = sbCommand;
            try
            {
                MessageBox.Show(this.ProductName + " v." + this.ProductVersion + " © " + this.CompanyName + " 2010\n"
                    + "Programming studio for Lego Mindstorms NXT.\n\n"
                    + "Using:\n    " + dravolioRtb.ProductName + " v." + dravolioRtb.ProductVersion + "\n    "
                    + asmb.ProductName + " v." + asmb.ProductVersion, "About LEMAS...",MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            { 
                    MessageBox.Show(this.ProductName + " v." + this.ProductVersion + " © " + this.CompanyName + " 2010\n"
                    + "Programming studio for Lego Mindstorms NXT.\n\n"
                    + "Using:\n    RenmeVan\n    NKH.MindSqualls", "About LEMAS...", MessageBoxButtons.OK, MessageBoxIcon.Information);
           
            }
            statusDescription.Text = "Ready";
            statusDescription.ForeColor = sbCanceled;
        }

        /// <summary>
        /// Keeps a single help viewer: if the process started earlier is still running, its window
        /// is restored when minimised and brought to the front; otherwise nxc_api.chm from the
        /// executable's folder is started and kept in mHelpProcess for this reuse and for
        /// OnClosing.
        /// </summary>
        private void Help_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Opening help file";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            try
            {
                if (mHelpProcess != null && !mHelpProcess.HasExited)
                {
                    if (Win32.IsIconic(mHelpProcess.MainWindowHandle))
                    {
                        // restore minimized window
                        Win32.ShowWindowAsync(mHelpProcess.MainWindowHandle, 9);
                    }
                    Win32.SetForegroundWindow(mHelpProcess.MainWindowHandle);
                }
                else
                {
                    // The help file must sit beside the executable: the path is cut after the last
                    // directory separator and the file name appended.
                    mHelpProcess = Process.Start(Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar) + 1) + "nxc_api.chm");
                }
                statusDescription.Text = "Ready";
                statusDescription.ForeColor = sbReady;
            }
            catch
            {
                statusDescription.Text = "NXC help display error";
                statusDescription.ForeColor = sbError;
            }
        }

        /// <summary>
        /// Opens NXC_Guide.pdf from the executable's folder through Process.Start, which hands the
        /// file to the program the system associates with it; unlike the help viewer, the process
        /// is not kept.
        /// </summary>
        private void menuHelpNXCGuide_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Opening help file";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            try
            {
                // open file in reader
                Process.Start(Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar) + 1) + "NXC_Guide.pdf");
                statusDescription.Text = "Ready";
                statusDescription.ForeColor = sbReady;
            }
            catch
            {
                statusDescription.Text = "NXC help display error";
                statusDescription.ForeColor = sbError;
                MessageBox.Show("Error opening file: " + Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar) + 1) + "NXC_Guide.pdf", "PDF file error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same as the guide handler, for NXC_tutorial.pdf; the error box shows the full path that
        /// was tried.
        /// </summary>
        private void menuHelpNXCTutorial_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Opening help file";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            try
            {
                // open file in reader
                Process.Start(Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar) + 1) + "NXC_tutorial.pdf");
                statusDescription.Text = "Ready";
                statusDescription.ForeColor = sbReady;
            }
            catch
            {
                statusDescription.Text = "NXC help display error";
                statusDescription.ForeColor = sbError;
                MessageBox.Show("Error opening file: " + Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar) + 1) + "NXC_tutorial.pdf", "PDF file error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Flips the check mark and ties the toolbar's visibility to it, then calls OnSizeChanged,
        /// which raises SizeChanged so MainLEMAS_SizeChanged recounts the visible strips. At the
        /// designer sizes, hiding the main toolbar moves the editor up 25 pixels and makes it 25
        /// pixels taller.
        /// </summary>
        private void menuViewMainToolStrip_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Main ToolStrip show/hide";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            menuViewMainToolStrip.Checked = !menuViewMainToolStrip.Checked;
            mainToolStrip.Visible = menuViewMainToolStrip.Checked;
            this.OnSizeChanged(null);
            statusDescription.Text = "Ready";
            statusDescription.ForeColor = sbReady;
        }

        /// <summary>
        /// Same toggle for the Lego toolbar, which also gives or takes 25 pixels of editor height.
        /// </summary>
        private void menuViewLegoToolStrip_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Lego ToolStrip show/hide";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            menuViewLegoToolStrip.Checked = !menuViewLegoToolStrip.Checked;
            legoToolStrip.Visible = menuViewLegoToolStrip.Checked;
            this.OnSizeChanged(null);
            statusDescription.Text = "Ready";
            statusDescription.ForeColor = sbReady;
        }

        /// <summary>
        /// Hiding the status bar adds its 24 pixels to the editor height without moving the editor.
        /// </summary>
        private void menuViewStatusBar_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "StatusBar show/hide";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            menuViewStatusBar.Checked = !menuViewStatusBar.Checked;
            status.Visible = menuViewStatusBar.Checked;
            this.OnSizeChanged(null);
            statusDescription.Text = "Ready";
            statusDescription.ForeColor = sbReady;
        }

        /// <summary>
        /// Fires every 10 seconds, the designer interval of 10000 ms, and does nothing unless
        /// bRuning is set. A reading from a connected brick is clamped into the bar's 5500 to 8000
        /// range, so 8300 shows as 8000 and 5000 as 5500. A brick that reports disconnected only
        /// clears bRuning and greys the bar, leaving its release to the Paint handler.
        /// </summary>
        private void timerBattery_Tick(object sender, EventArgs e)
        {
            if (bRuning)
            {
                try
                {
                    if (brick.IsConnected)
                    {
                        ushort? levelBattery = brick.CommLink.GetBatteryLevel();
                        // A reading without a value leaves the bar as it was.
                        if (levelBattery.HasValue)
                        {
                            statusBattery.Enabled = true;
                            statusBattery.Value = Math.Max(Math.Min(statusBattery.Maximum, levelBattery.Value), statusBattery.Minimum);
                        }
                    }
                    else
                    {
                        bRuning = false;
                        statusBattery.Enabled = false;
                    }
                }
                catch
                {
                    // Any communication failure, or a brick that an error path has dropped already,
                    // stops polling and drops the connection completely. Reconnecting restarts the timer.
                    statusBattery.Value = statusBattery.Minimum;
                    statusBattery.Enabled = false;
                    timerBattery.Stop();
                    brick?.CommLink.Disconnect();
                    brick?.Disconnect();
                    brick = null;
                    statusBrick.Text = "No Brick";
                    statusBattery.Enabled = false;
                    bRuning = false;
                }
            }
        }

        #endregion

        #region LegoMindstormsNXT
    
        /// <summary>
        /// Connects on the COM port typed in the port box, for example "5" becomes "COM5". bRuning
        /// is cleared and the timer stopped first, so neither the Paint handler nor the timer uses
        /// the brick while it is replaced; bRuning is set again only after the brick's name has
        /// been read, and only then is the port saved to settings.
        /// </summary>
        private void ltsConnect_Click(object sender, EventArgs e)
        {
            bRuning = false;
            statusDescription.Text = "Connecting to the Brick";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            timerBattery.Stop();

            // An earlier brick that is still connected is disconnected and dropped before the new
            // one is created.
            if (brick != null)
            {
                if (brick.IsConnected)
                {
                    brick.CommLink.Disconnect();
                    brick.Disconnect();
                    brick = null;
                    statusBrick.Text = "No Brick";
                    statusBattery.Enabled = false;
                }
                statusBrick.Text = "No Brick";
            }
            try
            {
                brick = new NxtBrick("COM" + ltsPortNumber.Text);
                brick.Connect();
            }
            catch
            {
                statusDescription.Text = "Error connecting to the Brick using specified port";
                statusDescription.ForeColor = sbError;
                brick.CommLink.Disconnect();
                brick.Disconnect();
                brick = null;
                statusBrick.Text = "No Brick";
                statusBattery.Enabled = false;
                MessageBox.Show("Connot connect to the Brick using specified port number.\n\n   COM " + ltsPortNumber.Text + "\n\nSelect another port.", "Connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // If the brick reports not connected after Connect returned, bRuning stays false, so
            // the Paint call below releases it.
            if (brick != null)
            {
                if (brick.IsConnected)
                {
                    try
                    {
                        // The device name read from the brick becomes the status bar text; a
                        // failure while reading it drops the new connection and returns.
                        statusBrick.Text = brick.CommLink.GetDeviceInfo().Value.nxtName;
                        Properties.Settings.Default.PortNumber = ltsPortNumber.Text;
                        Properties.Settings.Default.Save();
                        bRuning = true;
                    }
                    catch
                    {
                        statusDescription.Text = "Error reading Brick status";
                        statusDescription.ForeColor = sbError;
                        brick.CommLink.Disconnect();
                        brick.Disconnect();
                        brick = null;
                        statusBrick.Text = "No Brick";
                        statusBattery.Enabled = false;
                        MessageBox.Show("Error reading Brick status", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    statusBrick.Text = "No Bricks";
                }
                
                statusDescription.Text = "Ready";
                statusDescription.ForeColor = sbReady;
            }
            else
            {
                statusBrick.Text = "Error";
                statusDescription.Text = "Error connecting to the Brick";
                statusDescription.ForeColor = sbError;
            }

            // Paint is called directly so the toolbar and menu switch to the new state now rather
            // than at the next repaint.
            MainLEMAS_Paint(null, null);
            // read Brick programs
            statusDescription.Text = "Reading list of Brick programs";
            statusDescription.ForeColor = sbCommand;
            // The program list is filled and the timer started on every path that reaches this
            // point; while bRuning is false the timer ticks without polling.
            ReadListOfBrickPrograms();
            timerBattery.Start();
            statusDescription.Text = "Ready";
            statusDescription.ForeColor = sbReady;
        }

        /// <summary>
        /// The menu item does not connect by itself: it focuses the port box with its text
        /// selected, and pressing Enter there connects through ltsPortNumber_KeyPress.
        /// </summary>
        private void menuLegoConnect_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Connecting to the brick";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            // Clearing bRuning means a brick object still held is released at the next paint.
            bRuning = false;
            ltsPortNumber.Focus();
            ltsPortNumber.SelectAll();
        }

        /// <summary>
        /// Enter arrives as the carriage-return character; it connects with the typed port and then
        /// returns focus to the editor. Other keys only set the status text.
        /// </summary>
        private void ltsPortNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            statusDescription.Text = "Setting connection port number";
            statusDescription.ForeColor = sbCommand;

            if (e.KeyChar == '\r')
            {
                ltsConnect_Click(null, null);
                dravolioRtb.Focus();
            }
        }

        /// <summary>
        /// Disconnects and releases the brick, then resets the battery bar, brick label, toolbar
        /// and timer whether or not the disconnect threw. Paint runs with brick already null, so it
        /// sees no connection and disables the brick commands; bRuning is cleared last.
        /// </summary>
        private void Disconnect_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Disconnecting Brick";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();

            if (brick != null)
            {
                try
                {
                    if (brick.IsConnected)
                    {
                        brick.CommLink.Disconnect();
                        brick.Disconnect();
                        brick = null;
                        statusBrick.Text = "No Brick";
                        statusBattery.Enabled = false;
                    }
                }
                catch
                {
                    statusDescription.Text = "Error disconnecting Brick";
                    statusDescription.ForeColor = sbError;
                    MessageBox.Show("Error disconnecting Brick.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            brick = null;
            statusBattery.Value = statusBattery.Minimum;
            statusBattery.Enabled = false;
            statusBrick.Text = "No Brick";
            MainLEMAS_Paint(null, null);
            timerBattery.Stop();
            statusDescription.Text = "Ready";
            statusDescription.ForeColor = sbReady;
            bRuning = false;
        }

        /// <summary>
        /// Compiles the current document through Compile without touching the brick, so it works
        /// without a connection; Compile shows its own messages, and this handler only sets the
        /// status.
        /// </summary>
        private void Build_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Building current project";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            // compile current project no download
            if (Compile())
            {
                statusDescription.Text = "Ready";
                statusDescription.ForeColor = sbReady;
            }
            else
            {
                statusDescription.Text = "Compilation Error";
                statusDescription.ForeColor = sbError;
                return;
            }
        }

        /// <summary>
        /// Compiles, then downloads the .rxe that Compile wrote next to the source, replacing a
        /// file of the same name on the brick without asking, and selects the program in the list.
        /// </summary>
        private void BuildDownload_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Building current project";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();


            if (Compile())
            {
                statusDescription.Text = "Downloading program file";
                statusDescription.ForeColor = sbCommand;
                // Path.ChangeExtension gives the same output name Compile used, so "C:\w\r.nxc"
                // becomes "C:\w\r.rxe".
                string fileName = Path.ChangeExtension(dravolioRtb.FileName, ".rxe");
                this.Refresh();
                if (Download(fileName, true))
                {
                    ReadListOfBrickPrograms();
                    string fn = fileName.Substring(fileName.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    // The list holds names without extension, so "C:\w\r.rxe" is cut to "r.rxe"
                    // and then "r" for the lookup; a name not in the list gives IndexOf -1, which
                    // clears the selection.
                    ltsPrograms.SelectedIndex = ltsPrograms.Items.IndexOf(fn.Substring(0, fn.LastIndexOf('.')));

                    statusDescription.Text = "Ready";
                    statusDescription.ForeColor = sbReady;
                }
                else
                {
                    ReadListOfBrickPrograms();
                    // After a failed download the list is reloaded and the first program selected,
                    // or none when the list is empty, as with a dropped brick.
                    ltsPrograms.SelectedIndex = ltsPrograms.Items.Count > 0 ? 0 : -1;

                    statusDescription.Text = "Downloading file error";
                    statusDescription.ForeColor = sbError;
                    return;
                }
            }
            else
            {
                statusDescription.Text = "Compilation Error";
                statusDescription.ForeColor = sbReady;
                return;
            }
        }

        /// <summary>
        /// Same steps as BuildDownload_Click, then starts the program through the entry selected
        /// after the download.
        /// </summary>
        private void BuildDownloadRun_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Building current project";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();


            if (Compile())
            {
                statusDescription.Text = "Downloading program file";
                statusDescription.ForeColor = sbCommand;
                this.Refresh();
                string fileName = Path.ChangeExtension(dravolioRtb.FileName, ".rxe");
                if (Download(fileName, true))
                {
                    statusDescription.Text = "Starting program";
                    statusDescription.ForeColor = sbCommand;
                    this.Refresh();
                    ReadListOfBrickPrograms();
                    string fn = fileName.Substring(fileName.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    ltsPrograms.SelectedIndex = ltsPrograms.Items.IndexOf(fn.Substring(0, fn.LastIndexOf('.')));
                    try
                    {
                        // StartProgram gets the combo box text plus ".rxe", which is the
                        // downloaded program when the lookup above found it.
                        brick.CommLink.StartProgram(ltsPrograms.Text + ".rxe");
                        statusDescription.Text = "Ready";
                        statusDescription.ForeColor = sbReady;
                    }
                    catch
                    {
                        statusDescription.Text = "Error starting program";
                        statusDescription.ForeColor = sbError;
                        // A start failure drops the brick like the other command errors; bRuning
                        // stays set, so the next paint disables the brick commands and the next
                        // timer tick finishes the cleanup.
                        brick.CommLink.Disconnect();
                        brick.Disconnect();
                        brick = null;
                        statusBrick.Text = "No Brick";
                        statusBattery.Enabled = false;
                        MessageBox.Show("Error starting program.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    ReadListOfBrickPrograms();
                    ltsPrograms.SelectedIndex = ltsPrograms.Items.Count > 0 ? 0 : -1;

                    statusDescription.Text = "Downloading file error";
                    statusDescription.ForeColor = sbError;
                    return;
                }
            }
            else
            {
                statusDescription.Text = "Compilation Error";
                statusDescription.ForeColor = sbError;
            }
        }

        /// <summary>
        /// Lets the user pick any file and sends it to the brick with the one-argument Download,
        /// which asks before replacing a file of the same name.
        /// </summary>
        private void Download_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Downloading file to the Brick";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.CheckFileExists = true;
            ofd.DefaultExt = "*.rxe";
            if (dravolioRtb.FileName == null || dravolioRtb.FileName == "")
            {
                ofd.FileName = "";
                ofd.InitialDirectory = "";
            }
            else
            {
                // The suggested name replaces the last four characters of the document path with
                // ".rxe", turning "C:\w\r.nxc" into "C:\w\r.rxe", and the dialog starts in the
                // document's folder.
                ofd.FileName = dravolioRtb.FileName.Substring(0, dravolioRtb.FileName.Length-4) + ".rxe";
                ofd.InitialDirectory = dravolioRtb.FileName.Substring(0, dravolioRtb.FileName.LastIndexOf(Path.DirectorySeparatorChar));
            }
            ofd.Filter = "Pliki programów (*.rxe)|*.rxe|Wszystkie pliki|*.*";
            ofd.Title = "Download file to the Brick";

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (Download(ofd.FileName))
                {
                    statusDescription.Text = "Ready";
                    statusDescription.ForeColor = sbReady;
                }
                else
                {
                    statusDescription.Text = "Error downloading file";
                    statusDescription.ForeColor = sbError;
                    return;
                }
            }
            else
            {
                statusDescription.Text = "Operation canceled by the User";
                statusDescription.ForeColor = sbCanceled;
            }
        }

        /// <summary>
        /// Starts the program named by the combo box text with ".rxe" added; any failure drops the
        /// brick and reports it.
        /// </summary>
        private void Run_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Executing " + ltsPrograms.Text + " program";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            try
            {
                brick.CommLink.StartProgram(ltsPrograms.Text + ".rxe");
                statusDescription.Text = "Ready";
                statusDescription.ForeColor = sbReady;
            }
            catch
            {
                statusDescription.Text = "Error executing program";
                statusDescription.ForeColor = sbError;
                brick.CommLink.Disconnect();
                brick.Disconnect();
                brick = null;
                statusBrick.Text = "No Brick";
                statusBattery.Enabled = false;
                MessageBox.Show("Error executing program.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stops the program running on the brick; no name is sent, so the combo selection does not
        /// matter. A failure drops the brick as in Run_Click.
        /// </summary>
        private void Stop_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Stopping current program";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();

            try
            {
                brick.CommLink.StopProgram();
                statusDescription.Text = "Ready";
                statusDescription.ForeColor = sbReady;
            }
            catch
            {
                statusDescription.Text = "Error stopping program";
                statusDescription.ForeColor = sbError;
                brick.CommLink.Disconnect();
                brick.Disconnect();
                brick = null;
                statusBrick.Text = "No Brick";
                statusBattery.Enabled = false;
                MessageBox.Show("Error stopping program.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the selected program from the brick and reloads the list after both success and
        /// failure, so the combo shows what the brick holds. Unlike Run and Stop, a failure here
        /// keeps the brick.
        /// </summary>
        private void ltsDelete_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Deleting " + ltsPrograms.Text + ".rxe program";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();

            try
            {
                brick.CommLink.Delete(ltsPrograms.Text + ".rxe");
                statusDescription.Text = "Ready";
                statusDescription.ForeColor = sbReady;
            }
            catch
            {
                statusDescription.Text = "Error deleting file";
                statusDescription.ForeColor = sbError;
                MessageBox.Show("Error deleting file: " + ltsPrograms.Text + ".rxe!", "Error deleting file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ReadListOfBrickPrograms();
                return;
            }
            ReadListOfBrickPrograms();
        }

        /// <summary>
        /// Reloads the program list on demand; ReadListOfBrickPrograms sets its own status only on
        /// error.
        /// </summary>
        private void ltsProgramsRefresh_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Refreshing list of Brick programs";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            ReadListOfBrickPrograms();
        }

        /// <summary>
        /// The editor is disabled and battery polling stopped while the modal Navigate dialog runs
        /// on the current brick, and both are turned back on after it closes, also after an error.
        /// Engines, FwdRev and LeftRight are loaded from settings before the dialog and saved back
        /// after it, so the dialog's choices carry over to the next session.
        /// </summary>
        private void Navigate_Click(object sender, EventArgs e)
        {
            statusDescription.Text = "Starting navigation of the Brick";
            statusDescription.ForeColor = sbCommand;
            dravolioRtb.Enabled = false;
            this.Refresh();
            timerBattery.Stop();
            try
            {
                Navigate navigate = new Navigate(brick);
                navigate.EnginesSet = Properties.Settings.Default.Engines;
                navigate.FwdRev = Properties.Settings.Default.FwdRev;
                navigate.LeftRight = Properties.Settings.Default.LeftRight;
                navigate.ShowDialog();
                Properties.Settings.Default.Engines = navigate.EnginesSet;
                Properties.Settings.Default.FwdRev = navigate.FwdRev;
                Properties.Settings.Default.LeftRight = navigate.LeftRight;
                Properties.Settings.Default.Save();
                // When the dialog leaves bError set, the brick is dropped as after any other brick
                // error.
                if (navigate.bError)
                {
                    brick.CommLink.Disconnect();
                    brick.Disconnect();
                    brick = null;
                    statusBrick.Text = "No Brick";
                    statusBattery.Enabled = false;
                }

                navigate.Dispose();
                statusDescription.Text = "Ready";
                statusDescription.ForeColor = sbReady;
            }
            catch
            {
                statusDescription.Text = "Error running navigation window";
                statusDescription.ForeColor = sbError;
                  brick.CommLink.Disconnect();
                brick.Disconnect();
                brick = null;
                statusBrick.Text = "No Brick";
                statusBattery.Enabled = false;
                MessageBox.Show("Error running navigation window.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The timer restarts on every path; if a brick was dropped while bRuning is still set,
            // the next tick finds no brick and its catch completes the cleanup.
            timerBattery.Start();
            statusDescription.ForeColor = sbReady;
            dravolioRtb.Enabled = true;
        }
        
        /// <summary>
        /// Opens the BrickMemory dialog with the current document's folder and the brick, with the
        /// editor disabled and polling stopped; afterwards the program list is reloaded to show the
        /// files the brick now holds, and polling and the editor resume.
        /// </summary>
        private void BrickMemory_Click(object sender, EventArgs e)
        {
            dravolioRtb.Enabled = false;
            statusDescription.Text = "Starting managing memory window";
            statusDescription.ForeColor = sbCommand;
            this.Refresh();
            string path;
            try
            {
                // Reading FileName is wrapped in try, so any failure falls back to the root of
                // drive C.
                path = dravolioRtb.FileName;
            }
            catch
            {
                path = "c:\\";
            }
            try
            {
                // The memory window gets the folder of the current file, with its trailing
                // directory separator: "C:\w\r.nxc" gives "C:\w\". A null file name throws and falls back to
                // "c:\". An empty file name gives an empty path, since LastIndexOf returns -1 and
                // the substring is then empty.
                path = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            }
            catch
            {
                path = "c:\\";
            }
            timerBattery.Stop();

            BrickMemory brickMemory = new BrickMemory(path,brick);
            brickMemory.ShowDialog();
            brickMemory.Dispose();
            ReadListOfBrickPrograms();
            timerBattery.Start();
            statusDescription.Text = "Ready";
            statusDescription.ForeColor = sbReady;
            dravolioRtb.Enabled = true;
        }

        #endregion

        #region AuxiliaryMethods

        // available programs
        private void ReadListOfBrickPrograms()
        {
            // The combo box is emptied first, so with no brick or a broken link it stays empty and
            // Run and Delete have no name to use. A brick that reports disconnected is only
            // dropped, without resetting the status bar.
            ltsPrograms.Items.Clear();
            if (brick != null)
            {
                if (!brick.IsConnected)
                {
                    brick = null;
                    return;
                }
                try
                {
                    // Programs are listed with FindFirst on "*.rxe" and then FindNext on the
                    // returned handle until FileFound is false. Each name loses its extension, so
                    // "r.rxe" is listed as "r"; the combo is sorted, so the brick's order does not
                    // matter.
                    NxtFindFileReply? files = brick.CommLink.FindFirst("*.rxe");
                    while (files.Value.FileFound)
                    {
                        ltsPrograms.Items.Add(files.Value.fileName.Substring(0, files.Value.fileName.LastIndexOf('.')));
                        files = brick.CommLink.FindNext(files.Value.handle);
                    }
                }
                catch
                {
                    statusDescription.Text = "Error reading Brick programs";
                    statusDescription.ForeColor = sbError;
                    brick.CommLink.Disconnect();
                    brick.Disconnect();
                    brick = null;
                    statusBrick.Text = "No Brick";
                    statusBattery.Enabled = false;
                    MessageBox.Show("Error reading Brick programs.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // This error path also clears bRuning, so the timer stops polling.
                    bRuning = false;
                }
            }
        }

        /// <summary>
        /// Makes sure the document is saved under a name, runs nbc.exe on it and returns true on
        /// success. The compiler writes its output and its error text next to the source; an empty
        /// or missing error file counts as success.
        /// </summary>
        private bool Compile()
        {
            if (dravolioRtb.FileName == null || dravolioRtb.FileName == "" || dravolioRtb.Modified)
            {
                statusDescription.Text = "Saving current project";
                statusDescription.ForeColor = sbCommand;

                // The save is repeated until the document has a name and no changes; after each
                // failed attempt OK tries again and Cancel gives up with false.
                do
                {
                    Save_Click(null,null);
                    if (dravolioRtb.Modified || dravolioRtb.FileName == null || dravolioRtb.FileName == "")
                    {
                        statusDescription.Text = "Document not saved";
                        statusDescription.ForeColor = sbInformatioCritical;

                        if (MessageBox.Show("Document not saved!\n\nSave current document before compile.", "Document not saved.", MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
                        {
                            statusDescription.Text = "Operation canceled by the user";
                            statusDescription.ForeColor = sbCanceled;
                            return false;
                        }
                    }
                } while (dravolioRtb.Modified || dravolioRtb.FileName == null || dravolioRtb.FileName == "");
            }
            if (!dravolioRtb.Modified)
            {
                // The output and error file names come from the source path with its extension
                // changed. For example, "C:\w\r.nxc" gives the output "C:\w\r.rxe" and the error
                // file "C:\w\r.txt".
                string rxeFileName = Path.ChangeExtension(dravolioRtb.FileName, ".rxe");
                string errFileName = Path.ChangeExtension(dravolioRtb.FileName, ".txt");


                // nbc.exe must sit in the executable's folder; its path is built from the
                // directory part of Application.ExecutablePath.
                string compiler = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar)) + "\\nbc.exe";
                Process p;

                try
                {
                    // For "C:\w\r.nxc" the arguments are -E="C:\w\r.txt" -O="C:\w\r.rxe"
                    // "C:\w\r.nxc", with each path quoted so spaces survive. WaitForExit blocks
                    // the window until the compiler ends.
                    p = Process.Start(compiler, "-E=\"" + errFileName + "\" -O=\"" + rxeFileName + "\" \"" + dravolioRtb.FileName + "\"");
                    p.WaitForExit();
                }
                catch (System.ComponentModel.Win32Exception e)
                {

                    statusDescription.Text = "Compilation error";
                    statusDescription.ForeColor = sbError;

                    // A Win32Exception from Process.Start is sorted by its native code: the code
                    // reports 2 as a missing compiler and 5 as denied access, and gives a general
                    // message for any other code; all of them return false.
                    if (e.NativeErrorCode == 2)
                    {
                        MessageBox.Show("Compiler not found.\n\nCopy compiler exe file to application directory.", "Compiler error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (e.NativeErrorCode == 5)
                    {
                        MessageBox.Show("You do not have rights to do compilation process.", "Access denied error.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("Compilation cannot be started.", "Compilation error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }

                // An error file with content means failure, and the user may open it in Notepad;
                // an empty one is deleted and counts as success, and no error file at all also
                // returns true.
                if (File.Exists(errFileName))
                {
                    FileInfo fi = new FileInfo(errFileName);
                    if (fi.Length > 0)
                    {
                        statusDescription.Text = "Compilation error";
                        statusDescription.ForeColor = sbError;
                        if (MessageBox.Show("There was an error during compilation process!\n\nDo you want to see error file?", "Compilation error", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                        {
                            Process.Start("notepad", "\"" + errFileName + "\"");
                        }
                    }
                    else
                    {
                        File.Delete(errFileName);
                        return true;

                    }
                    return false;
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// Sends one file to the brick under its bare file name, asking before replacing a file
        /// with that name. Brick errors after the existence check drop the brick, while a local
        /// file error keeps the connection.
        /// </summary>
        private bool Download(string sourceFile)
        {
            if (sourceFile == "")
            {
                statusDescription.Text = "File not specified";
                statusDescription.ForeColor = sbError;
                return false;
            }

            FileInfo fi = new FileInfo(sourceFile);
            if (!fi.Exists)
            {
                statusDescription.Text = "File not exists";
                statusDescription.ForeColor = sbError;
                return false;
            }

            // The file length is passed to OpenWrite as uint and to ReadBytes as int, so the whole
            // file goes to the brick in one Write call.
            long fileSize = fi.Length;
            // name only
            string sourceName = sourceFile.Substring(sourceFile.LastIndexOf(Path.DirectorySeparatorChar) + 1);

            // FindFirst with the exact name checks for an existing file; the reply's FileFound
            // decides whether the user is asked.
            NxtFindFileReply? files = brick.CommLink.FindFirst(sourceName);
            if (files.Value.FileFound)
            {
                statusDescription.Text = "File exists on the Brick";
                statusDescription.ForeColor = sbInformatioCritical;
                if (MessageBox.Show("File " + sourceName + " exists on the brick!\n\nDo you want to override it?", "File exists", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    statusDescription.Text = "Operation canceled by the user";
                    statusDescription.ForeColor = sbCanceled;
                    return false;
                }
                else
                {
                    try
                    {
                        // The existing file is deleted before OpenWrite creates the new one under
                        // the same name; a failed delete drops the brick.
                        brick.CommLink.Delete(sourceName);
                    }
                    catch
                    {
                        statusDescription.Text = "Error deleting file";
                        statusDescription.ForeColor = sbError;
                        brick.CommLink.Disconnect();
                        brick.Disconnect();
                        brick = null;
                        statusBrick.Text = "No Brick";
                        statusBattery.Enabled = false;
                        MessageBox.Show("Error deleting existing file " + sourceName + "!", "Delete error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }

            BinaryReader br;

            try
            {
                // The local file is opened before the brick is asked to open a file for writing,
                // so a local error returns without further brick calls.
                br = new BinaryReader(new FileStream(sourceFile, FileMode.Open));
            }
            catch
            {
                statusDescription.Text = "File error";
                statusDescription.ForeColor = sbError;
                MessageBox.Show("File error: " + sourceFile, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            byte? handle;
            try
            {
                // OpenWrite gets the name and the full size and returns a nullable handle; an
                // exception here closes the local reader and drops the brick.
                handle = brick.CommLink.OpenWrite(sourceName, (uint)fileSize);
            }
            catch
            {
                statusDescription.Text = "Error saving file";
                statusDescription.ForeColor = sbError;
                MessageBox.Show("Error saving file: \n\n  " + sourceFile + "\n\nto the Brick!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                br.Close();
                brick.CommLink.Disconnect();
                brick.Disconnect();
                brick = null;
                statusBrick.Text = "No Brick";
                statusBattery.Enabled = false;
                return false;
            }

            if (br != null)
            {
                try
                {
                    // The handle is closed after the write, and in the catch it is closed only
                    // when it has a value; the local reader is closed in both outcomes.
                    byte[] arr = br.ReadBytes((int)fileSize);
                    if (handle.HasValue)
                    {
                        brick.CommLink.Write(handle.Value, arr);
                    }
                    brick.CommLink.Close(handle.Value);
                    br.Close();
                }
                catch
                {
                    if (handle.HasValue) brick.CommLink.Close(handle.Value);
                    br.Close();
                    statusDescription.Text = "Error transfering file";
                    statusDescription.ForeColor = sbError;
                    brick.CommLink.Disconnect();
                    brick.Disconnect();
                    brick = null;
                    statusBrick.Text = "No Brick";
                    statusBattery.Enabled = false;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same transfer as the one-argument Download, but never asks: with overrideExisted true an
        /// existing file of the same name is deleted first, and with false the call returns false
        /// and leaves it in place. The build commands call this form with true.
        /// </summary>
        private bool Download( string sourceFile, bool overrideExisted)
        {
            if (sourceFile == "")
            {
                statusDescription.Text = "File not specified";
                statusDescription.ForeColor = sbError;
                return false;
            }

            FileInfo fi = new FileInfo(sourceFile);
            if (!fi.Exists)
            {
                statusDescription.Text = "File not exists";
                statusDescription.ForeColor = sbError;
                return false;
            }

            long fileSize = fi.Length;
            // name only
            string sourceName = sourceFile.Substring(sourceFile.LastIndexOf(Path.DirectorySeparatorChar) + 1);

            NxtFindFileReply? files = brick.CommLink.FindFirst(sourceName);
            if (files.Value.FileFound)
            {
                if (!overrideExisted)
                {
                    statusDescription.Text = "File connot be saved on the Brick";
                    statusDescription.ForeColor = sbError;
                    return false;
                }
                else
                {
                    try
                    {
                        brick.CommLink.Delete(sourceName);
                    }
                    catch
                    {
                        statusDescription.Text = "Error deleting file existing on the Brick";
                        statusDescription.ForeColor = sbError;
                        MessageBox.Show("Error deleting existing file " + sourceName + "!", "Delete error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        brick.CommLink.Disconnect();
                        brick.Disconnect();
                        brick = null;
                        statusBrick.Text = "No Brick";
                        statusBattery.Enabled = false;
                        return false;
                    }
                }
            }

            BinaryReader br;

            try
            {
                // Error handling mirrors the one-argument form: a local file error keeps the
                // connection, while a failure in OpenWrite or the transfer closes the reader and
                // drops the brick.
                br = new BinaryReader(new FileStream(sourceFile, FileMode.Open));
            }
            catch
            {
                statusDescription.Text = "Error reading file";
                statusDescription.ForeColor = sbError;
                MessageBox.Show("File error: " + sourceFile, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            byte? handle;
            try
            {
                handle = brick.CommLink.OpenWrite(sourceName, (uint)fileSize);
            }
            catch
            {
                statusDescription.Text = "Error writing file";
                statusDescription.ForeColor = sbError;
                MessageBox.Show("Error saving file: \n\n  " + sourceFile + "\n\nto the Brick!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                br.Close();
                brick.CommLink.Disconnect();
                brick.Disconnect();
                brick = null;
                statusBrick.Text = "No Brick";
                statusBattery.Enabled = false;
                return false;
            }

            if (br != null)
            {
                try
                {
                    byte[] arr = br.ReadBytes((int)fileSize);
                    if (handle.HasValue)
                    {
                        brick.CommLink.Write(handle.Value, arr);
                    }
                    brick.CommLink.Close(handle.Value);
                    br.Close();
                }
                catch
                {
                    if (handle.HasValue) brick.CommLink.Close(handle.Value);
                    br.Close();
                    statusDescription.Text = "File transfer error";
                    statusDescription.ForeColor = sbError;
                    brick.CommLink.Disconnect();
                    brick.Disconnect();
                    brick = null;
                    statusBrick.Text = "No Brick";
                    statusBattery.Enabled = false;
                    return false;
                }
            }
            // file transfered
            return true;
        }

        #endregion
    }
}
