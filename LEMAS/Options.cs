/*
 * Editor options dialog whose controls are public so the caller can fill them before showing it
 * and read them once it returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LEMAS
{
    /// <summary>
    /// Dialog of the editor options. OK closes it only when the spaces per tab are a whole number of
    /// 0 or more.
    /// </summary>
    public class Options : Form
    {
        public TextBox optionsEditorSpacesPerTab;
        public CheckBox optionsEditorAutomaticAutoCompleteForm;
        public CheckBox optionsEditorFunctionDescriptor;
        private Label labelSpacesPerTab;
        private Button optionsOK;
        private Button optionsCancel;
        //
        public Options()
        {
            InitializeComponent();
        }
        //
        private void optionsOK_Click(object sender, EventArgs e)
        {
            int spacesPerTab;
            // Setting DialogResult closes the modal dialog. Input such as "3.5", "-1" or "" fails
            // and keeps the dialog open, with the text selected for retyping, and AcceptButton
            // makes Enter run the same check.
            if (int.TryParse(optionsEditorSpacesPerTab.Text, out spacesPerTab) && spacesPerTab >= 0)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show("Spaces per tab must be a whole number of 0 or more.", "Options", MessageBoxButtons.OK, MessageBoxIcon.Error);
            optionsEditorSpacesPerTab.Focus();
            optionsEditorSpacesPerTab.SelectAll();
        }

        private void InitializeComponent()
        {
            this.labelSpacesPerTab = new Label();
            this.optionsEditorSpacesPerTab = new TextBox();
            this.optionsEditorAutomaticAutoCompleteForm = new CheckBox();
            this.optionsEditorFunctionDescriptor = new CheckBox();
            this.optionsOK = new Button();
            this.optionsCancel = new Button();
            this.SuspendLayout();
            //
            // labelSpacesPerTab
            //
            this.labelSpacesPerTab.Location = new Point(12, 15);
            this.labelSpacesPerTab.Size = new Size(150, 20);
            this.labelSpacesPerTab.Text = "Spaces per tab:";
            //
            // optionsEditorSpacesPerTab
            //
            this.optionsEditorSpacesPerTab.Location = new Point(170, 12);
            this.optionsEditorSpacesPerTab.Size = new Size(60, 20);
            this.optionsEditorSpacesPerTab.TabIndex = 0;
            //
            // optionsEditorAutomaticAutoCompleteForm
            //
            this.optionsEditorAutomaticAutoCompleteForm.Location = new Point(12, 45);
            this.optionsEditorAutomaticAutoCompleteForm.Size = new Size(300, 20);
            this.optionsEditorAutomaticAutoCompleteForm.TabIndex = 1;
            this.optionsEditorAutomaticAutoCompleteForm.Text = "Show the completion list while typing";
            //
            // optionsEditorFunctionDescriptor
            //
            this.optionsEditorFunctionDescriptor.Location = new Point(12, 70);
            this.optionsEditorFunctionDescriptor.Size = new Size(300, 20);
            this.optionsEditorFunctionDescriptor.TabIndex = 2;
            this.optionsEditorFunctionDescriptor.Text = "Show the usage of a function after '('";
            //
            // optionsOK
            //
            this.optionsOK.Location = new Point(156, 105);
            this.optionsOK.Size = new Size(75, 23);
            this.optionsOK.TabIndex = 3;
            this.optionsOK.Text = "OK";
            this.optionsOK.Click += new EventHandler(this.optionsOK_Click);
            //
            // optionsCancel
            //
            this.optionsCancel.DialogResult = DialogResult.Cancel;
            this.optionsCancel.Location = new Point(237, 105);
            this.optionsCancel.Size = new Size(75, 23);
            this.optionsCancel.TabIndex = 4;
            this.optionsCancel.Text = "Cancel";
            //
            // Options
            //
            this.AcceptButton = this.optionsOK;
            this.CancelButton = this.optionsCancel;
            this.ClientSize = new Size(324, 140);
            this.Controls.Add(this.labelSpacesPerTab);
            this.Controls.Add(this.optionsEditorSpacesPerTab);
            this.Controls.Add(this.optionsEditorAutomaticAutoCompleteForm);
            this.Controls.Add(this.optionsEditorFunctionDescriptor);
            this.Controls.Add(this.optionsOK);
            this.Controls.Add(this.optionsCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
