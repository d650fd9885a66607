using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PDF_to_JPG_Converter.Tests
{
    public class RegisterTests
    {
        // a person types the e-mail address and key into the register dialog and clicks the button
        private static Func<Form, bool> Register(string email, string key, string button = "btnRegister")
        {
            return dialog =>
            {
                if (!(dialog is frmRegister))
                    return false;
                Desktop.Find<TextBox>(dialog, "tbEMail").Text = email;
                Desktop.Find<TextBox>(dialog, "tbKey").Text = key;
                Desktop.Later(Desktop.Find<Button>(dialog, button));
                return true;
            };
        }

        private static readonly Func<Form, bool> ContinueTrial = Desktop.Click("Continue with the trial version");

        [Fact]
        public void RegistrationIsRefusedAndTheProgramStaysUnregistered()
        {
            Desktop.Run(form =>
            {
                string license = File.ReadAllText(Desktop.LicenseFile);
                Desktop.Answer(Register("someone@example.com", "ABCD-1234-EFGH-5678"), ContinueTrial);
                Desktop.Menu(form, "RegisterMenuItem").PerformClick();

                Assert.Equal(new[] { "The e-mail address or the key is not valid." }, Desktop.Said);
                Assert.Equal(license, File.ReadAllText(Desktop.LicenseFile));
                Assert.False(frmMain.Registered);
                Assert.True(Desktop.Menu(form, "BuyMenuItem").Visible);
            });
        }

        [Fact]
        public void EmptyEmailOrKeyIsAskedFor()
        {
            Desktop.Run(form =>
            {
                Desktop.Answer(Register("", "ABCD"), Register("someone@example.com", " "), ContinueTrial);
                Desktop.Menu(form, "ServiceMenuItem").PerformClick();

                Assert.Equal(new[]
                {
                    "Please enter your e-mail address." + Environment.NewLine + Environment.NewLine + "It is the e-mail address you gave when you bought the program.",
                    "Please enter your key." + Environment.NewLine + Environment.NewLine + "The key was sent to your e-mail address after your purchase."
                }, Desktop.Said);
            });
        }

        [Fact]
        public void HelpButtonsExplainAndGetKeyOpensThePurchasePage()
        {
            Desktop.Run(form =>
            {
                Desktop.Answer(Register("", "", "btnHelpEMail"), Register("", "", "btnHelpKey"), Register("", "", "btnGetKey"));
                Desktop.Menu(form, "RegisterMenuItem").PerformClick();

                Assert.Equal(2, Desktop.Said.Count);
                Assert.Contains("e-mail address", Desktop.Said[0]);
                Assert.Contains("key", Desktop.Said[1]);
                Assert.Equal(new[] { "https://www.pdf-to-jpg.example/buy" }, Desktop.Opened());
                Assert.Equal(new Form[] { form }, Desktop.OpenForms());
            });
        }

        [Fact]
        public void MenusOpenTheirPagesAndTheToolsFolder()
        {
            Desktop.Run(form =>
            {
                foreach (string menu in new[] { "HelpMenuItem", "BuyMenuItem", "UpdateMenuItem", "ToolsMenuItem" })
                    Desktop.Menu(form, menu).PerformClick();

                Desktop.WaitFor(() => Desktop.Opened().Length == 4);
                string[] opened = Desktop.Opened();
                Array.Sort(opened);
                Assert.Equal(new[] { Desktop.AppData, "https://help.example/pdf-to-jpg", "https://www.pdf-to-jpg.example/buy", "https://www.pdf-to-jpg.example/setup" }, opened);
            });
        }

        [Fact]
        public void AboutNamesProductVersionAndCopyright()
        {
            Desktop.Run(form =>
            {
                Desktop.Menu(form, "AboutMenuItem").PerformClick();

                string about = Desktop.Said[0];
                Assert.StartsWith("PDF to JPG Converter converts every page", about);
                Assert.Contains("Version 1.8.0.0" + Environment.NewLine, about);
                Assert.EndsWith("Copyright © PDF to JPG Converter", about);
            });
        }

        [Fact]
        public void MadeUpLicenceIsRefusedByTheLicenceServer()
        {
            Desktop.Run(form =>
            {
                Desktop.WaitFor(() => frmMain.CheckedService && Desktop.Menu(form, "BuyMenuItem").Visible);
                Assert.False(frmMain.Registered);
                Assert.True(Desktop.Menu(form, "ServiceMenuItem").Visible);
            }, "<license><email>anyone@example.com</email><key>MADE-UP-KEY</key></license>");
        }

        [Fact]
        public void StatusTimerChecksTheLicenceServerAndKeepsTheTrial()
        {
            Desktop.Run(form =>
            {
                Desktop.WaitFor(() => frmMain.CheckedService);
                Assert.False(frmMain.Registered);
                Assert.True(Desktop.Menu(form, "BuyMenuItem").Visible);
                Assert.True(Desktop.Menu(form, "ServiceMenuItem").Visible);
            });
        }
    }
}
