/*
 * Shows the current examinee's result for one exam. The constructor sets the window icon and the
 * caption texts, loads per-knowledge-point statistics for the current score, then fills the
 * read-only fields and the grid through SetFormState. All data is read from the static
 * DataBaseConfig objects CurExaminee, CurExamPaper and CurExamScore, so they must be set before
 * this form is built. The export button writes a PDF report to a chosen folder, using the same
 * statistics list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ExamSystem.Data;
using ExamSystem.Entity.ExamManage;
using ExamSystem.Helper.Constant;

namespace ExamSystem.UI
{
    public partial class ExamScoreForm : Form
    {

        /// <summary>
        /// This initial empty list is replaced in the constructor. The resulting list is both the
        /// grid's data source and the statistics passed to the PDF export.
        /// </summary>
        private readonly List<ExamStatisticByKnowledge> _statisticList = new List<ExamStatisticByKnowledge>();

        public ExamScoreForm()
        {
            InitializeComponent();
            // If the icon file is missing or unreadable, the error is swallowed so the form still
            // opens with the default icon.
            try
            {
                Icon =
                    new Icon(AppDomain.CurrentDomain.BaseDirectory + "Logo.ico");
            }
            catch
            {
                // ignored
            }
            Text = SystemConstant.KaoShiJieGuo;
            groupBoxKsjg.Text = SystemConstant.KaoShiJieGuo;
            labKsks.Text = SystemConstant.XingMing + ":";
            labKskm.Text = SystemConstant.KaoShiKeMu + ":";
            labSjmc.Text = SystemConstant.ShiJuanMing + ":";
            labKmdh.Text = SystemConstant.KeMuDaiMa + ":";
            labSjzf.Text = SystemConstant.ZongFen + ":";
            labHgfs.Text = SystemConstant.HeGeFenShu + ":";
            labNddf.Text = SystemConstant.Nddf + ":";
            btnClose.Text = SystemConstant.GuanBi;
            TopMost = true;
            // This must run before SetFormState, which binds this list to the grid.
            _statisticList =
                DataFile.GetStatisticFromExamScore(DataBaseConfig.CurExamScore);
            SetFormState();

        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            Close();
        }

        [STAThread]
        private void BtnExportToPdfClick(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                string dir = folderDialog.SelectedPath;
                // Adds a trailing separator so the file name lands inside the chosen folder. For
                // example, C:\Reports becomes C:\Reports\ followed by subject, constant, "[name]"
                // and ".pdf".
                if (!dir.EndsWith(@"\"))
                    dir += @"\";

                // The font and cover image are loaded from the application directory. A false
                // result shows the failure message instead of the success message.
                bool result =
                    DataFile.ClientExportScoreToPDF(
                        dir
                        + DataBaseConfig.CurExamPaper.ExamSubject +
                        SystemConstant.KaoShiChengJi
                        + "["
                        + DataBaseConfig.CurExaminee.ExamineeName
                        + "]" + ".pdf", String.Format("{0} [{1}]", SystemConstant.KaoShiBaoGao, DataBaseConfig.CurExamScore.ExamSubject), AppDomain.CurrentDomain.BaseDirectory + @"msyh.ttf",
                        AppDomain.CurrentDomain.BaseDirectory + @"pdfCover.jpg",
                        DataBaseConfig.CurExamScore,
                        DataBaseConfig.CurExaminee,
                        _statisticList
                        );
                MessageBox.Show(result ? SystemConstant.ShuJuYiDaoChuDaoXuanDingDeWenJianJia : SystemConstant.DaoChuPDFWenTi);
            }
            btnClose.Enabled = true;
        }

        private void SetFormState()
        {
            txtExamineeName.Text = DataBaseConfig.CurExaminee.ExamineeName;
            txtPaperName.Text = DataBaseConfig.CurExamPaper.ExamPaperName;
            txtSubName.Text = DataBaseConfig.CurExamPaper.ExamSubject;
            txtSubCode.Text = DataBaseConfig.CurExamPaper.ExamSubjectCode;
            txtScoreTotal.Text = DataBaseConfig.CurExamPaper.TotalScore.ToString();
            txtScorePass.Text = DataBaseConfig.CurExamPaper.PassedScore.ToString();
            txtScoreYours.Text = DataBaseConfig.CurExamScore.ExamerScore.ToString();
            // The pass check is inclusive: with a pass mark of 60, a score of 60 shows the passed
            // message.
            String txtResult = DataBaseConfig.CurExamPaper.PassedScore <=
                               DataBaseConfig.CurExamScore.ExamerScore
                ? " " + SystemConstant.NingTongGuoLeZeCiKaoShi + " "
                : " " + SystemConstant.NingWeiTongGuoLeZeCiKaoShi + " ";
            labShowResult.Text = SystemConstant.KaoShiJieGuo + ":" + txtResult;
            // Grid columns bind through their DataPropertyName values to KnowledgePoint, TotalNum,
            // CorrectNum, TotalScore and CorrectScore.
            gvExamStatistic.DataSource = _statisticList;
        }
    }
}
