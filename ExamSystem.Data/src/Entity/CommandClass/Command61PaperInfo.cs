namespace ExamSystem.Entity.CommandClass
{
    /// <summary>
    /// 61指令 试卷信息
    /// </summary>
    public class Command61PaperInfo
    {
        /// <summary>
        /// 考试ID
        /// </summary>
        public string ExamTempID { get; set; }

        /// <summary>
        /// 试卷名
        /// </summary>
        public string ExamPaperName { get; set; }

        /// <summary>
        /// 区域代码
        /// </summary>
        public string ExamAreaID { get; set; }

        /// <summary>
        /// 考点ID
        /// </summary>
        public string PointID { get; set; }

        /// <summary>
        /// 考试类型ID
        /// </summary>
        public string ExamTypeID { get; set; }

        /// <summary>
        /// 考试科目ID
        /// </summary>
        public string ExamSubjectID { get; set; }

        /// <summary>
        /// 考试科目
        /// </summary>
        public string ExamSubject { get; set; }

        /// <summary>
        /// 科目代码
        /// </summary>
        public string ExamSubjectCode { get; set; }

        /// <summary>
        /// 考试时间
        /// </summary>
        public string ExamDate { get; set; }

        /// <summary>
        /// 实名状态 2 强制人脸识别
        /// </summary>
        public string ForceFID { get; set; }
    }
}
