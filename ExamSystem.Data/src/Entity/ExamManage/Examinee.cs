using System;

namespace ExamSystem.Entity.ExamManage
{
    /// <summary>
    /// 考生
    /// </summary>
    public class Examinee
    {
        /// <summary>
        /// 考生ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 考试ID
        /// </summary>
        public string ExamTempID { get; set; }

        /// <summary>
        /// 考点ID
        /// </summary>
        public string PointID { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string ExamineeName { get; set; }

        /// <summary>
        /// 身份证号
        /// </summary>
        public string ExamineeID { get; set; }

        /// <summary>
        /// 考生手机
        /// </summary>
        public string ExamineeMobile { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string ExamineePhone { get; set; }

        /// <summary>
        /// Email
        /// </summary>
        public string ExamineeEmail { get; set; }

        /// <summary>
        /// 联系地址
        /// </summary>
        public string ExamineeAddress { get; set; }

        /// <summary>
        /// 随到随考
        /// </summary>
        public bool IsPickExam { get; set; }

        /// <summary>
        /// 考试时间
        /// </summary>
        public DateTime ExamDateTime { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public string Sex { get; set; }

        /// <summary>
        /// 考试地址
        /// </summary>
        public string ExamAddress { get; set; }

        /// <summary>
        /// 是否补考
        /// </summary>
        public string IsMakeUp { get; set; }

        /// <summary>
        /// 是否完成考试
        /// </summary>
        public string IsFinExam { get; set; }

        /// <summary>
        /// 免费次数
        /// </summary>
        public string FreeTimes { get; set; }

        /// <summary>
        /// 地区
        /// </summary>
        public string AreaCode { get; set; }

        /// <summary>
        /// 考生院校
        /// </summary>
        public string ExamineeSchool { get; set; }

        /// <summary>
        /// 邮编
        /// </summary>
        public string ZipCode { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string ExamineeUnit { get; set; }

        /// <summary>
        /// 国家
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// 年龄
        /// </summary>
        public string Age { get; set; }

        /// <summary>
        /// 工作年限
        /// </summary>
        public string WorkYears { get; set; }

        /// <summary>
        /// 代理商
        /// </summary>
        public string Agent { get; set; }

        /// <summary>
        /// 优惠编号
        /// </summary>
        public string DiscountNo { get; set; }

        /// <summary>
        /// 资服结果
        /// </summary>
        public string PayResult { get; set; }

        /// <summary>
        /// 英文名
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// 英文姓
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// 英文中间名
        /// </summary>
        public string MiddleName { get; set; }

        /// <summary>
        /// 是否需要发票
        /// </summary>
        public string IsNeedInvoice { get; set; }

        /// <summary>
        /// 考生Id
        /// </summary>
        public string ExamineeNo { get; set; }

        /// <summary>
        /// 试卷名
        /// </summary>
        public string ExamPaperName { get; set; }

        /// <summary>
        /// 考试科目
        /// </summary>
        public string ExamSubject { get; set; }

        /// <summary>
        /// 科目代码
        /// </summary>
        public string ExamSubjectCode { get; set; }

        /// <summary>
        /// 考试类型ID
        /// </summary>
        public string ExamTypeID { get; set; }

        /// <summary>
        /// 考试科目ID
        /// </summary>
        public string ExamSubjectID { get; set; }
    }
}
