using System.Collections.Generic;

namespace ExamSystem.Entity.ExamClass
{
    /// <summary>
    /// 考试模板
    /// </summary>
    public class ExamTemp
    {
        /// <summary>
        /// 考试ID
        /// </summary>
        public string ExamTempID { get; set; }

        /// <summary>
        /// 试卷名称
        /// </summary>
        public string ExamPaperName { get; set; }

        /// <summary>
        /// 考试方式
        /// </summary>
        public string ExamStyle { get; set; }

        /// <summary>
        /// 考试科目
        /// </summary>
        public string ExamSubject { get; set; }

        /// <summary>
        /// 科目代码
        /// </summary>
        public string ExamSubjectCode { get; set; }

        /// <summary>
        /// 科目类型 1 通用
        /// </summary>
        public string ExamSubjectType { get; set; }

        /// <summary>
        /// 考点ID
        /// </summary>
        public string ExamAreaID { get; set; }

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
        /// 后置操作
        /// </summary>
        public string EndTag { get; set; }

        /// <summary>
        /// 试卷列表
        /// </summary>
        public List<ExamPaper> PaperList { get; set; }
    }
}
