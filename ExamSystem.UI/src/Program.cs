/*
 * Runs a locked-down exam client from start to finish. It switches the primary display to a fixed
 * mode and takes the candidate through a chain of modal dialogs. It then loads or creates the
 * candidate's paper file, optionally installs a keyboard hook, and runs the exam form.
 * ResetResolution records the screen size in static fields and ExitThis reads them back to restore
 * it. The hook installed in Main is removed in ExitThis. Nearly every failure path funnels into
 * ExitThis, which terminates the process, so the caller of a failed step never continues.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ExamSystem.Controler;
using ExamSystem.Data;
using ExamSystem.Entity.ExamClass;
using ExamSystem.Helper;
using ExamSystem.Helper.Constant;

namespace ExamSystem.UI
{

    /// <summary>
    /// Startup order is fixed: process and service checks, optional self-update, login, rules,
    /// guide, paper choice, paper load, then the exam form. Any failing step ends the process through
    /// ExitThis.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Primary screen size captured just before a resolution change. It stays zero until
        /// ResetResolution first runs, and ExitThis treats a positive width as the sign that the
        /// display was changed.
        /// </summary>
        private static int BoundsWidth;
        private static int BoundsHeight;
        #region 公共变量
        /// <summary>
        /// Stays null unless the loaded paper has IsTop equal to 1. ExitThis removes it inside a
        /// try block that swallows the exception raised when it is null.
        /// </summary>
        private static KeyboardHookLib _keyboardHook;
        #endregion

        #region DllImport

        /// <summary>
        /// Values for the Win32 display orientation field of DEVMODE.
        /// </summary>
        public enum DMDO
        {
            DEFAULT = 0,
            D90 = 1,
            D180 = 2,
            D270 = 3
        }

        /// <summary>
        /// Marshalled sequentially, so field order and sizes must match the Win32 DEVMODE layout
        /// exactly. dmSize tells the system which layout it is receiving.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct DEVMODE
        {
            /// <summary>
            /// Bits for dmFields that mark which members the system should read. ResetResolution
            /// sets only these three.
            /// </summary>
            public const int DM_DISPLAYFREQUENCY = 0x400000;
            public const int DM_PELSWIDTH = 0x00080000;
            public const int DM_PELSHEIGHT = 0x00100000;
            private const int CCHDEVICENAME = 32;
            private const int CCHFORMNAME = 32;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
            public string dmDeviceName;
            public Int16 dmSpecVersion;
            public Int16 dmDriverVersion;
            public Int16 dmSize;
            public Int16 dmDriverExtra;
            public Int32 dmFields;
            public Int32 dmPositionX;
            public Int32 dmPositionY;
            public DMDO dmDisplayOrientation;
            public Int32 dmDisplayFixedOutput;
            public Int16 dmColor;
            public Int16 dmDuplex;
            public Int16 dmYResolution;
            public Int16 dmTTOption;
            public Int16 dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHFORMNAME)]
            public string dmFormName;
            public Int16 dmLogPixels;
            public Int32 dmBitsPerPel;
            public Int32 dmPelsWidth;
            public Int32 dmPelsHeight;
            public Int32 dmDisplayFlags;
            public Int32 dmDisplayFrequency;
            public Int32 dmICMMethod;
            public Int32 dmICMIntent;
            public Int32 dmMediaType;
            public Int32 dmDitherType;
            public Int32 dmReserved1;
            public Int32 dmReserved2;
            public Int32 dmPanningWidth;
            public Int32 dmPanningHeight;
        }

        /// <summary>
        /// With dwFlags 0 the mode change applies dynamically to the current session. The returned
        /// status is not inspected by the callers shown.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ChangeDisplaySettings", CharSet = CharSet.Auto)]
        private static extern int ChangeDisplaySettings([In] ref DEVMODE lpDevMode, int dwFlags);

        /// <summary>
        /// Saves the current bounds, then requests the given size at 60 Hz. For example, on a
        /// 1920x1080 screen the default call saves 1920/1080 and switches to 1366x768. ExitThis
        /// later calls ResetResolution(1920,1080), which first overwrites the saved values with
        /// 1366/768 and then switches back.
        /// </summary>
        public static void ResetResolution(int width = 1366, int height = 768)
        {
            BoundsWidth = Screen.PrimaryScreen.Bounds.Width;
            BoundsHeight = Screen.PrimaryScreen.Bounds.Height;
            var devMode = new DEVMODE();
            devMode.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));
            devMode.dmPelsWidth = width;
            devMode.dmPelsHeight = height;
            devMode.dmDisplayFrequency = 60;
            devMode.dmFields = DEVMODE.DM_DISPLAYFREQUENCY | DEVMODE.DM_PELSWIDTH | DEVMODE.DM_PELSHEIGHT;
            ChangeDisplaySettings(ref devMode, 0);
        }

        #endregion

        #region 钩子拦截键盘
        /// <summary>
        /// Hook callback that starts with handle false and sets it true when any rule matches. The
        /// rules are independent ifs, so their order does not matter. Combinations compare
        /// Control.ModifierKeys for equality, so Alt+F4 matches but Alt+Shift+F4 does not. Ctrl and
        /// Win keys are matched by their own key code whatever else is held.
        /// </summary>
        public static void KeyPress(KeyboardHookLib.HookStruct hookStruct, out bool handle)
        {
            handle = false;
            if (hookStruct.vkCode == (int) Keys.LControlKey || hookStruct.vkCode == (int) Keys.RControlKey)
            {
                handle = true;
            }

            if (hookStruct.vkCode == (int) Keys.LWin) // 左win windows
            {
                handle = true;
            }

            if (hookStruct.vkCode == (int) Keys.RWin) // 右win windows
            {
                handle = true;
            }

            if (hookStruct.vkCode == (int) Keys.Escape &&
                Keys.Control == Control.ModifierKeys) // ctrl + esc
            {
                handle = true;
            }

            if (hookStruct.vkCode == (int) Keys.F4 &&
                Keys.Alt == Control.ModifierKeys) // alt+f4 windows
            {
                handle = true;
            }

            if (hookStruct.vkCode == (int)Keys.Tab &&
                Keys.Alt == Control.ModifierKeys) // Alt+Tab windows
            {
                handle = true;
            }

            if (hookStruct.vkCode == (int) Keys.F1) // windows help
            {
                handle = true;
            }

            if (Control.ModifierKeys == (Keys.Control | Keys.Alt | Keys.Delete))
            {
                handle = true;
            }
        }
        #endregion

        #region 进入点

        /// <summary>
        /// 启动点
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Any exception escaping the startup chain or the exam form ends up here as a
            // system-error message and an exit.
            try
            {
                // 是否允许运行多个实例
                bool createdNew;
                // createdNew is true only if this call created the mutex named after the product. The
                // mutex is held until the using block ends, which covers the whole exam.
                using (new Mutex(true, Application.ProductName, out createdNew))
                {
                    try
                    {
                        // Process and server checks run before the single-instance test. Because
                        // ExitThis ends the process, a failure here stops all later steps.
                        new DataCom().CheckProcess();
                    }
                    catch (Exception e)
                    {
                        ExitThis(string.Format(SystemConstant.GuanBiRuanJianTiShi, e.Message), true);
                    }
                    try
                    {
                        new DataCom().CheckServers();
                    }
                    catch (Exception e)
                    {
                        ExitThis(string.Format(SystemConstant.KaiQiLeFuWuQiangZhiGuanBi, e.Message), true);
                    }
                    // The update check runs only when the network check passes. If updates are
                    // found, the updater is launched and Main returns, which releases the mutex
                    // before the exam ever starts.
                    if (new DataCom().CheckNetWork() && CheckUpdate())
                    {
                        System.Diagnostics.Process.Start("AutoUpdate.exe");

                        Application.Exit();
                        return;
                    }


                    // A second instance skips the whole exam flow and falls through to the silent
                    // ExitThis at the end of Main.
                    if (createdNew)
                    {
                        LoadThis();
                        Login();
                        ShowNotice();
                        ShowGuide();
                        try
                        {
                            // Must run before ChoosePaper, which reads Command61.PaperInfos filled
                            // here.
                            DataConversion.GetCommand61AndExaminee();
                            ChoosePaper();
                            LoadData();                        
                            SaveLog.WriteLog("入口判定是否启用前置(1是)：" + DataBaseConfig.CurExamPaper.IsTop);
                            // The hook can only be decided after LoadData, because IsTop is read
                            // from the loaded paper.
                            if (DataBaseConfig.CurExamPaper.IsTop == 1)
                            {
                                _keyboardHook = new KeyboardHookLib();
                                _keyboardHook.InstallHook(KeyPress);
                            }

                            // Blocks until the exam form closes. Control then leaves the using
                            // block and reaches the final ExitThis.
                            Application.Run(new ExamForm());

                        }
                        catch (Exception ex)
                        {
                            ExitThis(SystemConstant.SheBeiBuNengZhengChangShiYong+":"+ex.Message, true);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ExitThis(SystemConstant.XiTongCuoWu+":"+e.Message, true);
            }
            // Normal end: no message, but the display is restored, the hook removed, old files
            // pruned and the process terminated.
            ExitThis();
        }

        /// <summary>
        /// The display is left untouched when IsDebug is set. That also keeps BoundsWidth at zero,
        /// so ExitThis has nothing to restore.
        /// </summary>
        private static void LoadThis()
        {
            if (!SystemConfig.ObjectSystemConfigEntity.IsDebug)
            {
                ResetResolution();
            }
        }

        /// <summary>
        /// 退出操作
        /// </summary>
        public static void ExitThis(string msg = null, bool isclose = true)
        {
            // The message is shown before cleanup, so it appears while the exam resolution is
            // still active.
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg);
            }

            // In debug mode neither the display nor the hook is touched.
            if (!SystemConfig.ObjectSystemConfigEntity.IsDebug)
            {
                // The bounds are kept only once LoadThis has changed the display.
                if (BoundsWidth > 0)
                {
                    ResetResolution(BoundsWidth, BoundsHeight);
                }
                try
                {
                    // Failures are ignored, including the null hook left when IsTop was not 1.
                    _keyboardHook.UninstallHook();
                }
                catch
                {
                }
            }
            // With isclose false the method only restores the display and hook and returns. Every
            // caller shown passes true or the default.
            if (isclose)
            {
                try
                {
                    // Prunes files in the Data folder under the base directory whose names contain
                    // "_dtk.data" and whose creation time is more than one month old. A file
                    // created 40 days ago is deleted, while one created 20 days ago is kept. Any
                    // IO error abandons pruning silently.
                    var files = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + "Data\\");
                    foreach (var file in files)
                    {
                        if (file.Contains("_dtk.data"))
                        {
                            var fileInfo = new FileInfo(file);
                            if (fileInfo.CreationTime.AddMonths(1)<DateTime.Now)
                            {
                                fileInfo.Delete();
                            }
                        }
                    }
                }
                catch
                {
                }
                Application.Exit();
                // Environment.Exit ends the process even from inside a nested dialog. This is why
                // callers such as Login and LoadData never run code after a failed check.
                Environment.Exit(Environment.ExitCode);
            }
        }

        #endregion

        #region  登陆相关

        /// <summary>
        /// 调用登陆接口
        /// </summary>
        private static void Login()
        {
            // Any dialog result other than OK, including closing the window, exits with the
            // no-examinee message.
            var login = new UserLogin();
            if (login.ShowDialog() != DialogResult.OK)
            {
                ExitThis(SystemConstant.WuYongHuKaoTiXingXi);
            }
        }

        #endregion

        /// <summary>
        /// The notice dialog must end with OK or the program exits.
        /// </summary>
        private static void ShowNotice()
        {
            var notice = new ShowNotice();
            notice.ShowDialog();
            if (notice.DialogResult != DialogResult.OK)
            {
                ExitThis(SystemConstant.ChengXuYiQiDongBuNengChongFu);
            }
        }

        /// <summary>
        /// Same pattern for the guide: anything but OK exits.
        /// </summary>
        private static void ShowGuide()
        {
            var guide = new Guide();
            guide.ShowDialog();
            if (guide.DialogResult != DialogResult.OK)
            {
                ExitThis(SystemConstant.FeiZhengChangGuanBi);
            }
        }
        /// <summary>
        /// Each check ends the program.
        /// </summary>
        private static void ChoosePaper()
        {
            // The three checks run in order: the dialog result, then a paper list with at least
            // one entry, then a chosen template id.
            var choosePaper = new ChoosePaper();
            choosePaper.ShowDialog();
            if (choosePaper.DialogResult != DialogResult.OK)
            {
                ExitThis(SystemConstant.WeiXuanShiTi);
            }
            if (DataBaseConfig.Command61.PaperInfos.Count < 1)
            {
                ExitThis(SystemConstant.MeiYouShiTi);
            }
            if (DataBaseConfig.ChoosedExamTempId == null)
            {
                ExitThis(SystemConstant.WeiXuanShiTi);
            }
        }

        /// <summary>
        /// Builds CurExamTemp from the chosen id. It exits if CheckDtk reports the exam as already
        /// taken, resumes an existing paper file if one is present, and otherwise downloads the
        /// template and creates a new file. Both paths set ExamerUsedSecondes as now minus the
        /// start stamp; a start stamp 600 lower than now gives 600. Any exception exits with the
        /// no-questions message.
        /// </summary>
        private static void LoadData()
        {
            var loadingForm = new LoadingForm();
            try
            {
                DataBaseConfig.CurExamTemp = new ExamTemp()
                {
                    ExamSubjectCode = DataBaseConfig.ExamSubjectCode,
                    ExamTempID = DataBaseConfig.ChoosedExamTempId
                };
                if (DataFile.CheckDtk(DataBaseConfig.CurExamTemp, DataBaseConfig.CurExaminee))
                {
                    ExitThis(SystemConstant.CanJiaGuoBenCiKaoShi);
                }
                if (DataFile.IsExists(DataBaseConfig.CurExamTemp, DataBaseConfig.CurExaminee))
                {
                    // time defaults to now. The first read inside the try replaces it with the
                    // stored start time when one exists, and a failed read keeps now.
                    var time = DataConversion.GetUnixTimeStamp(DateTime.Now);
                    SaveLog.WriteLog("老试卷新时间:" + time);
                    try
                    {
                        DataFile.GetExamineePaper(DataBaseConfig.CurExamTemp, DataBaseConfig.CurExaminee);
                        SaveLog.WriteLog("老试卷老时间:" + time);
                        if (!string.IsNullOrEmpty(DataBaseConfig.CurExamPaper.ExamStartTime))
                        {
                            time = DataBaseConfig.CurExamPaper.ExamStartTime;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // The paper is read again outside the inner try, so a failure here reaches the
                    // outer catch and exits.
                    DataFile.GetExamineePaper(DataBaseConfig.CurExamTemp, DataBaseConfig.CurExaminee);
                    // Each resume adds one to the login count.
                    DataBaseConfig.CurExamPaper.LoginNum = DataBaseConfig.CurExamPaper.LoginNum+1;
                    DataBaseConfig.CurExamPaper.ExamStartTime = string.IsNullOrEmpty(DataBaseConfig.CurExamPaper.ExamStartTime)
                        ? time
                        : DataBaseConfig.CurExamPaper.ExamStartTime;
                    // Both stamps must be numeric strings. A non-numeric stored start time throws
                    // and ends in the outer catch.
                    DataBaseConfig.CurExamPaper.ExamerUsedSecondes = int.Parse(DataConversion.GetUnixTimeStamp(DateTime.Now)) -
                                                                     int.Parse(DataBaseConfig.CurExamPaper.ExamStartTime);
                    SaveLog.WriteLog("老试卷最后时间:" + time);
                }
                else
                {
                    // The loading form is visible only while the template is fetched.
                    loadingForm.Show();
                    DataConversion.GetExamTemp(DataBaseConfig.ChoosedExamTempId, DataBaseConfig.PointID,
                        DataBaseConfig.ExamSubjectID, DataBaseConfig.ExamTypeID);
                    loadingForm.Close();
                    // A null template after the fetch means no paper could be obtained, so the
                    // program exits.
                    if (DataBaseConfig.CurExamTemp == null)
                    {
                        ExitThis(SystemConstant.WeiXuanShiTi);
                    }
                    DataFile.CreateAndSaveExamineePaper(DataBaseConfig.CurExamTemp, DataBaseConfig.CurExaminee);
                    // A newly created paper starts at one login. Its start time is kept if the
                    // creation step already set one.
                    DataBaseConfig.CurExamPaper.LoginNum = 1;
                    DataBaseConfig.CurExamPaper.ExamStartTime = string.IsNullOrEmpty(DataBaseConfig.CurExamPaper.ExamStartTime)
                        ? DataConversion.GetUnixTimeStamp(DateTime.Now)
                        : DataBaseConfig.CurExamPaper.ExamStartTime;
                    DataBaseConfig.CurExamPaper.ExamerUsedSecondes = int.Parse(DataConversion.GetUnixTimeStamp(DateTime.Now)) -
                                                                     int.Parse(DataBaseConfig.CurExamPaper.ExamStartTime);
                    SaveLog.WriteLog("首次:" +DataBaseConfig.CurExamPaper.ExamStartTime);
                }
            }
            catch (Exception e)
            {
                SaveLog.WriteLog("获取试题异常:"+e);
                ExitThis(SystemConstant.MeiYouShiTi);
            }
            loadingForm.Close();
        }
        /// <summary>
        /// Returns true only when a freshly downloaded UpdateList.xml shows at least one file
        /// differing from the local list. A missing local list, a failed download or a missing
        /// downloaded list all return false.
        /// </summary>
        private static bool CheckUpdate()
        {
            XmlFiles updateListXml = null;
            string StrUpdateUrl = string.Empty;
            string strDownLoadPath = string.Empty;
            int updateFileCount = 0;
            // The local list sits next to the executable. If it is absent, the constructor fails
            // and updating is treated as unsupported.
            string StrLocalUpdateList = Application.StartupPath + "\\UpdateList.xml";
            string StrDownUpdateListPath = string.Empty;
            try
            {
                updateListXml = new XmlFiles(StrLocalUpdateList);
            }
            catch
            {
                //没有本地的UpdateList.xml,该软件不支持自动更新
                return false;
            }


            // The Url node gives the remote base address, and the remote list is expected at that
            // address plus /UpdateList.xml.
            StrUpdateUrl = updateListXml.GetNodeValue("//Url");					// 得到自动更新程序的所在的位置
            //获取在线自动更新的程序放在远程的网站，从该网站下载远程的UpdateList.xml
            AppUpdater appUpdater = new AppUpdater();
            appUpdater.UpdaterUrl = StrUpdateUrl + "/UpdateList.xml";
            // The download folder is built from the Temp environment variable and the
            // applicationId attribute. A missing node or attribute throws inside this try and
            // yields false.
            try
            {
                //下载自动更新的文件保存到临时文件夹中
                strDownLoadPath = Environment.GetEnvironmentVariable("Temp") + "\\_" +
                                  updateListXml.FindNode("//Application").Attributes["applicationId"].Value +
                                  "_y_x_n_\\";
                appUpdater.DownAutoUpdateFile(strDownLoadPath);
            }
            catch
            {
                return false;
            }
            //读取下载下来的UpdateList.xml
            Hashtable updateFileList = new Hashtable();
            StrDownUpdateListPath = strDownLoadPath + "\\UpdateList.xml";
            if (File.Exists(StrDownUpdateListPath))
            {
                // CheckForUpdate fills updateFileList and returns the count. Only the count is
                // used to decide the result here.
                updateFileCount = appUpdater.CheckForUpdate(StrDownUpdateListPath, StrLocalUpdateList, ref updateFileList);
                if (updateFileCount > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            return false;

        }
    }
}
