using System.Net;

namespace ExamSystem.Helper
{
    /// <summary>
    /// Http请求参数
    /// </summary>
    public class HttpItem
    {
        /// <summary>
        /// 请求地址
        /// </summary>
        public string URL { get; set; }

        /// <summary>
        /// 请求方式 get/post
        /// </summary>
        public string Method { get; set; } = "GET";

        /// <summary>
        /// Post数据（UTF-8）
        /// </summary>
        public string Postdata { get; set; }

        public string ContentType { get; set; } = "text/html";

        public string Accept { get; set; } = "text/html, application/xhtml+xml, */*";

        /// <summary>
        /// 附加请求头
        /// </summary>
        public WebHeaderCollection Header { get; set; } = new WebHeaderCollection();

        /// <summary>
        /// 超时（毫秒）
        /// </summary>
        public int Timeout { get; set; } = 100000;

        /// <summary>
        /// 是否跟随跳转
        /// </summary>
        public bool Allowautoredirect { get; set; }

        /// <summary>
        /// 返回类型：String 写入 Html，Byte 写入 ResultByte
        /// </summary>
        public ResultType ResultType { get; set; } = ResultType.String;
    }
}
