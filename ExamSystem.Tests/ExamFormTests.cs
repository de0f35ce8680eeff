using System;
using System.Linq;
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
