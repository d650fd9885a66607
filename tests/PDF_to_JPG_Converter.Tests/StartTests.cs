using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace PDF_to_JPG_Converter.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartFinishesItsLoad()
        {
            Desktop.Run(form =>
            {
                Assert.True(Desktop.Find<Button>(form, "AddFolderButton").Enabled);
                Assert.True(Directory.Exists(frmMain.sTempPath));
                Assert.StartsWith(Path.Combine(Path.GetTempPath(), "PDF2JPG"), frmMain.sTempPath);
                string config = File.ReadAllText(typeof(frmMain).Assembly.Location + ".config");
                Assert.Contains("<add key=\"LastRun\" value=\"" + DateTime.Now.Year + "." + DateTime.Now.Month + "." + DateTime.Now.Day + "\" />", config);
                Assert.Empty(Desktop.Said);
                Assert.Equal(new Form[] { form }, Desktop.OpenForms());
                Assert.True(Desktop.Menu(form, "BuyMenuItem").Visible);
                Assert.False(frmMain.Registered);
                // the licence server is asked over TLS 1.2 only, never over SSL 3.0 or the older TLS versions
                Assert.Equal(SecurityProtocolType.Tls12, ServicePointManager.SecurityProtocol);
            });
        }
    }
}
