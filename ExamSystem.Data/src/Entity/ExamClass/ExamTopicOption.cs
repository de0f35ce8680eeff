namespace ExamSystem.Entity.ExamClass
{
    /// <summary>
    /// 试题选项
    /// </summary>
    public class ExamTopicOption
    {
        /// <summary>
        /// 选项ID
        /// </summary>
        public string OptionID { get; set; }

        /// <summary>
        /// 选项序号 从1开始
        /// </summary>
        public int OptionOrder { get; set; }

        /// <summary>
        /// 选项内容
        /// </summary>
        public string OptionValue { get; set; }

        /// <summary>
        /// 是否正确选项
        /// </summary>
        public bool CorrectValue { get; set; }

        /// <summary>
        /// 填空正确答案
        /// </summary>
        public string FillCorrectValue { get; set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool SelectValue { get; set; }

        /// <summary>
        /// 考生填写答案
        /// </summary>
        public string FillInValue { get; set; }

        /// <summary>
        /// 判题结果
        /// </summary>
        public string FillInValueNew { get; set; }
    }
}
