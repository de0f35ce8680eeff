namespace ExamSystem.Entity.ExamManage
{
    /// <summary>
    /// 试题得分
    /// </summary>
    public class ExamScoreTopic
    {
        /// <summary>
        /// 试题ID
        /// </summary>
        public string TitleID { get; set; }

        /// <summary>
        /// 试题分数
        /// </summary>
        public decimal TopicScore { get; set; }

        /// <summary>
        /// 考生得分
        /// </summary>
        public decimal ExamerTopicScore { get; set; }

        /// <summary>
        /// 知识点
        /// </summary>
        public string KnowledgePoint { get; set; }
    }
}
