/*
 * Runs a timed exam in one window. It copies the current paper's topics into a dictionary keyed by
 * position and shows one topic at a time. When the candidate moves away from a topic, its answer
 * controls are read back and that one answer is uploaded. A one-second thread-pool timer counts
 * down and forces a submission at zero, while a Windows Forms timer repeats service and process
 * checks that end the program when they throw. Container buttons create, use, check and remove a
 * remote environment tracked by ShortID, and navigation and finishing wait until it is closed.
 * Submission scores and uploads the whole paper, then hides the form and exits through
 * Program.ExitThis; the state for all this lives in DataBaseConfig and in fields used by both the
 * UI thread and worker threads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ExamSystem.Data;
using ExamSystem.Entity.ExamClass;
using System.Threading;
using ExamSystem.Controler;
using System.Web;
using ExamSystem.Helper;
using ExamSystem.Helper.Constant;
using Newtonsoft.Json;
using ExamSystem.Data.Entity;
using System.IO;

namespace ExamSystem.UI
{
    /// <summary>
    /// 考试窗体
    /// </summary>
    public class ExamForm : Form
    {
        /// <summary>
        /// Assigned only by the constructor, outside debug mode, with a logged-in examinee and a
        /// paper whose IsTop is 1; otherwise it stays null. CommitPaperState uninstalls it under
        /// its own IsTop check.
        /// </summary>
        readonly KeyboardHookLib _keyboardHook;
        /// <summary>
        /// Holds the SetLeftTime delegate that CreateFirstTopicShow passes to _timer.
        /// </summary>
        private TimerCallback timerCallback;

        private Button btnFinishExam;
        private Button btnLastTopic;
        private Button btnNextTopic;
        /// <summary>
        /// Shows the remaining time, rewritten once per timer tick through Invoke. CreateTopicShow
        /// also gives it focus after building a topic.
        /// </summary>
        private Label labSykssj;
        private Panel panBot;
        private Panel panMidTop;
        private Label label7;
        private Panel panel1;
        private CheckBox chkIsMarked;
        private Label labType;
        private Button btnShowPic;
        private Label labDtxx;
        private Label labKskm;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Shows the 1-based topic position and the topic count, set in CreateTopicShow.
        /// </summary>
        private Label labShowTopicInfo;
        private Panel panel2;
        private Panel panel3;
        private Panel panel5;
        private Panel panel4;
        private Panel panel6;
        private Label lblAnswer;
        private Button btnShowAnswer;
        private Panel panShow;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel7;
        private GroupBox groupBox2;
        private Panel panImage;
        private GroupBox groupBox1;
        /// <summary>
        /// Sized to each topic's image in CreateTopicShow, which disposes the previous image before
        /// it assigns a new one.
        /// </summary>
        private PictureBox picShow;
        /// <summary>
        /// Holds the answer controls built for the shown topic. GetCurTopicInfo and the check paths
        /// find them by a Name equal to an OptionID, and the check paths also look up a child named
        /// labtitleMsg.
        /// </summary>
        private Panel panControls;
        /// <summary>
        /// Read-only text of the topic. cbshow switches its height, and CreateTopicShow sets its
        /// width from the table layout.
        /// </summary>
        private TextBox txtTopicContext;
        private CheckBox cbshow;
        private Button btnOpen;
        private Button btnClose;
        private Button btnCheck;
        private Button btnAnser;
        private Panel panel8;
        private Panel panel9;
        private Label label4;
        private Panel panel10;
        private Button btnCalc;

        /// <summary>
        /// This is the hook callback. Setting handle to true swallows the key. Modifier state is
        /// compared as the integer value of the Keys flags, so a match needs exactly that
        /// combination to be held.
        /// </summary>
        public void KeyPress(KeyboardHookLib.HookStruct hookStruct, out bool handle)
        {
            // Starts as false, so any key that matches none of the tests below is passed on.
            handle = false;
            // Either Control key is swallowed on its own, whatever other keys are held.
            if (hookStruct.vkCode == (int)Keys.LControlKey || hookStruct.vkCode == (int)Keys.RControlKey)
            { handle = true; }
            if (hookStruct.vkCode == (int)Keys.LWin)
            { handle = true; }
            if (hookStruct.vkCode == (int)Keys.RWin)
            { handle = true; }
            // Control.ModifierKeys is read when the callback runs, so Alt+Escape is swallowed only
            // when Alt is the sole modifier held.
            if (hookStruct.vkCode == (int)Keys.Escape && Control.ModifierKeys == Keys.Alt)
            { handle = true; }
            if (hookStruct.vkCode == (int)Keys.Escape && Control.ModifierKeys == Keys.Control)
            { handle = true; }
            if (hookStruct.vkCode == (int)Keys.F4 && Control.ModifierKeys == Keys.Alt)
            { handle = true; }
            if (hookStruct.vkCode == (int)Keys.Tab && Control.ModifierKeys == Keys.Alt)
            { handle = true; }
            if (hookStruct.vkCode == (int)Keys.Tab && Control.ModifierKeys == Keys.LWin)
            { handle = true; }
            if (hookStruct.vkCode == (int)Keys.Tab && Control.ModifierKeys == Keys.RWin)
            { handle = true; }
            // F1 is swallowed with or without modifiers.
            if (hookStruct.vkCode == (int)Keys.F1)
            { handle = true; }
            if (Control.ModifierKeys == (Keys.Control | Keys.Alt | Keys.Delete))
            { handle = true; }
        }

        /// <summary>
        /// Becomes true on the first Activated event and is never reset in this form. SetLeftTime
        /// does not count down until then.
        /// </summary>
        private bool _isActivateThisForm = false;
        /// <summary>
        /// Seconds left in the exam. CreateFirstTopicShow sets it to total minus used, the timer
        /// thread lowers it by one per tick, and CommitPaperState uses it to work out TotalUseTime.
        /// </summary>
        private int _totalExamLeftSeconds = 0;
        /// <summary>
        /// Keys are 0-based positions in the paper. GetCurTopicInfo relies on keys 0 to Count-1 all
        /// being present.
        /// </summary>
        private readonly Dictionary<int, ExamTopic> _curPaperTopics = new Dictionary<int, ExamTopic>();
        /// <summary>
        /// Index of the topic on screen, kept between 0 and Count-1 by the navigation handlers.
        /// </summary>
        private int _curChoosedTopic = 0;
        /// <summary>
        /// Stays null until CreateFirstTopicShow creates it. The null check there stops a second
        /// timer being created. A forced submit or ExitThisForm disposes it and sets it back to
        /// null.
        /// </summary>
        private System.Threading.Timer _timer = null;
        /// <summary>
        /// ExitThisForm disposes this timer when it is set.
        /// </summary>
        private System.Threading.Timer _timerServerTime = null;
        /// <summary>
        /// Passed as the state object when _timer is created.
        /// </summary>
        private readonly AutoResetEvent _autoEvent = new AutoResetEvent(false);
        /// <summary>
        /// Lowered from 10 to 5 in the constructor outside debug mode.
        /// </summary>
        private int testTime = 10;
        /// <summary>
        /// Lowered from 6 to 4 in the constructor outside debug mode.
        /// </summary>
        private int recordCount = 6;
        /// <summary>
        /// Its interval is set to 200 ms outside debug mode.
        /// </summary>
        private System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();
        /// <summary>
        /// Drives the service and process checks every 10 seconds, on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer timer2 = new System.Windows.Forms.Timer();
        /// <summary>
        /// TitleID of the shown topic, set in CreateTopicShow and sent when a container is created.
        /// </summary>
        private string TitleID = string.Empty;
        /// <summary>
        /// Not empty while a container is open. It blocks Previous, Next and Finish, and it is
        /// cleared only after DataConversion.Remove reports success.
        /// </summary>
        private string ShortID = string.Empty;
        /// <summary>
        /// Container address from DataConversion.Create. The answer and check paths replace an
        /// empty value with the configured IP.
        /// </summary>
        private string ServerIP = string.Empty;
        /// <summary>
        /// Container port from DataConversion.Create. A non-empty value is how btnOpen_Click tells
        /// that creation worked.
        /// </summary>
        private string ServerPort = string.Empty;
        /// <summary>
        /// Script file name in the File folder that the check button runs for practical topics.
        /// </summary>
        private string PythonName = string.Empty;
        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private IContainer components = null;

        #region  界面加载和关闭

        /// <summary>
        /// 构造函数
        /// </summary>
        public ExamForm()
        {
            // Must run first, because the caption lines below set Text on the controls it creates.
            InitializeComponent();
            // A missing or unreadable Logo.ico is ignored, and the default icon stays.
            try
            {
                Icon = new Icon(AppDomain.CurrentDomain.BaseDirectory + "Logo.ico");
            }
            catch { }
            // These captions replace the texts that InitializeComponent loaded from resources.
            this.Text = SystemConstant.KaoShiXiTong;
            labKskm.Text = SystemConstant.KaoShiKeMu + ":";
            labSykssj.Text = SystemConstant.ShengYuKaoShiShiJian + ":";
            labDtxx.Text = SystemConstant.DaTiXingXi + ":";
            chkIsMarked.Text = SystemConstant.BiaoJiGaiTi;
            cbshow.Text = SystemConstant.ZhanKaiBiaoTi;
            btnLastTopic.Text = SystemConstant.ShangYiTi;
            btnOpen.Text = SystemConstant.DaKaiRongQi;
            btnClose.Text = SystemConstant.GuanBiRongQi;
            btnAnser.Text = SystemConstant.KaiShiDaTi;
            btnFinishExam.Text = SystemConstant.LiuLanDaTiQingKuang;
            btnCheck.Text = SystemConstant.TiJiaoDaiMa;
            btnCalc.Text = SystemConstant.JiSuanQi;
            btnNextTopic.Text = SystemConstant.XiaYiTi;

            // Outside debug mode with a logged-in examinee, the keyboard hook is installed only
            // for papers with IsTop 1, and the timing values are tightened.
            if (DataBaseConfig.CurExaminee.ID != null &&
                !SystemConfig.ObjectSystemConfigEntity.IsDebug)
            {
                // The null-conditional read logs an empty value instead of throwing when no paper
                // is loaded.
                SaveLog.WriteLog("窗口判定是否启用前置(1是)：" + DataBaseConfig.CurExamPaper?.IsTop);
                if (DataBaseConfig.CurExamPaper?.IsTop == 1)
                {
                    _keyboardHook = new KeyboardHookLib();
                    _keyboardHook.InstallHook(this.KeyPress);
                }
                testTime = 5;
                recordCount = 4;
                timer1.Interval = 200;
            }
            // The check timer starts even when no paper is loaded, so the checks begin as soon as
            // the form is built.
            timer2.Interval = 10000;
            timer2.Tick += Timer2_Tick;
            timer2.Start();
            // A missing paper skips topic creation entirely. The clock and the topic list are only
            // set up in CreateFirstTopicShow.
            if (DataBaseConfig.CurExamPaper != null)
            {
                // Debug mode keeps a normal, non-topmost window. Otherwise the form is maximized
                // and kept on top only for IsTop 1.
                if (!SystemConfig.ObjectSystemConfigEntity.IsDebug)
                {
                    WindowState = FormWindowState.Maximized;
                    TopMost = DataBaseConfig.CurExamPaper.IsTop == 1;
                }
                else
                {
                    WindowState = FormWindowState.Normal;
                    TopMost = false;
                }

                // Starts the countdown, fills the topic dictionary and shows topic 0.
                CreateFirstTopicShow();
            }
        }

        private void Timer2_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while the checks run so slow checks cannot overlap the next
            // tick. It restarts after every pass, giving 10 seconds between the end of one pass
            // and the start of the next.
            timer2.Stop();
            try
            {
                //数据库检测是否开启服务
                SaveLog.WriteLog("检测服务");
                // In debug mode the service check is skipped, but the log line above is still
                // written on every tick.
                if (!SystemConfig.ObjectSystemConfigEntity.IsDebug)
                {
                    var dataCom = new DataCom();
                    dataCom.CheckServers();
                }
            }
            catch (Exception ex)
            {
                SaveLog.WriteLog("开启了服务:" + ex.Message);
                // When a forbidden service is found, the check throws. Its message is shown and
                // the program exits.
                Program.ExitThis(string.Format(SystemConstant.GuanBiFuWuTiShi, ex.Message), true); ExitThisForm();
            }
            try
            {
                //检测QQ、向日葵、TV等第三方软件
                SaveLog.WriteLog("检测QQ、向日葵、TV等");
                if (!SystemConfig.ObjectSystemConfigEntity.IsDebug)
                {
                    var dataCom = new DataCom();
                    dataCom.CheckProcess();
                }

            }
            catch (Exception ex)
            {
                SaveLog.WriteLog("检测到第三方软件:" + ex.Message);
                // When forbidden software is found, the check throws and the program exits with
                // that message.
                Program.ExitThis(string.Format(SystemConstant.GuanBiRuanJianTiShi, ex.Message), true); ExitThisForm();
            }
            // Restarts the 10-second wait only after both checks have finished.
            timer2.Start();
        }

        /// <summary>
        /// 窗体关闭后操作
        /// </summary>
        private void ExamFormFormClosed(object sender, FormClosedEventArgs e)
        {
        }


        /// <summary>
        /// 窗体关闭时操作（阻止关闭）
        /// </summary>
        private void ExamFormFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is always cancelled; the form is left only through Program.ExitThis.
            e.Cancel = true;
        }
        #endregion

        #region 底部按钮相关事件
        /// <summary>
        /// 提交试卷事件（完成按钮）
        /// </summary>
        private void BtnFinishExamClick(object sender, EventArgs e)
        {
            // Finishing is refused while a container is open, because its ShortID is still set.
            if (!string.IsNullOrEmpty(ShortID))
            {
                MessageBox.Show(SystemConstant.GuanBiRongQiTiShi);
                return;
            }
            // False, false means a manual submit on the UI thread, so the confirmation dialog is
            // shown and no Invoke is needed.
            CommitPaperState(false, false);
        }

        /// <summary>
        /// 上一题按钮事件
        /// </summary>
        private void BtnLastTopicClick(object sender, EventArgs e)
        {
            // Navigation is blocked while a container is open, so a container always belongs to
            // the topic that opened it.
            if (!string.IsNullOrEmpty(ShortID))
            {
                MessageBox.Show(SystemConstant.RongQiWeiGuanBiTiShi);
                return;
            }

            // On the first topic, going back does nothing. The current answers are saved and
            // uploaded before the index moves.
            if (_curChoosedTopic <= 0) return;
            // Must run before the index changes, because it reads panControls as the answers of
            // the topic at _curChoosedTopic.
            GetCurTopicInfo();
            _curChoosedTopic--;
            CreateTopicShow(_curChoosedTopic);
        }

        /// <summary>
        /// 下一题按钮事件
        /// </summary>
        private void BtnNextTopicClick(object sender, EventArgs e)
        {
            // This handler already runs on the UI thread, so Invoke runs the delegate at once on
            // that same thread.
            panBot.Invoke(new PanBotShow(() =>
            {
                if (!string.IsNullOrEmpty(ShortID))
                {
                    MessageBox.Show(SystemConstant.RongQiWeiGuanBiTiShi);
                    return;
                }
                // On the last topic, Next acts as the finish button.
                if (_curChoosedTopic < (_curPaperTopics.Count - 1))
                {
                    GetCurTopicInfo();
                    _curChoosedTopic++;
                    CreateTopicShow(_curChoosedTopic);
                }
                else
                {
                    // The finish handler reads neither argument, so nulls are accepted.
                    BtnFinishExamClick(null, null);
                }
            }));
        }

        private void BtnShowPicClick(object sender, EventArgs e)
        {
            // Toggles the image panel. CreateTopicShow resets it for each topic.
            panImage.Visible = !panImage.Visible;

        }

        /// <summary>
        /// 交卷操作
        /// </summary>
        /// <param name="isForce">是否强制交卷</param>
        /// <param name="isDelegate">是否通过委托在界面线程执行界面操作</param>
        private void CommitPaperState(bool isForce, bool isDelegate)
        {
            //强制交卷时关闭容器
            if (!string.IsNullOrEmpty(ShortID) & isForce)
            {
                // A forced submit tries to remove an open container first. A failed removal is
                // only logged, and the submission still goes on.
                ExamSystem.Data.Entity.Base removeResult = DataConversion.Remove(ShortID);
                if (removeResult.Status)
                {
                    ShortID = string.Empty;
                    SaveLog.WriteLog("强制交卷,容器已关闭");
                }
                else
                {
                    SaveLog.WriteLog("强制交卷" + removeResult.Memo);
                }
            }
            // The answer controls are read on the UI thread, also when the timer thread submits.
            this.Invoke(new PanBotShow(() =>
            {
                // Reads and uploads the shown topic's answer, then copies every topic back into
                // the paper.
                GetCurTopicInfo();
                //获取到当前试卷信息
                GetLastCurPaperInfo();
            }));
            // When SetLeftTime starts the forced submit, it has already disposed _timer and set it
            // to null, so neither branch here has anything left to dispose.
            if (isForce)
            {
                if (_timer != null & isDelegate)
                {
                    panBot.Invoke(new PanBotShow(() =>
                    {
                        _timer.Dispose(); _timer = null;
                    }));
                }
                else if (_timer != null)
                { _timer.Dispose(); _timer = null; }
            }
            // A manual submit asks for confirmation first. Yes continues to the upload. OK jumps
            // to the topic chosen in the dialog and returns without submitting. Any other result
            // cancels.
            if (!isForce)
            {
                //提示答题情况
                var examAnswState = new ExamAnswState();
                // The dialog is modal. TopicIDGoTo is read after it closes.
                var answState = examAnswState.ShowDialog();
                
                if (answState == DialogResult.Yes)
                {
                    
                }
                else if (answState == DialogResult.OK)
                {
                    //去强调的题目
                    var topicIDGoto = examAnswState.TopicIDGoTo;
                    if (!string.IsNullOrEmpty(topicIDGoto))
                    {
                        foreach (var item in _curPaperTopics)
                        {
                            // There is no break here, so if several topics shared a TitleID, the
                            // last match would be the one shown.
                            if (item.Value.TitleID == topicIDGoto)
                            {
                                _curChoosedTopic = item.Key;
                                CreateTopicShow(item.Key);
                            }
                        }
                    }
                    // Returning here leaves the countdown running and the keyboard hook installed,
                    // so the exam goes on at the chosen topic.
                    return;
                }
                else
                {
                    return;
                }
            }

            //注销键盘钩子
            if (!SystemConfig.ObjectSystemConfigEntity.IsDebug)
            {
                // Uninstalls the hook for IsTop 1 papers outside debug mode, the case in which the
                // constructor installs it.
                if (DataBaseConfig.CurExamPaper.IsTop == 1){
                    _keyboardHook.UninstallHook();
                }
            }

            //显示正在上传
            if (isDelegate)
            {
                panBot.Invoke(new PanBotShow(() =>
                {
                    // The bottom panel is disabled so no more clicks arrive during the upload.
                    // Only the exception path below enables it again.
                    panBot.Enabled = false;
                }));
            }
            else
            {
                panBot.Enabled = false;
            }

            //获得成绩
            DataBaseConfig.CurExamScore = DataFile.GetExamScoreFromPaper(DataBaseConfig.CurExamPaper, DataBaseConfig.CurExaminee,DataBaseConfig.ChoosedExamTempId);
            //总用时
            DataBaseConfig.CurExamScore.TotalUseTime = DataBaseConfig.CurExamPaper.ExamTotalSecondes - _totalExamLeftSeconds;

            // TotalUseTime is total minus remaining. For example, with 3600 seconds in total and
            // 1200 left, it is 2400.
            SaveLog.WriteLog("[考试记录]" + DataBaseConfig.CurExamScore.ExamerScore.ToString() + "|" + DataBaseConfig.CurExamScore.TotalUseTime);
            var isUploaded = false;
            // The form stops being topmost so the result and message windows opened below can
            // appear over it.
            this.Invoke(new PanBotShow(() => TopMost = false));
            try
            {
                // The first reported IP and the first MAC address are used. FirstOrDefault gives
                // null when the list is empty.
                var ip = CmdInfo.GetIp().FirstOrDefault(); //获取IP
                var mac = CmdInfo.GetMacByNetworkInterface().FirstOrDefault(); //获取Mac地址
                // ExamStartTime and the current Unix time string are both parsed as int. A value
                // that does not parse throws and goes to the catch below, which enables the panel
                // again and keeps the form open.
                var pd = new PostData()
                {
                    LoginNum = DataBaseConfig.CurExamPaper.LoginNum,
                    StartTime = int.Parse(DataBaseConfig.CurExamPaper.ExamStartTime),
                    EndTime = int.Parse(DataConversion.GetUnixTimeStamp(DateTime.Now)),
                    SubIP = ip,
                    MacAddr = mac,
                    List = JsonConvert.DeserializeObject<List<ExamSystem.Data.Entity.Data>>(DataBaseConfig.CurExamScore.AllAnswer)
                };
                // The whole paper, with every answer deserialized from AllAnswer, is sent as one
                // JSON body.
                var pddata = JsonConvert.SerializeObject(pd);
                // Only a successful upload deletes the local paper copy. After a failed upload the
                // copy is kept, isUploaded stays false, and the score form is skipped.
                if (DataConversion.UploadPager(DataBaseConfig.ChoosedExamTempId, pddata))
                {
                    isUploaded = true;
                    // The local copy is removed only here, after the server has accepted the
                    // upload.
                    DataFile.DeleteExamineePaper(DataBaseConfig.CurExamTemp, DataBaseConfig.CurExaminee);
                    if (isDelegate)
                    {
                        panBot.Invoke(new PanBotShow(() =>
                        {
                            var scoreOkForm = new ScoreOKForm();
                            // The end message comes from the exam template and is shown only when
                            // it is not empty.
                            if (!string.IsNullOrEmpty(DataBaseConfig.CurExamTemp.EndTag))
                            {
                                scoreOkForm.SetLabe(DataBaseConfig.CurExamTemp.EndTag);
                            }

                            scoreOkForm.ShowDialog();
                        }));
                    }
                    else
                    {
                        var scoreOkForm = new ScoreOKForm();
                        if (!string.IsNullOrEmpty(DataBaseConfig.CurExamTemp.EndTag))
                        {
                            scoreOkForm.SetLabe(DataBaseConfig.CurExamTemp.EndTag);
                        }

                        scoreOkForm.ShowDialog();
                    }
                }
                else
                {
                    if (isDelegate)
                    {
                        panBot.Invoke(new PanBotShow(() =>
                        {
                            // A false upload result shows a modeless message, and the panel stays
                            // disabled. Execution then continues below, so the form is still
                            // hidden and the program exits.
                            SystemConfig.MsgShow = SystemConstant.ShangChuanShiBai;
                            ShowMessageForm sm = new ShowMessageForm();
                            sm.Show();
                        }));
                    }
                    else
                    {
                        SystemConfig.MsgShow = SystemConstant.ShangChuanShiBai;
                        ShowMessageForm sm = new ShowMessageForm();
                        sm.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception during upload enables the panel again, restores TopMost and returns
                // without hiding the form. By then the hook is already uninstalled, and on a
                // forced submit the countdown timer is already gone.
                if (isDelegate)
                {
                    panBot.Invoke(new PanBotShow(() =>
                    {
                        panBot.Enabled = true;
                        SystemConfig.MsgShow = SystemConstant.ShangChuanShiBaiTiShi + ":" + ex.Message;
                        ShowMessageForm sm = new ShowMessageForm();
                        sm.Show();
                    }));
                }
                else
                {
                    panBot.Enabled = true;
                    SystemConfig.MsgShow = SystemConstant.ShangChuanShiBaiTiShi + ":" + ex.Message;
                    ShowMessageForm sm = new ShowMessageForm();
                    sm.Show();
                }
                // TopMost is restored so the candidate stays in the exam window after a failed
                // upload.
                this.Invoke(new PanBotShow(() => TopMost = true));
                return;
            }
            //隐藏考试窗口
            var hideForm = new PanBotShow(() =>
            {
                HideThisForm(false);
            });
            // The form is hidden through Invoke because this method may be running on the timer
            // thread.
            this.Invoke(hideForm);
            // Checks the full topic list of the paper, not only the topic on screen.
            var isHaveShortAnswer = false;
            if (DataBaseConfig.CurExamPaper != null)
            {
                foreach (ExamTopic examTopic in DataBaseConfig.CurExamPaper.TopicList)
                {
                    // Types 5 to 8 are not scored on the client, so the immediate score form is
                    // skipped when any of them is present.
                    if (examTopic.OptionType == 5 ||
                        examTopic.OptionType == 6 ||
                        examTopic.OptionType == 7 ||
                        examTopic.OptionType == 8)
                    {
                        isHaveShortAnswer = true;
                        break;
                    }
                }
            }
            if (!isHaveShortAnswer && isUploaded)
            {
                // The score form also requires the IsShowResult setting.
                if (SystemConfig.ObjectSystemConfigEntity.IsShowResult == true)
                {
                    if (isDelegate)
                    {
                        panBot.Invoke(new PanBotShow(() =>
                        {
                            var examScore = new ExamScoreForm();
                            examScore.ShowDialog();
                        }));
                    }
                    else
                    {
                        var examScore = new ExamScoreForm();
                        examScore.ShowDialog();
                    }
                }
            }
            //关闭窗口
            ExitThisForm();
        }
        #endregion

        /// <summary>
        /// 主窗口激活事件
        /// </summary>
        private void ExamFormActivated(object sender, EventArgs e)
        {
            // The flag is only ever set to true here, so what matters is the first activation.
            _isActivateThisForm = true;
        }

        #region 过程方法
        /// <summary>
        /// 创建首题
        /// </summary>
        private void CreateFirstTopicShow()
        {
            // Without a paper, an error is shown and the program exits, with no timer or topics
            // set up.
            if (DataBaseConfig.CurExamPaper != null)
            {
                try
                {
                    //实例化考试计时器
                    if (_timer == null)
                    {
                        //剩余考试时间
                        _totalExamLeftSeconds =DataBaseConfig.CurExamPaper.ExamTotalSecondes - DataBaseConfig.CurExamPaper.ExamerUsedSecondes;

                        //每1000毫秒执行一次
                        timerCallback = new TimerCallback(SetLeftTime);
                        // A due time of 0 makes the first tick fire at once, and a period of 1000
                        // ms ticks once per second. Each tick runs on a thread-pool thread, so all
                        // UI work inside SetLeftTime goes through Invoke.
                        _timer = new System.Threading.Timer(timerCallback, _autoEvent, 0, 1000);
                    }
                    // Topics are keyed by their position in the paper, starting at 0. The list is
                    // filled only once, so a second call keeps the existing entries.
                    if (_curPaperTopics.Count == 0)
                    {
                        // Copies the topics in paper order, so key i is TopicList[i].
                        for (int i = 0; i < DataBaseConfig.CurExamPaper.TopicList.Count; i++)
                        {
                            ExamTopic examTopic = DataBaseConfig.CurExamPaper.TopicList[i];
                            _curPaperTopics.Add(i, examTopic);
                        }
                    }
                }
                catch (Exception) { }
                finally
                {
                    // The finally block shows the first topic even if timer setup threw, as long
                    // as topics were loaded. GetCurTopicInfo then uploads its current state
                    // immediately.
                    if (_curPaperTopics.Count > 0)
                    {
                        // Resets the index before showing, so GetCurTopicInfo reads the same topic
                        // that was just built.
                        _curChoosedTopic = 0;
                        CreateTopicShow(0);
                        // Uploads the first topic's state at once and saves the paper locally. An
                        // upload failure here already ends the program.
                        GetCurTopicInfo();
                    }
                }
            }
            else
            {
                MessageBox.Show(SystemConstant.HuoQuShiJuanChuCuoQingLianXiGuanLiYuan);
                ExitThisForm();
            }
        }

        /// <summary>
        /// 获取当期试题的维护信息
        /// </summary>
        private void GetCurTopicInfo()
        {
            // The loops below use panControls.Controls directly, so this local is never read.
            var controls = panControls.Controls;
            // A _curChoosedTopic outside the dictionary's keys throws KeyNotFoundException here,
            // before anything is uploaded.
            var topic = _curPaperTopics[_curChoosedTopic];
            bool isAnswered = false;
            // Answers are collected in OptionList order, not in the order of the controls on the
            // panel.
            List<string> tmpAnswered = new List<string>();
            // Each option is matched to a control whose Name equals its OptionID. Controls of
            // other types, or with other names, are skipped.
            for (var index = 0; index < topic.OptionList.Count; index++)
            {
                // Every option is checked against every control, so the work grows with options
                // times controls.
                for (var i = 0; i < panControls.Controls.Count; i++)
                {
                    var tmpControl = panControls.Controls[i];
                    //单选题
                    if (topic.OptionType == 1 || topic.OptionType == 3)
                    {
                        // Types 1 and 3 are read from radio buttons, so at most one option per
                        // group would normally be checked.
                        if (tmpControl is RadioButton tmpRadio)
                            if ((tmpRadio != null && tmpRadio.Name == topic.OptionList[index].OptionID))
                            {
                                topic.OptionList[index].SelectValue = tmpRadio.Checked;
                                if (topic.OptionList[index].SelectValue)
                                {
                                    // OptionOrder is 1-based and the uploaded answer is the
                                    // 0-based index as text. For example, the third option, order
                                    // 3, is sent as "2".
                                    var selectedValue = (topic.OptionList[index].OptionOrder - 1).ToString();
                                    tmpAnswered.Add(selectedValue);
                                    isAnswered = true;
                                    // This continue only moves to the next control. The same
                                    // option can still match another control with the same Name.
                                    continue;
                                }
                            }
                            else
                            {
                                continue;
                            }
                    }
                    //多选题
                    if (topic.OptionType == 2)
                    {
                        // Each checked box adds its index. For example, checked options with
                        // orders 1 and 3 give "0" and "2", uploaded together as "0,2".
                        if (tmpControl is CheckBox tmpCheckBox)
                            if ((tmpCheckBox != null && tmpCheckBox.Name == topic.OptionList[index].OptionID))
                            {
                                topic.OptionList[index].SelectValue = tmpCheckBox.Checked;
                                if (topic.OptionList[index].SelectValue)
                                {
                                    var selectedValue = (topic.OptionList[index].OptionOrder - 1).ToString();
                                    tmpAnswered.Add(selectedValue);
                                    isAnswered = true;
                                    continue;
                                }
                            }
                            else
                            {
                                continue;
                            }
                    }
                    //填空题
                    if (topic.OptionType == 4)
                    {
                        // Fill-in text is trimmed, so an input of only spaces is stored as empty
                        // and does not count as an answer.
                        if (tmpControl is TextBox tmpTextBox)
                            if ((tmpTextBox != null && tmpTextBox.Name == topic.OptionList[index].OptionID))
                            {
                                topic.OptionList[index].FillInValue = tmpTextBox.Text.Trim();
                                if (!string.IsNullOrEmpty(topic.OptionList[index].FillInValue))
                                {
                                    var selectedValue = topic.OptionList[index].FillInValue;
                                    tmpAnswered.Add(selectedValue);
                                    isAnswered = true;
                                    continue;
                                }
                            }
                            else
                            {
                                continue;
                            }
                    }
                    //简答题
                    if (topic.OptionType == 5)
                    {
                        // Short-answer topics are read the same way as fill-in topics, with
                        // trimmed text as the answer.
                        if (tmpControl is TextBox tmpTextBox)
                            if ((tmpTextBox != null && tmpTextBox.Name == topic.OptionList[index].OptionID))
                            {
                                topic.OptionList[index].FillInValue = tmpTextBox.Text.Trim();
                                if (!string.IsNullOrEmpty(topic.OptionList[index].FillInValue))
                                {
                                    var selectedValue = topic.OptionList[index].FillInValue;
                                    tmpAnswered.Add(selectedValue);
                                    isAnswered = true;
                                    continue;
                                }
                            }
                            else
                            {
                                continue;
                            }
                    }
                    //代码题（无需发送代码）
                    if (topic.OptionType == 6)
                    {
                        // The typed code is stored in FillInValue so the check button and later
                        // reads can use it.
                        if (tmpControl is TextBox tmpTextBox)
                            if ((tmpTextBox != null && tmpTextBox.Name == topic.OptionList[index].OptionID))
                            {
                                topic.OptionList[index].FillInValue = tmpTextBox.Text.Trim();
                                if (!string.IsNullOrEmpty(topic.OptionList[index].FillInValue))
                                {
                                    // Code topics upload the checked result in FillInValueNew, not
                                    // the typed code. Typed code that has never been checked
                                    // leaves the topic unanswered.
                                    if (topic.OptionList[index].FillInValueNew is null)
                                    {
                                        continue;
                                    }
                                    var selectedValue = topic.OptionList[index].FillInValueNew;
                                    tmpAnswered.Add(selectedValue);
                                    isAnswered = true;
                                    continue;
                                }
                            }
                            else
                            {
                                continue;
                            }
                    }
                    //实操题
                    if (topic.OptionType == 7 || topic.OptionType == 8)
                    {
                        // For types 7 and 8, the textbox text is stored, but whether the topic is
                        // answered depends only on FillInValueNew.
                        if (tmpControl is TextBox tmpTextBox)
                        if ((tmpTextBox != null && tmpTextBox.Name == topic.OptionList[index].OptionID))
                        {
                            // Practical topics take their answer only from FillInValueNew, which
                            // the check button fills. The textbox keeps the written steps in
                            // FillInValue, which is not uploaded.
                            topic.OptionList[index].FillInValue = tmpTextBox.Text.Trim();
                            if (!string.IsNullOrEmpty(topic.OptionList[index].FillInValueNew))
                            {
                                if (topic.OptionList[index].FillInValueNew is null)
                                {
                                    continue;
                                }
                                var selectedValue = topic.OptionList[index].FillInValueNew;
                                tmpAnswered.Add(selectedValue);
                                isAnswered = true;
                            }
                        }
                    }
                }
            }
            //答案的上传
            try
            {
                // Selected answers are joined with commas and URL-encoded before upload. For
                // example, indexes 0 and 2 become "0,2" and are sent as "0%2c2". When nothing is
                // answered, an empty string is still uploaded for the topic.
                string answerText = string.Join(",", tmpAnswered.ToArray());
                // UrlEncode also turns spaces and non-ASCII characters in fill-in answers into
                // escape sequences.
                var str = HttpUtility.UrlEncode(answerText);
                if (SystemConfig.ObjectSystemConfigEntity.IsDebug)
                {
                    SaveLog.WriteLog("单题上传:" + DataBaseConfig.ChoosedExamTempId + "," + topic.TitleID + "," + str);
                }
                // Uploads a single topic, tagged with the exam template id and the topic's
                // TitleID.
                bool isUploaded = DataConversion.UploadOption(DataBaseConfig.ChoosedExamTempId, topic.TitleID, str);
                if (SystemConfig.ObjectSystemConfigEntity.IsDebug)
                {
                    if (isUploaded)
                    {
                        SaveLog.WriteLog("单题上传成功");
                    }
                    else
                    {
                        SaveLog.WriteLog("单题上传失败");
                    }
                }
                // Every upload failure, whether a false result or any exception, ends the program
                // through Program.ExitThis, so the candidate cannot keep answering without the
                // server.
                if (!isUploaded)
                {
                    // This runs inside the try, so if ExitThis throws, the catch below calls it
                    // again.
                    Program.ExitThis(SystemConstant.ChongQiZhongJianJianTiShi, true);
                }
              
            }
            catch (Exception ex)
            {
                if (SystemConfig.ObjectSystemConfigEntity.IsDebug)
                {
                    SaveLog.WriteLog("单题上传出错:" + ex.Message);
                }
                // A server message equal to QiTaZhongDuanDengLu is shown as it is, and then the
                // program exits.
                if (ex.Message == SystemConstant.QiTaZhongDuanDengLu)
                {
                    Program.ExitThis(ex.Message, true);
                }
                // A timeout and any other error lead to the same exit message.
                if (ex.Message.Contains("超时") || ex.Message.ToLower().Contains("time out"))
                {
                    Program.ExitThis(SystemConstant.ChongQiZhongJianJianTiShi, true);
                }
                else
                {
                    Program.ExitThis(SystemConstant.ChongQiZhongJianJianTiShi, true);
                }
            }
            //修改当前页面状态
            // Marking takes precedence over answering: 1 means marked, 2 means answered, 3 means
            // neither. A marked topic stays 1 even when it has an answer, and CreateTopicShow
            // restores the mark checkbox from this value.
            topic.CurState = chkIsMarked.Checked ? 1 : isAnswered ? 2 : 3;
            // Stores the topic, with its new CurState and option values, back under the same key.
            _curPaperTopics[_curChoosedTopic] = topic;
            var examTopics = new List<ExamTopic>();
            // The topic list is rebuilt by reading keys 0 to Count-1. This relies on the
            // dictionary keys being contiguous from 0, as CreateFirstTopicShow builds them.
            for (var index = 0; index < _curPaperTopics.Count; index++)
            {
                examTopics.Add(_curPaperTopics[index]);
            }
            // The paper's TopicList is replaced with the rebuilt list, so later saves and scoring
            // see the current answers.
            DataBaseConfig.CurExamPaper.TopicList = examTopics;

            // The paper is saved locally after every topic change, so progress and used time
            // survive a restart of the client.
            DataFile.SaveExamineePaper(DataBaseConfig.CurExamTemp, DataBaseConfig.CurExaminee);
        }



        /// <summary>
        /// The image is re-encoded as JPEG before Base64. Any failure returns null.
        /// </summary>
        protected string ImgToBase64String(string Imagefilename)
        {
            try
            {
                // The file stays open while the Bitmap exists. Disposing it before the byte copy
                // releases the file.
                Bitmap bmp = new Bitmap(Imagefilename);
                MemoryStream ms = new MemoryStream();
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                bmp.Dispose();
                byte[] arr = new byte[ms.Length];
                ms.Position = 0;
                // Copies the JPEG bytes out of the stream, starting from position 0.
                ms.Read(arr, 0, (int)ms.Length);
                ms.Close();
                return Convert.ToBase64String(arr);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// The file is returned as Base64 exactly as stored. A missing file throws to the caller.
        /// </summary>
        protected string AuthGetFileData(string fileUrl)
        {
            // FileMode.Open throws when the file is missing. The using block closes the stream on
            // every path.
            using (FileStream fs = new FileStream(fileUrl, FileMode.Open))
            {
                byte[] arr = new byte[fs.Length];
                fs.Read(arr, 0, arr.Length);
                fs.Close();
                return Convert.ToBase64String(arr);
            }
        }
        /// <summary>
        /// 根据传入的指定序值的试题（考生可以在做题过程中计划自己要做的题目）
        /// </summary>
        /// <param name="curChoosedTopicIndex">指定需要强制取的题目序列值</param>
        private void CreateTopicShow(int curChoosedTopicIndex)
        {
            // This sets TitleID for the current topic; btnOpen_Click uses it to create the
            // container.
            var topic = _curPaperTopics[curChoosedTopicIndex];
            // The dictionary lookup above throws for an index that is not a key, so topic is never
            // null when this line runs.
            TitleID = topic.TitleID;//当前题目的shortid
            if (topic == null) return;
            // Only the part of ExamSubject before the first '|' is shown. A value with no '|' is
            // shown whole.
            labKskm.Text = SystemConstant.KaoShiKeMu + ":" + DataBaseConfig.CurExamPaper.ExamSubject.Split('|')[0];
            // For example, index 2 of 10 topics shows " 3  /  10 ".
            labShowTopicInfo.Text = @" " + (curChoosedTopicIndex + 1) + @"  /  " + _curPaperTopics.Count + @" ";
            // Restores the mark checkbox from CurState, which GetCurTopicInfo set when the
            // candidate left this topic.
            chkIsMarked.Checked = topic.CurState == 1;
           
            // Line breaks in the stored text are dropped first, then the br tags are turned into
            // Windows line breaks, so only the tags control the layout.
            txtTopicContext.Text = HttpUtility.HtmlDecode(topic.ExamTitle)
                .Replace("\r", "")
                .Replace("\n", "")
                .Replace("[atac_mh]", "&")
                .Replace("<br/>", "\r\n")
                .Replace("<br />", "\r\n")
                .Replace("<br>", "\r\n")
                .Replace("<p>", "")
                .Replace("</p>", "");//HTML标签
            // Builds the answer controls that GetCurTopicInfo later matches to options by Name.
            FormControlsControler.CreateControlsOnPanel(panControls, topic);
            labType.Text = ChangeT.GetExamTopicTypeStr(topic.OptionType);
            // The 20-pixel margin keeps the text box inside the table's column.
            txtTopicContext.Width = tableLayoutPanel1.Width - 20;
            // Previous is disabled on the first topic, which matches the guard in
            // BtnLastTopicClick.
            btnLastTopic.Enabled = curChoosedTopicIndex != 0;
            // The image panel and answer label are reset for every topic. The image panel is shown
            // again only when the topic has an image.
            panImage.Visible = false;
            lblAnswer.Text = "";
            if (topic.IsExamImage)
            {
                // The picture box takes the bitmap's exact size, and the old image is disposed
                // before the new one replaces it.
                Bitmap bmpTemp = FileHelper.BytesToBitmap(topic.ExamImage);
                picShow.Height = bmpTemp.Height;
                picShow.Width = bmpTemp.Width;
                picShow.Image?.Dispose();
                picShow.Image = bmpTemp;
                panImage.Visible = true;
            }

            // All container buttons are hidden first, then shown again according to the topic
            // type.
            btnOpen.Visible = false;
            btnCheck.Visible = false;
            btnAnser.Visible = false;
            btnClose.Visible = false;
            // Code topics are checked remotely from their typed code, so only the check button is
            // shown.
            if (topic.OptionType == 6)
            {
                btnCheck.Visible = true;
            }
            else if (topic.IsPython && topic.OptionType==7 || topic.OptionType==8)
            {
                // Kept so the check button can run this topic's script.
                PythonName = topic.PythonName;
                btnOpen.Visible = true;
                btnCheck.Visible = true;
                btnAnser.Visible = true;
                btnClose.Visible = true; 
            }
            // Focus moves to a label so the newly built answer controls do not start with focus.
            labSykssj.Focus();
        }

        /// <summary>
        /// 将当前题目写回试卷
        /// </summary>
        private void GetLastCurPaperInfo()
        {
            // Copies the topics in the dictionary's enumeration order. Unlike GetCurTopicInfo, it
            // does not upload and does not save locally.
            var examTopics = new List<ExamTopic>();
            foreach (var tp in _curPaperTopics)
            {
                examTopics.Add(tp.Value);
            }
            DataBaseConfig.CurExamPaper.TopicList = examTopics;
        }

        /// <summary>
        /// Runs on a thread-pool thread once per second, and any exception is swallowed by the
        /// catch at the end.
        /// </summary>
        private void SetLeftTime(object obj)
        {
            try
            {
                // Used seconds are written back to the paper before the activation check. The
                // countdown below only starts after the form has been activated once, so the time
                // before first activation is not deducted.
                DataBaseConfig.CurExamPaper.ExamerUsedSecondes = DataBaseConfig.CurExamPaper.ExamTotalSecondes - _totalExamLeftSeconds;
                // Returning here also skips the decrement, so the countdown waits for the first
                // activation.
                if (!_isActivateThisForm) return;

                var setTime = new SetTimeValue(() =>
                {
                    labSykssj.Text = SystemConstant.ShengYuKaoShiShiJian + @": " + ChangeT.GetStrBySeconds(_totalExamLeftSeconds);
                });

                // Invoke blocks this thread until the UI thread has updated the label. If the form
                // can no longer take Invoke calls, the exception is swallowed below.
                this.Invoke(setTime);
                //提醒显示
                var tmpAvg = DataBaseConfig.CurExamPaper.ExamTotalSecondes / DataBaseConfig.CurExamPaper.TopicList.Count;

                // With an average of 180, this is true at 0, 180, 360 and so on used seconds.
                bool isTimeAvg = DataBaseConfig.CurExamPaper.ExamerUsedSecondes % tmpAvg == 0;
                if (isTimeAvg)
                {
                    var setTimeTitle = new SetTimeValue(() =>
                    {
                    });
                    this.Invoke(setTimeTitle);

                }
                // Decremented after the label update, so the label shows the value from before
                // this tick.
                _totalExamLeftSeconds--;
                // The counter drops by exactly one per tick, so this warning fires once, when ten
                // minutes (600 seconds) remain.
                if (_totalExamLeftSeconds == 600)
                {
                    var showTip = new PanBotShow(() =>
                    {
                        MessageBox.Show(SystemConstant.KaoShiZhiShengXiaShiFenZhong);
                    });
                    this.Invoke(showTip);
                }
                // The timer is disposed on the UI thread before the forced submit, so no further
                // tick can start a second submission. CommitPaperState then runs on this timer
                // thread, which is why isDelegate is true.
                if (_totalExamLeftSeconds <= 0)
                {
                    // Clamped so the used time comes out as the full total, even if the count went
                    // below zero.
                    _totalExamLeftSeconds = 0;
                    var panBotShow = new PanBotShow(() =>
                    {
                        // Disposing on the UI thread stops later ticks before the forced submit
                        // begins.
                        _timer.Dispose();
                        _timer = null;
                    });
                    this.Invoke(panBotShow);
                    //强制交卷
                    CommitPaperState(true, true);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 退出当前窗口
        /// </summary>
        private void ExitThisForm()
        {
            // The finally block makes sure the program exits even if disposing a timer throws.
            try
            {
                // The inner catch throws again unchanged, so the outer finally still runs
                // Program.ExitThis.
                try
                {
                    if (_timer != null)
                    {
                        _timer.Dispose();
                        _timer = null;
                    }
                    if (_timerServerTime != null)
                    {
                        _timerServerTime.Dispose();
                        _timerServerTime = null;
                    }
                }
                catch (Exception) { throw; }
            }
            finally
            {
                // Forces a collection before ExitThis is called with no message.
                GC.Collect();
                Program.ExitThis(null, true);
            }
        }

        /// <summary>
        /// 隐藏当前窗口
        /// </summary>
        /// <param name="isDelegate">是否通过委托在界面线程执行</param>
        private void HideThisForm(bool isDelegate)
        {
            // Hiding errors are swallowed so the caller can still go on to exit.
            try
            {
                // CommitPaperState calls this with false from inside an Invoke, so the direct
                // branch already runs on the UI thread.
                if (!isDelegate)
                {
                    Visible = false;
                    Hide();
                    ShowInTaskbar = false;
                    WindowState = FormWindowState.Minimized;
                }
                else
                {
                    var panBotShow = new PanBotShow(() =>
                    {
                        Visible = false;
                        Hide();
                        ShowInTaskbar = false;
                        WindowState = FormWindowState.Minimized;
                    });
                    this.Invoke(panBotShow);
                }
            }
            catch (Exception) { }

        }
        #endregion

        #region 公共方法
        #region 委托声明
        /// <summary>
        /// Delegates with no parameters, used to run lambdas on the UI thread through Invoke.
        /// </summary>
        private delegate void PanBotShow();
        private delegate void SetTimeValue();
        #endregion
        #endregion

        private void btnShowAnswer_Click(object sender, EventArgs e)
        {
            // Toggles the answer label's visibility. CreateTopicShow clears its text for each new
            // topic.
            lblAnswer.Visible = !lblAnswer.Visible;
        }

        /// <summary>
        /// These system commands have their WParam zeroed before base handling, so the window
        /// ignores them while the form is open.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Only messages with this id are inspected. For the listed WParam values, WParam is
            // set to zero, and every other value passes unchanged.
            if (m.Msg == 0x112)
            {
                switch ((int)m.WParam)
                {
                    case 0xF063:
                    case 0xF093:
                        m.WParam = System.IntPtr.Zero; break;
                    case 0xF010:
                    case 0xF012:
                        m.WParam = System.IntPtr.Zero; break;
                    case 0xF122:
                        m.WParam = System.IntPtr.Zero;
                        break;
                    case 0xF060:
                        m.WParam = System.IntPtr.Zero;
                        break;
                    case 0xF020:
                        m.WParam = System.IntPtr.Zero;
                        break;
                    case 0xF030:
                        m.WParam = System.IntPtr.Zero;
                        break;
                    case 0xF120:
                        m.WParam = System.IntPtr.Zero;
                        break;
                }
            }
            // Base handling runs for every message, including those whose WParam was set to zero.
            base.WndProc(ref m);
        }

        private void cbshow_CheckedChanged(object sender, EventArgs e)
        {
            // Half the form height is recomputed on each check, so the value depends on the window
            // size at that moment.
            if (cbshow.Checked)
            {
                // Expanded, the topic text takes half the form height; collapsed, it returns to a
                // fixed 88 pixels.
                txtTopicContext.Height = this.Height / 2;
            }
            else
            {
                txtTopicContext.Height = 88;
            }
        }

        /// <summary>
        /// The work runs on a new thread, so the UI stays responsive while the container is
        /// created. Button state changes go through Invoke.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
                Thread t1 = new Thread(new ThreadStart(() => {

                    this.Invoke(new MethodInvoker(() => {
                        btnOpen.Text = SystemConstant.RongQiDaKaiZhong;
                        btnOpen.Enabled = false;
                    }));
                    // The container is created for the topic on screen, with the paper's language
                    // and version.
                    var container = DataConversion.Create(TitleID, DataBaseConfig.CurExamPaper.SubjectLanguage, DataBaseConfig.CurExamPaper.SubjectVersion);
                    // A non-empty ServerPort is the only test of success. On success, ShortID, IP
                    // and port are kept for the answer, check and close buttons.
                    if (container.ServerPort != string.Empty)
                    {
                        ShortID = container.ShortID;
                        ServerPort = container.ServerPort;
                        ServerIP = container.ServerIP;
                        this.Invoke(new MethodInvoker(() => {
                            btnOpen.Text = SystemConstant.YiDaKaiRongQi;
                            btnOpen.Enabled = false;
                        }));
                        // Shown from the worker thread, so this message box has no owner window.
                        MessageBox.Show(string.Format(SystemConstant.RongQiTiShiXingXi, container.ShortID, container.ServerPort));
                    }
                    else
                    {
                        // On failure the open button is enabled again so the candidate can retry.
                        this.Invoke(new MethodInvoker(() => {
                            btnOpen.Text = SystemConstant.DaKaiRongQi;
                            btnOpen.Enabled = true;
                        }));
                        MessageBox.Show(SystemConstant.DaKaiRongQiShiBai);
                    }
                }));
                t1.Start();
        }
        /// <summary>
        /// Only works while a container is open. Otherwise it just shows a message.
        /// </summary>
        private void btnAnser_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(ShortID))
            {
                Thread t1 = new Thread(new ThreadStart(() => {
                    this.Invoke(new MethodInvoker(() => {
                        btnAnser.Text = SystemConstant.DaTiZhong;
                        btnAnser.Enabled = false;
                    }));

                    // If the container reply gave no address, the configured server IP is used
                    // instead.
                    if (string.IsNullOrEmpty(ServerIP))
                    {
                        // The fallback value stays in ServerIP for later calls.
                        ServerIP = SystemConfig.ObjectSystemConfigEntity.IP;
                    }
                    // QuoteArg keeps the port and address as separate single arguments. RunCmd
                    // blocks this worker thread until cmd.exe ends its output, so the button is
                    // restored only after that.
                    RunCmd("putty.exe -ssh -l root -pw PASSWORD_PLACEHOLDER -P " + QuoteArg(ServerPort) + " " + QuoteArg(ServerIP));

                    // Restores the caption and enables the button again after the remote session
                    // command returns.
                    this.Invoke(new MethodInvoker(() => {
                        btnAnser.Text = SystemConstant.KaiShiDaTi;
                        btnAnser.Enabled = true;
                    }));
                }));
                t1.Start();
            }
            else
            {
                MessageBox.Show(SystemConstant.WeiDaKaiRongQi);
            }
        }
        /// <summary>
        /// The check runs on a worker thread, and UI reads and writes go through Invoke.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            Thread t1 = new Thread(new ThreadStart(() =>
            {
                // All navigation and container buttons stay disabled while a check runs, so the
                // topic index cannot change under this thread.
                BtnEnableFalse();
                this.Invoke(new MethodInvoker(() => {
                    btnCheck.Text = SystemConstant.DaiMaTiJiaoZhong;
                }));
            // Scripts for practical topics are looked up in the File folder under the program
            // directory.
            string filepath = AppDomain.CurrentDomain.BaseDirectory + "File\\";
            string result = string.Empty;
                // Type 6 sends the typed code to DataConversion.Run. Every other type runs the
                // local script against the container.
                if (_curPaperTopics[_curChoosedTopic].OptionType == 6)
                {
                    // The code is read from the text box on the UI thread before the remote run
                    // begins.
                    panControls.Invoke(new MethodInvoker(() =>
                    {
                        for (var i = 0; i < panControls.Controls.Count; i++)
                        {
                            var tmpControl = panControls.Controls[i];
                            var tmpTextBox = tmpControl as TextBox;
                            // Only the first option of a code topic holds the code.
                            if (tmpTextBox != null && tmpTextBox.Name == _curPaperTopics[_curChoosedTopic].OptionList[0].OptionID)
                            {
                                    _curPaperTopics[_curChoosedTopic].OptionList[0].FillInValue = tmpTextBox.Text.Trim();
                            }
                        }
                                }));
                    var code = _curPaperTopics[_curChoosedTopic].OptionList[0].FillInValue;
                    var subjectLanguage = DataBaseConfig.CurExamPaper.SubjectLanguage;
                    var subjectVersion = DataBaseConfig.CurExamPaper.SubjectVersion;
                    var problemID = _curPaperTopics[_curChoosedTopic].TitleID;
                    // The remote run's result is what GetCurTopicInfo later uploads for this
                    // topic.
                    var runResult = DataConversion.Run(subjectLanguage, subjectVersion, code, problemID);
                    if (SystemConfig.ObjectSystemConfigEntity.IsDebug)
                    {
                        SaveLog.WriteLog("实训返回：" + runResult);
                    }
                    // This stores the checker's result as the answer that GetCurTopicInfo uploads,
                    // and marks the topic as answered (state 2).
                    _curPaperTopics[_curChoosedTopic].OptionList[0].FillInValueNew = runResult;
                    _curPaperTopics[_curChoosedTopic].CurState = 2;
                    panControls.Invoke(new MethodInvoker(() =>
                    {
                        panControls.Controls["labtitleMsg"].Text = SystemConstant.QingDaTi + @":  " + SystemConstant.DaiMaTiJiaoChenGongTiShi;
                    }));
                    this.Invoke(new MethodInvoker(() => {
                        MessageBox.Show(SystemConstant.YiZuoDa);
                    }));
                }
                else 
                {
                    try
                    {
                        if (string.IsNullOrEmpty(ServerIP))
                        {
                            ServerIP = SystemConfig.ObjectSystemConfigEntity.IP;
                        }
                        // Runs python with the script path, the container IP and the port, each
                        // quoted as one argument.
                        result = RunCmd2("python " + QuoteArg(filepath + PythonName) + " " + QuoteArg(ServerIP) + " " + QuoteArg(ServerPort));
                    }
                    catch (Exception)
                    {
                        // After an exception, result stays empty, so the "not done" message below
                        // is also shown.
                        this.Invoke(new MethodInvoker(() => {
                            MessageBox.Show(SystemConstant.ZhiXingJianChaChuCuo);
                        }));
                    }
                    if (SystemConfig.ObjectSystemConfigEntity.IsDebug)
                    {
                        SaveLog.WriteLog("实训返回：" + result);
                    }
                    // An empty script output counts as "not done", and the topic state is left
                    // unchanged.
                    if (!string.IsNullOrEmpty(result))
                    {
                        _curPaperTopics[_curChoosedTopic].CurState = 2;
                        _curPaperTopics[_curChoosedTopic].OptionList[0].FillInValueNew = result;
                        panControls.Invoke(new MethodInvoker(() =>
                        {
                            panControls.Controls["labtitleMsg"].Text = SystemConstant.QingDaTi + @":  " + SystemConstant.DaiMaTiJiaoChenGongTiShi;
                        }));

                        this.Invoke(new MethodInvoker(() => {
                            MessageBox.Show(SystemConstant.YiZuoDa);
                        }));
                    }
                    else
                    {
                        this.Invoke(new MethodInvoker(() => {
                            MessageBox.Show(SystemConstant.WeiZuoDa);
                        }));
                    }
                }
                // Enables the buttons again. The open button stays disabled while a container is
                // open.
                BtnEnableTrue();
                this.Invoke(new MethodInvoker(() => {
                    btnCheck.Text = SystemConstant.TiJiaoDaiMa;
                }));
            }));
            t1.Start();
        }
        /// <summary>
        /// Runs through Invoke, so worker threads can call it.
        /// </summary>
        private void BtnEnableFalse()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                btnLastTopic.Enabled = false;
                btnNextTopic.Enabled = false;
                btnOpen.Enabled = false;
                btnClose.Enabled = false;
                btnAnser.Enabled = false;
                btnFinishExam.Enabled = false;
                btnCheck.Enabled = false;
            }));
           
        }
        private void BtnEnableTrue()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                btnLastTopic.Enabled = true;
                btnNextTopic.Enabled = true;
                // The open button becomes usable only when no container is tracked.
                btnOpen.Enabled = string.IsNullOrEmpty(ShortID);
                btnClose.Enabled = true;
                btnAnser.Enabled = true;
                btnFinishExam.Enabled = true;
                btnCheck.Enabled = true;
            }));
        }
        /// <summary>
        /// This does the same work as btnCheck_Click, but entirely on the UI thread. Here the
        /// script result is stored in FillInValue, not in FillInValueNew.
        /// </summary>
        private void RunAll()
        {
            // The whole check runs inside Invoke, so the UI is blocked until the remote run or the
            // script finishes.
            this.Invoke(new MethodInvoker(() => {
                string filepath = AppDomain.CurrentDomain.BaseDirectory + "File\\";
                    string result = string.Empty;
                    if (_curPaperTopics[_curChoosedTopic].OptionType == 6)
                    {
                        for (var i = 0; i < panControls.Controls.Count; i++)
                        {
                            var tmpControl = panControls.Controls[i];
                            var tmpTextBox = tmpControl as TextBox;
                            if (tmpTextBox != null && tmpTextBox.Name == _curPaperTopics[_curChoosedTopic].OptionList[0].OptionID)
                            {
                                _curPaperTopics[_curChoosedTopic].OptionList[0].FillInValue = tmpTextBox.Text.Trim();
                            }
                        }
                        var code = _curPaperTopics[_curChoosedTopic].OptionList[0].FillInValue;
                        var subjectLanguage = DataBaseConfig.CurExamPaper.SubjectLanguage;
                        var subjectVersion = DataBaseConfig.CurExamPaper.SubjectVersion;
                        var problemID = _curPaperTopics[_curChoosedTopic].TitleID;
                        var runResult = DataConversion.Run(subjectLanguage, subjectVersion, code, problemID);
                        _curPaperTopics[_curChoosedTopic].OptionList[0].FillInValueNew = runResult;
                        _curPaperTopics[_curChoosedTopic].CurState = 2;

                        panControls.Controls["labtitleMsg"].Text = SystemConstant.QingDaTi + @":  " + SystemConstant.DaiMaTiJiaoChenGongTiShi;
                        MessageBox.Show(SystemConstant.YiZuoDa);
                }
                else
                {
                        try
                        {
                            if (string.IsNullOrEmpty(ServerIP))
                            {
                                ServerIP = SystemConfig.ObjectSystemConfigEntity.IP;
                            }
                            result = RunCmd2("python " + QuoteArg(filepath + PythonName) + " " + QuoteArg(ServerIP) + " " + QuoteArg(ServerPort));
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(SystemConstant.ZhiXingJianChaChuCuo);
                        }
                        if (!string.IsNullOrEmpty(result))
                        {
                            _curPaperTopics[_curChoosedTopic].CurState = 2;
                            // On this path the script result goes into FillInValue.
                            _curPaperTopics[_curChoosedTopic].OptionList[0].FillInValue = result;
                            panControls.Controls["labtitleMsg"].Text = SystemConstant.QingDaTi + @":  " + SystemConstant.DaiMaTiJiaoChenGongTiShi;
                            MessageBox.Show(SystemConstant.YiZuoDa);
                        }
                        else
                        {
                            MessageBox.Show(SystemConstant.WeiZuoDa);
                        }
                    }
                }));
        }
        /// <summary>
        /// Closing is refused when no container is tracked.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(ShortID))
            {
                Thread t1 = new Thread(new ThreadStart(() => {
                    this.Invoke(new MethodInvoker(() => {
                        btnClose.Text = SystemConstant.GuanBiRongQiZhong;
                        btnClose.Enabled = false;
                    }));

                    // The container is removed on a background thread. ShortID is cleared only on
                    // success, which unblocks navigation and finishing.
                    ExamSystem.Data.Entity.Base removeResult = ExamSystem.Data.DataConversion.Remove(ShortID);
                    if (removeResult.Status)
                    {
                        // Clearing ShortID allows navigation and finishing again.
                        ShortID = "";
                        MessageBox.Show(SystemConstant.RongQiYiGuanBi);
                    }
                    else
                    {
                        MessageBox.Show(removeResult.Memo);
                    }
                    // Both buttons are reset whether or not the removal worked, so the open button
                    // is enabled even when ShortID is still set.
                    this.Invoke(new MethodInvoker(() => {
                        btnClose.Text = SystemConstant.GuanBiRongQi;
                        btnClose.Enabled = true;
                        btnOpen.Text = SystemConstant.DaKaiRongQi;
                        btnOpen.Enabled = true;
                    }));

                }));
                t1.Start();
                
            }
            else
            {
                MessageBox.Show(SystemConstant.MeiYouDaKaiDeRongQi);
            }
        }

        /// <summary>
        /// Each click opens a new calculator window, shown without an owner.
        /// </summary>
        private void btnCalc_Click(object sender, EventArgs e)
        {
                // The calculator is kept on top so it stays usable over a topmost exam window.
                Calc calc = new Calc();
                calc.TopMost = true;
                calc.Show();
        }

        /// <summary>
        /// 将参数用引号包裹，并去掉会破坏命令行的字符
        /// </summary>
        private static string QuoteArg(string value)
        {
            // The value is wrapped in double quotes after its quotes, % signs and line breaks are
            // removed, so it stays one cmd argument and no variable expansion happens. For
            // example, ab"c%d becomes "abcd".
            return "\"" + (value ?? string.Empty).Replace("\"", "").Replace("%", "").Replace("\r", "").Replace("\n", "") + "\"";
        }

        /// <summary>
        /// Sends the command to a hidden cmd.exe through standard input, and waits for all of its
        /// output before closing the process.
        /// </summary>
        private static void RunCmd(string cmdStr)
        {
            Process process = new Process();
            // Standard input, output and error are redirected, so no console window is shown and
            // the output can be read.
            process.StartInfo.FileName = "cmd.exe";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.CreateNoWindow = true;
            process.Start();
            // "&exit" makes cmd quit after the command, so ReadToEnd can return. The text after
            // the echoed "&exit" is the command's output. If the echo is missing, IndexOf gives -1
            // and the cut starts at index 4.
            process.StandardInput.WriteLine(cmdStr + "&exit");
            process.StandardInput.AutoFlush = true;
            string str = process.StandardOutput.ReadToEnd();
            int index = str.IndexOf("&exit") + 5;
            str = str.Substring(index, str.Length - index);
            // The text cut from the output is not returned.
            process.Close();
        }

        /// <summary>
        /// Works like RunCmd, but returns the output that follows the echoed command line.
        /// </summary>
        private static string RunCmd2(string cmdStr)
        {
            Process process = new Process();
            process.StartInfo.FileName = "cmd.exe";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.CreateNoWindow = true;
            process.Start();
            //发送输入
            process.StandardInput.WriteLine(cmdStr + "&exit");
            process.StandardInput.AutoFlush = true;
            // Returns once cmd.exe exits and closes its output, which the appended &exit causes.
            string str = process.StandardOutput.ReadToEnd();
            int index = str.IndexOf("&exit") + 5;
            // Line breaks are removed, so multi-line output comes back as one string, and an empty
            // result means no output.
            str = str.Substring(index, str.Length - index).Replace("\r\n","");
            // Waits for the process to end after its output has been read completely.
            process.WaitForExit();
            process.Close();
            return str;
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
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
        /// Layout, sizes and default texts come from the form's resources through ApplyResources,
        /// and the constructor then overwrites the captions. The button, checkbox and form event
        /// handlers are all wired here, so renaming a handler means changing its line here too.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExamForm));
            splitContainer1 = new SplitContainer();
            panel5 = new Panel();
            labKskm = new Label();
            panel4 = new Panel();
            labSykssj = new Label();
            label7 = new Label();
            lblAnswer = new Label();
            panel6 = new Panel();
            cbshow = new CheckBox();
            labShowTopicInfo = new Label();
            labType = new Label();
            chkIsMarked = new CheckBox();
            labDtxx = new Label();
            btnShowAnswer = new Button();
            btnFinishExam = new Button();
            btnLastTopic = new Button();
            btnNextTopic = new Button();
            panBot = new Panel();
            panel10 = new Panel();
            btnCalc = new Button();
            btnCheck = new Button();
            btnShowPic = new Button();
            btnAnser = new Button();
            btnOpen = new Button();
            btnClose = new Button();
            panel2 = new Panel();
            panel3 = new Panel();
            panel8 = new Panel();
            panel1 = new Panel();
            panShow = new Panel();
            tableLayoutPanel1 = new TableLayoutPanel();
            panel7 = new Panel();
            panel9 = new Panel();
            label4 = new Label();
            txtTopicContext = new TextBox();
            groupBox2 = new GroupBox();
            panImage = new Panel();
            groupBox1 = new GroupBox();
            picShow = new PictureBox();
            panControls = new Panel();
            panMidTop = new Panel();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            panel5.SuspendLayout();
            panel4.SuspendLayout();
            panel6.SuspendLayout();
            panBot.SuspendLayout();
            panel10.SuspendLayout();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            panel1.SuspendLayout();
            panShow.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            panel7.SuspendLayout();
            panel9.SuspendLayout();
            panImage.SuspendLayout();
            ((ISupportInitialize)picShow).BeginInit();
            panMidTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(splitContainer1, "splitContainer1");
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(panel5);
            splitContainer1.Panel1.Controls.Add(panel4);
            splitContainer1.Panel1.Controls.Add(label7);
            splitContainer1.Panel2.BackColor = Color.Azure;
            splitContainer1.Panel2.Controls.Add(lblAnswer);
            splitContainer1.Panel2.Controls.Add(panel6);
            splitContainer1.Panel2.Controls.Add(btnShowAnswer);
            // 
            // panel5
            // 
            panel5.Controls.Add(labKskm);
            resources.ApplyResources(panel5, "panel5");
            panel5.Name = "panel5";
            // 
            // labKskm
            // 
            resources.ApplyResources(labKskm, "labKskm");
            labKskm.ForeColor = SystemColors.ControlLightLight;
            labKskm.Name = "labKskm";
            // 
            // panel4
            // 
            panel4.Controls.Add(labSykssj);
            resources.ApplyResources(panel4, "panel4");
            panel4.Name = "panel4";
            // 
            // labSykssj
            // 
            resources.ApplyResources(labSykssj, "labSykssj");
            labSykssj.ForeColor = SystemColors.ControlLightLight;
            labSykssj.Name = "labSykssj";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // lblAnswer
            // 
            resources.ApplyResources(lblAnswer, "lblAnswer");
            lblAnswer.Name = "lblAnswer";
            // 
            // panel6
            // 
            panel6.Controls.Add(cbshow);
            panel6.Controls.Add(labShowTopicInfo);
            panel6.Controls.Add(labType);
            panel6.Controls.Add(chkIsMarked);
            panel6.Controls.Add(labDtxx);
            resources.ApplyResources(panel6, "panel6");
            panel6.Name = "panel6";
            // 
            // cbshow
            // 
            resources.ApplyResources(cbshow, "cbshow");
            cbshow.Name = "cbshow";
            cbshow.UseVisualStyleBackColor = true;
            cbshow.CheckedChanged += new EventHandler(cbshow_CheckedChanged);
            // 
            // labShowTopicInfo
            // 
            resources.ApplyResources(labShowTopicInfo, "labShowTopicInfo");
            labShowTopicInfo.ForeColor = SystemColors.ControlText;
            labShowTopicInfo.Name = "labShowTopicInfo";
            // 
            // labType
            // 
            resources.ApplyResources(labType, "labType");
            labType.ForeColor = Color.Brown;
            labType.Name = "labType";
            // 
            // chkIsMarked
            // 
            resources.ApplyResources(chkIsMarked, "chkIsMarked");
            chkIsMarked.BackColor = Color.Transparent;
            chkIsMarked.Name = "chkIsMarked";
            chkIsMarked.UseVisualStyleBackColor = false;
            // 
            // labDtxx
            // 
            resources.ApplyResources(labDtxx, "labDtxx");
            labDtxx.Name = "labDtxx";
            // 
            // btnShowAnswer
            // 
            resources.ApplyResources(btnShowAnswer, "btnShowAnswer");
            btnShowAnswer.Name = "btnShowAnswer";
            btnShowAnswer.UseVisualStyleBackColor = true;
            btnShowAnswer.Click += new EventHandler(btnShowAnswer_Click);
            // 
            // btnFinishExam
            // 
            resources.ApplyResources(btnFinishExam, "btnFinishExam");
            btnFinishExam.BackColor = Color.WhiteSmoke;
            btnFinishExam.ForeColor = Color.Black;
            btnFinishExam.Name = "btnFinishExam";
            btnFinishExam.UseVisualStyleBackColor = false;
            btnFinishExam.Click += new EventHandler(BtnFinishExamClick);
            // 
            // btnLastTopic
            // 
            resources.ApplyResources(btnLastTopic, "btnLastTopic");
            btnLastTopic.BackColor = Color.WhiteSmoke;
            btnLastTopic.ForeColor = Color.Black;
            btnLastTopic.Name = "btnLastTopic";
            btnLastTopic.UseVisualStyleBackColor = false;
            btnLastTopic.Click += new EventHandler(BtnLastTopicClick);
            // 
            // btnNextTopic
            // 
            resources.ApplyResources(btnNextTopic, "btnNextTopic");
            btnNextTopic.BackColor = Color.WhiteSmoke;
            btnNextTopic.ForeColor = Color.Black;
            btnNextTopic.Name = "btnNextTopic";
            btnNextTopic.UseVisualStyleBackColor = false;
            btnNextTopic.Click += new EventHandler(BtnNextTopicClick);
            // 
            // panBot
            // 
            panBot.BackColor = Color.LightSlateGray;
            panBot.Controls.Add(panel10);
            panBot.Controls.Add(panel2);
            panBot.Controls.Add(panel3);
            panBot.Controls.Add(panel8);
            resources.ApplyResources(panBot, "panBot");
            panBot.Name = "panBot";
            // 
            // panel10
            // 
            panel10.Controls.Add(btnCalc);
            panel10.Controls.Add(btnCheck);
            panel10.Controls.Add(btnShowPic);
            panel10.Controls.Add(btnFinishExam);
            panel10.Controls.Add(btnAnser);
            panel10.Controls.Add(btnOpen);
            panel10.Controls.Add(btnClose);
            resources.ApplyResources(panel10, "panel10");
            panel10.Name = "panel10";
            // 
            // btnCalc
            // 
            resources.ApplyResources(btnCalc, "btnCalc");
            btnCalc.BackColor = Color.WhiteSmoke;
            btnCalc.ForeColor = Color.Black;
            btnCalc.Name = "btnCalc";
            btnCalc.UseVisualStyleBackColor = false;
            btnCalc.Click += new EventHandler(btnCalc_Click);
            // 
            // btnCheck
            // 
            resources.ApplyResources(btnCheck, "btnCheck");
            btnCheck.BackColor = Color.WhiteSmoke;
            btnCheck.ForeColor = Color.Black;
            btnCheck.Name = "btnCheck";
            btnCheck.UseVisualStyleBackColor = false;
            btnCheck.Click += new EventHandler(btnCheck_Click);
            // 
            // btnShowPic
            // 
            resources.ApplyResources(btnShowPic, "btnShowPic");
            btnShowPic.BackColor = Color.WhiteSmoke;
            btnShowPic.ForeColor = Color.Black;
            btnShowPic.Name = "btnShowPic";
            btnShowPic.UseVisualStyleBackColor = false;
            btnShowPic.Click += new EventHandler(BtnShowPicClick);
            // 
            // btnAnser
            // 
            resources.ApplyResources(btnAnser, "btnAnser");
            btnAnser.BackColor = Color.WhiteSmoke;
            btnAnser.ForeColor = Color.Black;
            btnAnser.Name = "btnAnser";
            btnAnser.UseVisualStyleBackColor = false;
            btnAnser.Click += new EventHandler(btnAnser_Click);
            // 
            // btnOpen
            // 
            resources.ApplyResources(btnOpen, "btnOpen");
            btnOpen.BackColor = Color.WhiteSmoke;
            btnOpen.ForeColor = Color.Black;
            btnOpen.Name = "btnOpen";
            btnOpen.UseVisualStyleBackColor = false;
            btnOpen.Click += new EventHandler(btnOpen_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.BackColor = Color.WhiteSmoke;
            btnClose.ForeColor = Color.Black;
            btnClose.Name = "btnClose";
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // panel2
            // 
            panel2.Controls.Add(btnNextTopic);
            resources.ApplyResources(panel2, "panel2");
            panel2.Name = "panel2";
            // 
            // panel3
            // 
            panel3.Controls.Add(btnLastTopic);
            resources.ApplyResources(panel3, "panel3");
            panel3.Name = "panel3";
            // 
            // panel8
            // 
            resources.ApplyResources(panel8, "panel8");
            panel8.Name = "panel8";
            // 
            // panel1
            // 
            resources.ApplyResources(panel1, "panel1");
            panel1.BackColor = Color.LightSteelBlue;
            panel1.Controls.Add(panShow);
            panel1.Name = "panel1";
            // 
            // panShow
            // 
            resources.ApplyResources(panShow, "panShow");
            panShow.BackColor = SystemColors.ControlLightLight;
            panShow.Controls.Add(tableLayoutPanel1);
            panShow.Name = "panShow";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(panel7, 0, 0);
            tableLayoutPanel1.Controls.Add(panImage, 0, 1);
            tableLayoutPanel1.Controls.Add(panControls, 0, 2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel7
            // 
            resources.ApplyResources(panel7, "panel7");
            panel7.Controls.Add(panel9);
            panel7.Controls.Add(txtTopicContext);
            panel7.Controls.Add(groupBox2);
            panel7.Name = "panel7";
            // 
            // panel9
            // 
            panel9.Controls.Add(label4);
            resources.ApplyResources(panel9, "panel9");
            panel9.Name = "panel9";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // txtTopicContext
            // 
            resources.ApplyResources(txtTopicContext, "txtTopicContext");
            txtTopicContext.Name = "txtTopicContext";
            txtTopicContext.ReadOnly = true;
            // 
            // groupBox2
            // 
            groupBox2.BackColor = Color.Black;
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // panImage
            // 
            resources.ApplyResources(panImage, "panImage");
            panImage.BackColor = Color.Transparent;
            panImage.Controls.Add(groupBox1);
            panImage.Controls.Add(picShow);
            panImage.ForeColor = Color.Transparent;
            panImage.Name = "panImage";
            // 
            // groupBox1
            // 
            groupBox1.BackColor = Color.Black;
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // picShow
            // 
            resources.ApplyResources(picShow, "picShow");
            picShow.Name = "picShow";
            picShow.TabStop = false;
            // 
            // panControls
            // 
            resources.ApplyResources(panControls, "panControls");
            panControls.BackColor = SystemColors.ControlLightLight;
            panControls.Name = "panControls";
            // 
            // panMidTop
            // 
            panMidTop.BackColor = Color.LightSlateGray;
            panMidTop.Controls.Add(splitContainer1);
            resources.ApplyResources(panMidTop, "panMidTop");
            panMidTop.Name = "panMidTop";
            // 
            // ExamForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(panel1);
            this.Controls.Add(panMidTop);
            this.Controls.Add(panBot);
            this.ForeColor = Color.FromArgb(96, 96, 96);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "ExamForm";
            WindowState = FormWindowState.Maximized;
            Activated += new EventHandler(ExamFormActivated);
            FormClosing += new FormClosingEventHandler(ExamFormFormClosing);
            FormClosed += new FormClosedEventHandler(ExamFormFormClosed);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            splitContainer1.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel6.ResumeLayout(false);
            panel6.PerformLayout();
            panBot.ResumeLayout(false);
            panel10.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panShow.ResumeLayout(false);
            panShow.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            panel7.ResumeLayout(false);
            panel7.PerformLayout();
            panel9.ResumeLayout(false);
            panel9.PerformLayout();
            panImage.ResumeLayout(false);
            ((ISupportInitialize)picShow).EndInit();
            panMidTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }




}
