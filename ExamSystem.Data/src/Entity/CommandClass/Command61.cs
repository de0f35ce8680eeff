using System.Collections.Generic;

namespace ExamSystem.Entity.CommandClass
{
    /// <summary>
    /// 61指令 报名信息
    /// </summary>
    public class Command61
    {
        /// <summary>
        /// 考生ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 考生身份证号
        /// </summary>
        public string ExamineeID { get; set; }

        /// <summary>
        /// 考生姓名
        /// </summary>
        public string ExamineeName { get; set; }

        /// <summary>
        /// 考生院校
        /// </summary>
        public string ExamineeSchool { get; set; }

        /// <summary>
        /// 考试地址
        /// </summary>
        public string ExamAddress { get; set; }

        /// <summary>
        /// 是否已在服务器登录
        /// </summary>
        public bool IsLoggedOnServer { get; set; }

        /// <summary>
        /// 是否已在服务器报名
        /// </summary>
        public bool IsRegeditOnServer { get; set; }

        /// <summary>
        /// 试卷列表
        /// </summary>
        public List<Command61PaperInfo> PaperInfos { get; set; }
    }
}
