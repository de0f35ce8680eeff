using System.Collections.Generic;

namespace ExamSystem.Entity.ExamClass
{
    /// <summary>
    /// 考生试卷
    /// </summary>
    public class ExamPaper
    {
        /// <summary>
        /// 试卷ID
        /// </summary>
        public string ExamPaperID { get; set; }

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
        /// 考试总时长 秒
        /// </summary>
        public int ExamTotalSecondes { get; set; }

        /// <summary>
        /// 已用时长 秒
        /// </summary>
        public int ExamerUsedSecondes { get; set; }

        /// <summary>
        /// 考试开始时间 Unix时间戳
        /// </summary>
        public string ExamStartTime { get; set; }

        /// <summary>
        /// 登录次数
        /// </summary>
        public int LoginNum { get; set; }

        /// <summary>
        /// 总分
        /// </summary>
        public decimal TotalScore { get; set; }

        /// <summary>
        /// 及格分
        /// </summary>
        public decimal PassedScore { get; set; }

        /// <summary>
        /// 是否乱序
        /// </summary>
        public bool IsShuffle { get; set; }

        /// <summary>
        /// 是否抽题
        /// </summary>
        public bool IsDraw { get; set; }

        /// <summary>
        /// 是否模拟考试
        /// </summary>
        public bool? IsSimulationExam { get; set; }

        /// <summary>
        /// 语言
        /// </summary>
        public string SubjectLanguage { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        public string SubjectVersion { get; set; }

        /// <summary>
        /// 是否置顶
        /// </summary>
        public int IsTop { get; set; }

        /// <summary>
        /// 考生身份证号
        /// </summary>
        public string ExamerID { get; set; }

        /// <summary>
        /// 标题图片
        /// </summary>
        public byte[] LogoImage { get; set; }

        /// <summary>
        /// 试题列表
        /// </summary>
        public List<ExamTopic> TopicList { get; set; }
    }
}
