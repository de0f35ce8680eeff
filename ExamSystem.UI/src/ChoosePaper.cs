/*
 * Lets the logged-in examinee pick one exam paper from a grid, and closes with DialogResult.OK
 * only after that paper passes two checks. The constructor sets the captions from SystemConstant.
 * When DataBaseConfig.Command61 is present, it also loads Command61.PaperInfos into the grid and
 * shows the examinee's name, ID and address. The double-click handler and the button handler run
 * the same steps: copy the selected row's ids into DataBaseConfig, require face verification when
 * column 9 holds "2", and refuse a paper whose start time in column 8 is still ahead. FormClosing
 * cancels every close that lacks OK, and the logout button exits the application thread after
 * confirmation.
 */
#region

using System;
using System.Windows.Forms;
using ExamSystem.Data;
using ExamSystem.Data.Entity;
using ExamSystem.Helper.Constant;
using Newtonsoft.Json;

#endregion

namespace ExamSystem.UI
{
    /// <summary>
    ///     选择试卷窗体
    /// </summary>
    public partial class ChoosePaper : Form
    {

        public ChoosePaper()
        {
            this.InitializeComponent();
            try
            {
                // If loading the icon fails, for example because Logo.ico is missing from the base
                // directory, the error is swallowed and the form still opens with its default
                // icon.
                this.Icon = new System.Drawing.Icon(AppDomain.CurrentDomain.BaseDirectory + "Logo.ico");
            }
            catch { }
            Text = SystemConstant.XuanZeShiJuan;
            this.groupBoxKSXX.Text = SystemConstant.KaoShenXingXi;
            this.labKsxm.Text = SystemConstant.XingMing + ":";
            this.labKssfz.Text = SystemConstant.ShengFenZhengHao + ":";
            this.groupBoxSjXzKssj.Text = SystemConstant.ShuangJiXuanzKaoShiShiJuan;
            this.btnChoosePaper.Text = SystemConstant.XuanZeShiJuan;
            this.btnClose.Text = SystemConstant.TuiChuDengLu;
            // Without Command61 the grid stays empty and the labels keep only the captions set
            // above. A double-click then does nothing, and the button shows the no-selection
            // message.
            if (DataBaseConfig.Command61 != null)
            {
                // The handlers below read cells by position (0, 3, 4, 5, 7, 8 and 9), so the
                // columns the grid ends up with must keep that order.
                FormControlsControler.SetExamineeChooseGv(DataBaseConfig.Command61.PaperInfos, this.gvMyPaper);
                this.labKsxm.Text = SystemConstant.XingMing + ":" + DataBaseConfig.CurExaminee.ExamineeName;
                this.labKssfz.Text = SystemConstant.ShengFenZhengHao + ":" + DataBaseConfig.Command61.ExamineeID;
                this.lblSchool.Text = DataBaseConfig.CurExaminee.ExamAddress;
                this.lblID.Text = DataBaseConfig.Command61.ID;
            }
            
        }

        /// <summary>
        /// 试卷列表双击后选定试卷
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GvMyPaperDoubleClick(object sender, EventArgs e)
        {
            if (this.gvMyPaper.CurrentRow != null)
            {
                var rowIndex = this.gvMyPaper.CurrentRow.Index;
                // The ids are written to DataBaseConfig before any check, so a paper rejected
                // below still leaves them set to that row's values.
                DataBaseConfig.ChoosedExamTempId = this.gvMyPaper.Rows[rowIndex].Cells[0].Value.ToString();
                DataBaseConfig.PointID = this.gvMyPaper.Rows[rowIndex].Cells[3].Value.ToString();
                DataBaseConfig.ExamTypeID = this.gvMyPaper.Rows[rowIndex].Cells[4].Value.ToString();
                DataBaseConfig.ExamSubjectID = this.gvMyPaper.Rows[rowIndex].Cells[5].Value.ToString();
                DataBaseConfig.ExamSubjectCode = this.gvMyPaper.Rows[rowIndex].Cells[7].Value.ToString();

                string forceCheckIdentity = this.gvMyPaper.Rows[rowIndex].Cells[9].Value.ToString();
                //验证是否通过人脸识别
                Base verifyResult = DataConversion.Verification(DataBaseConfig.ChoosedExamTempId);
                if (forceCheckIdentity == "2" && (verifyResult == null || !verifyResult.Status))
                {
                    if (verifyResult == null)
                    {
                        MessageBox.Show(SystemConstant.WeiTongGuoRenLianShiBie);
                    }
                    else
                    {
                        MessageBox.Show(verifyResult.Memo);
                    }
                    return;
                }
                var curTime = DateTime.Now;
                var startTimeStr = this.gvMyPaper.Rows[rowIndex].Cells[8].Value.ToString();
                // Column 8 must match yyyy-MM-dd HH:mm:ss exactly, or ParseExact throws
                // FormatException. A start time one minute after DateTime.Now is rejected, while
                // one equal to now passes, because the test is strictly greater.
                var startTime = GetDateTime(startTimeStr, "yyyy-MM-dd HH:mm:ss");
                if (startTime > curTime)
                {
                    MessageBox.Show(SystemConstant.HaiWeiDaoKaoShiShiJian);
                    return;
                }
                // OK is the only result that ChoosePaperFormClosing lets through, so it must be
                // set before Close is called.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChoosePaperFormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels the title-bar close and any other close unless a paper was accepted.
            if (this.DialogResult != DialogResult.OK) e.Cancel = true;
        }

        /// <summary>
        /// 选择试卷按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnChoosePaperClick(object sender, EventArgs e)
        {
            // Runs the same steps as GvMyPaperDoubleClick, plus a message when no row is current.
            // A change to the checks in one handler has to be repeated in the other.
            if (this.gvMyPaper.CurrentRow != null)
            {
                var rowIndex = this.gvMyPaper.CurrentRow.Index;
                DataBaseConfig.ChoosedExamTempId = this.gvMyPaper.Rows[rowIndex].Cells[0].Value.ToString();
                DataBaseConfig.PointID = this.gvMyPaper.Rows[rowIndex].Cells[3].Value.ToString();
                DataBaseConfig.ExamTypeID = this.gvMyPaper.Rows[rowIndex].Cells[4].Value.ToString();
                DataBaseConfig.ExamSubjectID = this.gvMyPaper.Rows[rowIndex].Cells[5].Value.ToString();
                DataBaseConfig.ExamSubjectCode = this.gvMyPaper.Rows[rowIndex].Cells[7].Value.ToString();

                string forceCheckIdentity = this.gvMyPaper.Rows[rowIndex].Cells[9].Value.ToString();
                //验证是否通过人脸识别
                Base verifyResult = DataConversion.Verification(DataBaseConfig.ChoosedExamTempId);
                if (forceCheckIdentity == "2" && (verifyResult == null || !verifyResult.Status))
                {
                    if (verifyResult == null)
                    {
                        MessageBox.Show(SystemConstant.WeiTongGuoRenLianShiBie);
                    }
                    else
                    {
                        MessageBox.Show(verifyResult.Memo);
                    } 
                    
                    return;
                }
                var curTime = DateTime.Now;
                var startTimeStr = this.gvMyPaper.Rows[rowIndex].Cells[8].Value.ToString();
                var startTime = GetDateTime(startTimeStr, "yyyy-MM-dd HH:mm:ss");
                if (startTime > curTime)
                {
                    MessageBox.Show(SystemConstant.HaiWeiDaoKaoShiShiJian);
                    return;
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }else
            {
                MessageBox.Show(SystemConstant.WeiXuanZhongRenHeShuJi);
            }
        }

        /// <summary>
        /// 字符串转Datetime
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dataformat"></param>
        /// <returns></returns>
        private static DateTime GetDateTime(string data, string dataformat)
        {
            return DateTime.ParseExact(data, dataformat, System.Threading.Thread.CurrentThread.CurrentCulture);
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Only a confirmed logout leaves. DialogResult becomes No, not OK, before
            // Application.ExitThread ends this thread's message loop.
            if(MessageBox.Show(SystemConstant.ShiFouTuiChuBenCiDengLu, SystemConstant.TuiChuQueRen, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                DialogResult = DialogResult.No;
                Application.ExitThread();
            }
        }
    }
}
