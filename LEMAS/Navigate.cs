/*
 * Remote-control window for a brick that runs two of its motors while a direction is held.
 * Pressing a direction button, or an arrow key, calls Drive with one direction per motor, and
 * releasing it calls Drive(0, 0). Drive applies the reverse and swap options, picks the motor pair
 * from the row of Engines chosen in the combo box, and sets both outputs through
 * NavigateBrick.CommLink. If a command throws, bError is set and the window closes, so the caller
 * can check bError once the dialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NKH.MindSqualls;

namespace LEMAS
{
    /// <summary>
    /// Window driving a movable brick's two motors while a button or an arrow key is held. A brick
    /// communication failure sets bError and closes the window.
    /// </summary>
    public class Navigate : Form
    {
        private NxtBrick NavigateBrick;
        /// <summary>
        /// Drive sets this when a motor command throws, just before closing, so the caller can tell
        /// a failed command from a normal close.
        /// </summary>
        public bool bError;
        private Button btForward;
        private Button btBack;
        private Button btLeft;
        private Button btRight;
        private Button btStop;
        private Label labelEngines;
        private ComboBox cbEngines;
        private CheckBox chFwdRev;
        private CheckBox chLeftRight;
        // Power of a driving motor
        private const int Power = 75;
        // Motor pairs in the order of cbEngines, left motor first
        private static NxtMotorPort[,] Engines = {
            { NxtMotorPort.PortA, NxtMotorPort.PortB },
            { NxtMotorPort.PortB, NxtMotorPort.PortC },
            { NxtMotorPort.PortA, NxtMotorPort.PortC } };
        //
        #region Navigation
        //
        public Navigate(NxtBrick navigateBrick)
        {
            InitializeComponent();
            NavigateBrick = navigateBrick;
        }
        //
        //Pair of driving motors: 0 "A + B", 1 "B + C", 2 "A + C"
        public int EnginesSet
        {
            // Index into the rows of Engines; InitializeComponent starts it at 1, "B + C".
            get { return cbEngines.SelectedIndex; }
            set { cbEngines.SelectedIndex = value; }
        }
        //
        //Forward and back reversed
        public bool FwdRev
        {
            get { return chFwdRev.Checked; }
            set { chFwdRev.Checked = value; }
        }
        //
        //Left and right motor swapped
        public bool LeftRight
        {
            get { return chLeftRight.Checked; }
            set { chLeftRight.Checked = value; }
        }
        //
        //Run the left and the right motor forward (1), backward (-1) or stop them (0)
        private void Drive(int left, int right)
        {
            // Negating both directions exchanges forward and back: Forward (1, 1) becomes (-1,
            // -1), while stop (0, 0) is unchanged.
            if (FwdRev)
            {
                left = -left;
                right = -right;
            }
            if (LeftRight)
            {
                // Exchanging the values sends each one to the other motor, so Left (-1, 1) becomes
                // (1, -1).
                int motor = left;
                left = right;
                right = motor;
            }
            try
            {
                // Row EnginesSet gives the motor pair, and the direction times Power gives 75, -75
                // or 0, all within sbyte.
                NavigateBrick.CommLink.SetOutputState(Engines[EnginesSet, 0], (sbyte)(left * Power));
                NavigateBrick.CommLink.SetOutputState(Engines[EnginesSet, 1], (sbyte)(right * Power));
            }
            catch
            {
                bError = true;
                Close();
            }
        }
        //
        //Buttons drive while they are held
        private void btForward_MouseDown(object sender, MouseEventArgs e)
        {
            Drive(1, 1);
        }

        private void btBack_MouseDown(object sender, MouseEventArgs e)
        {
            Drive(-1, -1);
        }

        private void btLeft_MouseDown(object sender, MouseEventArgs e)
        {
            Drive(-1, 1);
        }

        private void btRight_MouseDown(object sender, MouseEventArgs e)
        {
            Drive(1, -1);
        }

        private void btStop_Click(object sender, EventArgs e)
        {
            Drive(0, 0);
        }
        //
        //Arrow keys drive while they are held
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData includes modifiers, so Shift+Up misses these cases and goes to the base.
            // Returning true keeps arrow keys from moving focus between the buttons, and key
            // repeat simply calls Drive again.
            switch (keyData)
            {
                case Keys.Up:
                    btForward_MouseDown(null, null);
                    return true;
                case Keys.Down:
                    btBack_MouseDown(null, null);
                    return true;
                case Keys.Left:
                    btLeft_MouseDown(null, null);
                    return true;
                case Keys.Right:
                    btRight_MouseDown(null, null);
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void Navigate_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this sees the release whichever control has focus, and
            // releasing any arrow stops both motors.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                btStop_Click(null, null);
            }
        }
        #endregion
        //
        private Button NewButton(string text, int x, int y)
        {
            Button button = new Button();
            button.Location = new Point(x, y);
            button.Size = new Size(75, 40);
            button.Text = text;
            // Releasing any button stops the motors, so a direction runs only while its button is
            // held.
            button.MouseUp += new MouseEventHandler(this.btStop_Click);
            return button;
        }

        private void InitializeComponent()
        {
            this.btForward = NewButton("Forward", 93, 12);
            this.btLeft = NewButton("Left", 12, 58);
            this.btStop = NewButton("Stop", 93, 58);
            this.btRight = NewButton("Right", 174, 58);
            this.btBack = NewButton("Back", 93, 104);
            this.labelEngines = new Label();
            this.cbEngines = new ComboBox();
            this.chFwdRev = new CheckBox();
            this.chLeftRight = new CheckBox();
            this.SuspendLayout();
            //
            // buttons
            //
            this.btForward.MouseDown += new MouseEventHandler(this.btForward_MouseDown);
            this.btLeft.MouseDown += new MouseEventHandler(this.btLeft_MouseDown);
            this.btStop.Click += new EventHandler(this.btStop_Click);
            this.btRight.MouseDown += new MouseEventHandler(this.btRight_MouseDown);
            this.btBack.MouseDown += new MouseEventHandler(this.btBack_MouseDown);
            //
            // labelEngines
            //
            this.labelEngines.Location = new Point(12, 160);
            this.labelEngines.Size = new Size(75, 21);
            this.labelEngines.Text = "Motors";
            //
            // cbEngines
            //
            this.cbEngines.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbEngines.Items.AddRange(new object[] { "A + B", "B + C", "A + C" });
            this.cbEngines.Location = new Point(93, 157);
            this.cbEngines.Size = new Size(156, 21);
            this.cbEngines.SelectedIndex = 1;
            //
            // chFwdRev
            //
            this.chFwdRev.Location = new Point(12, 187);
            this.chFwdRev.Size = new Size(237, 21);
            this.chFwdRev.Text = "Reverse forward and back";
            //
            // chLeftRight
            //
            this.chLeftRight.Location = new Point(12, 212);
            this.chLeftRight.Size = new Size(237, 21);
            this.chLeftRight.Text = "Swap left and right";
            //
            // Navigate
            //
            this.ClientSize = new Size(261, 245);
            this.Controls.Add(this.btForward);
            this.Controls.Add(this.btLeft);
            this.Controls.Add(this.btStop);
            this.Controls.Add(this.btRight);
            this.Controls.Add(this.btBack);
            this.Controls.Add(this.labelEngines);
            this.Controls.Add(this.cbEngines);
            this.Controls.Add(this.chFwdRev);
            this.Controls.Add(this.chLeftRight);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Navigate";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Navigate Brick";
            this.KeyUp += new KeyEventHandler(this.Navigate_KeyUp);
            this.ResumeLayout(false);
        }
    }
}
