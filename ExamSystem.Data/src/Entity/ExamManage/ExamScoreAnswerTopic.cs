namespace ExamSystem.Entity.ExamManage
{
    /// <summary>
    /// 问答题答卷
    /// </summary>
    public class ExamScoreAnswerTopic
    {
        /// <summary>
        /// 试题ID
        /// </summary>
        public string TitleID { get; set; }

        /// <summary>
        /// 试题题干
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 考生答案
        /// </summary>
        public string TopicAnswer { get; set; }

        /// <summary>
        /// 考生得分
        /// </summary>
        public decimal ExamerTopicScore { get; set; }
    }
}
