using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ExamSystem.Controler;
using ExamSystem.Data;
using ExamSystem.Entity.ExamClass;
using Xunit;

namespace ExamSystem.Tests
{
    public class DataFileTests
    {
        [Fact]
        public void RandomPaperKeepsAllTopicsAndShufflesOnlyWhenAsked()
        {
            var paper = new ExamPaper { TopicList = new List<ExamTopic>() };
            for (int i = 1; i <= 30; i++)
            {
                paper.TopicList.Add(Sample.Topic(i.ToString(), 1, "k", Sample.Choice(i + "a", 1, "a", true), Sample.Choice(i + "b", 2, "b", false)));
            }
            var ids = paper.TopicList.Select(t => t.TitleID).ToList();
            var temp = new ExamTemp { ExamSubjectCode = "PY01", ExamSubjectType = "2", PaperList = new List<ExamPaper> { paper } };

            var kept = DataFile.CreateRandomPaper(temp).TopicList.Select(t => t.TitleID).ToList();
            Assert.Equal(ids, kept);
            Assert.Equal("PY01", paper.ExamSubjectCode);

            paper.IsShuffle = true;
            var shuffled = DataFile.CreateRandomTopicNotUseSort(paper);
            Assert.Equal(ids.OrderBy(x => x), shuffled.Select(t => t.TitleID).OrderBy(x => x));
            Assert.NotEqual(ids, shuffled.Select(t => t.TitleID).ToList());
            Assert.All(shuffled, t => Assert.Equal(2, t.OptionList.Count));
        }

        [Fact]
        public void ScoreCountsEachTypeByItsRule()
        {
            var paper = Sample.Paper();
            Sample.AnswerAll(paper);
            var score = DataFile.GetExamScoreFromPaper(paper, Sample.Examinee(), "3");
            // Types 1-4, 6, 7 and 8 are scored; the essay (5) waits for a marker.
            Assert.Equal(70m, score.ExamerScore);
            Assert.Equal("解释型语言", score.ScoreATopicList.Single().TopicAnswer);
            Assert.Contains("\"Choice\":\"0,1\"", score.AllAnswer);

            var wrong = Sample.Paper();
            Sample.AnswerAll(wrong);
            wrong.TopicList[1].OptionList[2].SelectValue = true;           // one extra choice
            wrong.TopicList[3].OptionList[0].FillInValue = "input";       // wrong word
            wrong.TopicList[5].OptionList[0].FillInValueNew = "54";       // judge output differs
            wrong.TopicList[6].OptionList[0].FillInValueNew = "False";    // check failed
            wrong.TopicList[7].OptionList[0].FillInValueNew = null;       // never checked
            var low = DataFile.GetExamScoreFromPaper(wrong, Sample.Examinee(), "3");
            Assert.Equal(new[] { 10m, 0m, 10m, 0m, 0m, 0m, 0m, 0m }, low.ScoreTopicList.Select(t => t.ExamerTopicScore));
        }

        [Fact]
        public void StatisticGroupsByKnowledgePoint()
        {
            var paper = Sample.Paper();
            Sample.AnswerAll(paper);
            paper.TopicList[3].OptionList[0].FillInValue = "input";
            // Questions without a knowledge point are counted together.
            paper.TopicList[6].KnowledgePoint = null;
            paper.TopicList[7].KnowledgePoint = null;
            var stats = DataFile.GetStatisticFromExamScore(DataFile.GetExamScoreFromPaper(paper, Sample.Examinee(), "3"));
            Assert.Equal(2, stats.Single(s => s.KnowledgePoint == null).TotalNum);
            var syntax = stats.Single(s => s.KnowledgePoint == "语法");
            Assert.Equal(3, syntax.TotalNum);
            Assert.Equal(1, syntax.CorrectNum);
            Assert.Equal(30m, syntax.TotalScore);
            Assert.Equal(4, stats.Count);
        }

        [Fact]
        public void ReportsAreWrittenAsReadablePdf()
        {
            var paper = Sample.Paper();
            Sample.AnswerAll(paper);
            var examinee = Sample.Examinee();
            DataBaseConfig.CurExaminee = examinee;
            DataBaseConfig.CurExamPaper = paper;
            var score = DataFile.GetExamScoreFromPaper(paper, examinee, "3");
            var stats = DataFile.GetStatisticFromExamScore(score);
            string font = AppDomain.CurrentDomain.BaseDirectory + "msyh.ttf";
            string client = Path.Combine(Path.GetTempPath(), "client_report.pdf");
            string server = Path.Combine(Path.GetTempPath(), "server_report.pdf");

            Assert.True(DataFile.ClientExportScoreToPDF(client, "考试报告", font, "", score, examinee, stats));
            Assert.True(DataFile.ServerExportScoreToPDF(server, "考试报告", font, "", score, examinee, stats, paper));
            Assert.Contains("110101199001011234", PdfText(client));
            Assert.Contains("张三", PdfText(server));
            // Without the font no report file is begun.
            string none = Path.Combine(Path.GetTempPath(), "no_font_report.pdf");
            File.Delete(none);
            Assert.False(DataFile.ClientExportScoreToPDF(none, "考试报告", font + ".missing", "", score, examinee, stats));
            Assert.False(DataFile.ServerExportScoreToPDF(none, "考试报告", font + ".missing", "", score, examinee, stats, paper));
            Assert.False(File.Exists(none));
        }

        private static string PdfText(string pdf)
        {
            var start = new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(start))
            {
                return process.StandardOutput.ReadToEnd();
            }
        }

        [Fact]
        public void PaperIsSavedAndResumedInBothModes()
        {
            var examinee = Sample.Examinee();
            var temp = new ExamTemp { ExamSubjectCode = "SAVE01", ExamTempID = "91" };
            foreach (bool debug in new[] { true, false })
            {
                SystemConfig.ObjectSystemConfigEntity.IsDebug = debug;
                var paper = Sample.Paper();
                paper.ExamStartTime = "1700000000";
                DataBaseConfig.CurExamPaper = paper;
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "Data");
                DataFile.SaveExamineePaper(temp, examinee);
                string path = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + "Data", "91_SAVE01_*").Single();
                Assert.Equal(debug, File.ReadAllText(path).StartsWith("{"));

                DataBaseConfig.CurExamPaper = null;
                Assert.True(DataFile.IsExists(temp, examinee));
                DataFile.GetExamineePaper(temp, examinee);
                Assert.Equal("1700000000", DataBaseConfig.CurExamPaper.ExamStartTime);
                Assert.Equal(8, DataBaseConfig.CurExamPaper.TopicList.Count);

                // Submitting keeps the answer sheet, which refuses a second attempt.
                DataBaseConfig.CurExamScore = DataFile.GetExamScoreFromPaper(DataBaseConfig.CurExamPaper, examinee, "91");
                DataFile.DeleteExamineePaper(temp, examinee);
                Assert.False(DataFile.IsExists(temp, examinee));
                Assert.True(DataFile.CheckDtk(temp, examinee));
                foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + "Data", "91_SAVE01_*"))
                {
                    File.Delete(file);
                }
            }
            SystemConfig.ObjectSystemConfigEntity.IsDebug = false;

            // The server-side save always encrypts; the paper is found under code, ID-card number and exam.
            DataFile.SaveExamineePaper("SAVE02", Sample.Paper(), examinee.ExamineeID, "92");
            var saved = new ExamTemp { ExamSubjectCode = "SAVE02", ExamTempID = "92" };
            Assert.True(DataFile.IsExists(saved, examinee));
            DataFile.GetExamineePaper(saved, examinee);
            Assert.Equal("Python基础", DataBaseConfig.CurExamPaper.ExamSubject);
        }
    }
}
