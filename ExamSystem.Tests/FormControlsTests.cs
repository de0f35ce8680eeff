using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ExamSystem.Data;
using ExamSystem.Entity.CommandClass;
using ExamSystem.Entity.ExamManage;
using Xunit;

namespace ExamSystem.Tests
{
    public class FormControlsTests
    {
        [Fact]
        public void EachQuestionTypeGetsItsAnswerControls()
        {
            var paper = Sample.Paper();
            Sample.AnswerAll(paper);
            var expected = new Dictionary<int, Type>
            {
                { 1, typeof(RadioButton) }, { 2, typeof(CheckBox) }, { 3, typeof(RadioButton) }, { 4, typeof(TextBox) },
                { 5, typeof(TextBox) }, { 6, typeof(TextBox) }, { 7, typeof(TextBox) }, { 8, typeof(TextBox) },
            };
            using (var panel = new Panel { Width = 900, Height = 500 })
            {
                foreach (var topic in paper.TopicList)
                {
                    FormControlsControler.CreateControlsOnPanel(panel, topic);
                    var answers = panel.Controls.Cast<Control>().Where(c => c.GetType() == expected[topic.OptionType]).ToList();
                    Assert.Equal(topic.OptionList.Select(o => o.OptionID), answers.Select(c => c.Name));
                    Assert.All(answers, c => Assert.Contains(c.Tag, topic.OptionList));
                }
                // Options are lettered and keep the saved choice.
                FormControlsControler.CreateControlsOnPanel(panel, paper.TopicList[1]);
                var boxes = panel.Controls.OfType<CheckBox>().ToList();
                Assert.StartsWith("B. ", boxes[1].Text);
                Assert.Equal(new[] { true, true, false }, boxes.Select(b => b.Checked));
                // A question marked IsNoChoice shows no options.
                paper.TopicList[0].IsNoChoice = true;
                FormControlsControler.CreateControlsOnPanel(panel, paper.TopicList[0]);
                Assert.Empty(panel.Controls.OfType<RadioButton>());
            }
        }

        [Fact]
        public void GridsBindByPropertyOrderWithTheirHeaders()
        {
            using (var form = new Form())
            {
                var grid = new DataGridView();
                form.Controls.Add(grid);
                form.Show();

                FormControlsControler.SetExamineeChooseGv(new List<Command61PaperInfo>
                {
                    new Command61PaperInfo { ExamTempID = "3", ExamSubject = "Python基础", ExamSubjectCode = "PY01", ExamDate = "2026-12-14 09:00:00", ForceFID = "2" }
                }, grid);
                Assert.Equal("考号", grid.Columns[0].HeaderText);
                Assert.Equal("3", grid.Rows[0].Cells[0].Value);
                Assert.Equal("PY01", grid.Rows[0].Cells[7].Value);
                Assert.Equal("2", grid.Rows[0].Cells[9].Value);

                FormControlsControler.SetGvStateExamineeList(new List<Examinee> { Sample.Examinee() }, grid, true);
                Assert.Equal(38, grid.Columns.Count);
                Assert.Equal("身份证号", grid.Columns[5].HeaderText);
                Assert.Equal("110101199001011234", grid.Rows[0].Cells[5].Value);
                Assert.Equal("张三", grid.Rows[0].Cells[4].Value);

                var paper = Sample.Paper();
                Sample.AnswerAll(paper);
                grid.Columns.Clear();
                FormControlsControler.SetGvExamScore(new List<ExamScore> { DataFile.GetExamScoreFromPaper(paper, Sample.Examinee(), "3") }, grid);
                Assert.Equal("姓名", grid.Columns[1].HeaderText);
                Assert.Equal("张三", grid.Rows[0].Cells[1].Value);
                Assert.Equal(70m, grid.Rows[0].Cells[9].Value);
                form.Close();
            }
        }
    }
}
