using ExamSystem.Data;

namespace ExamSystem.Helper
{
    /// <summary>
    /// 显示转换
    /// </summary>
    public class ChangeT
    {
        /// <summary>
        /// 题型名称
        /// </summary>
        public static string GetExamTopicTypeStr(int optionType)
        {
            return DataFile.GetExamTopicTypeStr(optionType);
        }

        /// <summary>
        /// 秒数转 时:分:秒，如 3723 -> 01:02:03
        /// </summary>
        public static string GetStrBySeconds(int seconds)
        {
            return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
        }
    }
}
