namespace LEMAS
{
    partial class MainLEMAS
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip status;
        private System.Windows.Forms.ToolStripStatusLabel statusPositionInfo;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripButton mtsNew;
        private System.Windows.Forms.ToolStripButton mtsOpen;
        private System.Windows.Forms.ToolStripButton mtsSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton mtsCut;
        private System.Windows.Forms.ToolStripButton mtsCopy;
        private System.Windows.Forms.ToolStripButton mtsPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton mtsUndo;
        private System.Windows.Forms.ToolStripButton mtsRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton mtsExit;
        private System.Windows.Forms.ToolStripButton mtsHelp;
        private System.Windows.Forms.ToolStrip legoToolStrip;
        private System.Windows.Forms.ToolStripButton ltsBuild;
        private System.Windows.Forms.ToolStripButton ltsBuildDownload;
        private System.Windows.Forms.ToolStripButton ltsBuildDownloadRun;
        private System.Windows.Forms.ToolStripButton ltsDownload;
        private System.Windows.Forms.ToolStripButton ltsRun;
        private System.Windows.Forms.ToolStripButton ltsStop;
        private System.Windows.Forms.ToolStripButton ltsDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton ltsConnect;
        private System.Windows.Forms.ToolStripButton ltsDisconnect;
        private System.Windows.Forms.ToolStripStatusLabel statusDescription;
        private System.Windows.Forms.ToolStripStatusLabel statusBrick;
        private System.Windows.Forms.ToolStripComboBox ltsPrograms;
        private System.Windows.Forms.ToolStripTextBox ltsPortNumber;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuFileNew;
        private System.Windows.Forms.ToolStripMenuItem menuFileOpen;
        private System.Windows.Forms.ToolStripMenuItem menuFileSave;
        private System.Windows.Forms.ToolStripMenuItem menuFileSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem menuFileExit;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuEditUndo;
        private System.Windows.Forms.ToolStripMenuItem menuEditRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem menuEditCut;
        private System.Windows.Forms.ToolStripMenuItem menuEditCopy;
        private System.Windows.Forms.ToolStripMenuItem menuEditPaste;
        private System.Windows.Forms.ToolStripMenuItem legoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuLegoConnect;
        private System.Windows.Forms.ToolStripMenuItem menuLegoDisconnect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem menuLegoBuild;
        private System.Windows.Forms.ToolStripMenuItem menuLegoDownload;
        private System.Windows.Forms.ToolStripMenuItem menuLegoRun;
        private System.Windows.Forms.ToolStripMenuItem menuLegoStop;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuHelpHelp;
        private System.Windows.Forms.ToolStripMenuItem menuHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuViewMainToolStrip;
        private System.Windows.Forms.ToolStripMenuItem menuViewLegoToolStrip;
        private System.Windows.Forms.ToolStripMenuItem menuViewStatusBar;
        private System.Windows.Forms.ToolStripMenuItem menuLegoBuildDownload;
        private System.Windows.Forms.ToolStripMenuItem menuLegoBuildDownloadRun;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton ltsNavigate;
        private System.Windows.Forms.ToolStripProgressBar statusBattery;
        private System.Windows.Forms.Timer timerBattery;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem menuLegoNavigate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem menuEditOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem menuHelpNXCTutorial;
        private System.Windows.Forms.ToolStripMenuItem menuHelpNXCGuide;
        private System.Windows.Forms.ToolStripButton ltsBrickMemory;
        private System.Windows.Forms.ToolStripMenuItem menuLegoManageMemory;
        private System.Windows.Forms.ToolStripButton ltsProgramsRefresh;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainLEMAS));
            this.status = new System.Windows.Forms.StatusStrip();
            this.statusDescription = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusPositionInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBrick = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBattery = new System.Windows.Forms.ToolStripProgressBar();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.mtsNew = new System.Windows.Forms.ToolStripButton();
            this.mtsOpen = new System.Windows.Forms.ToolStripButton();
            this.mtsSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mtsCut = new System.Windows.Forms.ToolStripButton();
            this.mtsCopy = new System.Windows.Forms.ToolStripButton();
            this.mtsPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mtsUndo = new System.Windows.Forms.ToolStripButton();
            this.mtsRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mtsExit = new System.Windows.Forms.ToolStripButton();
            this.mtsHelp = new System.Windows.Forms.ToolStripButton();
            this.legoToolStrip = new System.Windows.Forms.ToolStrip();
            this.ltsConnect = new System.Windows.Forms.ToolStripButton();
            this.ltsPortNumber = new System.Windows.Forms.ToolStripTextBox();
            this.ltsDisconnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ltsBuild = new System.Windows.Forms.ToolStripButton();
            this.ltsBuildDownload = new System.Windows.Forms.ToolStripButton();
            this.ltsBuildDownloadRun = new System.Windows.Forms.ToolStripButton();
            this.ltsDownload = new System.Windows.Forms.ToolStripButton();
            this.ltsRun = new System.Windows.Forms.ToolStripButton();
            this.ltsStop = new System.Windows.Forms.ToolStripButton();
            this.ltsDelete = new System.Windows.Forms.ToolStripButton();
            this.ltsProgramsRefresh = new System.Windows.Forms.ToolStripButton();
            this.ltsPrograms = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.ltsNavigate = new System.Windows.Forms.ToolStripButton();
            this.ltsBrickMemory = new System.Windows.Forms.ToolStripButton();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEditOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewMainToolStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewLegoToolStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.legoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLegoConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLegoDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuLegoBuild = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLegoBuildDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLegoBuildDownloadRun = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLegoDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLegoRun = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLegoStop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuLegoNavigate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLegoManageMemory = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpNXCGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpNXCTutorial = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.menuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.timerBattery = new System.Windows.Forms.Timer(this.components);
            this.status.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.legoToolStrip.SuspendLayout();
            this.mainMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // status
            // 
            this.status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusDescription,
            this.statusPositionInfo,
            this.statusBrick,
            this.statusBattery});
            this.status.Location = new System.Drawing.Point(0, 318);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(547, 24);
            this.status.TabIndex = 0;
            this.status.Text = "Status";
            // 
            // statusDescription
            // 
            this.statusDescription.AutoSize = false;
            this.statusDescription.AutoToolTip = true;
            this.statusDescription.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.statusDescription.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.statusDescription.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusDescription.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.statusDescription.Name = "statusDescription";
            this.statusDescription.Size = new System.Drawing.Size(39, 19);
            this.statusDescription.Text = "Ready";
            this.statusDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.statusDescription.ToolTipText = "Application status.";
            // 
            // statusPositionInfo
            // 
            this.statusPositionInfo.AutoSize = false;
            this.statusPositionInfo.AutoToolTip = true;
            this.statusPositionInfo.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusPositionInfo.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.statusPositionInfo.Name = "statusPositionInfo";
            this.statusPositionInfo.Size = new System.Drawing.Size(210, 19);
            this.statusPositionInfo.Text = "Position information";
            this.statusPositionInfo.ToolTipText = "Information about caret position.";
            // 
            // statusBrick
            // 
            this.statusBrick.AutoSize = false;
            this.statusBrick.AutoToolTip = true;
            this.statusBrick.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusBrick.Name = "statusBrick";
            this.statusBrick.Size = new System.Drawing.Size(100, 19);
            this.statusBrick.Text = "No Brick";
            this.statusBrick.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.statusBrick.ToolTipText = "Name of currently connected Brick.";
            // 
            // statusBattery
            // 
            this.statusBattery.AutoSize = false;
            this.statusBattery.AutoToolTip = true;
            this.statusBattery.Enabled = false;
            this.statusBattery.Maximum = 8000;
            this.statusBattery.Minimum = 5500;
            this.statusBattery.Name = "statusBattery";
            this.statusBattery.Size = new System.Drawing.Size(50, 18);
            this.statusBattery.ToolTipText = "Battery level of currently connected Brick.";
            this.statusBattery.Value = 5500;
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mtsNew,
            this.mtsOpen,
            this.mtsSave,
            this.toolStripSeparator1,
            this.mtsCut,
            this.mtsCopy,
            this.mtsPaste,
            this.toolStripSeparator2,
            this.mtsUndo,
            this.mtsRedo,
            this.toolStripSeparator3,
            this.mtsExit,
            this.mtsHelp});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 24);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(547, 25);
            this.mainToolStrip.TabIndex = 1;
            this.mainToolStrip.Text = "Main Tool Strip";
            // 
            // mtsNew
            // 
            this.mtsNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mtsNew.Image = global::LEMAS.Properties.Resources.New;
            this.mtsNew.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.mtsNew.Name = "mtsNew";
            this.mtsNew.Size = new System.Drawing.Size(23, 22);
            this.mtsNew.Text = "New";
            this.mtsNew.ToolTipText = "Create new document and if save current [Ctrl+N].";
            this.mtsNew.Click += new System.EventHandler(this.New_Click);
            // 
            // mtsOpen
            // 
            this.mtsOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mtsOpen.Image = global::LEMAS.Properties.Resources.Open;
            this.mtsOpen.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.mtsOpen.Name = "mtsOpen";
            this.mtsOpen.Size = new System.Drawing.Size(23, 22);
            this.mtsOpen.Text = "Open";
            this.mtsOpen.ToolTipText = "Open existing document and if save current [Ctrl+O].";
            this.mtsOpen.Click += new System.EventHandler(this.Open_Click);
            // 
            // mtsSave
            // 
            this.mtsSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mtsSave.Image = global::LEMAS.Properties.Resources.Save;
            this.mtsSave.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.mtsSave.Name = "mtsSave";
            this.mtsSave.Size = new System.Drawing.Size(23, 22);
            this.mtsSave.Text = "Save";
            this.mtsSave.ToolTipText = "Save current document [Ctrl+S].";
            this.mtsSave.Click += new System.EventHandler(this.Save_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // mtsCut
            // 
            this.mtsCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mtsCut.Image = global::LEMAS.Properties.Resources.Cut;
            this.mtsCut.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.mtsCut.Name = "mtsCut";
            this.mtsCut.Size = new System.Drawing.Size(23, 22);
            this.mtsCut.Text = "Cut";
            this.mtsCut.ToolTipText = "Cut selected text [Ctrl+Del].";
            this.mtsCut.Click += new System.EventHandler(this.Cut_Click);
            // 
            // mtsCopy
            // 
            this.mtsCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mtsCopy.Image = global::LEMAS.Properties.Resources.Copy;
            this.mtsCopy.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.mtsCopy.Name = "mtsCopy";
            this.mtsCopy.Size = new System.Drawing.Size(23, 22);
            this.mtsCopy.Text = "Copy";
            this.mtsCopy.ToolTipText = "Copy selected text [Ctrl+Ins].";
            this.mtsCopy.Click += new System.EventHandler(this.Copy_Click);
            // 
            // mtsPaste
            // 
            this.mtsPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mtsPaste.Image = global::LEMAS.Properties.Resources.Paste;
            this.mtsPaste.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.mtsPaste.Name = "mtsPaste";
            this.mtsPaste.Size = new System.Drawing.Size(23, 22);
            this.mtsPaste.Text = "Paste";
            this.mtsPaste.ToolTipText = "Insert buffer at current selection [Shift+Ins].";
            this.mtsPaste.Click += new System.EventHandler(this.Paste_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // mtsUndo
            // 
            this.mtsUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mtsUndo.Enabled = false;
            this.mtsUndo.Image = global::LEMAS.Properties.Resources.Undo;
            this.mtsUndo.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.mtsUndo.Name = "mtsUndo";
            this.mtsUndo.Size = new System.Drawing.Size(23, 22);
            this.mtsUndo.Text = "Undo";
            this.mtsUndo.ToolTipText = "Undo last operation [Ctrl+Z].";
            this.mtsUndo.Click += new System.EventHandler(this.Undo_Click);
            // 
            // mtsRedo
            // 
            this.mtsRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mtsRedo.Enabled = false;
            this.mtsRedo.Image = global::LEMAS.Properties.Resources.Redo;
            this.mtsRedo.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.mtsRedo.Name = "mtsRedo";
            this.mtsRedo.Size = new System.Drawing.Size(23, 22);
            this.mtsRedo.Text = "Redo";
            this.mtsRedo.ToolTipText = "Redo last operation [Ctrl+Y].";
            this.mtsRedo.Click += new System.EventHandler(this.Redo_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // mtsExit
            // 
            this.mtsExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mtsExit.Image = global::LEMAS.Properties.Resources.Exit;
            this.mtsExit.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.mtsExit.Name = "mtsExit";
            this.mtsExit.Size = new System.Drawing.Size(23, 22);
            this.mtsExit.Text = "Exit";
            this.mtsExit.ToolTipText = "Exit from application [Alt+X].";
            this.mtsExit.Click += new System.EventHandler(this.Exit_Click);
            // 
            // mtsHelp
            // 
            this.mtsHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mtsHelp.Image = global::LEMAS.Properties.Resources.Help;
            this.mtsHelp.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.mtsHelp.Name = "mtsHelp";
            this.mtsHelp.Size = new System.Drawing.Size(23, 22);
            this.mtsHelp.Text = "Help";
            this.mtsHelp.ToolTipText = "NXC language help from: http://bricxcc.sourceforge.net/nbc/nxcdoc/index.html [F1].";
            this.mtsHelp.Click += new System.EventHandler(this.Help_Click);
            // 
            // legoToolStrip
            // 
            this.legoToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ltsConnect,
            this.ltsPortNumber,
            this.ltsDisconnect,
            this.toolStripSeparator4,
            this.ltsBuild,
            this.ltsBuildDownload,
            this.ltsBuildDownloadRun,
            this.ltsDownload,
            this.ltsRun,
            this.ltsStop,
            this.ltsDelete,
            this.ltsProgramsRefresh,
            this.ltsPrograms,
            this.toolStripSeparator8,
            this.ltsNavigate,
            this.ltsBrickMemory});
            this.legoToolStrip.Location = new System.Drawing.Point(0, 49);
            this.legoToolStrip.Name = "legoToolStrip";
            this.legoToolStrip.Size = new System.Drawing.Size(547, 25);
            this.legoToolStrip.TabIndex = 2;
            this.legoToolStrip.Text = "Lego Tool Strip";
            // 
            // ltsConnect
            // 
            this.ltsConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ltsConnect.Image = global::LEMAS.Properties.Resources.Connect;
            this.ltsConnect.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.ltsConnect.Name = "ltsConnect";
            this.ltsConnect.Size = new System.Drawing.Size(23, 22);
            this.ltsConnect.Text = "Connect";
            this.ltsConnect.ToolTipText = "Connect to the Brick by specified port number.";
            this.ltsConnect.Click += new System.EventHandler(this.ltsConnect_Click);
            // 
            // ltsPortNumber
            // 
            this.ltsPortNumber.AutoToolTip = true;
            this.ltsPortNumber.CausesValidation = false;
            this.ltsPortNumber.Name = "ltsPortNumber";
            this.ltsPortNumber.Size = new System.Drawing.Size(30, 25);
            this.ltsPortNumber.Text = "Port";
            this.ltsPortNumber.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ltsPortNumber.ToolTipText = "Set port number and connect using it by Enter [Ctrl+C].";
            this.ltsPortNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ltsPortNumber_KeyPress);
            // 
            // ltsDisconnect
            // 
            this.ltsDisconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ltsDisconnect.Enabled = false;
            this.ltsDisconnect.Image = global::LEMAS.Properties.Resources.Disconnect;
            this.ltsDisconnect.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.ltsDisconnect.Name = "ltsDisconnect";
            this.ltsDisconnect.Size = new System.Drawing.Size(23, 22);
            this.ltsDisconnect.Text = "Disconnect";
            this.ltsDisconnect.ToolTipText = "Disconnect currently connected Brick [Ctrl+D].";
            this.ltsDisconnect.Click += new System.EventHandler(this.Disconnect_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // ltsBuild
            // 
            this.ltsBuild.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ltsBuild.Image = global::LEMAS.Properties.Resources.Build;
            this.ltsBuild.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.ltsBuild.Name = "ltsBuild";
            this.ltsBuild.Size = new System.Drawing.Size(23, 22);
            this.ltsBuild.Text = "Build";
            this.ltsBuild.ToolTipText = "Build executable file from current project [F3].";
            this.ltsBuild.Click += new System.EventHandler(this.Build_Click);
            // 
            // ltsBuildDownload
            // 
            this.ltsBuildDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ltsBuildDownload.Enabled = false;
            this.ltsBuildDownload.Image = global::LEMAS.Properties.Resources.BuildDownload;
            this.ltsBuildDownload.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.ltsBuildDownload.Name = "ltsBuildDownload";
            this.ltsBuildDownload.Size = new System.Drawing.Size(23, 22);
            this.ltsBuildDownload.Text = "Build & Download";
            this.ltsBuildDownload.ToolTipText = "Build and download current project to connected Brick [F4].";
            this.ltsBuildDownload.Click += new System.EventHandler(this.BuildDownload_Click);
            // 
            // ltsBuildDownloadRun
            // 
            this.ltsBuildDownloadRun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ltsBuildDownloadRun.Enabled = false;
            this.ltsBuildDownloadRun.Image = global::LEMAS.Properties.Resources.BuildDownloadRun;
            this.ltsBuildDownloadRun.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.ltsBuildDownloadRun.Name = "ltsBuildDownloadRun";
            this.ltsBuildDownloadRun.Size = new System.Drawing.Size(23, 22);
            this.ltsBuildDownloadRun.Text = "Build & Download & Run";
            this.ltsBuildDownloadRun.ToolTipText = "Build, download and run current project to connected Brick [F5].";
            this.ltsBuildDownloadRun.Click += new System.EventHandler(this.BuildDownloadRun_Click);
            // 
            // ltsDownload
            // 
            this.ltsDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ltsDownload.Enabled = false;
            this.ltsDownload.Image = global::LEMAS.Properties.Resources.Download;
            this.ltsDownload.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.ltsDownload.Name = "ltsDownload";
            this.ltsDownload.Size = new System.Drawing.Size(23, 22);
            this.ltsDownload.Text = "Download";
            this.ltsDownload.ToolTipText = "Download file to connected Brick [F6].";
            this.ltsDownload.Click += new System.EventHandler(this.Download_Click);
            // 
            // ltsRun
            // 
            this.ltsRun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ltsRun.Enabled = false;
            this.ltsRun.Image = global::LEMAS.Properties.Resources.Run;
            this.ltsRun.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.ltsRun.Name = "ltsRun";
            this.ltsRun.Size = new System.Drawing.Size(23, 22);
            this.ltsRun.Text = "Run";
            this.ltsRun.ToolTipText = "Run selected program [F7].";
            this.ltsRun.Click += new System.EventHandler(this.Run_Click);
            // 
            // ltsStop
            // 
            this.ltsStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ltsStop.Enabled = false;
            this.ltsStop.Image = global::LEMAS.Properties.Resources.Stop;
            this.ltsStop.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.ltsStop.Name = "ltsStop";
            this.ltsStop.Size = new System.Drawing.Size(23, 22);
            this.ltsStop.Text = "Stop";
            this.ltsStop.ToolTipText = "Stop currently running program [F8].";
            this.ltsStop.Click += new System.EventHandler(this.Stop_Click);
            // 
            // ltsDelete
            // 
            this.ltsDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ltsDelete.Enabled = false;
            this.ltsDelete.Image = global::LEMAS.Properties.Resources.Delete;
            this.ltsDelete.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.ltsDelete.Name = "ltsDelete";
            this.ltsDelete.Size = new System.Drawing.Size(23, 22);
            this.ltsDelete.Text = "Delete";
            this.ltsDelete.ToolTipText = "Delete selected program from connected Brick.";
            this.ltsDelete.Click += new System.EventHandler(this.ltsDelete_Click);
            // 
            // ltsProgramsRefresh
            // 
            this.ltsProgramsRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ltsProgramsRefresh.Enabled = false;
            this.ltsProgramsRefresh.Image = global::LEMAS.Properties.Resources.Refresh;
            this.ltsProgramsRefresh.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.ltsProgramsRefresh.Name = "ltsProgramsRefresh";
            this.ltsProgramsRefresh.Size = new System.Drawing.Size(23, 22);
            this.ltsProgramsRefresh.Text = "Refresh list of Brick programs";
            this.ltsProgramsRefresh.Click += new System.EventHandler(this.ltsProgramsRefresh_Click);
            // 
            // ltsPrograms
            // 
            this.ltsPrograms.AutoToolTip = true;
            this.ltsPrograms.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ltsPrograms.Enabled = false;
            this.ltsPrograms.Name = "ltsPrograms";
            this.ltsPrograms.Size = new System.Drawing.Size(121, 25);
            this.ltsPrograms.Sorted = true;
            this.ltsPrograms.ToolTipText = "List of programs on currently connected Brick.";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // ltsNavigate
            // 
            this.ltsNavigate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ltsNavigate.Enabled = false;
            this.ltsNavigate.Image = global::LEMAS.Properties.Resources.Navigate;
            this.ltsNavigate.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.ltsNavigate.Name = "ltsNavigate";
            this.ltsNavigate.Size = new System.Drawing.Size(23, 22);
            this.ltsNavigate.Text = "Navigate";
            this.ltsNavigate.ToolTipText = "Navigate movable Brick  using mouse or keyboard [Ctrl+W].";
            this.ltsNavigate.Click += new System.EventHandler(this.Navigate_Click);
            // 
            // ltsBrickMemory
            // 
            this.ltsBrickMemory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ltsBrickMemory.Enabled = false;
            this.ltsBrickMemory.Image = global::LEMAS.Properties.Resources.BrickMemory;
            this.ltsBrickMemory.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.ltsBrickMemory.Name = "ltsBrickMemory";
            this.ltsBrickMemory.Size = new System.Drawing.Size(23, 22);
            this.ltsBrickMemory.Text = "Show and manage Brick memory [Ctrl+M].";
            this.ltsBrickMemory.Click += new System.EventHandler(this.BrickMemory_Click);
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.AllowDrop = true;
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.legoToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(547, 24);
            this.mainMenuStrip.TabIndex = 3;
            this.mainMenuStrip.Text = "Main Menu";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.AutoToolTip = true;
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileNew,
            this.menuFileOpen,
            this.menuFileSave,
            this.menuFileSaveAs,
            this.toolStripSeparator5,
            this.menuFileExit});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(37, 20);
            this.toolStripMenuItem1.Text = "&File";
            this.toolStripMenuItem1.ToolTipText = "Application file servis.";
            // 
            // menuFileNew
            // 
            this.menuFileNew.AutoToolTip = true;
            this.menuFileNew.Image = global::LEMAS.Properties.Resources.New;
            this.menuFileNew.Name = "menuFileNew";
            this.menuFileNew.ShortcutKeyDisplayString = "";
            this.menuFileNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.menuFileNew.Size = new System.Drawing.Size(155, 22);
            this.menuFileNew.Text = "&New";
            this.menuFileNew.ToolTipText = "Create new document and if save current.";
            this.menuFileNew.Click += new System.EventHandler(this.New_Click);
            // 
            // menuFileOpen
            // 
            this.menuFileOpen.AutoToolTip = true;
            this.menuFileOpen.Image = global::LEMAS.Properties.Resources.Open;
            this.menuFileOpen.Name = "menuFileOpen";
            this.menuFileOpen.ShortcutKeyDisplayString = "";
            this.menuFileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.menuFileOpen.Size = new System.Drawing.Size(155, 22);
            this.menuFileOpen.Text = "&Open...";
            this.menuFileOpen.ToolTipText = "Open existing document and if save current.";
            this.menuFileOpen.Click += new System.EventHandler(this.Open_Click);
            // 
            // menuFileSave
            // 
            this.menuFileSave.AutoToolTip = true;
            this.menuFileSave.Image = global::LEMAS.Properties.Resources.Save;
            this.menuFileSave.Name = "menuFileSave";
            this.menuFileSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.menuFileSave.Size = new System.Drawing.Size(155, 22);
            this.menuFileSave.Text = "&Save";
            this.menuFileSave.ToolTipText = "Save current document.";
            this.menuFileSave.Click += new System.EventHandler(this.Save_Click);
            // 
            // menuFileSaveAs
            // 
            this.menuFileSaveAs.AutoToolTip = true;
            this.menuFileSaveAs.Name = "menuFileSaveAs";
            this.menuFileSaveAs.Size = new System.Drawing.Size(155, 22);
            this.menuFileSaveAs.Text = "Save &as...";
            this.menuFileSaveAs.ToolTipText = "Save current document in new file.";
            this.menuFileSaveAs.Click += new System.EventHandler(this.menuSaveAs_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(152, 6);
            // 
            // menuFileExit
            // 
            this.menuFileExit.AutoToolTip = true;
            this.menuFileExit.Image = global::LEMAS.Properties.Resources.Exit;
            this.menuFileExit.Name = "menuFileExit";
            this.menuFileExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X)));
            this.menuFileExit.Size = new System.Drawing.Size(155, 22);
            this.menuFileExit.Text = "&Exit";
            this.menuFileExit.ToolTipText = "Exit from application.";
            this.menuFileExit.Click += new System.EventHandler(this.Exit_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.AutoToolTip = true;
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditUndo,
            this.menuEditRedo,
            this.toolStripSeparator6,
            this.menuEditCut,
            this.menuEditCopy,
            this.menuEditPaste,
            this.toolStripSeparator10,
            this.menuEditOptions});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            this.editToolStripMenuItem.ToolTipText = "Editor servis.";
            // 
            // menuEditUndo
            // 
            this.menuEditUndo.AutoToolTip = true;
            this.menuEditUndo.Enabled = false;
            this.menuEditUndo.Image = global::LEMAS.Properties.Resources.Undo;
            this.menuEditUndo.Name = "menuEditUndo";
            this.menuEditUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.menuEditUndo.Size = new System.Drawing.Size(156, 22);
            this.menuEditUndo.Text = "&Undo";
            this.menuEditUndo.ToolTipText = "Undo last operation.";
            this.menuEditUndo.Click += new System.EventHandler(this.Undo_Click);
            // 
            // menuEditRedo
            // 
            this.menuEditRedo.AutoToolTip = true;
            this.menuEditRedo.Enabled = false;
            this.menuEditRedo.Image = global::LEMAS.Properties.Resources.Redo;
            this.menuEditRedo.Name = "menuEditRedo";
            this.menuEditRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.menuEditRedo.Size = new System.Drawing.Size(156, 22);
            this.menuEditRedo.Text = "&Redo";
            this.menuEditRedo.ToolTipText = "Redo recently undo operation.";
            this.menuEditRedo.Click += new System.EventHandler(this.Redo_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(153, 6);
            // 
            // menuEditCut
            // 
            this.menuEditCut.AutoToolTip = true;
            this.menuEditCut.Image = global::LEMAS.Properties.Resources.Cut;
            this.menuEditCut.Name = "menuEditCut";
            this.menuEditCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete)));
            this.menuEditCut.Size = new System.Drawing.Size(156, 22);
            this.menuEditCut.Text = "&Cut";
            this.menuEditCut.ToolTipText = "Cut selected text.";
            this.menuEditCut.Click += new System.EventHandler(this.Cut_Click);
            // 
            // menuEditCopy
            // 
            this.menuEditCopy.AutoToolTip = true;
            this.menuEditCopy.Image = global::LEMAS.Properties.Resources.Copy;
            this.menuEditCopy.Name = "menuEditCopy";
            this.menuEditCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Insert)));
            this.menuEditCopy.Size = new System.Drawing.Size(156, 22);
            this.menuEditCopy.Text = "C&opy";
            this.menuEditCopy.ToolTipText = "Copy selected text.";
            this.menuEditCopy.Click += new System.EventHandler(this.Copy_Click);
            // 
            // menuEditPaste
            // 
            this.menuEditPaste.AutoToolTip = true;
            this.menuEditPaste.Image = global::LEMAS.Properties.Resources.Paste;
            this.menuEditPaste.Name = "menuEditPaste";
            this.menuEditPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Insert)));
            this.menuEditPaste.Size = new System.Drawing.Size(156, 22);
            this.menuEditPaste.Text = "&Paste";
            this.menuEditPaste.ToolTipText = "Insert buffer at current selection.";
            this.menuEditPaste.Click += new System.EventHandler(this.Paste_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(153, 6);
            // 
            // menuEditOptions
            // 
            this.menuEditOptions.AutoToolTip = true;
            this.menuEditOptions.Name = "menuEditOptions";
            this.menuEditOptions.Size = new System.Drawing.Size(156, 22);
            this.menuEditOptions.Text = "&Options...";
            this.menuEditOptions.ToolTipText = "Set application options.";
            this.menuEditOptions.Click += new System.EventHandler(this.menuEditOptions_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.AutoToolTip = true;
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViewMainToolStrip,
            this.menuViewLegoToolStrip,
            this.menuViewStatusBar});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "&View";
            this.viewToolStripMenuItem.ToolTipText = "View service.";
            // 
            // menuViewMainToolStrip
            // 
            this.menuViewMainToolStrip.AutoToolTip = true;
            this.menuViewMainToolStrip.Checked = true;
            this.menuViewMainToolStrip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuViewMainToolStrip.Name = "menuViewMainToolStrip";
            this.menuViewMainToolStrip.Size = new System.Drawing.Size(152, 22);
            this.menuViewMainToolStrip.Text = "&Main ToolStrip";
            this.menuViewMainToolStrip.ToolTipText = "Show or hide Main ToolStrip.";
            this.menuViewMainToolStrip.Click += new System.EventHandler(this.menuViewMainToolStrip_Click);
            // 
            // menuViewLegoToolStrip
            // 
            this.menuViewLegoToolStrip.AutoToolTip = true;
            this.menuViewLegoToolStrip.Checked = true;
            this.menuViewLegoToolStrip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuViewLegoToolStrip.Name = "menuViewLegoToolStrip";
            this.menuViewLegoToolStrip.Size = new System.Drawing.Size(152, 22);
            this.menuViewLegoToolStrip.Text = "&Lego ToolStrip";
            this.menuViewLegoToolStrip.ToolTipText = "Show or hide Lego ToolStrip.";
            this.menuViewLegoToolStrip.Click += new System.EventHandler(this.menuViewLegoToolStrip_Click);
            // 
            // menuViewStatusBar
            // 
            this.menuViewStatusBar.AutoToolTip = true;
            this.menuViewStatusBar.Checked = true;
            this.menuViewStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuViewStatusBar.Name = "menuViewStatusBar";
            this.menuViewStatusBar.Size = new System.Drawing.Size(152, 22);
            this.menuViewStatusBar.Text = "&Status Bar";
            this.menuViewStatusBar.ToolTipText = "Show or hide StatusBar.";
            this.menuViewStatusBar.Click += new System.EventHandler(this.menuViewStatusBar_Click);
            // 
            // legoToolStripMenuItem
            // 
            this.legoToolStripMenuItem.AutoToolTip = true;
            this.legoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLegoConnect,
            this.menuLegoDisconnect,
            this.toolStripSeparator7,
            this.menuLegoBuild,
            this.menuLegoBuildDownload,
            this.menuLegoBuildDownloadRun,
            this.menuLegoDownload,
            this.menuLegoRun,
            this.menuLegoStop,
            this.toolStripSeparator9,
            this.menuLegoNavigate,
            this.menuLegoManageMemory});
            this.legoToolStripMenuItem.Name = "legoToolStripMenuItem";
            this.legoToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.legoToolStripMenuItem.Text = "&Lego";
            this.legoToolStripMenuItem.ToolTipText = "Lego service";
            // 
            // menuLegoConnect
            // 
            this.menuLegoConnect.AutoToolTip = true;
            this.menuLegoConnect.Name = "menuLegoConnect";
            this.menuLegoConnect.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.menuLegoConnect.Size = new System.Drawing.Size(219, 22);
            this.menuLegoConnect.Text = "&Connect...";
            this.menuLegoConnect.ToolTipText = "Connect to the Brick by specified port number.";
            this.menuLegoConnect.Click += new System.EventHandler(this.menuLegoConnect_Click);
            // 
            // menuLegoDisconnect
            // 
            this.menuLegoDisconnect.AutoToolTip = true;
            this.menuLegoDisconnect.Enabled = false;
            this.menuLegoDisconnect.Name = "menuLegoDisconnect";
            this.menuLegoDisconnect.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.menuLegoDisconnect.Size = new System.Drawing.Size(219, 22);
            this.menuLegoDisconnect.Text = "&Disconnect";
            this.menuLegoDisconnect.ToolTipText = "Disconnect currently connected Brick.";
            this.menuLegoDisconnect.Click += new System.EventHandler(this.Disconnect_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(216, 6);
            // 
            // menuLegoBuild
            // 
            this.menuLegoBuild.AutoToolTip = true;
            this.menuLegoBuild.Image = global::LEMAS.Properties.Resources.Build;
            this.menuLegoBuild.Name = "menuLegoBuild";
            this.menuLegoBuild.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.menuLegoBuild.Size = new System.Drawing.Size(219, 22);
            this.menuLegoBuild.Text = "&Build";
            this.menuLegoBuild.ToolTipText = "Build executable file from current project.";
            this.menuLegoBuild.Click += new System.EventHandler(this.Build_Click);
            // 
            // menuLegoBuildDownload
            // 
            this.menuLegoBuildDownload.AutoToolTip = true;
            this.menuLegoBuildDownload.Enabled = false;
            this.menuLegoBuildDownload.Image = global::LEMAS.Properties.Resources.BuildDownload;
            this.menuLegoBuildDownload.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.menuLegoBuildDownload.Name = "menuLegoBuildDownload";
            this.menuLegoBuildDownload.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.menuLegoBuildDownload.Size = new System.Drawing.Size(219, 22);
            this.menuLegoBuildDownload.Text = "Build, Download";
            this.menuLegoBuildDownload.ToolTipText = "Build and download current project to connected Brick.";
            this.menuLegoBuildDownload.Click += new System.EventHandler(this.BuildDownload_Click);
            // 
            // menuLegoBuildDownloadRun
            // 
            this.menuLegoBuildDownloadRun.AutoToolTip = true;
            this.menuLegoBuildDownloadRun.Enabled = false;
            this.menuLegoBuildDownloadRun.Image = global::LEMAS.Properties.Resources.BuildDownloadRun;
            this.menuLegoBuildDownloadRun.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.menuLegoBuildDownloadRun.Name = "menuLegoBuildDownloadRun";
            this.menuLegoBuildDownloadRun.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.menuLegoBuildDownloadRun.Size = new System.Drawing.Size(219, 22);
            this.menuLegoBuildDownloadRun.Text = "Build, Download, Run";
            this.menuLegoBuildDownloadRun.ToolTipText = "Build, download and run current project to connected Brick.";
            this.menuLegoBuildDownloadRun.Click += new System.EventHandler(this.BuildDownloadRun_Click);
            // 
            // menuLegoDownload
            // 
            this.menuLegoDownload.AutoToolTip = true;
            this.menuLegoDownload.Enabled = false;
            this.menuLegoDownload.Image = global::LEMAS.Properties.Resources.Download;
            this.menuLegoDownload.Name = "menuLegoDownload";
            this.menuLegoDownload.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.menuLegoDownload.Size = new System.Drawing.Size(219, 22);
            this.menuLegoDownload.Text = "Down&load...";
            this.menuLegoDownload.ToolTipText = "Download file to connected Brick.";
            this.menuLegoDownload.Click += new System.EventHandler(this.Download_Click);
            // 
            // menuLegoRun
            // 
            this.menuLegoRun.AutoToolTip = true;
            this.menuLegoRun.Enabled = false;
            this.menuLegoRun.Image = global::LEMAS.Properties.Resources.Run;
            this.menuLegoRun.Name = "menuLegoRun";
            this.menuLegoRun.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.menuLegoRun.Size = new System.Drawing.Size(219, 22);
            this.menuLegoRun.Text = "&Run";
            this.menuLegoRun.ToolTipText = "Run selected program.";
            this.menuLegoRun.Click += new System.EventHandler(this.Run_Click);
            // 
            // menuLegoStop
            // 
            this.menuLegoStop.AutoToolTip = true;
            this.menuLegoStop.Enabled = false;
            this.menuLegoStop.Image = global::LEMAS.Properties.Resources.Stop;
            this.menuLegoStop.Name = "menuLegoStop";
            this.menuLegoStop.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.menuLegoStop.Size = new System.Drawing.Size(219, 22);
            this.menuLegoStop.Text = "&Stop";
            this.menuLegoStop.ToolTipText = "Stop currently running program.";
            this.menuLegoStop.Click += new System.EventHandler(this.Stop_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(216, 6);
            // 
            // menuLegoNavigate
            // 
            this.menuLegoNavigate.AutoToolTip = true;
            this.menuLegoNavigate.Enabled = false;
            this.menuLegoNavigate.Image = global::LEMAS.Properties.Resources.Navigate;
            this.menuLegoNavigate.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.menuLegoNavigate.Name = "menuLegoNavigate";
            this.menuLegoNavigate.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.menuLegoNavigate.Size = new System.Drawing.Size(219, 22);
            this.menuLegoNavigate.Text = "&Navigate...";
            this.menuLegoNavigate.ToolTipText = "Navigate movable Brick  using mouse or keyboard.";
            this.menuLegoNavigate.Click += new System.EventHandler(this.Navigate_Click);
            // 
            // menuLegoManageMemory
            // 
            this.menuLegoManageMemory.AutoToolTip = true;
            this.menuLegoManageMemory.Enabled = false;
            this.menuLegoManageMemory.Image = global::LEMAS.Properties.Resources.BrickMemory;
            this.menuLegoManageMemory.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.menuLegoManageMemory.Name = "menuLegoManageMemory";
            this.menuLegoManageMemory.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.menuLegoManageMemory.Size = new System.Drawing.Size(219, 22);
            this.menuLegoManageMemory.Text = "Manage Memory...";
            this.menuLegoManageMemory.ToolTipText = "Manage files in Brick memory.";
            this.menuLegoManageMemory.Click += new System.EventHandler(this.BrickMemory_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.AutoToolTip = true;
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpHelp,
            this.menuHelpNXCGuide,
            this.menuHelpNXCTutorial,
            this.toolStripSeparator11,
            this.menuHelpAbout});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            this.helpToolStripMenuItem.ToolTipText = "Help service.";
            // 
            // menuHelpHelp
            // 
            this.menuHelpHelp.AutoToolTip = true;
            this.menuHelpHelp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.menuHelpHelp.Image = global::LEMAS.Properties.Resources.Help;
            this.menuHelpHelp.Name = "menuHelpHelp";
            this.menuHelpHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.menuHelpHelp.Size = new System.Drawing.Size(152, 22);
            this.menuHelpHelp.Text = "&Help...";
            this.menuHelpHelp.ToolTipText = "NXC language help from: http://bricxcc.sourceforge.net/";
            this.menuHelpHelp.Click += new System.EventHandler(this.Help_Click);
            // 
            // menuHelpNXCGuide
            // 
            this.menuHelpNXCGuide.AutoToolTip = true;
            this.menuHelpNXCGuide.Name = "menuHelpNXCGuide";
            this.menuHelpNXCGuide.Size = new System.Drawing.Size(152, 22);
            this.menuHelpNXCGuide.Text = "NXC Guide...";
            this.menuHelpNXCGuide.ToolTipText = "NXC Guide from: http://bricxcc.sourceforge.net/";
            this.menuHelpNXCGuide.Click += new System.EventHandler(this.menuHelpNXCGuide_Click);
            // 
            // menuHelpNXCTutorial
            // 
            this.menuHelpNXCTutorial.AutoToolTip = true;
            this.menuHelpNXCTutorial.Name = "menuHelpNXCTutorial";
            this.menuHelpNXCTutorial.Size = new System.Drawing.Size(152, 22);
            this.menuHelpNXCTutorial.Text = "NXC tutorial...";
            this.menuHelpNXCTutorial.ToolTipText = "NXC tutorial from: http://bricxcc.sourceforge.net/";
            this.menuHelpNXCTutorial.Click += new System.EventHandler(this.menuHelpNXCTutorial_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(149, 6);
            // 
            // menuHelpAbout
            // 
            this.menuHelpAbout.AutoToolTip = true;
            this.menuHelpAbout.Image = global::LEMAS.Properties.Resources.LEMAS;
            this.menuHelpAbout.Name = "menuHelpAbout";
            this.menuHelpAbout.Size = new System.Drawing.Size(152, 22);
            this.menuHelpAbout.Text = "&About...";
            this.menuHelpAbout.ToolTipText = "Show application about informations.";
            this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
            // 
            // timerBattery
            // 
            this.timerBattery.Interval = 10000;
            this.timerBattery.Tick += new System.EventHandler(this.timerBattery_Tick);
            // 
            // MainLEMAS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 342);
            this.Controls.Add(this.legoToolStrip);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.status);
            this.Controls.Add(this.mainMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenuStrip;
            this.MinimumSize = new System.Drawing.Size(400, 350);
            this.Name = "MainLEMAS";
            this.Text = "LEMAS";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainLEMAS_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainLEMAS_Paint);
            this.SizeChanged += new System.EventHandler(this.MainLEMAS_SizeChanged);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainLEMAS_KeyUp);
            this.status.ResumeLayout(false);
            this.status.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.legoToolStrip.ResumeLayout(false);
            this.legoToolStrip.PerformLayout();
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
