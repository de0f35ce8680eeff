using System;
using System.IO;
using System.Net;
using System.Text;

namespace ExamSystem.Helper
{
    /// <summary>
    /// Http请求（HttpWebRequest），不抛出异常
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// 发送请求。HTTP错误返回其状态码与响应内容；未收到响应时 StatusCode 为 0，Html 为错误信息
        /// </summary>
        public HttpResult GetHtml(HttpItem item)
        {
            HttpResult result = new HttpResult();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(item.URL);
                request.Method = item.Method.ToUpper();
                request.ContentType = item.ContentType;
                request.Accept = item.Accept;
                request.Headers.Add(item.Header);
                request.Timeout = item.Timeout;
                request.AllowAutoRedirect = item.Allowautoredirect;
                if (request.Method == "POST" && item.Postdata != null)
                {
                    byte[] data = Encoding.UTF8.GetBytes(item.Postdata);
                    request.ContentLength = data.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
                HttpWebResponse response;
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    response = (HttpWebResponse)ex.Response;
                }
                using (response)
                using (MemoryStream ms = new MemoryStream())
                {
                    response.GetResponseStream().CopyTo(ms);
                    result.StatusCode = response.StatusCode;
                    if (item.ResultType == ResultType.Byte)
                        result.ResultByte = ms.ToArray();
                    else
                        result.Html = Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch (Exception ex)
            {
                result.StatusCode = 0;
                result.Html = ex.Message;
            }
            return result;
        }
    }
}
