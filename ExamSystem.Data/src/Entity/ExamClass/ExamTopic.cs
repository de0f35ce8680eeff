using System.Collections.Generic;

namespace ExamSystem.Entity.ExamClass
{
    /// <summary>
    /// 试题
    /// </summary>
    public class ExamTopic
    {
        /// <summary>
        /// 试题ID
        /// </summary>
        public string TitleID { get; set; }

        /// <summary>
        /// 试题题干
        /// </summary>
        public string ExamTitle { get; set; }

        /// <summary>
        /// 题型 1单选 2多选 3判断 4填空 5问答 6编程 7/8操作
        /// </summary>
        public int OptionType { get; set; }

        /// <summary>
        /// 试题分数
        /// </summary>
        public decimal TopicScore { get; set; }

        /// <summary>
        /// 知识点
        /// </summary>
        public string KnowledgePoint { get; set; }

        /// <summary>
        /// 是否有图片
        /// </summary>
        public bool IsExamImage { get; set; }

        /// <summary>
        /// 图片数据
        /// </summary>
        public byte[] ExamImage { get; set; }

        /// <summary>
        /// 是否有Python附件
        /// </summary>
        public bool IsPython { get; set; }

        /// <summary>
        /// Python附件名
        /// </summary>
        public string PythonName { get; set; }

        /// <summary>
        /// 是否不显示作答控件
        /// </summary>
        public bool IsNoChoice { get; set; }

        /// <summary>
        /// 答题状态 0未看 1标记 2已答 3未答
        /// </summary>
        public int CurState { get; set; }

        /// <summary>
        /// 选项列表
        /// </summary>
        public List<ExamTopicOption> OptionList { get; set; }
    }
}
