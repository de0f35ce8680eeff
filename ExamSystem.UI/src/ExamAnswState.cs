/*
 * Shows the answering status of the current paper as one radio button per topic, each coloured by
 * its CurState, and returns one of three outcomes to the caller. Clicking the same topic twice in
 * a row, or pressing the go-to button, closes with DialogResult.OK and a TitleID in TopicIDGoTo.
 * The commit button counts unfinished and marked topics, asks for confirmation, and closes with
 * DialogResult.Yes. The return button only closes. All data comes from
 * DataBaseConfig.CurExamPaper: it is read in the constructor to build the buttons and again at
 * commit time for the counts.
 */
#region

using System;
using System.Windows.Forms;
using ExamSystem.Helper;
using ExamSystem.Data;
using ExamSystem.Data.Entity;
using ExamSystem.Helper.Constant;
using Newtonsoft.Json;
using System.Drawing;

#endregion

namespace ExamSystem.UI
{
    /// <summary>
    ///     做题状态窗口
    /// </summary>
    public partial class ExamAnswState : Form
    {
        /// <summary>
        /// 上次点击Radio对应的题目ID
        /// </summary>
        private string _lastTopicId = string.Empty;

        /// <summary>
        /// 待跳转到的题目ID
        /// </summary>
        public string TopicIDGoTo
        {
            // Written only on the paths that close with OK. If no radio button is checked when the
            // go-to button is pressed, it keeps its earlier value.
            get;
            set;
        }
        /// <summary>
        ///     Init
        /// </summary>
        public ExamAnswState()
        {
            this.InitializeComponent();
            // Keeps this dialog above windows that are not topmost.
            TopMost = true;
            try
            {
                this.Icon = new System.Drawing.Icon(AppDomain.CurrentDomain.BaseDirectory + "Logo.ico");
            }
            catch { }
            this.groupBoxDqdtqk.Text = SystemConstant.DangQianDaTiQingKuang;
            this.labYssm.Text = SystemConstant.ShiTiYanSeShuoMing + ":";
            this.labYzd.Text = SystemConstant.YiZuoDa;
            this.labYbj.Text = SystemConstant.YiBiaoJi;
            this.labWzd.Text = SystemConstant.WeiZuoDa;
            this.btnGoTopic.Text = SystemConstant.TiaoDaoGaiTi;
            this.btnCommit.Text = SystemConstant.JiaoJuan;
            this.btnCancel.Text = SystemConstant.FanHuiDaTi;
            // The buttons reflect CurState at construction time only, so a new instance is needed
            // to show later changes.
            LoadTopicsAndCreateControls();
        }

        /// <summary>
        /// 1）读取题目集合，根据题目集合的状态函数显示颜色，并生成数字方块。
        /// </summary>
        private void LoadTopicsAndCreateControls()
        {
            if (DataBaseConfig.CurExamPaper != null)
            {
                // Only the text before the first '|' of ExamSubject is shown. For example,
                // "Math|01" gives [Math].
                this.Text = string.Format(SystemConstant.KaoShiKeMu + "[{0}]", DataBaseConfig.CurExamPaper.ExamSubject.Split('|')[0]);

                this.LayoutTitle.Controls.Clear();
                for (var i = 0; i < DataBaseConfig.CurExamPaper.TopicList.Count; i++)
                {
                    var rbtn = new RadioButton();
                    rbtn.Text = SystemConstant.KaoTi + " " + (i + 1);
                    // The name uses the zero-based index while the visible number is i + 1. For
                    // example, the first topic is named rbtn0 and labelled with 1.
                    rbtn.Name = "rbtn" + i;
                    rbtn.AutoSize = true;
                    // Tag carries the topic's TitleID, which RadioClick and BtnGoTopicClick hand
                    // back as TopicIDGoTo.
                    rbtn.Tag = DataBaseConfig.CurExamPaper.TopicList[i].TitleID;
                    // Click is used rather than CheckedChanged, so a second click on an already
                    // checked button still raises the event and can trigger the jump.
                    rbtn.Click  += RadioClick;
                    // State 0 keeps the default colour. State 1 is red with the marked suffix, 2
                    // is green and 3 is black, matching the colours of the legend labels.
                    if (DataBaseConfig.CurExamPaper.TopicList[i].CurState == 0)
                    {
                        //未做标记

                    }
                    if (DataBaseConfig.CurExamPaper.TopicList[i].CurState == 1)
                    {
                        //已标记 
                        rbtn.ForeColor = Color.Red;
                        if (!rbtn.Text.Contains(SystemConstant.BiaoJi))
                        {
                            rbtn.Text = rbtn.Text + "[" + SystemConstant.BiaoJi + "]";
                        }
                    }
                    if (DataBaseConfig.CurExamPaper.TopicList[i].CurState == 2)
                    {
                        //已做未标记
                        rbtn.ForeColor = Color.Green;
                    }
                    if (DataBaseConfig.CurExamPaper.TopicList[i].CurState == 3)
                    {
                        //已浏览未做
                        rbtn.ForeColor = Color.Black;
                    }
                  
                    this.LayoutTitle.Controls.Add(rbtn);
                }
            }

        }
        /// <summary>
        /// 考题单选按钮被点击，再次点击同一题时跳转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioClick(object sender, EventArgs e)
        {
            var rbtnSender = sender as RadioButton;
            if (rbtnSender != null)
            {
                var curTopicId = (string)rbtnSender.Tag;
                // The jump happens only on a second consecutive click on the same topic. Clicking
                // topic 3, then 5, then 5 closes on the third click with topic 5's id.
                if (this._lastTopicId == curTopicId)
                {
                    this.TopicIDGoTo = (string)rbtnSender.Tag;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                this._lastTopicId = curTopicId;
            }
        }
        /// <summary>
        /// 交卷
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCommitClick(object sender, EventArgs e)
        {

            // If ExamerUsedSecondes is below 1800, which is 30 minutes, an extra confirmation is
            // asked first. Cancelling it returns before anything is counted.
            if (DataBaseConfig.CurExamPaper.ExamerUsedSecondes < 1800)
            {
                //时间不足30分钟弹次窗口
                if (MessageBox.Show(SystemConstant.KaoShiShiJianBuZuTiShi, SystemConstant.JiaoJuanQueRen,
                  MessageBoxButtons.OKCancel) == DialogResult.OK)
                {

                }
                else
                {
                    return;
                }
            }
            //统计答题情况
            int WeiZuoDa = 0;
            // State 2 is not counted. States 0, 1 and 3 each fill one line of the prompt.
            int YiBiaoJi = 0;
            int YiLiuLanWeiZuoDa = 0;
            if (DataBaseConfig.CurExamPaper != null)
            {
                for (var i = 0; i < DataBaseConfig.CurExamPaper.TopicList.Count; i++)
                {
                    //统计未做的
                    if (DataBaseConfig.CurExamPaper.TopicList[i].CurState == 0)
                    {
                        WeiZuoDa++;
                    }
                    //统计已标记的
                    if (DataBaseConfig.CurExamPaper.TopicList[i].CurState == 1)
                    {
                        YiBiaoJi++;
                    }
                    //统计已浏览未做的
                    if (DataBaseConfig.CurExamPaper.TopicList[i].CurState == 3)
                    {
                        YiLiuLanWeiZuoDa++;
                    }
                }
                var strTips = "";
                // For example, with 2 topics in state 0, 1 in state 1 and none in state 3, the
                // prompt lists 2, 1 and 0 before the final question. When every topic is in state
                // 2, only the question is shown.
                if (WeiZuoDa > 0 || YiBiaoJi > 0 || YiLiuLanWeiZuoDa > 0)
                {
                    var strWeiZuoDa = string.Format(SystemConstant.NDaoTiWeiLiuLan, WeiZuoDa);
                    var strYiBiaojiYig = string.Format(SystemConstant.NDaoTiYiBiaoJi, YiBiaoJi);
                    var strYiLiuLanWeiZuoDa = string.Format(SystemConstant.NDaoTiYiLiiuLanWeiZuoDa, YiLiuLanWeiZuoDa);
                    strTips = string.Format("{0}：\r\n{1}，\r\n{2}，\r\n{3}，\r\n{4}", SystemConstant.DaTiZhuangTai, strWeiZuoDa,strYiBiaojiYig, strYiLiuLanWeiZuoDa, SystemConstant.ShiFouQueRenTiJiaoDangQianShiJuan
                        );
                }
                else
                {
                    strTips = SystemConstant.ShiFouQueRenTiJiaoDangQianShiJuan;
                }
                // Any exception raised while confirming or closing is caught and ignored.
                try
                {
                    if (MessageBox.Show(strTips, SystemConstant.JiaoJuanQueRen,
                   MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // Yes, rather than OK, tells the caller to submit the paper and keeps this
                        // result apart from the jump result.
                        this.DialogResult = DialogResult.Yes;
                        this.Close();
                    }
                }
                catch (Exception)
                {
                }

            }
        }

        /// <summary>
        /// Closes without setting DialogResult to OK or Yes, so the caller gets neither a jump nor
        /// a commit.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BtnGoTopicClick(object sender, EventArgs e)
        {
            // Takes the first checked radio button. If none is checked, TopicIDGoTo keeps its
            // previous value, but the form still closes with OK.
            foreach(Control ctr in this.LayoutTitle.Controls)
            {
                if(ctr is RadioButton)
                {
                    RadioButton rbtn = ctr as RadioButton;
                    if(rbtn.Checked)
                    {
                        TopicIDGoTo = (string)rbtn.Tag;
                        break;
                    }
                   
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
