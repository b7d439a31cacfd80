/*
 * A Windows Forms dialog that lists the files in an NXT brick's memory through the CommLink of the
 * brick it is given, and lets the user download local files to the brick, upload brick files to
 * disk, and delete them. Each toolbar handler first disables the controls with
 * HideListWindow(true), then makes blocking brick calls on the UI thread. When it finishes
 * normally it re-enables them; when a brick call fails it leaves them disabled and sets bError.
 * tsRefresh_Click refills the list on Load, after a download or delete, and when the type filter
 * changes. The selected file's extension decides whether Delete and Upload are enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NKH.MindSqualls;
using System.IO;                           //includes for Brick memory
using System.Threading;                    //includes for Brick memory

namespace LEMAS
{
    public class BrickMemory : Form
    {
        /// <summary>
        /// The brick whose CommLink every operation uses; tsRefresh_Click is the only place that
        /// checks it for null or for being disconnected.
        /// </summary>
        private NxtBrick MemoryBrick;
        /// <summary>
        /// Set to true when the brick is missing, disconnected, or a brick operation fails; nothing
        /// in this class sets it back to false, so a caller can read it after the dialog closes.
        /// </summary>
        public bool bError;
        private IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton tsDownloadFile;
        private ToolStripButton tsDeleteFile;
        private ToolStripButton tsUploadFile;
        private ToolStripButton tsRefresh;
        private ToolStripSeparator toolStripSeparator1;
        private ListBox listFiles;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox tsFileTypes;
        // File types
        private static string FilterDownloadableFiles = "All downloadable files (*.rfw; *.rxe; *.rpg; *.rtm; *.rso; *.ric)|*.rfw;*.rxe;*.rpg;*.rtm;*.rso;*.ric|Firmware (*.rfw)|*.rfw|Program (*.rxe)|*.rxe|OnBrick programming (*.rpg)|*.rpg|Try-Me program (*.rtm)|*.rtm|Sound (*.rso)|*.rso|Graphic (*.ric)|*.ric";
        private static string[] DownloadableExtentions = { ".rfw", ".rxe", ".rpg", ".rtm", ".rso", ".ric" };
        private static string[] UploadableExtentions = { ".rxe", ".ric", ".rso", ".rdt" };
        /// <summary>
        /// tsDeleteFile_Click compares the last four characters of a name to these entries exactly,
        /// so ".rfw" and the other firmware types are refused there.
        /// </summary>
        private static string[] DeletableExtentions = { ".rso", ".ric", ".rxe", ".rpg", ".rtm", ".rdt" };
        /// <summary>
        /// These concatenated strings are searched with IndexOf rather than compared entry by
        /// entry; for example ".rxe" is found at index 4 here, so a file ending in ".rxe" passes.
        /// </summary>
        private static string sDownloadableExtentions = ".rfw.rxe.rpg.rtm.rso.ric";
        private static string sUploadableExtentions = ".rxe.ric.rso.rdt";
        private static string sDeletableExtentions = ".rso.ric.rxe.rpg.rtm.rdt";
        //
        private string DefaultDirectory = "c:\\";
        //
        #region Brick memory
        //
        public BrickMemory(string directory, NxtBrick memoryBrick)
        {
            InitializeComponent();
            // Used as the starting folder of the upload destination dialog.
            DefaultDirectory = directory;
            // InitializeComponent must run before these assignments and before Load, because the
            // handlers touch the controls it creates.
            MemoryBrick = memoryBrick;
        }

        //
        private void BrickMemory_Load(object sender, EventArgs e)
        {
            // Paints the form before tsRefresh_Click blocks on the brick query, so the window is
            // not left blank while the list loads.
            this.Refresh();
            //
            tsRefresh_Click(null, null);
        }
        //
        //Download file to the Brick
        private void tsDownloadFile_Click(object sender, EventArgs e)
        {
            // The controls stay disabled while the file dialog is open and through the transfer,
            // and are re-enabled on every normal exit path below.
            HideListWindow(true);
            //
            //read file to the memory
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = FilterDownloadableFiles;
            openFileDialog.FilterIndex = 0;
            openFileDialog.CheckFileExists = true;
            openFileDialog.Multiselect = false;
            openFileDialog.Title = "Select file and download it to the Brick";
            //
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = openFileDialog.FileName;
                //
                FileInfo fileInfo = new FileInfo(fileName);
                if (!fileInfo.Exists)
                {
                    MessageBox.Show("Selected file: " + fileName + " not found!", "File error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    HideListWindow(false);
                    return;
                }
                long fileLength = fileInfo.Length;
                //
                string name = fileName.Substring(fileName.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                //
                //Control that file with the same name exists on the Brick
                NxtFindFileReply? brickFileInfo = MemoryBrick.CommLink.FindFirst(name);
                if (brickFileInfo.Value.FileFound)
                {
                    //File exists on the Brick
                    if (MessageBox.Show("File " + name + " exists on the brick!\n\nDo you want to override it?", "File exists", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        HideListWindow(false);
                        return;
                    }
                    //
                    //Delete existing file from the Brick
                    try
                    {
                        MemoryBrick.CommLink.Delete(name);
                    }
                    catch //Sometimes Delete falls with error, but file is really deleted
                    {
                        // Delete can throw even when it succeeded, so the code waits two seconds
                        // and searches again; it reports an error only if the file is still on the
                        // brick.
                        Thread.Sleep(2000);
                        //Control file again
                        if (MemoryBrick.CommLink.FindFirst(name).Value.FileFound)
                        {
                            MessageBox.Show("Error deleting existing file " + name + "!", "Delete error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Controls stay disabled and bError is set, which is the pattern for
                            // every brick failure in this dialog.
                            HideListWindow(true);
                            bError = true;
                            return;
                        }
                    }
                }
                //
                //Write file to the Brick
                BinaryReader fileReader;
                try { fileReader = new BinaryReader(new FileStream(fileName, FileMode.Open)); }
                catch
                {
                    MessageBox.Show("File error: " + fileName, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    HideListWindow(false);
                    return;
                }
                //
                byte? handle;
                try
                {
                    // The brick file is opened with the exact local length, cast to uint, before
                    // any bytes are written.
                    handle = MemoryBrick.CommLink.OpenWrite(name, (uint)fileLength);
                }
                catch
                {
                    MessageBox.Show("Error saving file: \n\n  " + fileName + "\n\nto the Brick!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    fileReader.Close();
                    HideListWindow(true);
                    bError = true;
                    return;
                }
                //
                if (fileReader != null)
                {
                    // Reads the whole file into one buffer, with its length cast to int, and sends
                    // it in a single Write call.
                    byte[] buf = fileReader.ReadBytes((int)fileLength);
                    //
                    if (handle.HasValue) MemoryBrick.CommLink.Write(handle.Value, buf);
                    if (handle.HasValue) MemoryBrick.CommLink.Close(handle.Value);
                    //
                    fileReader.Close();
                    //
                    tsRefresh_Click(null, null);
                }
                HideListWindow(false);
            }
        }
        //
        //Delete selected files from the Brick
        private void tsDeleteFile_Click(object sender, EventArgs e)
        {
            HideListWindow(true);
            //
            if (listFiles.SelectedIndex < 0)
            {
                MessageBox.Show("There is no selected file on the Brick.\n\nSelect file at the list of them.", "Slection error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                HideListWindow(false);
                return;
            }
            //
            string name = listFiles.Text;
            // The extension is taken as the last four characters, so "demo.rso" gives ".rso".
            string ext = name.Substring(name.Length - 4);
            //
            bool isDeletable = false;
            // A linear scan for an exact match; if none matches, the user is told the file cannot
            // be deleted and the brick is not contacted.
            foreach (string s in DeletableExtentions)
            {
                if (s == ext)
                {
                    isDeletable = true;
                    break;
                }
            }
            //
            if (isDeletable)
            {
                try
                {
                    MemoryBrick.CommLink.Delete(name);
                }
                catch
                {
                    MessageBox.Show("Error deletting file: " + name + " from the Brick!", "Delete error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    HideListWindow(true);
                    bError = true;
                    return;
                }
                // Reloads the list so the deleted name disappears.
                tsRefresh_Click(null, null);
            }
            else
            {
                MessageBox.Show("Selected file: " + name + " connot be deleted!", "Undeletable file", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            HideListWindow(false);
        }
        //
        //Upload file from the Brick
        private void tsUploadFile_Click(object sender, EventArgs e)
        {
            HideListWindow(true);
            // Forces a repaint so the disabled controls show before the blocking brick calls.
            this.Refresh();
            //
            int ReadFileLength = 0;
            string fileName = listFiles.Text;
            NxtFindFileReply? brickFileInfo;
            // get and display some file properties
            try
            {
                // Looks up the selected name to get its size; a missing file and a lookup
                // exception give the same message and re-enable the controls.
                brickFileInfo = MemoryBrick.CommLink.FindFirst(fileName);
                if (!brickFileInfo.Value.FileFound)
                {
                    MessageBox.Show("File: " + fileName + " does not exists!", "File error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    HideListWindow(false);
                    return;
                }
                // The brick's reported size becomes the countdown for the chunked read loop below.
                ReadFileLength = (int)brickFileInfo.Value.fileSize;
            }
            catch
            {
                MessageBox.Show("File: " + fileName + " does not exists!", "File error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                HideListWindow(false);
                return;
            }
            //
            //write file to our Disk
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = "Destination directory";
            folderBrowserDialog.SelectedPath = DefaultDirectory;
            folderBrowserDialog.ShowNewFolderButton = true;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                BinaryWriter fileWriter;
                try
                {
                    // The destination is the chosen folder plus the brick file name;
                    // FileMode.Create overwrites a file that already exists there.
                    fileWriter = new BinaryWriter(new FileStream(folderBrowserDialog.SelectedPath + "\\" + fileName, FileMode.Create));
                }
                catch
                {
                    MessageBox.Show("Error opening destination file.", "File error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    HideListWindow(false);
                    return;
                }
                //
                NxtOpenReadReply? brickRead;
                try
                {
                    brickRead = MemoryBrick.CommLink.OpenRead(fileName);
                }
                catch
                {
                    MessageBox.Show("Error opening file : \n\n  " + fileName + "\n\nfor reading!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    fileWriter.Close();
                    HideListWindow(true);
                    bError = true;
                    return;
                }
                //
                if (brickRead.HasValue)
                {
                    // Each pass reads at most 64 bytes and subtracts what it asked for. A 150-byte
                    // file reads 64, 64 and 22 bytes, and the counter goes 150, 86, 22, 0.
                    for (; ReadFileLength > 0; ReadFileLength -= Math.Min(64, ReadFileLength))
                    {
                        try
                        {
                            byte[] buf = MemoryBrick.CommLink.Read(brickRead.Value.handle, (ushort)Math.Min(64, ReadFileLength));
                            fileWriter.Write(buf);
                        }
                        catch
                        {
                            MessageBox.Show("Error reading/writing file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            HideListWindow(true);
                            bError = true;
                            // On a chunk failure the brick handle and the local writer are both
                            // closed before returning, so neither is left open.
                            MemoryBrick.CommLink.Close(brickRead.Value.handle);
                            fileWriter.Close();
                            return;
                        }
                        //
                    }
                }
                if (brickRead.HasValue) MemoryBrick.CommLink.Close(brickRead.Value.handle);
                fileWriter.Close();
                HideListWindow(false);
            }
            // Also reached when the folder dialog is cancelled, which re-enables the controls that
            // were disabled at the start.
            HideListWindow(false);
        }
        //
        //Refresh list of Brick files
        private void tsRefresh_Click(object sender, EventArgs e)
        {
            HideListWindow(true);
            // The list is emptied before the brick checks, so a failed refresh leaves it empty
            // with the controls disabled.
            listFiles.Items.Clear();
            //
            //Check if the brick is defined
            if (MemoryBrick == null)
            {
                HideListWindow(true);
                bError = true;
                return;
            }
            //
            //Check if the Brick is connected
            if (!MemoryBrick.IsConnected)
            {
                HideListWindow(true);
                bError = true;
                return;
            }
            //
            string types;
            string filter;
            // Indexes follow the order of the tsFileTypes items. Cases 1 to 3 fetch every file and
            // filter locally against an extension string. Cases 4 to 10 let the brick filter by
            // wildcard. "All" (index 0) and no selection (-1) both fall to the default.
            switch (tsFileTypes.SelectedIndex)
            {
                case 1://"Downloadable":
                    types = sDownloadableExtentions;
                    filter = "*.*";
                    break;
                case 2://"Deletable":
                    types = sDeletableExtentions;
                    filter = "*.*";
                    break;
                case 3://"Uploadable":
                    types = sUploadableExtentions;
                    filter = "*.*";
                    break;
                case 4://"Datalog *.rdt":
                    types = "";
                    filter = "*.rdt";
                    break;
                case 5://"Firmware *.rfw":
                    types = "";
                    filter = "*.rfw";
                    break;
                case 6://"Graphic *.ric":
                    types = "";
                    filter = "*.ric";
                    break;
                case 7://"OnBrick programming *.rpg":
                    types = "";
                    filter = "*.rpg";
                    break;
                case 8://"Program *.rxe":
                    types = "";
                    filter = "*.rxe";
                    break;
                case 9://"Sound *.rso":
                    types = "";
                    filter = "*.rso";
                    break;
                case 10://"Try-Me program *.rtm":
                    types = "";
                    filter = "*.rtm";
                    break;
                default:
                    types = "";
                    filter = "*.*";
                    break;
            }
            //
            try
            {
                // FindFirst returns the first match with a search handle, and FindNext continues
                // from that handle until a reply reports FileFound false; any exception in the
                // loop aborts the whole listing.
                NxtFindFileReply? fileInfo = MemoryBrick.CommLink.FindFirst(filter);
                while (fileInfo.Value.FileFound)
                {
                    // An empty types string accepts every name the wildcard returned; otherwise
                    // the name's last four characters must occur in types.
                    if (types == "") listFiles.Items.Add(fileInfo.Value.fileName);
                    else
                        if (types.IndexOf(fileInfo.Value.fileName.Substring(fileInfo.Value.fileName.Length - 4)) >= 0) listFiles.Items.Add(fileInfo.Value.fileName);
                    //
                    fileInfo = MemoryBrick.CommLink.FindNext(fileInfo.Value.handle);
                }
            }
            catch
            {
                MessageBox.Show("Error reading Brick files.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                HideListWindow(true);
                bError = true;
                return;
            }
            //
            listFiles_SelectedIndexChanged(null, null);
            //
            HideListWindow(false);
        }
        //
        //Select another file type filter
        //
        private void tsTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            tsRefresh_Click(null, null);
        }
        //
        //Select another file at files list
        private void listFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            string file;
            try
            {
                // Takes the text from the last dot, so "log.rdt" gives ".rdt". Empty text or a
                // name with no dot makes LastIndexOf return -1, and Substring then throws.
                file = listFiles.Text.Substring(listFiles.Text.LastIndexOf('.'));
            }
            catch
            {
                // This placeholder occurs in none of the extension strings, so both buttons end up
                // disabled.
                file = "____";
            }
            // Delete and Upload are enabled only when the extension occurs in the matching string;
            // for example ".rso" is found at index 0 in both.
            tsDeleteFile.Enabled = (sDeletableExtentions.IndexOf(file) >= 0);
            tsUploadFile.Enabled = (sUploadableExtentions.IndexOf(file) >= 0);
        }
        //
        //Double click o the file - file upload
        private void listFiles_DoubleClick(object sender, EventArgs e)
        {
            // A double click runs the same upload as the Upload button, using the selected file.
            tsUploadFile_Click(null, null);
        }
        //
        //Disable controls during operations with memory
        private void HideListWindow(bool Hide)
        {
            // Passing true disables every toolbar item and the list, and passing false enables
            // them all, Delete and Upload included, whatever the selection.
            tsDownloadFile.Enabled = !Hide;
            tsDeleteFile.Enabled = !Hide;
            tsUploadFile.Enabled = !Hide;
            tsRefresh.Enabled = !Hide;
            tsFileTypes.Enabled = !Hide;
            listFiles.Enabled = !Hide;
            // Update repaints at once, because the brick calls that follow block the UI thread and
            // would otherwise delay the redraw.
            this.Update();
        }
        #endregion
        //
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on an explicit dispose, then lets
            // the base Form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar and list and wires every handler. Delete and Upload start disabled,
        /// and tsFileTypes gets no initial selection, so the first refresh sees index -1 and lists
        /// everything with "*.*".
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BrickMemory));
            this.toolStrip1 = new ToolStrip();
            this.tsDownloadFile = new ToolStripButton();
            this.tsDeleteFile = new ToolStripButton();
            this.tsUploadFile = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsRefresh = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripLabel1 = new ToolStripLabel();
            this.tsFileTypes = new ToolStripComboBox();
            this.listFiles = new ListBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // toolStrip1
            //
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.tsDownloadFile,
                this.tsDeleteFile,
                this.tsUploadFile,
                this.toolStripSeparator1,
                this.tsRefresh,
                this.toolStripSeparator2,
                this.toolStripLabel1,
                this.tsFileTypes});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(394, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            //
            // tsDownloadFile
            //
            this.tsDownloadFile.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsDownloadFile.Image = global::LEMAS.Properties.Resources.Download;
            this.tsDownloadFile.ImageTransparentColor = SystemColors.Control;
            this.tsDownloadFile.Name = "tsDownloadFile";
            this.tsDownloadFile.Size = new Size(23, 22);
            this.tsDownloadFile.Text = "Download file to the Brick";
            this.tsDownloadFile.Click += new EventHandler(this.tsDownloadFile_Click);
            //
            // tsDeleteFile
            //
            this.tsDeleteFile.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsDeleteFile.Enabled = false;
            this.tsDeleteFile.Image = global::LEMAS.Properties.Resources.Delete;
            this.tsDeleteFile.ImageTransparentColor = SystemColors.Control;
            this.tsDeleteFile.Name = "tsDeleteFile";
            this.tsDeleteFile.Size = new Size(23, 22);
            this.tsDeleteFile.Text = "Delete file in the Brick memory";
            this.tsDeleteFile.Click += new EventHandler(this.tsDeleteFile_Click);
            //
            // tsUploadFile
            //
            this.tsUploadFile.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsUploadFile.Enabled = false;
            this.tsUploadFile.Image = global::LEMAS.Properties.Resources.Upload;
            this.tsUploadFile.ImageTransparentColor = SystemColors.Control;
            this.tsUploadFile.Name = "tsUploadFile";
            this.tsUploadFile.Size = new Size(23, 22);
            this.tsUploadFile.Text = "Upload file from the Brick";
            this.tsUploadFile.Click += new EventHandler(this.tsUploadFile_Click);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            //
            // tsRefresh
            //
            this.tsRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsRefresh.Image = global::LEMAS.Properties.Resources.Refresh;
            this.tsRefresh.ImageTransparentColor = SystemColors.Control;
            this.tsRefresh.Name = "tsRefresh";
            this.tsRefresh.Size = new Size(23, 22);
            this.tsRefresh.Text = "Refresh list of Brick files";
            this.tsRefresh.Click += new EventHandler(this.tsRefresh_Click);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            //
            // toolStripLabel1
            //
            this.toolStripLabel1.AutoToolTip = true;
            this.toolStripLabel1.ForeColor = SystemColors.WindowText;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(56, 22);
            this.toolStripLabel1.Text = "File types";
            this.toolStripLabel1.ToolTipText = "File types for display";
            //
            // tsFileTypes
            //
            this.tsFileTypes.AutoToolTip = true;
            this.tsFileTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tsFileTypes.Items.AddRange(new object[] {
                "All",
                "Downloadable",
                "Deletable",
                "Uploadable",
                "Datalog *.rdt",
                "Firmware *.rfw",
                "Graphic *.ric",
                "OnBrick programming *.rpg",
                "Program *.rxe",
                "Sound *.rso",
                "Try-Me program *.rtm"});
            this.tsFileTypes.Name = "tsFileTypes";
            this.tsFileTypes.Size = new Size(200, 25);
            this.tsFileTypes.Tag = "";
            this.tsFileTypes.ToolTipText = "File types for display";
            this.tsFileTypes.SelectedIndexChanged += new EventHandler(this.tsTypes_SelectedIndexChanged);
            //
            // listFiles
            //
            // The colours Windows gives a list box whatever the form's ForeColor; Mono takes the form's.
            this.listFiles.BackColor = SystemColors.Window;
            this.listFiles.ForeColor = SystemColors.WindowText;
            this.listFiles.FormattingEnabled = true;
            this.listFiles.ItemHeight = 16;
            this.listFiles.Location = new Point(0, 35);
            this.listFiles.Margin = new Padding(4);
            this.listFiles.Name = "listFiles";
            this.listFiles.Size = new Size(394, 340);
            this.listFiles.TabIndex = 1;
            this.listFiles.SelectedIndexChanged += new EventHandler(this.listFiles_SelectedIndexChanged);
            this.listFiles.DoubleClick += new EventHandler(this.listFiles_DoubleClick);
            //
            // BrickMemory
            //
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(394, 374);
            this.Controls.Add(this.listFiles);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = SystemColors.Control;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BrickMemory";
            this.Text = "Brick memory";
            this.Load += new EventHandler(this.BrickMemory_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
