using System.Drawing;
using System.Windows.Forms;

namespace DRAVOLIO.RichTextBox
{
    /// <summary>
    /// The popup that shows a function's usage while its parameters are typed. It takes no
    /// activation when shown.
    /// </summary>
    public class AutoHelperForm : Form
    {
        public Label description;

        public AutoHelperForm()
        {
            InitializeComponent();
        }

        protected override bool ShowWithoutActivation {
            get {
                return true;
            }
        }

        private void InitializeComponent()
        {
            this.description = new Label();
            this.SuspendLayout();
            //
            // description
            //
            this.description.Dock = DockStyle.Fill;
            //
            // AutoHelperForm
            //
            this.Controls.Add(this.description);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
