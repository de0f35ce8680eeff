using ExamSystem.Entity.ExamClass;
using ExamSystem.Entity.ExamManage;
using System.Collections.Generic;

namespace ExamSystem.Data
{
    /// <summary>
    /// Process-wide static state; every field except DicTestExamPapers is null until assigned.
    /// </summary>
    public class  DataBaseConfig
    {

        public static ExamTemp CurExamTemp;
        public static ExamPaper CurExamPaper;
        public static Examinee  CurExaminee;
        public static ExamScore CurExamScore;



        /// <summary>
        /// Keys are unique, so Add with an existing key throws; the indexer replaces instead.
        /// </summary>
        public static Dictionary<string, ExamPaper> DicTestExamPapers = new Dictionary<string, ExamPaper>();
        public static ExamSystem.Entity.CommandClass.Command61 Command61;

        public static string ChoosedExamTempId;
        public static string PointID;
        public static string ExamSubjectID;
        public static string ExamSubjectCode;
        public static string ExamTypeID;

    }
}
