using System;
using System.Collections.Generic;

namespace ExamSystem.Data.Entity
{
    /// <summary>
    /// 考试信息
    /// </summary>
    public class Examination
    {
        /// <summary>
        /// 考生ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 科目ID
        /// </summary>
        public int SubjectID { get; set; }

        /// <summary>
        /// 科目编码
        /// </summary>
        public string SubjectCode { get; set; }

        /// <summary>
        /// 科目名称
        /// </summary>
        public string SubjectName { get; set; }

        /// <summary>
        /// 考试日期
        /// </summary>
        public string ExamAppionDate { get; set; }

        /// <summary>
        /// 考试时间
        /// </summary>
        public string ExamAppionTime { get; set; }

        /// <summary>
        /// 考试类别ID
        /// </summary>
        public int ExamTypeID { get; set; }

        /// <summary>
        /// 考试名称
        /// </summary>
        public string ExamType { get; set; }

        /// <summary>
        /// 是否是补考
        /// </summary>
        public int IsMakeup { get; set; }

        /// <summary>
        /// 考生考试状态
        /// 0 未进入
        /// 1 进行中
        /// 2 考试结束
        /// 3 考试作弊
        /// 4 考试取消
        /// </summary>
        public int SignState { get; set; }

        /// <summary>
        /// 唯一标识
        /// </summary>
        public string ForceFID { get; set; }

        /// <summary>
        /// 考生ID
        /// </summary>
        public int UserID { get; set; }

        /// <summary>
        /// 考生验证方式
        /// 0 登录名和密码
        /// 1 密码
        /// 2 证件号码
        /// 3 姓名+证件后10位
        /// 4 Mifare卡号
        /// 5 指纹
        /// 6 人脸识别
        /// 7 虹膜识别
        /// </summary>
        public int UserVerification { get; set; }

        /// <summary>
        /// 考生姓名
        /// </summary>
        public string UserTrueName { get; set; }

        /// <summary>
        /// 考生证件号码
        /// </summary>
        public string UserIdCertificates { get; set; }

        /// <summary>
        /// 考生英文名
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// 考生英文姓
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// 考点ID
        /// </summary>
        public int PointID { get; set; }

        /// <summary>
        /// 考点编码
        /// </summary>
        public string PointCode { get; set; }

        /// <summary>
        /// 考点名称
        /// </summary>
        public string PointName { get; set; }

    }

    /// <summary>
    /// 考试信息
    /// </summary>
    public class Info
    {
        /// <summary>
        /// 考试类型
        /// </summary>
        public ExamType ExamType { get; set; }

        /// <summary>
        /// 科目
        /// </summary>
        public Subject Subject { get; set; }

        /// <summary>
        /// 试卷
        /// </summary>
        public Pager Pager { get; set; }

        /// <summary>
        /// 认知级别
        /// 格式为 
        /// 2:1,4:2,6:3
        /// 以冒号“:”为分隔符，前面表示级别ID，后面表示级别ID所对应的试题数目
        /// 以逗号“,”为分隔符，表示多个认知级别及其对应的题目数目
        /// </summary>
        public string Knowledge { get; set; }

        /// <summary>
        /// 考场考位计划列
        /// </summary>
        public List<List<Obj>> Question { get; set; }
    }

    /// <summary>
    /// 考试类型
    /// </summary>
    public class ExamType
    {
        /// <summary>
        /// 考试名称
        /// </summary>
        public string ExamName { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string ExamTypeLogo { get; set; }

        /// <summary>
        /// 文件类型
        /// </summary>
        public string ExamTypeLogoType { get; set; }

        /// <summary>
        /// 宽
        /// </summary>
        public int ExamTypeLogoWidth { get; set; }

        /// <summary>
        /// 高
        /// </summary>
        public int ExamTypeLogoHeight { get; set; }

    }

    /// <summary>
    /// 科目
    /// </summary>
    public class Subject
    {
        /// <summary>
        /// 科目名称
        /// </summary>
        public string SubjectName { get; set; }

        /// <summary>
        /// 科目代码
        /// </summary>
        public string SubjectCode { get; set; }

        /// <summary>
        /// 科目分数
        /// </summary>
        public string SubjectAmount { get; set; }

        /// <summary>
        /// 补考次数
        /// </summary>
        public int SubjectMakeUpNum { get; set; }

        /// <summary>
        /// 补考天数
        /// </summary>
        public int SubjectMakeUpDay { get; set; }

        /// <summary>
        /// 考试时间
        /// </summary>
        public int SubjectExamTime { get; set; }

        /// <summary>
        /// 是否置顶
        /// </summary>
        public int IsTop { get; set; }

        /// <summary>
        /// 语言
        /// </summary>
        public string SubjectLanguage { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        public string SubjectVersion { get; set; }

        /// <summary>
        /// 后置操作
        /// 0 正常退出
        /// 1 锁定登录
        /// 2 自动签退
        /// </summary>
        public string EndTag { get; set; }

    }

    /// <summary>
    /// 试卷
    /// </summary>
    public class Pager
    {
        /// <summary>
        /// 试卷类型
        /// 0 正式
        /// 1 模拟
        /// </summary>
        public int PagerType { get; set; }

        /// <summary>
        /// 试卷名称
        /// </summary>
        public string PagerName { get; set; }

        /// <summary>
        /// 及格分
        /// </summary>
        public string PassScore { get; set; }

        /// <summary>
        /// 总分
        /// </summary>
        public string TotalScore { get; set; }

        /// <summary>
        /// 考试时间 秒
        /// </summary>
        public int PagerSecondes { get; set; }

        /// <summary>
        /// 试卷标题图片
        /// </summary>
        public string PageImage { get; set; }

        /// <summary>
        /// Type of the paper title image, which sits alongside PageImage.
        /// </summary>
        public string PageImageType { get; set; }

        /// <summary>
        /// Nullable, so a missing width can be told apart from a width of zero.
        /// </summary>
        public int? PageImageWidth { get; set; }

        public int? PageImageHeight { get; set; }

        /// <summary>
        /// 规则
        /// 以冒号“:”为分隔符，前面表示级别ID，后面表示级别ID所对应的试题数目
        /// 以逗号“,”为分隔符，表示多个认知级别及其对应的题目数目
        /// </summary>
        public string PagerRule { get; set; }

        /// <summary>
        /// 是否打乱题目
        /// 0 不打乱
        /// 1 打乱
        /// </summary>
        public int PagerDisorder { get; set; }

        /// <summary>
        /// 浏览模式
        /// 0 单题模式
        /// 1 多题模式
        /// </summary>
        public int? PagerQuestionMode { get; set; }

    }

    /// <summary>
    /// 自动组卷知识ID，选择题目数及赋分
    /// </summary>
    public class KnowledgeItem
    {
        /// <summary>
        /// 知识点ID
        /// </summary>
        public int Knowledge { get; set; }

        /// <summary>
        /// 题型
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 选择题数量
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// 分值
        /// </summary>
        public decimal Score { get; set; }

    }

    /// <summary>
    /// 认知级别
    /// </summary>
    public class KnowledgeQues
    {
        /// <summary>
        /// 级别ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 级别名称
        /// </summary>
        public string KnowledgeName { get; set; }

    }

    /// <summary>
    /// 考场考位计划列
    /// </summary>
    public class Obj
    {
        /// <summary>
        /// 试题ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 试题分数
        /// </summary>
        public decimal? Score { get; set; }

        /// <summary>
        /// 试题大标题
        /// </summary>
        public string QuestionTitle { get; set; }

        /// <summary>
        /// 试题小标题
        /// </summary>
        public string QuestionCode { get; set; }

        /// <summary>
        /// 试题类型ID
        /// </summary>
        public int QuestionType { get; set; }

        /// <summary>
        /// 试题知识点ID
        /// </summary>
        public int QuestionKnowledge { get; set; }

        /// <summary>
        /// 试题正题
        /// </summary>
        public string QuestionAnswer { get; set; }

        /// <summary>
        /// 试题答案
        /// </summary>
        public string QuestionStandard { get; set; }

        /// <summary>
        /// 试题能力
        /// </summary>
        public string QuestionCapability { get; set; }

        /// <summary>
        /// Defaults to 1 (manual question change allowed) when the server sends no value.
        /// </summary>
        private int _Nochoice = 1;
        /// <summary>
        /// 是否允许手动换题
        /// 0 不允许
        /// 1 允许
        /// </summary>
        public int Nochoice
        {
            get { return this._Nochoice; }
            set { this._Nochoice = value; }
        }

        /// <summary>
        /// 附件列表
        /// </summary>
        public List<Attachment> Attachment { get; set; }
    }

    /// <summary>
    /// One option of a choice question together with its correctness flag, both kept as strings.
    /// </summary>
    public class QuestionAnswer
    {
        /// <summary>
        /// 选择题选择项
        /// </summary>
        public string Option { get; set; }

        /// <summary>
        /// 正确性
        /// </summary>
        public string Correct { get; set; }

    }

    /// <summary>
    /// 试卷生成规则
    /// </summary>
    public class PagerRuleItem
    {
        /// <summary>
        /// 试卷ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 题目分数
        /// </summary>
        public decimal Score { get; set; }

    }

    /// <summary>
    /// 题目附件
    /// </summary>
    public class Attachment
    {
        /// <summary>
        /// 附件名 = ID + 扩展名
        /// </summary>
        public string AttachName { get; set; }

        /// <summary>
        /// 宽
        /// </summary>
        public int AttachWidth { get; set; }

        /// <summary>
        /// 高
        /// </summary>
        public int AttachHeight { get; set; }

        /// <summary>
        /// Mime类型
        /// </summary>
        public string AttachMime { get; set; }

        /// <summary>
        /// 附件内容
        /// </summary>
        public string AttachContent { get; set; }

    }

    /// <summary>
    /// Option实体类
    /// </summary>
    public class Option
    {
        /// <summary>
        /// 试题ID
        /// </summary>
        public string QuestionID { get; set; }

        /// <summary>
        /// 选项
        /// 格式为 A1;A2; 多选为 A1;A2;A3
        /// </summary>
        public string Choice { get; set; }

    }

    /// <summary>
    /// PostData实体类
    /// </summary>
    public class PostData
    {
        /// <summary>
        /// 登录次数
        /// </summary>
        public int LoginNum { get; set; }

        /// <summary>
        /// 开始时间       
        /// </summary>
        public int StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public int EndTime { get; set; }

        /// <summary>
        /// 考生IP
        /// </summary>
        public string SubIP { get; set; }

        /// <summary>
        /// MAC地址
        /// </summary>
        public string MacAddr { get; set; }

        /// <summary>
        /// Starts as an empty list, so submitters can add answers without a null check. It can
        /// still become null if the setter is given null.
        /// </summary>
        private List<Data> list = new List<Data>();
        /// <summary>
        /// 选项集合
        /// </summary>
        public List<Data> List
        {
            get
            {
                return this.list;
            }
            set
            {
                this.list = value;
            }
        }

    }

    /// <summary>
    /// Data实体类
    /// </summary>
    public class Data
    {
        /// <summary>
        /// 试题ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 格式为 A1;A2; 多选为 A1;A2;A3
        /// </summary>
        public string Choice { get; set; }

    }
}
