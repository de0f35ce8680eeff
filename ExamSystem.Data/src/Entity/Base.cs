using System;
using System.Collections.Generic;

namespace ExamSystem.Data.Entity
{
    /// <summary>
    /// 客户端传回服务端实体
    /// </summary>
    public class Base
    {
        /// <summary>
        /// 响应状态
        /// </summary>
        public bool Status { get; set; }


        /// <summary>
        /// 响应信息
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 响应数据
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// Defaults to true, so a freshly built response reports a passed IP check unless a sender
        /// sets it to false.
        /// </summary>
        private bool ipcheck = true;
        /// <summary>
        /// IP校验标识
        /// </summary>
        public bool IPCheck
        {
            get
            {
                return this.ipcheck;
            }
            set
            {
                this.ipcheck = value;
            }
        }
        /// <summary>
        /// 签到成功标识
        /// </summary>
        public string Success { get; set; }
        /// <summary>
        /// 附加列表
        /// </summary>
        public object List { get; set; }
        /// <summary>
        /// 终端返回
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// 学员ID——预留
        /// </summary>
        public string LongID { get; set; }
        /// <summary>
        /// 知识点ID——预留
        /// </summary>
        public string ShortID { get; set; }
        /// <summary>
        /// 考试ID
        /// </summary>
        public string ExamID { get; set; }
        /// <summary>
        /// 服务器端口
        /// </summary>
        public string ServerPort { get; set; }
        /// <summary>
        /// 服务器IP
        /// </summary>
        public string ServerIP { get; set; }
        /// <summary>
        /// 服务器当前时间
        /// </summary>
        public DateTime? StartTime { get; set; }

    }
}
