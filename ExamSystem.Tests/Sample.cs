using System.Collections.Generic;
using System.Linq;
using ExamSystem.Entity.ExamClass;
using ExamSystem.Entity.ExamManage;

namespace ExamSystem.Tests
{
    /// <summary>A paper with one question of each type 1-8, in the shape GetExamTemp builds.</summary>
    internal static class Sample
    {
        public static ExamTopicOption Choice(string id, int order, string text, bool correct)
        {
            return new ExamTopicOption { OptionID = id, OptionOrder = order, OptionValue = text, CorrectValue = correct };
        }

        public static ExamTopicOption Fill(string id, string correct)
        {
            return new ExamTopicOption { OptionID = id, OptionOrder = 1, FillCorrectValue = correct, FillInValue = "" };
        }

        public static ExamTopic Topic(string id, int type, string knowledge, params ExamTopicOption[] options)
        {
            return new ExamTopic
            {
                TitleID = id, ExamTitle = "题目" + id, OptionType = type, TopicScore = 10,
                KnowledgePoint = knowledge, OptionList = options.ToList()
            };
        }

        public static ExamPaper Paper()
        {
            return new ExamPaper
            {
                ExamPaperName = "综合测试", ExamSubject = "Python基础", ExamSubjectCode = "PY01",
                TotalScore = 80, PassedScore = 40, ExamTotalSecondes = 3600,
                TopicList = new List<ExamTopic>
                {
                    Topic("1", 1, "变量", Choice("11", 1, "整数", true), Choice("12", 2, "字符串", false)),
                    Topic("2", 2, "变量", Choice("21", 1, "list", true), Choice("22", 2, "tuple", true), Choice("23", 3, "int", false)),
                    Topic("3", 3, "语法", Choice("31", 1, "正确", false), Choice("32", 2, "错误", true)),
                    Topic("4", 4, "语法", Fill("41", "print")),
                    Topic("5", 5, "语法", Fill("51", "")),
                    Topic("6", 6, "编程", Fill("61", "55")),
                    Topic("7", 7, "实操", Fill("71", "")),
                    Topic("8", 8, "实操", Fill("81", "")),
                }
            };
        }

        /// <summary>Answers every question of Paper() right.</summary>
        public static void AnswerAll(ExamPaper paper)
        {
            foreach (var topic in paper.TopicList)
            {
                foreach (var op in topic.OptionList)
                {
                    op.SelectValue = op.CorrectValue;
                }
            }
            paper.TopicList[3].OptionList[0].FillInValue = " Print ";
            paper.TopicList[4].OptionList[0].FillInValue = "解释型语言";
            paper.TopicList[5].OptionList[0].FillInValue = "print(sum(range(11)))";
            paper.TopicList[5].OptionList[0].FillInValueNew = "55";
            paper.TopicList[6].OptionList[0].FillInValueNew = "True";
            paper.TopicList[7].OptionList[0].FillInValueNew = "True";
        }

        public static Examinee Examinee()
        {
            return new Examinee { ID = "7", ExamineeName = "张三", ExamineeID = "110101199001011234", ExamineeAddress = "第一考点" };
        }
    }
}
