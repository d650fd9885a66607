using System;
using System.Drawing;
using System.Windows.Forms;

namespace PDF_to_JPG_Converter
{
    // asks for the password of a protected PDF; an empty password (or Cancel) skips the file
    public class frmPassword : Form
    {
        public string sFile;
        public TextBox txtPassword;
        private Label lblFile;
        private Button btnOK;
        private Button btnCancel;

        public frmPassword()
        {
            InitializeComponent();
        }

        private void frmPassword_Load(object sender, EventArgs e)
        {
            lblFile.Text = "Enter the password of " + sFile;
        }

        private void frmPassword_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                txtPassword.Text = string.Empty;
        }

        private void InitializeComponent()
        {
            lblFile = new Label();
            txtPassword = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblFile.Location = new Point(12, 9);
            lblFile.Name = "lblFile";
            lblFile.Size = new Size(360, 40);

            txtPassword.Location = new Point(12, 52);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new Size(360, 20);
            txtPassword.UseSystemPasswordChar = true;

            btnOK.Location = new Point(216, 82);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 27);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;

            btnCancel.Location = new Point(297, 82);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 27);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(384, 121);
            Controls.Add(lblFile);
            Controls.Add(txtPassword);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmPassword";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Password";
            Load += new EventHandler(frmPassword_Load);
            FormClosing += new FormClosingEventHandler(frmPassword_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
