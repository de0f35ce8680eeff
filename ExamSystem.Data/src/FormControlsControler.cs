/*
 * Builds the WinForms controls for the exam client. CreateControlsOnPanel fills a panel with one
 * answer control per option of an ExamTopic, and the topic's OptionType decides whether that
 * control is a radio button, a check box or a labelled text box. The SetGv and SetExamineeChooseGv
 * methods bind a list to a DataGridView, then set headers, widths and visibility on the generated
 * columns by fixed position. The static hang and height fields hold layout state for one panel
 * build: CreateControlsOnPanel resets both before it starts, and GetSubString adds to hang. Each
 * answer control keeps its option object in Tag and its OptionID in Name, so the option can be
 * recovered from the control.
 */
using ExamSystem.Entity;
using ExamSystem.Entity.ExamClass;
using ExamSystem.Entity.ExamManage;
using ExamSystem.Helper;
using ExamSystem.Helper.Constant;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ExamSystem.Entity.CommandClass;
using ExamSystem.Controler;

namespace ExamSystem.Data
{
    public static class FormControlsControler
    {
        /// <summary>
        /// Shared by every radio button, check box and answer text box built below; labels keep
        /// their default font.
        /// </summary>
        public static readonly Font ControlsFont = new Font("微软雅黑", 12, FontStyle.Bold);
        /// <summary>
        /// Row counter: reset to 1 at the start of CreateControlsOnPanel and raised by GetSubString
        /// once for each piece it emits.
        /// </summary>
        public static int hang = 1;
        /// <summary>
        /// Running vertical offset used to stack radio buttons and check boxes; reset to 0 for each
        /// panel build and grown by each control's height times its line count.
        /// </summary>
        public static int height = 0;


        /// <summary>
        /// Breaks text into pieces of SystemConfig.EachRowContainCharNum characters joined by
        /// single spaces, adding one to hang per piece. With a limit of 10 and 25 characters, j
        /// runs 0, 1, 2: pieces 0-9 and 10-19 each get a trailing space, and j = 2 equals 25 / 10,
        /// so the last 5 characters go in without one and hang rises by 3. Text at or under the
        /// limit comes back whole and counts as one row. A null argument throws at the Length
        /// check.
        /// </summary>
        private static string GetSubString(string old)
        {

            string text = old;

            StringBuilder sb = new StringBuilder();

            if (text.Length > ExamSystem.Controler.SystemConfig.EachRowContainCharNum)
            {
                // The bound is the count of full pieces plus one, so the pass where j equals that
                // count takes the remainder. For exactly 20 characters with a limit of 10 the
                // remainder is empty, so the result ends in a space and hang still rises by 3.
                for (int j = 0; j < text.Length / ExamSystem.Controler.SystemConfig.EachRowContainCharNum + 1; j++)
                {
                    if (j == (text.Length / ExamSystem.Controler.SystemConfig.EachRowContainCharNum))
                    {
                        sb.Append(text.Substring(ExamSystem.Controler.SystemConfig.EachRowContainCharNum * j, text.Length - (ExamSystem.Controler.SystemConfig.EachRowContainCharNum * j)));
                    }
                    else
                    {
                        sb.Append(text.Substring(ExamSystem.Controler.SystemConfig.EachRowContainCharNum * j, ExamSystem.Controler.SystemConfig.EachRowContainCharNum));
                        sb.Append(" ");
                    }
                    hang++;
                }

            }
            else
            {
                sb.Append(text);
                hang++;
            }
            return sb.ToString();

        }

        public static void CreateControlsOnPanel(Panel panel, ExamTopic topic)
        {

            // Removes the previous topic's controls and resets the shared layout state, so
            // positions are measured from the top of the panel on every call.
            panel.Controls.Clear();
            hang = 1;
            height = 0;
            // One pass per option. Each branch below tests for different OptionType values, so at
            // most one runs per option, and an unlisted type adds nothing.
            for (int i = 0; i < topic.OptionList.Count; i++)
            {
                string controlText = "";
                // Types 1 and 3 become radio buttons, which share the panel as their container, so
                // checking one clears the others.
                if (topic.OptionType == 1 || topic.OptionType == 3)
                {
                    // IsNoChoice belongs to the topic, not the option, so when it is set every
                    // option is skipped and the panel stays empty for types 1 to 5; types 6, 7 and
                    // 8 do not test it.
                    if (topic.IsNoChoice) continue;
                    RadioButton rb = new RadioButton();
                    rb.BackColor = Color.Transparent;
                    rb.Font = ControlsFont;
                    // The text is the label FileHelper.ToExcelColName gives for the option index,
                    // a period and a space, then the HTML-decoded value with both <br /> spellings
                    // turned into line breaks. Both type lines build the same text.
                    if (topic.OptionType == 1) controlText = FileHelper.ToExcelColName(i) + ". " + HttpUtility.HtmlDecode(topic.OptionList[i].OptionValue).Replace(@"<br \/>", "\r\n").Replace("<br />", "\r\n");
                    if (topic.OptionType == 3) controlText = FileHelper.ToExcelColName(i) + ". " + HttpUtility.HtmlDecode(topic.OptionList[i].OptionValue).Replace(@"<br \/>", "\r\n").Replace("<br />", "\r\n");
                    rb.AutoSize = true;
                    rb.Width = panel.Width - 26;
                    rb.Left = 30;
                    // Lines are counted after the <br /> replacement; each one adds a full control
                    // height to the running offset below.
                    string[] lines = controlText.Split('\n');
                    // Doubling & stops WinForms from reading it as a mnemonic prefix, so a literal
                    // ampersand is shown.
                    rb.Text = controlText.Replace("&", "&&");
                    // Tag carries the option object and Name its OptionID, so a checked control
                    // maps back to its option; Checked restores an earlier SelectValue.
                    rb.Tag = topic.OptionList[i];
                    rb.Name = topic.OptionList[i].OptionID;
                    rb.Checked = topic.OptionList[i].SelectValue;
                    if (i >= 0)
                    {
                        // Each control sits at the running height plus 6 pixels per index. If
                        // Height is 24 and the first option has two lines, it goes at Top 6 and
                        // height becomes 48; the second option then goes at 48 + 12 = 60.
                        rb.Top = height + ((i + 1) * 6);
                    }

                    height += rb.Height * lines.Length;
                    panel.Controls.Add(rb);

                }
                if (topic.OptionType == 2)
                {
                    if (topic.IsNoChoice) continue;
                    // Type 2 uses check boxes so several options can be ticked at once; text, Tag,
                    // Name and placement follow the radio button case above.
                    CheckBox cb = new CheckBox();
                    cb.BackColor = Color.Transparent;

                    cb.Font = ControlsFont;
                    controlText = FileHelper.ToExcelColName(i) + ". " + HttpUtility.HtmlDecode(topic.OptionList[i].OptionValue).Replace(@"<br \/>", "\r\n").Replace("<br />", "\r\n");
                    cb.AutoSize = true;
                    cb.Width = panel.Width - 26;
                    cb.Left = 30;
                    string[] lines = controlText.Split('\n');
                    cb.Text = controlText.Replace("&", "&&");
                    cb.Tag = topic.OptionList[i];
                    cb.Name = topic.OptionList[i].OptionID;
                    cb.Checked = topic.OptionList[i].SelectValue;
                    if (i >= 0)
                    {
                        cb.Top = height + ((i + 1) * 6);
                    }

                    height += cb.Height * lines.Length;
                    panel.Controls.Add(cb);

                }

                // Types 4 to 8 show a prompt label at (17, 17) and a multiline text box at (32,
                // 51) that holds the typed answer from FillInValue. These positions are fixed, so
                // each option of such a topic adds another label and box over the same spot.
                if (topic.OptionType == 4)
                {
                    if (topic.IsNoChoice) continue;
                    Label lab = new Label();
                    lab.BackColor = Color.Transparent;
                    lab.Name = "labtitleMsg";
                    lab.Text = SystemConstant.QingDaTi + ":";
                    lab.Left = 17;
                    lab.Top = 17;
                    panel.Controls.Add(lab);
                    TextBox tb = new TextBox();


                    // Anchoring to all four sides makes the box stretch with the panel whenever
                    // the panel is resized.
                    tb.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                    tb.Font = ControlsFont;

                    tb.Multiline = true;
                    tb.Left = 32;
                    tb.Top = 51;
                    tb.Height = 2000;
                    tb.Width = panel.Width - 65;
                    tb.Tag = topic.OptionList[i];
                    tb.Name = topic.OptionList[i].OptionID;
                    tb.ScrollBars = ScrollBars.Vertical;
                    tb.Text = topic.OptionList[i].FillInValue;
                    panel.Controls.Add(tb);

                }

                if (topic.OptionType == 5)
                {
                    if (topic.IsNoChoice) continue;
                    Label lab = new Label();
                    lab.BackColor = Color.Transparent;
                    lab.Name = "labtitleMsg";
                    lab.Text = SystemConstant.QingDaTi + ":";
                    lab.Left = 17;
                    lab.Top = 17;
                    panel.Controls.Add(lab);
                    TextBox tb = new TextBox();
                    tb.ScrollBars = ScrollBars.Vertical;

                    tb.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                    tb.Font = ControlsFont;

                    tb.Multiline = true;
                    tb.Left = 32;
                    tb.Top = 51;
                    tb.Height = 2000;
                    tb.Margin = new Padding(10);
                    tb.Width = panel.Width - 65;
                    tb.Tag = topic.OptionList[i];
                    tb.Name = topic.OptionList[i].OptionID;
                    tb.Text = topic.OptionList[i].FillInValue;

                    // Only type 5 turns on the panel's AutoSize, letting the panel grow to fit the
                    // 2000-pixel text box.
                    panel.AutoSize = true;
                    panel.Controls.Add(tb);

                }
                if (topic.OptionType == 6)
                {
                    // Type 6 builds the same label and box as types 4 and 5, but ignores
                    // IsNoChoice and appends a status hint to the label.
                    Label lab = new Label();
                    lab.BackColor = Color.Transparent;
                    lab.Name = "labtitleMsg";
                    lab.Text = SystemConstant.QingDaTi + ":";
                    lab.Width = panel.Width - 65;
                    #region ==============编程题==============

                    string tishi = string.Empty;

                    // The hint depends only on the first option's FillInValueNew, whichever option
                    // is being built: null or empty gives WanChengZuoDaTiShi, anything else
                    // DaiMaTiJiaoChenGongTiShi. OptionList[0] always exists here, because the loop
                    // does not run on an empty list.
                    if (string.IsNullOrEmpty(topic.OptionList[0].FillInValueNew))
                    {
                        tishi = " " + SystemConstant.WanChengZuoDaTiShi;
                    }
                    else
                    {
                        tishi = " " + SystemConstant.DaiMaTiJiaoChenGongTiShi;//"代码提交正确，点击考试结束退出考试";
                    }
                    #endregion

                    // The label ends up as QingDaTi, a colon, a space and the chosen hint.
                    lab.Text += tishi;
                    lab.Left = 17;
                    lab.Top = 17;
                    panel.Controls.Add(lab);
                    TextBox tb = new TextBox();


                    tb.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                    tb.Font = ControlsFont;

                    tb.Multiline = true;
                    tb.Left = 32;
                    tb.Top = 51;
                    tb.Height = 2000;
                    tb.Width = panel.Width - 65;
                    tb.Tag = topic.OptionList[i];
                    tb.Name = topic.OptionList[i].OptionID;
                    tb.ScrollBars = ScrollBars.Vertical;
                    tb.Text = topic.OptionList[i].FillInValue;
                    panel.Controls.Add(tb);
                }

                // Types 7 and 8 show the steps written so far, or the step text constant before
                // any are written. A null constant becomes empty text.
                if (topic.OptionType == 7 || topic.OptionType == 8)
                {
                    Label lab = new Label();
                    lab.BackColor = Color.Transparent;
                    lab.Name = "labtitleMsg";
                    lab.Width = panel.Width - 65;
                    lab.Text = SystemConstant.QingDaTi + ":";

                    string tishi = string.Empty;

                    // Same first-option test as type 6; only the text box's starting text differs.
                    if (string.IsNullOrEmpty(topic.OptionList[0].FillInValueNew))
                    {
                        tishi = " " + SystemConstant.WanChengZuoDaTiShi;
                    }
                    else
                    {
                        tishi = " " + SystemConstant.DaiMaTiJiaoChenGongTiShi;
                    }

                    lab.Text += tishi;
                    lab.Left = 17;
                    lab.Top = 17;
                    panel.Controls.Add(lab);
                    TextBox tb = new TextBox();
                    tb.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                    tb.Font = ControlsFont;

                    tb.Multiline = true;
                    tb.Left = 32;
                    tb.Top = 51;
                    tb.Height = 2000;
                    tb.Width = panel.Width - 65;
                    tb.Tag = topic.OptionList[i];
                    tb.Name = topic.OptionList[i].OptionID;
                    tb.ScrollBars = ScrollBars.Vertical;
                    // A FillInValue that is empty but not null is kept as it is; the step text
                    // appears only when FillInValue is null.
                    tb.Text = topic.OptionList[i].FillInValue ?? SystemConstant.DaTiBuZhou ?? "";
                    panel.Controls.Add(tb);

                }

            }

        }

        /// <summary>
        /// 在GridView中显示考生列表
        /// </summary>
        public static void SetGvStateExamineeList(List<Examinee> teList, DataGridView gridView, bool isAddChkCol)
        {
            // Clearing the columns removes a check box column added by an earlier call; setting
            // DataSource to null drops only the generated columns.
            gridView.Columns.Clear();
            gridView.DataSource = null;
            gridView.ReadOnly = true;
            gridView.RowHeadersVisible = false;
            gridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            //加列
            if (isAddChkCol)
            {
                // Added before binding so it holds index 0 and the generated columns follow it;
                // being ReadOnly, its cells change only when set in code.
                DataGridViewCheckBoxColumn chkCol = new DataGridViewCheckBoxColumn();
                chkCol.Width = 40;
                chkCol.TrueValue = true;
                chkCol.FalseValue = false;
                chkCol.ReadOnly = true;
                gridView.Columns.Add(chkCol);
            }

            // Binding generates one column per public property of Examinee; the fixed indexes
            // below assume that order.
            gridView.DataSource = teList;

            // plusNum shifts every index by one when the check box column sits at index 0: with
            // it, Columns[1] is the ID column; without it, Columns[0] is. Examinee must yield at
            // least 37 generated columns, or indexing throws.
            int plusNum = isAddChkCol ? 1 : 0;
            gridView.Columns[0 + plusNum].HeaderCell.Value = "ID";
            gridView.Columns[0 + plusNum].Width = 50;
            gridView.Columns[0 + plusNum].Visible = false;
            gridView.Columns[1 + plusNum].Visible = false;
            gridView.Columns[2 + plusNum].Visible = false;
            gridView.Columns[3 + plusNum].HeaderCell.Value = SystemConstant.XingMing;
            gridView.Columns[4 + plusNum].HeaderCell.Value = SystemConstant.ShengFenZhengHao;
            gridView.Columns[4 + plusNum].Width = 180;
            gridView.Columns[5 + plusNum].HeaderCell.Value = SystemConstant.KaoShengShouJi; //"考生手机";
            gridView.Columns[5 + plusNum].Width = 120;
            gridView.Columns[6 + plusNum].HeaderCell.Value = SystemConstant.LianXiDianHua;// "联系电话";
            gridView.Columns[6 + plusNum].Width = 120;
            gridView.Columns[6 + plusNum].Visible = false;
            gridView.Columns[7 + plusNum].HeaderCell.Value = "Email";
            gridView.Columns[7 + plusNum].Width = 200;
            gridView.Columns[8 + plusNum].HeaderCell.Value = SystemConstant.LianXiDiZhi;//"联系地址";
            gridView.Columns[8 + plusNum].Width = 250;
            gridView.Columns[9 + plusNum].HeaderCell.Value = SystemConstant.SuiDaoSuiKao;// "随到随考";
            gridView.Columns[9 + plusNum].Width = 80;
            gridView.Columns[9 + plusNum].Visible = false;
            gridView.Columns[10 + plusNum].HeaderCell.Value = SystemConstant.KaoShiShiJian;// "考试时间";
            gridView.Columns[10 + plusNum].Width = 140;
            gridView.Columns[11 + plusNum].HeaderCell.Value = SystemConstant.XingBie;//"性别";
            gridView.Columns[11 + plusNum].Width = 80;
            gridView.Columns[11 + plusNum].Visible = false;
            gridView.Columns[12 + plusNum].HeaderCell.Value = SystemConstant.KaoShiDiZhi;//"考试地址";
            gridView.Columns[12 + plusNum].Width = 200;
            gridView.Columns[13 + plusNum].Visible = false;
            gridView.Columns[14 + plusNum].Visible = false;
            gridView.Columns[15 + plusNum].Visible = false;
            gridView.Columns[16 + plusNum].HeaderCell.Value = SystemConstant.QuYu;// "地区";
            gridView.Columns[16 + plusNum].Width = 80;
            gridView.Columns[17 + plusNum].HeaderCell.Value = SystemConstant.KaoShengYuanXiao;// "考生院校";
            gridView.Columns[17 + plusNum].Width = 200;
            gridView.Columns[18 + plusNum].HeaderCell.Value = SystemConstant.YouBian;//"邮编";
            gridView.Columns[18 + plusNum].Width = 80;
            gridView.Columns[19 + plusNum].Visible = false;
            gridView.Columns[20 + plusNum].HeaderCell.Value = SystemConstant.DanWei;// "单位";
            gridView.Columns[20 + plusNum].Width = 120;
            gridView.Columns[21 + plusNum].HeaderCell.Value = SystemConstant.GuoJia;//"国家";
            gridView.Columns[21 + plusNum].Width = 100;
            gridView.Columns[22 + plusNum].HeaderCell.Value = SystemConstant.NianLing;// "年龄";
            gridView.Columns[22 + plusNum].Width = 80;
            gridView.Columns[23 + plusNum].HeaderCell.Value = SystemConstant.GongZuoNianXian;//"工作年限";
            gridView.Columns[23 + plusNum].Width = 80;
            gridView.Columns[24 + plusNum].HeaderCell.Value = SystemConstant.DaiLiShang;// "代理商";
            gridView.Columns[24 + plusNum].Width = 80;
            gridView.Columns[25 + plusNum].Visible = false;
            gridView.Columns[26 + plusNum].HeaderCell.Value = SystemConstant.ZiFuJieGuo;// "资服结果";
            gridView.Columns[26 + plusNum].Width = 80;
            gridView.Columns[26 + plusNum].Visible = false;
            gridView.Columns[27 + plusNum].HeaderCell.Value = "FirstName";
            gridView.Columns[27 + plusNum].Width = 80;
            gridView.Columns[28 + plusNum].HeaderCell.Value = "LastName";
            gridView.Columns[28 + plusNum].Width = 100;
            gridView.Columns[29 + plusNum].Visible = false;
            gridView.Columns[30 + plusNum].HeaderCell.Value = SystemConstant.ShiFouXuYaoFaPiao;// "是否需要发票";
            gridView.Columns[30 + plusNum].Width = 100;
            gridView.Columns[31 + plusNum].HeaderCell.Value = SystemConstant.KaoShengId;//"考生Id";
            gridView.Columns[31 + plusNum].Width = 140;
            // Set visible explicitly; columns that are never hidden also stay visible as
            // generated.
            gridView.Columns[31 + plusNum].Visible = true;
            gridView.Columns[32 + plusNum].HeaderCell.Value = SystemConstant.ShiJuanMing;//"试卷名";
            gridView.Columns[32 + plusNum].Visible = false;
            gridView.Columns[33 + plusNum].Visible = false;
            gridView.Columns[34 + plusNum].Visible = false;
            gridView.Columns[35 + plusNum].Visible = false;
            gridView.Columns[36 + plusNum].Visible = false;

        }

        /// <summary>
        /// Binds the paper choices and formats the first ten generated columns of
        /// Command61PaperInfo. Columns is not cleared here, so the fixed indexes assume no manually
        /// added column is left on the grid from earlier use.
        /// </summary>
        public static void SetExamineeChooseGv(List<Command61PaperInfo> paperInfos, DataGridView gridView)
        {

            gridView.DataSource = null;
            gridView.ReadOnly = true;
            gridView.RowHeadersVisible = false;
            gridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridView.DataSource = paperInfos;
            // After the settings below, only columns 0, 6, 7 and 8 remain visible, headed
            // ShiJuanId, KaoShiKeMu, KeMuDaiMa and KaoShiShiJian.
            gridView.Columns[0].HeaderCell.Value = SystemConstant.ShiJuanId;// "考号";
            gridView.Columns[0].Width = 100;
            gridView.Columns[0].Visible = true;
            gridView.Columns[1].HeaderCell.Value = SystemConstant.ShiJuanMing;//"试卷名";
            gridView.Columns[1].Width = 230;
            gridView.Columns[1].Visible = false;
            gridView.Columns[2].HeaderCell.Value = SystemConstant.QuYuDaiMa;
            gridView.Columns[2].Visible = false;
            gridView.Columns[3].HeaderCell.Value = SystemConstant.KaoDianId;// "考点ID";
            gridView.Columns[3].Width = 200;
            gridView.Columns[3].Visible = false;
            gridView.Columns[4].HeaderCell.Value = SystemConstant.LeiXingId;// "考试类型ID";
            gridView.Columns[4].Width = 200;
            gridView.Columns[4].Visible = false;
            gridView.Columns[5].HeaderCell.Value = SystemConstant.KeMuId;//"考试科目ID";
            gridView.Columns[5].Width = 200;
            gridView.Columns[5].Visible = false;
            gridView.Columns[6].HeaderCell.Value = SystemConstant.KaoShiKeMu;//"考试科目";
            gridView.Columns[6].Width = 150;
            gridView.Columns[7].HeaderCell.Value = SystemConstant.KeMuDaiMa;//"科目代码";
            gridView.Columns[7].Width = 100;
            gridView.Columns[8].HeaderCell.Value = SystemConstant.KaoShiShiJian;//"考试时间";
            gridView.Columns[8].Width = 200;
            gridView.Columns[9].HeaderCell.Value = SystemConstant.ShiMingZhuangTai;// "实名状态";
            gridView.Columns[9].Width = 200;
            gridView.Columns[9].Visible = false;

        }

        /// <summary>
        /// 给学员成绩GridView控件赋值
        /// </summary>
        public static void SetGvExamScore(List<ExamScore> statisticList, DataGridView gridView)
        {
            // Unlike the other two grid methods, this one leaves ReadOnly as it is; ExamScore must
            // yield at least ten generated columns.
            gridView.DataSource = null;
            gridView.RowHeadersVisible = false;
            gridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridView.DataSource = statisticList;
            // Column 0 gets a literal header, while the other columns take SystemConstant values.
            gridView.Columns[0].HeaderCell.Value = "模版ID";
            gridView.Columns[0].Width = 360;
            gridView.Columns[0].Visible = false;
            // After these settings, only columns 1, 2, 5 and 6 stay visible, headed XingMing,
            // ShengFenZhengHao, KaoShiKeMu and KeMuDaiMa.
            gridView.Columns[1].HeaderCell.Value = SystemConstant.XingMing;
            gridView.Columns[1].Width = 200;
            gridView.Columns[2].HeaderCell.Value = SystemConstant.ShengFenZhengHao;
            gridView.Columns[2].Width = 320;
            gridView.Columns[3].HeaderCell.Value = SystemConstant.ShiJuanMing;
            gridView.Columns[3].Width = 140;
            gridView.Columns[3].Visible = false;
            gridView.Columns[4].HeaderCell.Value = SystemConstant.ShiJuanQuYu;
            gridView.Columns[4].Width = 80;
            gridView.Columns[4].Visible = false;
            gridView.Columns[5].HeaderCell.Value = SystemConstant.KaoShiKeMu;
            gridView.Columns[5].Width = 200;
            gridView.Columns[6].HeaderCell.Value = SystemConstant.KeMuDaiMa;
            gridView.Columns[6].Width = 200;
            gridView.Columns[7].HeaderCell.Value = SystemConstant.ZongFen;// "总分";
            gridView.Columns[7].Width = 120;
            gridView.Columns[7].Visible = false;
            gridView.Columns[8].HeaderCell.Value = SystemConstant.TongGuoFenShu;// "通过分数";
            gridView.Columns[8].Width = 120;
            gridView.Columns[8].Visible = false;
            gridView.Columns[9].HeaderCell.Value = SystemConstant.KaoShenFenShu;// "考生分数";
            gridView.Columns[9].Width = 120;
            gridView.Columns[9].Visible = false;
            // Column 9 is set twice; the later values win, so it ends with the ShiMingZhuangTai
            // header, width 200 and hidden.
            gridView.Columns[9].HeaderCell.Value = SystemConstant.ShiMingZhuangTai;// "实名状态";
            gridView.Columns[9].Width = 200;
            gridView.Columns[9].Visible = false;

        }


    }
}
