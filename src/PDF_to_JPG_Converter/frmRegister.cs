/*
 * Collects an e-mail address and a key and passes them to frmMain's shared static fields. It then
 * calls frmMain.WebService and branches on frmMain.Registered. On success it writes the pair as a
 * small XML license document twice, first to frmMain.sLicenseFile and then to a file under the
 * user's application-data folder. Each write follows the same sequence: delete any old file,
 * confirm it is gone, save, confirm it exists, and reload it to prove it parses. Only after both
 * copies pass does it clear frmMain.frmActivated and close. A rejected pair or an unexpected
 * exception clears the shared e-mail and key again.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Drawing;

namespace PDF_to_JPG_Converter
{
    /// <summary>
    /// Dialog whose visible text, control names and font family all come from LookupString by
    /// numeric id, so changing wording means changing the resolver's table, not this class.
    /// </summary>
    public class frmRegister : Form
    {
        /// <summary>
        /// Container released by Dispose when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox gbTitle;
        private Label lblTitle;
        private Button btnCancel;
        private Button btnGetKey;
        private GroupBox gbRegister;
        private Button btnRegister;
        private Button btnHelpKey;
        private Label lblKey;
        private TextBox tbKey;
        private Button btnHelpEMail;
        private Label lblEMail;
        private TextBox tbEMail;
        private GroupBox gbInfo;
        private Label lblInfo;

        /// <summary>
        /// Builds the controls; the Load handler wired at the end of InitializeComponent then
        /// replaces the info text.
        /// </summary>
        public frmRegister()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Single gateway to ResourceLoader.StringResolver.GetString; every id passed here must
        /// exist in that resolver or the calling line gets whatever it returns for an unknown id.
        /// </summary>
        private static string LookupString(int id)
        {
            return ResourceLoader.StringResolver.GetString(id);
        }

        /// <summary>
        /// Shows a looked-up help text with the product name as caption and the information
        /// (asterisk) icon; the e-mail help below works the same way with a different id.
        /// </summary>
        private void btnHelpKey_Click(object sender, EventArgs e)
        {
            MessageBox.Show(LookupString(7708), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btnHelpEMail_Click(object sender, EventArgs e)
        {
            MessageBox.Show(LookupString(7898), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// btnCancel also carries DialogResult.Cancel, so a modal caller sees Cancel as well as the
        /// form closing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Overwrites the text that InitializeComponent loaded from the form resources. It joins
        /// six looked-up strings, with the product name appended after the first, and separates
        /// each part with a blank line (two NewLines).
        /// </summary>
        private void frmRegister_Load(object sender, EventArgs e)
        {
            lblInfo.Text = string.Concat(new string[]
            {
                LookupString(8030), Application.ProductName, Environment.NewLine, Environment.NewLine,
                LookupString(8118), Environment.NewLine, Environment.NewLine,
                LookupString(8216), Environment.NewLine, Environment.NewLine,
                LookupString(8300), Environment.NewLine, Environment.NewLine,
                LookupString(8482), Environment.NewLine, Environment.NewLine,
                LookupString(8564)
            });
        }

        /// <summary>
        /// Sends the user to frmMain.urlPurchase and closes without registering or touching
        /// frmMain's fields.
        /// </summary>
        private void btnGetKey_Click(object sender, EventArgs e)
        {
            frmMain.OpenLink(frmMain.urlPurchase.AbsoluteUri);
            Close();
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            // Trimmed values are written back into the boxes, which also fires the TextChanged
            // handlers. Everything later stores these trimmed values, and a whitespace-only entry
            // becomes empty here.
            tbEMail.Text = tbEMail.Text.Trim();
            tbKey.Text = tbKey.Text.Trim();
            // Both empty checks return before any shared state changes, so frmMain.sEMail and sKey
            // keep their previous values.
            if (string.IsNullOrEmpty(tbEMail.Text))
            {
                MessageBox.Show(LookupString(8664) + Environment.NewLine + Environment.NewLine + LookupString(8712));
                return;
            }
            if (string.IsNullOrEmpty(tbKey.Text))
            {
                MessageBox.Show(LookupString(8826) + Environment.NewLine + Environment.NewLine + LookupString(8868));
                return;
            }
            btnRegister.Cursor = Cursors.WaitCursor;
            try
            {
                // The fields are set before WebService runs; its verdict is read back from
                // frmMain.Registered rather than from a return value.
                frmMain.sEMail = tbEMail.Text;
                frmMain.sKey = tbKey.Text;
                frmMain.WebService();
                if (frmMain.Registered)
                {
                    try
                    {
                        // An old license file is removed before writing. The existence check after
                        // this block catches a delete that raised no exception yet left the file
                        // in place.
                        if (File.Exists(frmMain.sLicenseFile))
                        {
                            File.Delete(frmMain.sLicenseFile);
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(frmMain.clsMessages.sPermissionDenied);
                        return;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(frmMain.clsMessages.sFatalErr + Environment.NewLine + Environment.NewLine + LookupString(8994) + Environment.NewLine + Environment.NewLine + LookupString(9124) + Environment.NewLine + Environment.NewLine + LookupString(9230));
                        return;
                    }
                    if (File.Exists(frmMain.sLicenseFile))
                    {
                        MessageBox.Show(frmMain.clsMessages.sPermissionDenied);
                        return;
                    }
                    // Produces a UTF-8 declaration followed by a license element holding email and
                    // key elements. Text nodes are used, so characters such as < or & in the input
                    // are escaped on save.
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.AppendChild(xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null));
                    XmlNode xmlNode = xmlDocument.CreateElement("license");
                    xmlDocument.AppendChild(xmlNode);
                    XmlNode xmlNode2 = xmlDocument.CreateElement("email");
                    xmlNode2.AppendChild(xmlDocument.CreateTextNode(tbEMail.Text));
                    xmlNode.AppendChild(xmlNode2);
                    xmlNode2 = xmlDocument.CreateElement("key");
                    xmlNode2.AppendChild(xmlDocument.CreateTextNode(tbKey.Text));
                    xmlNode.AppendChild(xmlNode2);
                    try
                    {
                        xmlDocument.Save(frmMain.sLicenseFile);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(frmMain.clsMessages.sPermissionDenied);
                        return;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(frmMain.clsMessages.sFatalErr + Environment.NewLine + Environment.NewLine + LookupString(8994) + Environment.NewLine + Environment.NewLine + LookupString(9124));
                        return;
                    }
                    // Save can return without error yet leave no file; this check treats that as a
                    // fatal failure.
                    if (!File.Exists(frmMain.sLicenseFile))
                    {
                        MessageBox.Show(frmMain.clsMessages.sFatalErr + Environment.NewLine + Environment.NewLine + LookupString(8994) + Environment.NewLine + Environment.NewLine + LookupString(9124));
                        return;
                    }
                    // Fresh document with XmlResolver null, so loading resolves no external
                    // entities or DTDs. The loaded content is not inspected further; the load only
                    // proves the saved file parses.
                    xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    try
                    {
                        xmlDocument.Load(frmMain.sLicenseFile);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(frmMain.clsMessages.sPermissionDenied);
                        return;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(frmMain.clsMessages.sFatalErr + Environment.NewLine + Environment.NewLine + LookupString(8994) + Environment.NewLine + Environment.NewLine + LookupString(9364));
                        return;
                    }
                    // Pumps pending window messages so the form repaints during this long handler.
                    Application.DoEvents();
                    string path = string.Empty;
                    try
                    {
                        // Target folder is ApplicationData, then Application.CompanyName, then a
                        // looked-up name. CreateDirectory makes any missing levels, and the second
                        // existence check stops if the folder still does not exist.
                        string folder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.CompanyName), LookupString(9472));
                        if (!Directory.Exists(folder))
                        {
                            Directory.CreateDirectory(folder);
                        }
                        if (!Directory.Exists(folder))
                        {
                            MessageBox.Show(frmMain.clsMessages.sFatalErr + Environment.NewLine + Environment.NewLine + LookupString(8994) + Environment.NewLine + Environment.NewLine + LookupString(9364));
                            return;
                        }
                        path = Path.Combine(folder, "jdp.txt");
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(frmMain.clsMessages.sFatalErr + Environment.NewLine + Environment.NewLine + LookupString(8994) + Environment.NewLine + Environment.NewLine + LookupString(9364));
                        return;
                    }
                    try
                    {
                        // Same delete-then-verify step as for the first file, applied to the
                        // second copy.
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(frmMain.clsMessages.sPermissionDenied);
                        return;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(frmMain.clsMessages.sFatalErr + Environment.NewLine + Environment.NewLine + LookupString(8994) + Environment.NewLine + Environment.NewLine + LookupString(9364));
                        return;
                    }
                    if (File.Exists(path))
                    {
                        MessageBox.Show(frmMain.clsMessages.sFatalErr + Environment.NewLine + Environment.NewLine + LookupString(8994) + Environment.NewLine + Environment.NewLine + LookupString(9364));
                        return;
                    }
                    // The XML must be rebuilt because xmlDocument now holds the document reloaded
                    // from the first file; the content is the same e-mail and key.
                    xmlDocument = new XmlDocument();
                    xmlDocument.AppendChild(xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null));
                    xmlNode = xmlDocument.CreateElement("license");
                    xmlDocument.AppendChild(xmlNode);
                    xmlNode2 = xmlDocument.CreateElement("email");
                    xmlNode2.AppendChild(xmlDocument.CreateTextNode(tbEMail.Text));
                    xmlNode.AppendChild(xmlNode2);
                    xmlNode2 = xmlDocument.CreateElement("key");
                    xmlNode2.AppendChild(xmlDocument.CreateTextNode(tbKey.Text));
                    xmlNode.AppendChild(xmlNode2);
                    try
                    {
                        xmlDocument.Save(path);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(frmMain.clsMessages.sPermissionDenied);
                        return;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(frmMain.clsMessages.sFatalErr + Environment.NewLine + Environment.NewLine + LookupString(8994) + Environment.NewLine + Environment.NewLine + LookupString(9364));
                        return;
                    }
                    if (!File.Exists(path))
                    {
                        MessageBox.Show(frmMain.clsMessages.sFatalErr + Environment.NewLine + Environment.NewLine + LookupString(8994) + Environment.NewLine + Environment.NewLine + LookupString(9364));
                        return;
                    }
                    xmlDocument = new XmlDocument();
                    xmlDocument.XmlResolver = null;
                    try
                    {
                        // Reload of the second copy, again with no resolver, purely to confirm it
                        // parses.
                        xmlDocument.Load(path);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show(frmMain.clsMessages.sPermissionDenied);
                        return;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(frmMain.clsMessages.sFatalErr + Environment.NewLine + Environment.NewLine + LookupString(8994) + Environment.NewLine + Environment.NewLine + LookupString(9364));
                        return;
                    }
                    Application.DoEvents();
                    // frmActivated is cleared only after both copies were saved and reloaded; any
                    // earlier failure returns with it unchanged.
                    frmMain.frmActivated = false;
                    MessageBox.Show(Application.ProductName + LookupString(9514) + Environment.NewLine + Environment.NewLine + LookupString(9574) + Application.ProductName + LookupString(9608));
                    Close();
                }
                else
                {
                    // A rejected pair is wiped from frmMain so later code does not reuse it; the
                    // form stays open for another try.
                    frmMain.sEMail = string.Empty;
                    frmMain.sKey = string.Empty;
                    MessageBox.Show(LookupString(9690));
                }
                btnRegister.Cursor = Cursors.Default;
            }
            catch (Exception)
            {
                // Reached by exceptions from WebService or from steps outside the inner try
                // blocks. It clears the shared pair, restores the cursor, reports the failure and
                // closes the form.
                frmMain.sEMail = string.Empty;
                frmMain.sKey = string.Empty;
                btnRegister.Cursor = Cursors.Default;
                MessageBox.Show(frmMain.clsMessages.sFatalErr + Environment.NewLine + Environment.NewLine + LookupString(9764) + Environment.NewLine + Environment.NewLine + LookupString(9364));
                Close();
            }
        }

        /// <summary>
        /// Moves the bold emphasis between the two buttons. When both boxes are filled, Register is
        /// bold; when both are empty, Get Key is bold. With exactly one box filled nothing changes.
        /// For example, after typing only an e-mail, Get Key stays bold, and the first key
        /// character makes Register bold.
        /// </summary>
        private void tbKey_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbEMail.Text) && !string.IsNullOrEmpty(tbKey.Text))
            {
                btnGetKey.Font = new Font(btnGetKey.Font.FontFamily, btnGetKey.Font.Size, FontStyle.Regular);
                btnRegister.Font = new Font(btnRegister.Font.FontFamily, btnRegister.Font.Size, FontStyle.Bold);
                return;
            }
            if (string.IsNullOrEmpty(tbEMail.Text) && string.IsNullOrEmpty(tbKey.Text))
            {
                btnGetKey.Font = new Font(btnGetKey.Font.FontFamily, btnGetKey.Font.Size, FontStyle.Bold);
                btnRegister.Font = new Font(btnRegister.Font.FontFamily, btnRegister.Font.Size, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Mirrors the key handler, so the emphasis is the same whichever box is filled last.
        /// </summary>
        private void tbEMail_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbEMail.Text) && !string.IsNullOrEmpty(tbKey.Text))
            {
                btnGetKey.Font = new Font(btnGetKey.Font.FontFamily, btnGetKey.Font.Size, FontStyle.Regular);
                btnRegister.Font = new Font(btnRegister.Font.FontFamily, btnRegister.Font.Size, FontStyle.Bold);
                return;
            }
            if (string.IsNullOrEmpty(tbEMail.Text) && string.IsNullOrEmpty(tbKey.Text))
            {
                btnGetKey.Font = new Font(btnGetKey.Font.FontFamily, btnGetKey.Font.Size, FontStyle.Bold);
                btnRegister.Font = new Font(btnRegister.Font.FontFamily, btnRegister.Font.Size, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Releases the components container when disposing explicitly, then lets Form dispose the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates all controls and suspends layout while setting their properties. From top to
        /// bottom the controls are placed as title group (y 12), info group (71), Get Key (269),
        /// Cancel (315) and register group (361) in a 415×443 client area. The form is a fixed-size
        /// dialog with no maximize box, centred on its parent and hidden from the taskbar. Get Key
        /// starts bold to match the empty-box state handled by the TextChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegister));
            gbTitle = new GroupBox();
            lblTitle = new Label();
            btnCancel = new Button();
            btnGetKey = new Button();
            gbRegister = new GroupBox();
            btnRegister = new Button();
            btnHelpKey = new Button();
            lblKey = new Label();
            tbKey = new TextBox();
            btnHelpEMail = new Button();
            lblEMail = new Label();
            tbEMail = new TextBox();
            gbInfo = new GroupBox();
            lblInfo = new Label();
            gbTitle.SuspendLayout();
            gbRegister.SuspendLayout();
            gbInfo.SuspendLayout();
            SuspendLayout();

            gbTitle.Controls.Add(lblTitle);
            gbTitle.Location = new Point(12, 12);
            gbTitle.Name = LookupString(9806);
            gbTitle.Size = new Size(391, 53);
            gbTitle.TabIndex = 64;
            gbTitle.TabStop = false;

            lblTitle.Font = new Font(LookupString(2068), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblTitle.Location = new Point(6, 16);
            lblTitle.Name = LookupString(9828);
            lblTitle.Size = new Size(379, 26);
            lblTitle.TabIndex = 0;
            lblTitle.Text = LookupString(9852);
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Font = new Font(LookupString(2068), 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCancel.Location = new Point(12, 315);
            btnCancel.Name = LookupString(7384);
            btnCancel.Size = new Size(391, 40);
            btnCancel.TabIndex = 63;
            btnCancel.Text = LookupString(9948);
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);

            btnGetKey.Font = new Font(LookupString(2068), 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnGetKey.Location = new Point(12, 269);
            btnGetKey.Name = LookupString(10062);
            btnGetKey.Size = new Size(391, 40);
            btnGetKey.TabIndex = 62;
            btnGetKey.Text = LookupString(10088);
            btnGetKey.UseVisualStyleBackColor = true;
            btnGetKey.Click += new EventHandler(btnGetKey_Click);

            gbRegister.Controls.Add(btnRegister);
            gbRegister.Controls.Add(btnHelpKey);
            gbRegister.Controls.Add(lblKey);
            gbRegister.Controls.Add(tbKey);
            gbRegister.Controls.Add(btnHelpEMail);
            gbRegister.Controls.Add(lblEMail);
            gbRegister.Controls.Add(tbEMail);
            gbRegister.Font = new Font(LookupString(2068), 1f, FontStyle.Regular, GraphicsUnit.Point, 0);
            gbRegister.Location = new Point(12, 361);
            gbRegister.Name = LookupString(6308);
            gbRegister.Size = new Size(391, 70);
            gbRegister.TabIndex = 61;
            gbRegister.TabStop = false;

            btnRegister.BackgroundImage = Properties.Resources.Activate;
            btnRegister.BackgroundImageLayout = ImageLayout.Zoom;
            btnRegister.Font = new Font(LookupString(2068), 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnRegister.Location = new Point(9, 8);
            btnRegister.Name = LookupString(10178);
            btnRegister.Size = new Size(107, 52);
            btnRegister.TabIndex = 55;
            btnRegister.Text = LookupString(10204);
            btnRegister.TextAlign = ContentAlignment.MiddleRight;
            btnRegister.UseVisualStyleBackColor = true;
            btnRegister.Click += new EventHandler(btnRegister_Click);

            btnHelpKey.BackgroundImage = Properties.Resources.Help;
            btnHelpKey.BackgroundImageLayout = ImageLayout.Stretch;
            btnHelpKey.Font = new Font(LookupString(2068), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnHelpKey.Location = new Point(362, 38);
            btnHelpKey.Name = LookupString(10224);
            btnHelpKey.Size = new Size(23, 23);
            btnHelpKey.TabIndex = 56;
            btnHelpKey.UseVisualStyleBackColor = true;
            btnHelpKey.Click += new EventHandler(btnHelpKey_Click);

            lblKey.AutoSize = true;
            lblKey.Font = new Font(LookupString(2068), 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblKey.Location = new Point(122, 40);
            lblKey.Name = LookupString(10240);
            lblKey.Size = new Size(32, 17);
            lblKey.TabIndex = 55;
            lblKey.Text = LookupString(2018);

            tbKey.Font = new Font(LookupString(2068), 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            tbKey.Location = new Point(175, 40);
            tbKey.Name = LookupString(10256);
            tbKey.Size = new Size(181, 20);
            tbKey.TabIndex = 54;
            tbKey.TextChanged += new EventHandler(tbKey_TextChanged);

            btnHelpEMail.BackgroundImage = Properties.Resources.Help;
            btnHelpEMail.BackgroundImageLayout = ImageLayout.Stretch;
            btnHelpEMail.Font = new Font(LookupString(2068), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnHelpEMail.Location = new Point(362, 9);
            btnHelpEMail.Name = LookupString(10272);
            btnHelpEMail.Size = new Size(23, 23);
            btnHelpEMail.TabIndex = 53;
            btnHelpEMail.UseVisualStyleBackColor = true;
            btnHelpEMail.Click += new EventHandler(btnHelpEMail_Click);

            lblEMail.AutoSize = true;
            lblEMail.Font = new Font(LookupString(2068), 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblEMail.Location = new Point(122, 12);
            lblEMail.Name = LookupString(10292);
            lblEMail.Size = new Size(47, 17);
            lblEMail.TabIndex = 52;
            lblEMail.Text = LookupString(2002);

            tbEMail.Font = new Font(LookupString(2068), 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            tbEMail.Location = new Point(175, 11);
            tbEMail.Name = LookupString(10308);
            tbEMail.Size = new Size(181, 20);
            tbEMail.TabIndex = 51;
            tbEMail.TextChanged += new EventHandler(tbEMail_TextChanged);

            gbInfo.Controls.Add(lblInfo);
            gbInfo.Font = new Font(LookupString(2068), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            gbInfo.Location = new Point(12, 71);
            gbInfo.Name = LookupString(10328);
            gbInfo.Size = new Size(391, 192);
            gbInfo.TabIndex = 60;
            gbInfo.TabStop = false;

            lblInfo.Font = new Font(LookupString(2068), 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblInfo.Location = new Point(6, 22);
            lblInfo.Name = LookupString(7496);
            lblInfo.Size = new Size(379, 167);
            lblInfo.TabIndex = 54;
            lblInfo.Text = resources.GetString(LookupString(10350));

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(415, 443);
            Controls.Add(gbTitle);
            Controls.Add(btnCancel);
            Controls.Add(btnGetKey);
            Controls.Add(gbRegister);
            Controls.Add(gbInfo);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject(LookupString(6682));
            MaximizeBox = false;
            Name = LookupString(10378);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = LookupString(4788);
            Load += new EventHandler(frmRegister_Load);
            gbTitle.ResumeLayout(false);
            gbRegister.ResumeLayout(false);
            gbRegister.PerformLayout();
            gbInfo.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
