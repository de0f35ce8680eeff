using System.Collections.Generic;

namespace ExamSystem.Entity.ExamManage
{
    /// <summary>
    /// 考生成绩
    /// </summary>
    public class ExamScore
    {
        /// <summary>
        /// 考试ID
        /// </summary>
        public string ChoosedExamTempId { get; set; }

        /// <summary>
        /// 考生姓名
        /// </summary>
        public string ExamineeName { get; set; }

        /// <summary>
        /// 考生身份证号
        /// </summary>
        public string ExamineeID { get; set; }

        /// <summary>
        /// 试卷名称
        /// </summary>
        public string ExamPaperName { get; set; }

        /// <summary>
        /// 考点ID
        /// </summary>
        public string ExamAreaID { get; set; }

        /// <summary>
        /// 考试科目
        /// </summary>
        public string ExamSubject { get; set; }

        /// <summary>
        /// 科目代码
        /// </summary>
        public string ExamSubjectCode { get; set; }

        /// <summary>
        /// 总分
        /// </summary>
        public decimal TotalScore { get; set; }

        /// <summary>
        /// 及格分
        /// </summary>
        public decimal PassedScore { get; set; }

        /// <summary>
        /// 考生分数
        /// </summary>
        public decimal ExamerScore { get; set; }

        /// <summary>
        /// 是否补考
        /// </summary>
        public string IsMakeUP { get; set; }

        /// <summary>
        /// 总用时 秒
        /// </summary>
        public int TotalUseTime { get; set; }

        /// <summary>
        /// 全部答案 JSON
        /// </summary>
        public string AllAnswer { get; set; }

        /// <summary>
        /// 试题得分列表
        /// </summary>
        public List<ExamScoreTopic> ScoreTopicList { get; set; }

        /// <summary>
        /// 问答题列表
        /// </summary>
        public List<ExamScoreAnswerTopic> ScoreATopicList { get; set; }
    }
}
