using System.Net;

namespace ExamSystem.Helper
{
    /// <summary>
    /// Http返回结果
    /// </summary>
    public class HttpResult
    {
        /// <summary>
        /// 状态码，未收到响应时为 0
        /// </summary>
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// 响应文本，未收到响应时为错误信息
        /// </summary>
        public string Html { get; set; }

        /// <summary>
        /// 响应字节（ResultType.Byte）
        /// </summary>
        public byte[] ResultByte { get; set; }
    }
}
