using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExamSystem.Controler;
using ExamSystem.Data;
using ExamSystem.UI;
using Xunit;

namespace ExamSystem.Tests
{
    public class ExamFormTests
    {
        [Fact]
        public void MovingOnUploadsTheAnswerAndSavesThePaper()
        {
            // Set up as Program.LoadData does, for exam 101 against the stub server; debug mode keeps
            // the keyboard hook off.
            SystemConfig.ObjectSystemConfigEntity.IsDebug = true;
            DataConversion.InitDate(ServerTests.Examinee1);
            DataConversion.GetCommand61AndExaminee();
            DataBaseConfig.ChoosedExamTempId = "101";
            DataConversion.GetExamTemp("101");
            DataFile.CreateAndSaveExamineePaper(DataBaseConfig.CurExamTemp, DataBaseConfig.CurExaminee);
            DataBaseConfig.CurExamPaper.ExamStartTime = DataConversion.GetUnixTimeStamp(DateTime.Now);
            var first = DataBaseConfig.CurExamPaper.TopicList[0];
            var pick = first.OptionList.First(o => !o.SelectValue);

            using (var form = new ExamForm())
            {
                form.Show();
                ((RadioButton)form.Controls.Find(pick.OptionID, true).Single()).Checked = true;
                ScreenTests.Click(form, "btnNextTopic");

                // Steps written for a practical question are there on coming back to it.
                int practical = DataBaseConfig.CurExamPaper.TopicList.FindIndex(t => t.OptionType == 7);
                for (int i = 1; i < practical; i++)
                {
                    ScreenTests.Click(form, "btnNextTopic");
                }
                var steps = form.Controls.Find(DataBaseConfig.CurExamPaper.TopicList[practical].OptionList[0].OptionID, true).Single();
                steps.Text = "1. 启动回显服务";
                ScreenTests.Click(form, "btnNextTopic");
                ScreenTests.Click(form, "btnLastTopic");
                Assert.Equal("1. 启动回显服务", form.Controls.Find(steps.Name, true).Single().Text);

                // While a container is open, a finished check leaves Open disabled.
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                typeof(ExamForm).GetField("ShortID", flags).SetValue(form, "c1");
                typeof(ExamForm).GetMethod("BtnEnableTrue", flags).Invoke(form, null);
                Assert.False(form.Controls.Find("btnOpen", true).Single().Enabled);
                ScreenTests.StopClocks(form);
            }

            Assert.Equal((pick.OptionOrder - 1).ToString(), ServerTests.Kept("101").Single(o => o.QuestionID == first.TitleID).Choice);
            DataFile.GetExamineePaper(DataBaseConfig.CurExamTemp, DataBaseConfig.CurExaminee);
            var saved = DataBaseConfig.CurExamPaper.TopicList[0];
            Assert.Equal(2, saved.CurState);
            Assert.True(saved.OptionList.Single(o => o.OptionID == pick.OptionID).SelectValue);
            SystemConfig.ObjectSystemConfigEntity.IsDebug = false;
        }
    }
}
