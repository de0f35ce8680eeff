using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using ExamSystem.Controler;
using ExamSystem.Data;
using ExamSystem.Data.Entity;
using ExamSystem.Entity.ExamClass;
using ExamSystem.Helper.Constant;
using Newtonsoft.Json;
using Xunit;

namespace ExamSystem.Tests
{
    /// <summary>
    /// DataConversion and DataCom against the stub exam server (stubs/ExamServer) that test.sh starts.
    /// Examinee 1 has exams 101 (all types), 102 (knowledge-point draw), 103 (later today), 104 (in two days);
    /// examinee 2 has exam 201 and fails the face check.
    /// </summary>
    public class ServerTests
    {
        internal const string Examinee1 = "110101199001011234";
        private const string Examinee2 = "110101199202022345";

        /// <summary>
        /// Returns the questions the server has stored for this exam. The address is rebuilt from
        /// the current config on every call.
        /// </summary>
        internal static List<Option> Kept(string examID)
        {
            var api = new DataCom();
            api.SetUrl(SystemConfig.ObjectSystemConfigEntity.IP + ":" + SystemConfig.ObjectSystemConfigEntity.Port);
            return JsonConvert.DeserializeObject<List<Option>>(api.GetDistribution(examID).List.ToString());
        }

        [Fact]
        public void RegistrationListsTodaysExamsNotYetUploaded()
        {
            DataConversion.InitDate(Examinee1);
            // Uploading 102 is what drops it from today's list below. An unknown exam ID returns
            // false.
            Assert.True(DataConversion.UploadPager("102", "{\"LoginNum\":1,\"List\":[{\"ID\":\"2001\",\"Choice\":\"0\"}]}"));
            Assert.False(DataConversion.UploadPager("999", "{}"));

            // This must run after the upload above, since the server filters on uploaded exams.
            DataConversion.GetCommand61AndExaminee();
            // 102 is uploaded, 104 is not today.
            Assert.Equal(new[] { "101", "103" }, DataBaseConfig.Command61.PaperInfos.Select(p => p.ExamTempID));
            Assert.Equal("2", DataBaseConfig.Command61.PaperInfos[0].ForceFID);
            // 103 is later today, so its start time is still ahead of now.
            Assert.True(DateTime.Parse(DataBaseConfig.Command61.PaperInfos[1].ExamDate) > DateTime.Now);
            Assert.Equal(Examinee1, DataBaseConfig.Command61.ExamineeID);
            Assert.Equal("张三", DataBaseConfig.CurExaminee.ExamineeName);
            Assert.Equal(Examinee1, DataBaseConfig.CurExaminee.ExamineeID);
        }

        [Fact]
        public void FixedSetsBecomeOnePaperEach()
        {
            DataConversion.InitDate(Examinee1);
            var temp = DataConversion.GetExamTemp("103");
            // Each fixed set becomes one paper, in the server's order, with its questions in
            // order.
            Assert.Equal(new[] { "3001,3002", "3003,3004" }, temp.PaperList.Select(p => string.Join(",", p.TopicList.Select(t => t.TitleID))));
            var first = temp.PaperList[0].TopicList[0];
            Assert.Equal(50m, first.TopicScore);
            Assert.Equal("pwd", first.OptionList.Single(o => o.CorrectValue).OptionValue);
            Assert.Equal(100m, temp.PaperList[1].TotalScore);
        }

        [Fact]
        public void KnowledgePointRuleDrawsByTypeAndKnowledge()
        {
            DataConversion.InitDate(Examinee1);
            var temp = DataConversion.GetExamTemp("102");
            var topics = temp.PaperList.Single().TopicList;
            // Rule: knowledge 1 type 1 x2 (20), type 2 x1 (20); knowledge 2 type 3 x2 (10), type 4 x2 (10).
            Assert.Equal("1:1:2:40,1:2:1:20,2:3:2:20,2:4:2:20", string.Join(",", topics.GroupBy(t => t.KnowledgePoint + ":" + t.OptionType)
                .OrderBy(g => g.Key).Select(g => g.Key + ":" + g.Count() + ":" + g.Sum(t => t.TopicScore))));
            // 2+1+2+2 = 7 distinct questions, so nothing is drawn twice. The scores add up to
            // 40+20+20+20 = 100.
            Assert.Equal(7, topics.Select(t => t.TitleID).Distinct().Count());
            Assert.Equal(100m, temp.PaperList[0].TotalScore);
            Assert.Equal(1, temp.IsTop);
        }

        [Fact]
        public void DrawnPaperIsKeptAndRebuiltWithItsAnswers()
        {
            DataConversion.InitDate(Examinee1);
            // Saving the drawn paper stores its question set on the server, and Kept must return
            // exactly that set.
            DataFile.CreateAndSaveExamineePaper(DataConversion.GetExamTemp("104"), Sample.Examinee());
            var drawn = DataBaseConfig.CurExamPaper.TopicList.Select(t => t.TitleID).OrderBy(id => id).ToList();
            Assert.Equal(drawn, Kept("104").Select(o => o.QuestionID).OrderBy(id => id));

            // Choice "1" comes back as the option with OptionOrder 2 selected, and the question's
            // state becomes 2.
            Assert.True(DataConversion.UploadOption("104", drawn[0], "1"));
            // Fetching the same exam again rebuilds the kept paper instead of drawing a new one.
            var rebuilt = DataConversion.GetExamTemp("104").PaperList.Single();
            Assert.Equal(drawn, rebuilt.TopicList.Select(t => t.TitleID).OrderBy(id => id));
            var answered = rebuilt.TopicList.Single(t => t.TitleID == drawn[0]);
            Assert.Equal(2, answered.CurState);
            Assert.True(answered.OptionList.Single(o => o.OptionOrder == 2).SelectValue);
            // Used time goes on from the first download.
            Assert.True(long.Parse(DataBaseConfig.CurExamPaper.ExamStartTime) <= long.Parse(DataConversion.GetUnixTimeStamp(DateTime.Now)));

            // Question IDs may mix letters and digits.
            var lettered = Sample.Paper();
            lettered.TopicList[0].TitleID = "A1";
            DataFile.CreateAndSaveExamineePaper(new ExamTemp { ExamTempID = "201", ExamSubjectCode = "LX01", ExamSubjectType = "2", PaperList = new List<ExamPaper> { lettered } }, Sample.Examinee());
            Assert.Contains("A1", Kept("201").Select(o => o.QuestionID));

            // A practical question's checked result comes back as its result.
            DataFile.CreateAndSaveExamineePaper(DataConversion.GetExamTemp("101"), Sample.Examinee());
            // 1007 is a practical question. "True" is returned in its first option's
            // FillInValueNew.
            Assert.True(DataConversion.UploadOption("101", "1007", "True"));
            var practical = DataConversion.GetExamTemp("101").PaperList.Single().TopicList.Single(t => t.TitleID == "1007");
            Assert.Equal("True", practical.OptionList[0].FillInValueNew);
        }

        [Fact]
        public void AnswerFromAnotherTerminalIsRefused()
        {
            DataConversion.InitDate(Examinee2);
            using (var client = new TcpClient(new IPEndPoint(IPAddress.Parse("127.0.0.2"), 0)))
            {
                client.Connect("127.0.0.1", int.Parse(SystemConfig.ObjectSystemConfigEntity.Port));
                string body = "UserIdCertificates=" + Examinee2;
                // Content-Length uses the character count, which equals the byte count because the
                // body is ASCII. Connection: close makes ReadToEnd end when the server closes.
                byte[] request = Encoding.ASCII.GetBytes("POST /Client/User/Login HTTP/1.1\r\nHost: 127.0.0.1\r\nContent-Type: application/x-www-form-urlencoded\r\nContent-Length: "
                    + body.Length + "\r\nConnection: close\r\n\r\n" + body);
                client.GetStream().Write(request, 0, request.Length);
                Assert.Contains("\"Status\":true", new StreamReader(client.GetStream()).ReadToEnd());
            }
            var ex = Assert.Throws<Exception>(() => DataConversion.UploadOption("201", "3001", "0"));
            Assert.Equal(SystemConstant.QiTaZhongDuanDengLu, ex.Message);

            // Logging in here again makes this terminal the examinee's; an unknown exam is refused.
            DataConversion.GetCommand61AndExaminee();
            Assert.True(DataConversion.UploadOption("201", "3001", "0"));
            Assert.False(DataConversion.UploadOption("999", "3001", "0"));
        }

        [Fact]
        public void JudgeRunsPythonAndReturnsItsOutput()
        {
            DataConversion.InitDate(Examinee1);
            // Output is returned as printed, including the trailing newline. The java run returns
            // an empty string.
            Assert.Equal("42\n", DataConversion.Run("python", "3", "print(6 * 7)", "1006"));
            Assert.Equal("", DataConversion.Run("java", "8", "class A {}", "1006"));
        }

        [Fact]
        public void ContainerOpensRestartsAndCloses()
        {
            DataConversion.InitDate(Examinee1);
            var created = DataConversion.Create("1007", "python", "3");
            Assert.True(created.Status);
            int port = int.Parse(created.ServerPort);
            // Connecting and closing shows the container port accepts connections. After Remove,
            // connecting throws.
            new TcpClient(created.ServerIP, port).Close();

            Assert.Equal(created.ShortID, DataConversion.Restart(created.ShortID));
            new TcpClient(created.ServerIP, port).Close();
            Assert.True(DataConversion.Remove(created.ShortID).Status);
            Assert.Throws<SocketException>(() => new TcpClient(created.ServerIP, port));

            // Removing an ID a second time fails with a memo naming it, and Restart returns an
            // empty string.
            var unknown = DataConversion.Remove(created.ShortID);
            Assert.False(unknown.Status);
            Assert.Contains(created.ShortID, unknown.Memo);
            Assert.Equal("", DataConversion.Restart(created.ShortID));
        }

        [Fact]
        public void FaceCheckAndLoginCheckAnswerFromTheData()
        {
            DataConversion.InitDate(Examinee1);
            Assert.True(DataConversion.Verification("101").Status);
            var failed = DataConversion.Verification("201");
            Assert.False(failed.Status);
            Assert.Contains("人脸", failed.Memo);
            Assert.False(DataConversion.Verification("999").Status);
            // CheckLogin is true for a registered examinee and false for an unknown number.
            Assert.True(DataConversion.CheckLogin(Examinee2));
            Assert.False(DataConversion.CheckLogin("110101190001010000"));
        }

        [Fact]
        public void UnreachableServerFailsFaceCheckButNotLoginCheck()
        {
            var config = SystemConfig.ObjectSystemConfigEntity;
            string port = config.Port, face = config.FaceUrl;
            // Port 1 makes both the exam server and the face service unreachable. The config is
            // static, so it is restored in finally.
            config.Port = "1";
            config.FaceUrl = "http://127.0.0.1:1";
            try
            {
                DataConversion.InitDate(Examinee1);
                // With no server, Verification returns null, while CheckLogin returns true even
                // for an unknown number.
                Assert.Null(DataConversion.Verification("101"));
                Assert.True(DataConversion.CheckLogin("110101190001010000"));
            }
            finally
            {
                config.Port = port;
                config.FaceUrl = face;
            }
        }
    }
}
