using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Net;
using System.Management;
using System.Threading;
using System.Xml;
using System.Net.Sockets;

namespace PDF_to_JPG_Converter
{
    public partial class frmMain : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnFormLoad(object sender, EventArgs e)
        {
            string[] settingsLines;
            int lineIndex;
            string[] configLines;
            int configIndex;

            try
            {
                if (!frmActivated)
                {
                    frmActivated = true;
                }
                else
                {
                    return;
                }

                try
                {
                    Control.CheckForIllegalCrossThreadCalls = false;
                }
                catch (Exception)
                {
                }

                try
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }
                catch (Exception)
                {
                }
                try
                {
                    string settingsFile = string.Empty;

                    if (File.Exists(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Assembly.GetExecutingAssembly().Location)), GetString(1094))))
                    {
                        settingsFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Assembly.GetExecutingAssembly().Location)), GetString(1094));
                    }
                    else if (File.Exists(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Application.ExecutablePath)), GetString(1094))))
                    {
                        settingsFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Application.ExecutablePath)), GetString(1094));
                    }

                    if (!string.IsNullOrEmpty(settingsFile))
                    {
                        settingsLines = File.ReadAllLines(settingsFile);
                        if (settingsLines.Length == 0)
                        {
                            MessageBox.Show(GetString(1156));
                        }
                        else
                        {
                            for (lineIndex = 0; lineIndex < settingsLines.Length; lineIndex++)
                            {
                                if (15 >= settingsLines[lineIndex].Length)
                                {
                                    continue;
                                }
                                if (settingsLines[lineIndex].Substring(0, 10).Contains(GetString(1228)))
                                {
                                    continue;
                                }
                                if (!settingsLines[lineIndex].Contains(GetString(1236)))
                                {
                                    continue;
                                }
                                if (!settingsLines[lineIndex].Contains(string.Concat(new string[] { GetString(1302), Convert.ToString(DateTime.Now.Year), GetString(122), Convert.ToString(DateTime.Now.Month), GetString(122), Convert.ToString(DateTime.Now.Day), GetString(1370) })))
                                {
                                    settingsLines[lineIndex] = string.Concat(new string[] { GetString(1302), Convert.ToString(DateTime.Now.Year), GetString(122), Convert.ToString(DateTime.Now.Month), GetString(122), Convert.ToString(DateTime.Now.Day), GetString(1370) });
                                    File.WriteAllLines(settingsFile, settingsLines);
                                }
                                break;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    string configFile = "";
                    string folderName = GetString(1380);

                    if (File.Exists(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Assembly.GetExecutingAssembly().Location)), GetString(1094))))
                    {
                        configFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Assembly.GetExecutingAssembly().Location)), GetString(1094));
                    }
                    else if (File.Exists(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Application.ExecutablePath)), GetString(1094))))
                    {
                        configFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Application.ExecutablePath)), GetString(1094));
                    }

                    if (!string.IsNullOrEmpty(configFile))
                    {
                        configLines = File.ReadAllLines(configFile);
                        if (configLines.Length == 0)
                        {
                            MessageBox.Show(GetString(1786));
                            return;
                        }
                        for (configIndex = 0; configIndex < configLines.Length; configIndex++)
                        {
                            if (15 >= configLines[configIndex].Length)
                            {
                                continue;
                            }
                            if (!configLines[configIndex].Substring(0, 10).Contains(GetString(1228)) && configLines[configIndex].Contains(GetString(1424)) && !configLines[configIndex].Contains(string.Concat(GetString(1478), folderName, GetString(1370))))
                            {
                                configLines[configIndex] = string.Concat(GetString(1478), folderName, GetString(1370));
                                File.WriteAllLines(configFile, configLines);
                            }
                            if (!configLines[configIndex].Substring(0, 10).Contains(GetString(1228)) && configLines[configIndex].Contains(GetString(1534)) && !configLines[configIndex].Contains(string.Concat(GetString(1600), folderName, GetString(1370))))
                            {
                                configLines[configIndex] = string.Concat(GetString(1600), folderName, GetString(1370));
                                File.WriteAllLines(configFile, configLines);
                            }
                            if (!configLines[configIndex].Substring(0, 10).Contains(GetString(1228)) && configLines[configIndex].Contains(GetString(1668)) && !configLines[configIndex].Contains(string.Concat(GetString(1726), folderName, GetString(1370))))
                            {
                                configLines[configIndex] = string.Concat(GetString(1726), folderName, GetString(1370));
                                File.WriteAllLines(configFile, configLines);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    if (FullVersion)
                    {
                        Registered = true;
                    }
                    if (Registered)
                    {
                        BuyMenuItem.Visible = false;
                        BuyMenuItem.Enabled = false;
                        ServiceMenuItem.Visible = false;
                        ServiceMenuItem.Enabled = false;
                    }
                }
                catch (Exception)
                {
                }


                try
                {
                    if (!Directory.Exists(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.CompanyName), GetString(1380))))
                    {
                        MessageBox.Show(clsMessages.sFilesMissing);
                        return;
                    }
                    AppDataFolder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.CompanyName), GetString(1380));
                }
                catch (Exception)
                {
                    MessageBox.Show(clsMessages.sFilesMissing);
                    return;
                }
                Application.DoEvents();
                if (!File.Exists(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Assembly.GetExecutingAssembly().Location)), GetString(1850))) || !File.Exists(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Assembly.GetExecutingAssembly().Location)), GetString(1880))) || !File.Exists(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Assembly.GetExecutingAssembly().Location)), GetString(1916))) || !File.Exists(Path.Combine(AppDataFolder, GetString(1948))))
                {
                    MessageBox.Show(clsMessages.sFilesMissing);
                    return;
                }
                sLicenseFile = Path.Combine(AppDataFolder, GetString(1976));
                XmlData = new XmlDocument();
                if (!File.Exists(sLicenseFile))
                {
                    MessageBox.Show(clsMessages.sFilesMissing);
                    return;
                }
                Application.DoEvents();
                try
                {
                    XmlData.Load(sLicenseFile);
                    XmlData.Save(sLicenseFile);
                }
                catch (UnauthorizedAccessException)
                {
                    MessageBox.Show(clsMessages.sPermissionDenied);
                    return;
                }
                Application.DoEvents();
                sEMail = XmlData.DocumentElement.SelectSingleNode(GetString(2002)).InnerText;
                sKey = XmlData.DocumentElement.SelectSingleNode(GetString(2018)).InnerText;
                if (!string.IsNullOrEmpty(sEMail))
                {
                    sEMail = sEMail.Trim();
                }
                if (!string.IsNullOrEmpty(sKey))
                {
                    sKey = sKey.Trim();
                }
                try
                {
                    if (!IsConnectedToInternet || !CheckedService)
                    {
                        if (!string.IsNullOrEmpty(sEMail) && !string.IsNullOrEmpty(sKey) && !Registered)
                        {
                            Registered = true;
                            BuyMenuItem.Visible = false;
                            BuyMenuItem.Enabled = false;
                            ServiceMenuItem.Visible = false;
                            ServiceMenuItem.Enabled = false;
                        }
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    if ((IsConnectedToInternet) && (!CheckedService))
                    {
                        Thread thread = new Thread(new ThreadStart(WebService));
                        thread.Start();
                    }
                }
                catch (Exception)
                {
                }
                StatusTimer.Start();
                try
                {
                    if (!Directory.Exists(Path.Combine(Path.GetTempPath(), GetString(2028))))
                    {
                        Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), GetString(2028)));
                    }

                    if (!Directory.Exists(Path.Combine(Path.GetTempPath(), GetString(2028))))
                    {
                        MessageBox.Show(string.Concat(new string[] { clsMessages.sFolderCreateFail, Path.GetTempPath(), GetString(122), Environment.NewLine, Environment.NewLine, GetString(720) }));
                        return;
                    }

                    try
                    {
                        if (10 < Directory.GetDirectories(Path.Combine(Path.GetTempPath(), GetString(2028))).Length)
                        {
                            Directory.Delete(Path.Combine(Path.GetTempPath(), GetString(2028)), true);
                        }
                    }
                    catch (Exception)
                    {
                    }

                    string tempFolderName = string.Empty;
                    for (int i = 0; i < 10; i++)
                    {
                        tempFolderName = Path.GetRandomFileName();
                        if (!Directory.Exists(Path.Combine(Path.Combine(Path.GetTempPath(), GetString(2028)), tempFolderName)))
                        {
                            Directory.CreateDirectory(Path.Combine(Path.Combine(Path.GetTempPath(), GetString(2028)), tempFolderName));
                            if (Directory.Exists(Path.Combine(Path.Combine(Path.GetTempPath(), GetString(2028)), tempFolderName)))
                            {
                                break;
                            }
                        }
                    }

                    if (!Directory.Exists(Path.Combine(Path.Combine(Path.GetTempPath(), GetString(2028)), tempFolderName)))
                    {
                        MessageBox.Show(string.Concat(new string[] { clsMessages.sFolderCreateFail, Path.GetTempPath(), GetString(122), Environment.NewLine, GetString(720) }));
                        return;
                    }
                    sTempPath = Path.Combine(Path.Combine(Path.GetTempPath(), GetString(2028)), tempFolderName);

                    RenderRoot = Path.Combine(sTempPath, GetString(2040));
                }
                catch (Exception)
                {
                    MessageBox.Show(string.Concat(new string[] { clsMessages.sFolderCreateFail, Path.GetTempPath(), GetString(122), Environment.NewLine, GetString(720) }));
                    return;
                }
                tempFilePath = Path.Combine(sTempPath, GetString(2046));
                if (File.Exists(tempFilePath))
                {
                    try
                    {
                        File.Delete(tempFilePath);
                    }
                    catch (Exception)
                    {
                    }
                    if (File.Exists(tempFilePath))
                    {
                        MessageBox.Show(string.Concat(new string[] { clsMessages.sFolderCreateFail, sTempPath, GetString(122), Environment.NewLine, Environment.NewLine, GetString(720) }));
                        return;
                    }
                }
                AddFilesButton.Enabled = true;
                AddFolderButton.Enabled = true;
                ToolsMenuItem.Enabled = true;
                HelpMenuItem.Enabled = true;
                fileGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                fileGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
                fileGrid.DefaultCellStyle.Font = new Font(GetString(2068), 12.0f, GraphicsUnit.Point);
                currentText = Convert.ToString(QualityTrackBar.Value);
                Refresh();
            }
            catch (Exception)
            {
                try
                {
                    if ((IsConnectedToInternet) && (!CheckedService))
                    {
                        new Thread(new ThreadStart(WebService)).Start();
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    StatusTimer.Start();
                }
                catch (Exception)
                {
                }
                try
                {
                    if (AddFilesButton.Enabled)
                    {
                        AddFilesButton.Enabled = false;
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    if (AddFolderButton.Enabled)
                    {
                        AddFolderButton.Enabled = false;
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    if (ToolsMenuItem.Enabled)
                    {
                        ToolsMenuItem.Enabled = false;
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    if (HelpMenuItem.Enabled)
                    {
                        HelpMenuItem.Enabled = false;
                    }
                }
                catch (Exception)
                {
                }
                MessageBox.Show(clsMessages.sFatalErr);
            }
        }
    }
}
