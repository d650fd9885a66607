using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Net;
using System.Management;
using System.Threading;
using System.Xml;
using System.Net.Sockets;

using PDF_to_JPG_Converter;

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
                    OwNFoHVWqkeFrXum56Z(false);
                }
                catch (Exception)
                {
                }

                try
                {
                    aW1jsoVqQge2x1XlNe7(SecurityProtocolType.Tls12);
                }
                catch (Exception)
                {
                }
                try
                {
                    string settingsFile = string.Empty;

                    if (BwBPmHNft8aj9nJDD7(Pim6QKVwr2UGLqNlZGO(XtFiJGVLVtZFSkfnEfU(NyatjxV309PFCbIJO6T(cKBL6yVgQ45tfcOmL2b(mdT7JCVEvq6LYhOhS4U()))), pnIB7Uxn26rUGUsumI(1094))))
                    {
                        settingsFile = (string)(Pim6QKVwr2UGLqNlZGO(XtFiJGVLVtZFSkfnEfU(NyatjxV309PFCbIJO6T(cKBL6yVgQ45tfcOmL2b(mdT7JCVEvq6LYhOhS4U()))), pnIB7Uxn26rUGUsumI(1094)));
                    }
                    else if (BwBPmHNft8aj9nJDD7(Pim6QKVwr2UGLqNlZGO(XtFiJGVLVtZFSkfnEfU(NyatjxV309PFCbIJO6T(fh3AdbVrpk72MIWwoGX())), pnIB7Uxn26rUGUsumI(1094))))
                    {
                        settingsFile = (string)(Pim6QKVwr2UGLqNlZGO(XtFiJGVLVtZFSkfnEfU(NyatjxV309PFCbIJO6T(fh3AdbVrpk72MIWwoGX())), pnIB7Uxn26rUGUsumI(1094)));
                    }

                    if (!bjn2yMpVMV4kIFGrca(settingsFile))
                    {
                        settingsLines = (string[])JBkUS8VsfgldoIr3sVU(settingsFile);
                        if (settingsLines.Length == 0)
                        {
                            Ug0I3mwBHhXr5UAcAJ(pnIB7Uxn26rUGUsumI(1156));
                        }
                        else
                        {
                            for (lineIndex = 0; lineIndex < settingsLines.Length; lineIndex++)
                            {
                                if (15 >= fRGpXBVZbd1fhdBVvKT(settingsLines[lineIndex]))
                                {
                                    continue;
                                }
                                if (mYYY7CVDxM6mBHAFcDV(y4rooXV1YKi27Q0CCxZ(settingsLines[lineIndex], 0, 10), pnIB7Uxn26rUGUsumI(1228)))
                                {
                                    continue;
                                }
                                if (!mYYY7CVDxM6mBHAFcDV(settingsLines[lineIndex], pnIB7Uxn26rUGUsumI(1236)))
                                {
                                    continue;
                                }
                                if (!mYYY7CVDxM6mBHAFcDV(settingsLines[lineIndex], qqOlL3LJDtaVugfrW2(new string[] { (string)(pnIB7Uxn26rUGUsumI(1302)), (string)(Rn4mA4VmF34U3wAwNfD(xM8WRjVYLaTJ8iMdLFX().Year)), (string)(pnIB7Uxn26rUGUsumI(122)), (string)(Rn4mA4VmF34U3wAwNfD(xM8WRjVYLaTJ8iMdLFX().Month)), (string)(pnIB7Uxn26rUGUsumI(122)), (string)(Rn4mA4VmF34U3wAwNfD(xM8WRjVYLaTJ8iMdLFX().Day)), (string)(pnIB7Uxn26rUGUsumI(1370)) })))
                                {
                                    settingsLines[lineIndex] = (string)(qqOlL3LJDtaVugfrW2(new string[] { (string)(pnIB7Uxn26rUGUsumI(1302)), (string)(Rn4mA4VmF34U3wAwNfD(xM8WRjVYLaTJ8iMdLFX().Year)), (string)(pnIB7Uxn26rUGUsumI(122)), (string)(Rn4mA4VmF34U3wAwNfD(xM8WRjVYLaTJ8iMdLFX().Month)), (string)(pnIB7Uxn26rUGUsumI(122)), (string)(Rn4mA4VmF34U3wAwNfD(xM8WRjVYLaTJ8iMdLFX().Day)), (string)(pnIB7Uxn26rUGUsumI(1370)) }));
                                    wxhL1GVa1wep5yL4hmC(settingsFile, settingsLines);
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
                    string folderName = (string)(pnIB7Uxn26rUGUsumI(1380));

                    if (BwBPmHNft8aj9nJDD7(Pim6QKVwr2UGLqNlZGO(XtFiJGVLVtZFSkfnEfU(NyatjxV309PFCbIJO6T(cKBL6yVgQ45tfcOmL2b(mdT7JCVEvq6LYhOhS4U()))), pnIB7Uxn26rUGUsumI(1094))))
                    {
                        configFile = (string)(Pim6QKVwr2UGLqNlZGO(XtFiJGVLVtZFSkfnEfU(NyatjxV309PFCbIJO6T(cKBL6yVgQ45tfcOmL2b(mdT7JCVEvq6LYhOhS4U()))), pnIB7Uxn26rUGUsumI(1094)));
                    }
                    else if (BwBPmHNft8aj9nJDD7(Pim6QKVwr2UGLqNlZGO(XtFiJGVLVtZFSkfnEfU(NyatjxV309PFCbIJO6T(fh3AdbVrpk72MIWwoGX())), pnIB7Uxn26rUGUsumI(1094))))
                    {
                        configFile = (string)(Pim6QKVwr2UGLqNlZGO(XtFiJGVLVtZFSkfnEfU(NyatjxV309PFCbIJO6T(fh3AdbVrpk72MIWwoGX())), pnIB7Uxn26rUGUsumI(1094)));
                    }

                    if (!bjn2yMpVMV4kIFGrca(configFile))
                    {
                        configLines = (string[])JBkUS8VsfgldoIr3sVU(configFile);
                        if (configLines.Length == 0)
                        {
                            Ug0I3mwBHhXr5UAcAJ(pnIB7Uxn26rUGUsumI(1786));
                            return;
                        }
                        for (configIndex = 0; configIndex < configLines.Length; configIndex++)
                        {
                            if (15 >= fRGpXBVZbd1fhdBVvKT(configLines[configIndex]))
                            {
                                continue;
                            }
                            if (!mYYY7CVDxM6mBHAFcDV(y4rooXV1YKi27Q0CCxZ(configLines[configIndex], 0, 10), pnIB7Uxn26rUGUsumI(1228)) && mYYY7CVDxM6mBHAFcDV(configLines[configIndex], pnIB7Uxn26rUGUsumI(1424)) && !mYYY7CVDxM6mBHAFcDV(configLines[configIndex], awxRRGVOcXminuH4o7c(pnIB7Uxn26rUGUsumI(1478), folderName, pnIB7Uxn26rUGUsumI(1370))))
                            {
                                configLines[configIndex] = (string)(awxRRGVOcXminuH4o7c(pnIB7Uxn26rUGUsumI(1478), folderName, pnIB7Uxn26rUGUsumI(1370)));
                                wxhL1GVa1wep5yL4hmC(configFile, configLines);
                            }
                            if (!mYYY7CVDxM6mBHAFcDV(y4rooXV1YKi27Q0CCxZ(configLines[configIndex], 0, 10), pnIB7Uxn26rUGUsumI(1228)) && mYYY7CVDxM6mBHAFcDV(configLines[configIndex], pnIB7Uxn26rUGUsumI(1534)) && !mYYY7CVDxM6mBHAFcDV(configLines[configIndex], awxRRGVOcXminuH4o7c(pnIB7Uxn26rUGUsumI(1600), folderName, pnIB7Uxn26rUGUsumI(1370))))
                            {
                                configLines[configIndex] = (string)(awxRRGVOcXminuH4o7c(pnIB7Uxn26rUGUsumI(1600), folderName, pnIB7Uxn26rUGUsumI(1370)));
                                wxhL1GVa1wep5yL4hmC(configFile, configLines);
                            }
                            if (!mYYY7CVDxM6mBHAFcDV(y4rooXV1YKi27Q0CCxZ(configLines[configIndex], 0, 10), pnIB7Uxn26rUGUsumI(1228)) && mYYY7CVDxM6mBHAFcDV(configLines[configIndex], pnIB7Uxn26rUGUsumI(1668)) && !mYYY7CVDxM6mBHAFcDV(configLines[configIndex], awxRRGVOcXminuH4o7c(pnIB7Uxn26rUGUsumI(1726), folderName, pnIB7Uxn26rUGUsumI(1370))))
                            {
                                configLines[configIndex] = (string)(awxRRGVOcXminuH4o7c(pnIB7Uxn26rUGUsumI(1726), folderName, pnIB7Uxn26rUGUsumI(1370)));
                                wxhL1GVa1wep5yL4hmC(configFile, configLines);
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
                        aE3wqr7Qfwbe6b8tF4(BuyMenuItem, false);
                        p80QkuXXRGdXK1OqlC(BuyMenuItem, false);
                        aE3wqr7Qfwbe6b8tF4(ServiceMenuItem, false);
                        p80QkuXXRGdXK1OqlC(ServiceMenuItem, false);
                    }
                }
                catch (Exception)
                {
                }


                try
                {
                    if (!DU6wauVfO4TqoWPnHvI(Pim6QKVwr2UGLqNlZGO(Pim6QKVwr2UGLqNlZGO(F9ungaVuVfHUWkuluUY(Environment.SpecialFolder.ApplicationData), ReZhtqmw1cxeIsUHMl()), pnIB7Uxn26rUGUsumI(1380))))
                    {
                        Ug0I3mwBHhXr5UAcAJ(clsMessages.sFilesMissing);
                        return;
                    }
                    HashSeed = (string)(Pim6QKVwr2UGLqNlZGO(Pim6QKVwr2UGLqNlZGO(F9ungaVuVfHUWkuluUY(Environment.SpecialFolder.ApplicationData), ReZhtqmw1cxeIsUHMl()), pnIB7Uxn26rUGUsumI(1380)));
                }
                catch (Exception)
                {
                    Ug0I3mwBHhXr5UAcAJ(clsMessages.sFilesMissing);
                    return;
                }
                Ikwe3sVGaZxlbNGIXmv();
                if (!BwBPmHNft8aj9nJDD7(Pim6QKVwr2UGLqNlZGO(XtFiJGVLVtZFSkfnEfU(NyatjxV309PFCbIJO6T(cKBL6yVgQ45tfcOmL2b(mdT7JCVEvq6LYhOhS4U()))), pnIB7Uxn26rUGUsumI(1850))) || !BwBPmHNft8aj9nJDD7(Pim6QKVwr2UGLqNlZGO(XtFiJGVLVtZFSkfnEfU(NyatjxV309PFCbIJO6T(cKBL6yVgQ45tfcOmL2b(mdT7JCVEvq6LYhOhS4U()))), pnIB7Uxn26rUGUsumI(1880))) || !BwBPmHNft8aj9nJDD7(Pim6QKVwr2UGLqNlZGO(XtFiJGVLVtZFSkfnEfU(NyatjxV309PFCbIJO6T(cKBL6yVgQ45tfcOmL2b(mdT7JCVEvq6LYhOhS4U()))), pnIB7Uxn26rUGUsumI(1916))) || !BwBPmHNft8aj9nJDD7(Pim6QKVwr2UGLqNlZGO(HashSeed, pnIB7Uxn26rUGUsumI(1948))))
                {
                    Ug0I3mwBHhXr5UAcAJ(clsMessages.sFilesMissing);
                    return;
                }
                sLicenseFile = (string)(Pim6QKVwr2UGLqNlZGO(HashSeed, pnIB7Uxn26rUGUsumI(1976)));
                XmlData = new XmlDocument();
                if (!BwBPmHNft8aj9nJDD7(sLicenseFile))
                {
                    Ug0I3mwBHhXr5UAcAJ(clsMessages.sFilesMissing);
                    return;
                }
                Ikwe3sVGaZxlbNGIXmv();
                try
                {
                    Dfir6eVlEmD0mYL1BRx(XmlData, sLicenseFile);
                    PGk1lYVeVS7ZBsV1rG9(XmlData, sLicenseFile);
                }
                catch (UnauthorizedAccessException)
                {
                    Ug0I3mwBHhXr5UAcAJ(clsMessages.sPermissionDenied);
                    return;
                }
                Ikwe3sVGaZxlbNGIXmv();
                sEMail = (string)(J6jxdkVQoTtEj2w9wbq(KPy8qVVtu8yVGUtr7FL(RolPTwV6Ci6TPDyFbkE(XmlData), pnIB7Uxn26rUGUsumI(2002))));
                sKey = (string)(J6jxdkVQoTtEj2w9wbq(KPy8qVVtu8yVGUtr7FL(RolPTwV6Ci6TPDyFbkE(XmlData), pnIB7Uxn26rUGUsumI(2018))));
                if (!bjn2yMpVMV4kIFGrca(sEMail))
                {
                    sEMail = (string)(bHlgLtWn1yBwF2lR7c(sEMail));
                }
                if (!bjn2yMpVMV4kIFGrca(sKey))
                {
                    sKey = (string)(bHlgLtWn1yBwF2lR7c(sKey));
                }
                try
                {
                    if (!IsConnectedToInternet || !CheckedService)
                    {
                        if (!bjn2yMpVMV4kIFGrca(sEMail) && !bjn2yMpVMV4kIFGrca(sKey) && !Registered)
                        {
                            Registered = true;
                            aE3wqr7Qfwbe6b8tF4(BuyMenuItem, false);
                            p80QkuXXRGdXK1OqlC(BuyMenuItem, false);
                            aE3wqr7Qfwbe6b8tF4(ServiceMenuItem, false);
                            p80QkuXXRGdXK1OqlC(ServiceMenuItem, false);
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
                        RlqvZKVnu4aCq3GlvLy(thread);
                    }
                }
                catch (Exception)
                {
                }
                IvGLoCVKGCq5pwuFd5o(StatusTimer);
                try
                {
                    if (!DU6wauVfO4TqoWPnHvI(Pim6QKVwr2UGLqNlZGO(Jk2MLdVH7X93wQR4MDD(), pnIB7Uxn26rUGUsumI(2028))))
                    {
                        ldc6foVJN1HQmCeBvwI(Pim6QKVwr2UGLqNlZGO(Jk2MLdVH7X93wQR4MDD(), pnIB7Uxn26rUGUsumI(2028)));
                    }

                    if (!DU6wauVfO4TqoWPnHvI(Pim6QKVwr2UGLqNlZGO(Jk2MLdVH7X93wQR4MDD(), pnIB7Uxn26rUGUsumI(2028))))
                    {
                        Ug0I3mwBHhXr5UAcAJ(qqOlL3LJDtaVugfrW2(new string[] { clsMessages.sFolderCreateFail, (string)(Jk2MLdVH7X93wQR4MDD()), (string)(pnIB7Uxn26rUGUsumI(122)), (string)(hRFv11Yr9GJKs6sYgD()), (string)(hRFv11Yr9GJKs6sYgD()), (string)(pnIB7Uxn26rUGUsumI(720)) }));
                        return;
                    }

                    try
                    {
                        if (10 < ((Array)XcXVNVV4GCGtqyH4UZm(Pim6QKVwr2UGLqNlZGO(Jk2MLdVH7X93wQR4MDD(), pnIB7Uxn26rUGUsumI(2028)))).Length)
                        {
                            XoEHi3j3H0IAeUoiaN(Pim6QKVwr2UGLqNlZGO(Jk2MLdVH7X93wQR4MDD(), pnIB7Uxn26rUGUsumI(2028)));
                        }
                    }
                    catch (Exception)
                    {
                    }

                    string tempFolderName = string.Empty;
                    for (int i = 0; i < 10; i++)
                    {
                        tempFolderName = (string)(A8bNsMVyvgUQWF9SH4J());
                        if (!DU6wauVfO4TqoWPnHvI(Pim6QKVwr2UGLqNlZGO(Pim6QKVwr2UGLqNlZGO(Jk2MLdVH7X93wQR4MDD(), pnIB7Uxn26rUGUsumI(2028)), tempFolderName)))
                        {
                            ldc6foVJN1HQmCeBvwI(Pim6QKVwr2UGLqNlZGO(Pim6QKVwr2UGLqNlZGO(Jk2MLdVH7X93wQR4MDD(), pnIB7Uxn26rUGUsumI(2028)), tempFolderName));
                            if (DU6wauVfO4TqoWPnHvI(Pim6QKVwr2UGLqNlZGO(Pim6QKVwr2UGLqNlZGO(Jk2MLdVH7X93wQR4MDD(), pnIB7Uxn26rUGUsumI(2028)), tempFolderName)))
                            {
                                break;
                            }
                        }
                    }

                    if (!DU6wauVfO4TqoWPnHvI(Pim6QKVwr2UGLqNlZGO(Pim6QKVwr2UGLqNlZGO(Jk2MLdVH7X93wQR4MDD(), pnIB7Uxn26rUGUsumI(2028)), tempFolderName)))
                    {
                        Ug0I3mwBHhXr5UAcAJ(qqOlL3LJDtaVugfrW2(new string[] { clsMessages.sFolderCreateFail, (string)(Jk2MLdVH7X93wQR4MDD()), (string)(pnIB7Uxn26rUGUsumI(122)), (string)(hRFv11Yr9GJKs6sYgD()), (string)(pnIB7Uxn26rUGUsumI(720)) }));
                        return;
                    }
                    sTempPath = (string)(Pim6QKVwr2UGLqNlZGO(Pim6QKVwr2UGLqNlZGO(Jk2MLdVH7X93wQR4MDD(), pnIB7Uxn26rUGUsumI(2028)), tempFolderName));

                    InputFile = (string)(Pim6QKVwr2UGLqNlZGO(sTempPath, pnIB7Uxn26rUGUsumI(2040)));
                }
                catch (Exception)
                {
                    Ug0I3mwBHhXr5UAcAJ(qqOlL3LJDtaVugfrW2(new string[] { clsMessages.sFolderCreateFail, (string)(Jk2MLdVH7X93wQR4MDD()), (string)(pnIB7Uxn26rUGUsumI(122)), (string)(hRFv11Yr9GJKs6sYgD()), (string)(pnIB7Uxn26rUGUsumI(720)) }));
                    return;
                }
                tempFilePath = (string)(Pim6QKVwr2UGLqNlZGO(sTempPath, pnIB7Uxn26rUGUsumI(2046)));
                if (BwBPmHNft8aj9nJDD7(tempFilePath))
                {
                    try
                    {
                        vMg1FCCwWKZoO8DO19(tempFilePath);
                    }
                    catch (Exception)
                    {
                    }
                    if (BwBPmHNft8aj9nJDD7(tempFilePath))
                    {
                        Ug0I3mwBHhXr5UAcAJ(qqOlL3LJDtaVugfrW2(new string[] { clsMessages.sFolderCreateFail, sTempPath, (string)(pnIB7Uxn26rUGUsumI(122)), (string)(hRFv11Yr9GJKs6sYgD()), (string)(hRFv11Yr9GJKs6sYgD()), (string)(pnIB7Uxn26rUGUsumI(720)) }));
                        return;
                    }
                }
                pwoCHHVdoCwXtdyHVxe(BrowseButton, true);
                pwoCHHVdoCwXtdyHVxe(CancelButton, true);
                p80QkuXXRGdXK1OqlC(ToolsMenuItem, true);
                p80QkuXXRGdXK1OqlC(HelpMenuItem, true);
                B8fSDaV0efMqpmiTuCS(fileGrid, DataGridViewAutoSizeRowsMode.None);
                d8L2cLVh8HA3rD1ih3a(fileGrid, DataGridViewRowHeadersWidthSizeMode.DisableResizing);
                oGlmDEVNmhBEOiGKlIB(P0eeivVjmSa3NugOQPm(fileGrid), new Font((string)(pnIB7Uxn26rUGUsumI(2068)), 12.0f, GraphicsUnit.Point));
                currentText = QpJhOxVCftg1kTovoOc(IpLg4JZ7CHQyFnKEha(QualityTrackBar));
                O2wWfFV9TSnOpj5L8B5(this);
            }
            catch (Exception)
            {
                try
                {
                    if ((IsConnectedToInternet) && (!CheckedService))
                    {
                        RlqvZKVnu4aCq3GlvLy(new Thread(new ThreadStart(WebService)));
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    IvGLoCVKGCq5pwuFd5o(StatusTimer);
                }
                catch (Exception)
                {
                }
                try
                {
                    if (wEgl73VSoLVJnUy1doW(BrowseButton))
                    {
                        pwoCHHVdoCwXtdyHVxe(BrowseButton, false);
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    if (wEgl73VSoLVJnUy1doW(CancelButton))
                    {
                        pwoCHHVdoCwXtdyHVxe(CancelButton, false);
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    if (eajh9HVzegsrxUsWVJY(ToolsMenuItem))
                    {
                        p80QkuXXRGdXK1OqlC(ToolsMenuItem, false);
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    if (eajh9HVzegsrxUsWVJY(HelpMenuItem))
                    {
                        p80QkuXXRGdXK1OqlC(HelpMenuItem, false);
                    }
                }
                catch (Exception)
                {
                }
                Ug0I3mwBHhXr5UAcAJ(clsMessages.sFatalErr);
            }
        }
    }
}
