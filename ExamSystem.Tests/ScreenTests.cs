using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExamSystem.Controler;
using ExamSystem.Data;
using ExamSystem.Entity.CommandClass;
using ExamSystem.Entity.ExamClass;
using ExamSystem.Helper.Constant;
using ExamSystem.UI;
using Xunit;

namespace ExamSystem.Tests
{
    /// <summary>Each screen opens laid out inside its client area with its Chinese captions.</summary>
    public class ScreenTests
    {
        /// <summary>
        /// Shows the form and pumps pending messages so that Load handlers and layout have run
        /// before the bounds check. It returns the same instance so the caller can dispose it with
        /// using.
        /// </summary>
        private static T Open<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            AssertInside(form, form);
            return form;
        }

        /// <summary>Every visible control, down through panels and group boxes, lies inside the form's client area.</summary>
        private static void AssertInside(Form form, Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (!c.Visible)
                {
                    continue;
                }
                // The child's bounds are mapped through screen coordinates. Controls nested in
                // panels are then measured against the form's client area, not against their
                // parent's.
                var bounds = form.RectangleToClient(parent.RectangleToScreen(c.Bounds));
                Assert.True(form.ClientRectangle.Contains(bounds), c.Name + " " + bounds + " outside " + form.ClientRectangle);
                // Auto-scrolling panels are not descended into, because their content can extend
                // past the panel and scroll into view.
                if ((c is Panel p && !p.AutoScroll) || c is GroupBox || c is SplitContainer)
                {
                    AssertInside(form, c);
                }
            }
        }

        /// <summary>
        /// Find searches nested controls too. Single throws if the name is missing or appears more
        /// than once, so a renamed control fails the test here.
        /// </summary>
        private static string Text(Form form, string name)
        {
            return form.Controls.Find(name, true).Single().Text;
        }

        internal static void Click(Form form, string name)
        {
            ((Button)form.Controls.Find(name, true).Single()).PerformClick();
        }

        /// <summary>The exam window only ends with the process: its clock and its check timer are stopped by hand.</summary>
        internal static void StopClocks(ExamForm form)
        {
            // The fields are looked up by name. If _timer or timer2 in ExamForm is renamed,
            // GetField returns null and the cast or Stop throws.
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            ((System.Threading.Timer)typeof(ExamForm).GetField("_timer", flags).GetValue(form))?.Dispose();
            ((Timer)typeof(ExamForm).GetField("timer2", flags).GetValue(form)).Stop();
        }

        /// <summary>Runs the action while a timer closes each form it opens (a modal message box); returns them.</summary>
        private static List<Form> ClosingBoxes(Action action)
        {
            // Forms already open before the action are excluded, so only windows the action opens
            // are counted and closed.
            var before = Application.OpenForms.Cast<Form>().ToList();
            var shown = new List<Form>();
            // A WinForms timer ticks on the UI thread, and it keeps ticking while a modal box runs
            // its own message loop. Closing the box from the tick is what lets action() return.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Except(before).ToList())
                    {
                        shown.Add(box);
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        [Fact]
        public void UserLoginRefusesAnEmptyNumber()
        {
            using (var form = Open(new UserLogin()))
            {
                Assert.Equal("考生登录", form.Text);
                Assert.Equal("身份证号：", Text(form, "labIdCard"));
                // The number is whitespace only, so a blank entry has to be refused as empty.
                form.Controls.Find("txtIdCard", true).Single().Text = "   ";
                // Exactly one message box must appear, and the form must stay open with no
                // DialogResult.
                Assert.Single(ClosingBoxes(() => Click(form, "btnOK")));
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.True(form.Visible);
            }
        }

        [Fact]
        public void CalcChainsASum()
        {
            using (var form = Open(new Calc()))
            {
                Assert.Equal(SystemConstant.JiSuanQi, form.Text);
                // Keying by caption needs every button text to be unique. The 17 designer keys are
                // distinct characters.
                var keys = form.Controls.OfType<Button>().ToDictionary(b => b.Text);
                // The second + works out 1+2, so the display shows 3 before the next number. Then
                // 3 and = give 3+3 = 6.
                foreach (var key in "1+2+")
                {
                    keys[key.ToString()].PerformClick();
                }
                Assert.Equal("3", Text(form, "txtDisplay"));
                keys["3"].PerformClick();
                keys["="].PerformClick();
                Assert.Equal("6", Text(form, "txtDisplay"));
            }
        }

        [Fact]
        public void GuideStopsAtTheFirstAndLastPage()
        {
            using (var form = Open(new Guide()))
            {
                Assert.Equal("下一步", Text(form, "btnNext"));
                var last = form.Controls["btnLast"];
                var next = form.Controls["btnNext"];
                Assert.False(last.Enabled);
                // Starting on page 1, fourteen clicks reach page 15, where Next must be disabled.
                for (int i = 1; i < 15; i++)
                {
                    Assert.True(next.Enabled);
                    Click(form, "btnNext");
                }
                Assert.False(next.Enabled);
                Assert.True(last.Enabled);
                for (int i = 1; i < 15; i++)
                {
                    Click(form, "btnLast");
                }
                Assert.False(last.Enabled);
                Assert.NotNull(form.BackgroundImage);
            }
        }

        [Fact]
        public void ShowNoticeShowsTheRules()
        {
            using (var form = Open(new ShowNotice()))
            {
                Assert.Equal(SystemConstant.KaoShiXieYi, form.Text);
                Assert.Equal(SystemConstant.XieYiNeiRong, Text(form, "textBox1"));
                Assert.Equal(SystemConstant.YueDuBingTongYiShangShuGuiZe, Text(form, "btnOK"));
            }
        }

        [Fact]
        public void ScoreOKFormShowsTheFinishedText()
        {
            using (var form = Open(new ScoreOKForm()))
            {
                Assert.Equal(SystemConstant.ChenJiShangChan, form.Text);
                Assert.Equal(SystemConstant.WanChengKaoShiTiShi, Text(form, "label1"));
            }
        }

        [Fact]
        public void ShowMessageFormShowsTheMessageSet()
        {
            // These are static settings, set before the form opens, and they stay set for later
            // tests.
            SystemConfig.MsgShow = "上传失败";
            SystemConfig.MsgIsShowBtn = false;
            using (var form = Open(new ShowMessageForm()))
            {
                Assert.Equal("上传失败", Text(form, "labMsg"));
                Assert.Equal(SystemConstant.QueDing, Text(form, "btnOK"));
                Assert.False(form.Controls.Find("btnCancel", true).Single().Enabled);
            }
        }

        [Fact]
        public void ChoosePaperListsTheExamineesPapers()
        {
            DataBaseConfig.CurExaminee = Sample.Examinee();
            DataBaseConfig.Command61 = new Command61
            {
                ID = "7", ExamineeID = "110101199001011234",
                PaperInfos = new List<Command61PaperInfo> { new Command61PaperInfo { ExamTempID = "101", ExamSubject = "Python基础", ExamDate = "2026-12-14 09:00:00" } }
            };
            using (var form = Open(new ChoosePaper()))
            {
                Assert.Equal(SystemConstant.XuanZeShiJuan, form.Text);
                Assert.Equal(SystemConstant.XingMing + ":张三", Text(form, "labKsxm"));
                Assert.Equal(SystemConstant.TuiChuDengLu, Text(form, "btnClose"));
                Assert.Equal(1, ((DataGridView)form.Controls.Find("gvMyPaper", true).Single()).Rows.Count);
            }
            // Static state is cleared so this paper list does not carry into other tests.
            DataBaseConfig.Command61 = null;
        }

        [Fact]
        public void ExamFormShowsTheFirstQuestion()
        {
            var examinee = Sample.Examinee();
            SystemConfig.ObjectSystemConfigEntity.IsDebug = true;
            DataBaseConfig.CurExaminee = examinee;
            DataBaseConfig.CurExamPaper = Sample.Paper();
            DataBaseConfig.CurExamTemp = new ExamTemp { ExamSubjectCode = "SCREEN01", ExamTempID = "101" };
            DataBaseConfig.ChoosedExamTempId = "101";
            // The examinee's data is initialised before ExamForm is built, because the constructor
            // already talks to the server.
            DataConversion.InitDate(examinee.ExamineeID);
            Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "Data");
            // The first question's answer goes to the stub server; a failure would show a message and end the process.
            ExamForm exam = null;
            // The constructor runs inside ClosingBoxes. Any message box it raised would be closed
            // rather than block, and Assert.Empty requires that none appeared.
            Assert.Empty(ClosingBoxes(() => exam = new ExamForm()));
            using (var form = Open(exam))
            {
                Assert.Equal(SystemConstant.KaoShiXiTong, form.Text);
                Assert.Equal(SystemConstant.XiaYiTi, Text(form, "btnNextTopic"));
                Assert.Equal(SystemConstant.KaoShiKeMu + ":Python基础", Text(form, "labKskm"));
                Assert.Equal(" 1  /  8 ", Text(form, "labShowTopicInfo"));
                Assert.Equal("题目1", Text(form, "txtTopicContext"));
                Assert.Equal(2, form.Controls.Find("panControls", true).Single().Controls.OfType<RadioButton>().Count());
                // The timers are stopped before disposal, otherwise they keep firing after the
                // test.
                StopClocks(form);
            }
            // Removes the answer files the exam wrote for temp 101 and subject SCREEN01.
            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + "Data", "101_SCREEN01_*"))
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ExamAnswStateMarksEachQuestionsState()
        {
            var paper = Sample.Paper();
            // CurState 1 is expected to show as the marked caption on question 1. There is one
            // radio button for each of the 8 questions.
            paper.TopicList[0].CurState = 1;
            DataBaseConfig.CurExamPaper = paper;
            using (var form = Open(new ExamAnswState()))
            {
                Assert.Equal(SystemConstant.KaoShiKeMu + "[Python基础]", form.Text);
                Assert.Equal(SystemConstant.JiaoJuan, Text(form, "btnCommit"));
                var topics = form.Controls.Find("LayoutTitle", true).Single().Controls.OfType<RadioButton>().ToList();
                Assert.Equal(8, topics.Count);
                Assert.Equal(SystemConstant.KaoTi + " 1[" + SystemConstant.BiaoJi + "]", topics[0].Text);
            }
        }

        [Fact]
        public void ExamScoreFormShowsTheResult()
        {
            var paper = Sample.Paper();
            Sample.AnswerAll(paper);
            DataBaseConfig.CurExaminee = Sample.Examinee();
            DataBaseConfig.CurExamPaper = paper;
            DataBaseConfig.CurExamScore = DataFile.GetExamScoreFromPaper(paper, Sample.Examinee(), "3");
            using (var form = Open(new ExamScoreForm()))
            {
                Assert.Equal(SystemConstant.KaoShiJieGuo, form.Text);
                Assert.Equal("70", Text(form, "txtScoreYours"));
                Assert.Contains(SystemConstant.NingTongGuoLeZeCiKaoShi, Text(form, "labShowResult"));
                Assert.Equal(4, ((DataGridView)form.Controls.Find("gvExamStatistic", true).Single()).Rows.Count);
            }
        }
    }
}
