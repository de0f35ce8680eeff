namespace ExamSystem.Entity.ExamManage
{
    /// <summary>
    /// 知识点统计
    /// </summary>
    public class ExamStatisticByKnowledge
    {
        /// <summary>
        /// 知识点
        /// </summary>
        public string KnowledgePoint { get; set; }

        /// <summary>
        /// 题目总数
        /// </summary>
        public int TotalNum { get; set; }

        /// <summary>
        /// 答对题数
        /// </summary>
        public int CorrectNum { get; set; }

        /// <summary>
        /// 总分
        /// </summary>
        public decimal TotalScore { get; set; }

        /// <summary>
        /// 答对得分
        /// </summary>
        public decimal CorrectScore { get; set; }
    }
}
