using System;
using System.Collections.Generic;
using System.Linq;

namespace ExamSystem.Data
{
    /// <summary>
    /// Thin client for the exam server's form-post endpoints. Every call builds a fresh HttpItem
    /// and treats any status other than 200 OK as a network error that carries the response body. A
    /// 200 body is deserialized into Entity.Base.
    /// </summary>
    public class DataCom
    {
        /// <summary>
        /// The face-verification base address comes from system config, not from SetUrl, so
        /// Verification ignores the IP and port set later. Trailing slashes are trimmed so that
        /// appending "/Common/..." gives a single slash. This initializer runs when a DataCom is
        /// constructed, so the config must already be loaded by then.
        /// </summary>
        private string rlsbUrl = ExamSystem.Controler.SystemConfig.ObjectSystemConfigEntity.FaceUrl.TrimEnd('/');
        public string stringUrl = "http://api.exam-platform.example";
        public void SetUrl(string Url)
        {
            stringUrl = "http://" + Url;
        }

        /// <summary>
        /// 网络连接
        /// </summary>
        /// <returns></returns>
        public bool CheckNetWork()
        {
            // Connectivity probe against a well-known public page with a 10 s timeout. It needs
            // both a 200 status and the page's own host name in the body. A portal or proxy page
            // that answers 200 with other content therefore still counts as offline.
            ExamSystem.Helper.HttpItem item = new Helper.HttpItem
            {
                URL = "http://www.baidu.com",
                Allowautoredirect = true,
                Timeout = 10000
            };
            ExamSystem.Helper.HttpResult resault = new Helper.HttpHelper().GetHtml(item);
            if (resault.StatusCode != System.Net.HttpStatusCode.OK)
                return false;
            else
                if (!resault.Html.Contains("www.baidu.com"))
                    return false;
            return true;

        }
        /// <summary>
        /// 检测非法进程
        /// </summary>
        public void CheckProcess()
        {
            // The rule file sits next to the executable and is read as JSON text whatever its
            // extension. The read happens outside the try, so a missing file reaches the caller as
            // the plain IO exception, without the JianCeCuoWu prefix.
            string s = System.IO.File.ReadAllText(System.AppDomain.CurrentDomain.BaseDirectory + "ini.dll");
            List<string> msg = new List<string>();
            try
            {
                // The whole text is lowercased before parsing. Section names must therefore be
                // looked up in lowercase, and every key and message read from the file comes out
                // lowercase.
                Newtonsoft.Json.Linq.JObject json = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(s.ToLower());
                // Expects {"process":[{"key":...,"value":...}]}, where key is a process name and
                // value is the text to report. A missing section or field makes ToString run on
                // null, which is reported as a detection error.
                Newtonsoft.Json.Linq.JArray items = (Newtonsoft.Json.Linq.JArray)Newtonsoft.Json.JsonConvert.DeserializeObject(json["Process".ToLower()].ToString());
                foreach (Newtonsoft.Json.Linq.JObject item in items)
                {
                    // The helper kills every match as a side effect; value is only collected for
                    // the report.
                    if (CheckProcess(item["key"].ToString()))
                    {
                        msg.Add(item["value"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps parse and lookup failures. Errors from killing processes are swallowed
                // inside the helper and never reach this catch.
                throw new Exception(Helper.Constant.SystemConstant.JianCeCuoWu + ":" + ex.Message);
            }
            if (msg.Count > 0)
            {
                // Thrown only after every entry has been handled, so all listed processes have
                // already been targeted. Hits are joined with "、". When nothing matched, the
                // method returns normally.
                throw new Exception(string.Join("、", msg.ToArray()));
            }

        }
        /// <summary>
        /// 关闭非法服务
        /// </summary>
        public void CheckServers()
        {
            string s = System.IO.File.ReadAllText(System.AppDomain.CurrentDomain.BaseDirectory + "ini.dll");
            List<string> msg = new List<string>();
            try
            {
                Newtonsoft.Json.Linq.JObject json = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(s.ToLower());
                // Same layout as the process rules, under the "services" section.
                Newtonsoft.Json.Linq.JArray items = (Newtonsoft.Json.Linq.JArray)Newtonsoft.Json.JsonConvert.DeserializeObject(json["Services".ToLower()].ToString());
                foreach (Newtonsoft.Json.Linq.JObject item in items)
                {
                    // The helper tries to stop every running match; value is only collected for
                    // the report.
                    if (CheckService(item["key"].ToString()))
                    {
                        msg.Add(item["value"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(Helper.Constant.SystemConstant.JianCeCuoWu + ":" + ex.Message);
            }
            if (msg.Count > 0)
            {
                // Thrown after all entries have been handled. When nothing matched, the method
                // returns normally.
                throw new Exception(string.Join("、", msg.ToArray()));
            }
        }

        /// <summary>
        /// Exact, case-insensitive match on ProcessName, which carries no ".exe" suffix. found is
        /// set on a match even if Kill then fails. Per-process errors such as access denied are
        /// swallowed so the scan reaches every process.
        /// </summary>
        private bool CheckProcess(string ProcessName)
        {
            bool found = false;
            System.Diagnostics.Process[] pList = System.Diagnostics.Process.GetProcesses();
            foreach (System.Diagnostics.Process Item in pList)
            {
                try
                {
                    if (Item.ProcessName.ToLower() == ProcessName.ToLower())
                    {
                        found = true;
                        Item.Kill();
                    }
                }
                catch (System.Exception) { }
            }
            return found;
        }
        private bool CheckService(string ServiceName)
        {
            System.ServiceProcess.ServiceController[] psc = System.ServiceProcess.ServiceController.GetServices();
            // Counts only services in Running state whose lowercased ServiceName or DisplayName
            // equals the rule key. The key arrives lowercase from CheckServers.
            bool found = (from x in psc where (x.ServiceName.ToLower() == ServiceName || x.DisplayName.ToLower() == ServiceName) && x.Status == System.ServiceProcess.ServiceControllerStatus.Running select x).Count() > 0;
            foreach (System.ServiceProcess.ServiceController sc in psc)
            {
                // Stop is attempted only when the service reports CanStop, and failures are
                // ignored so the remaining services are still processed.
                if ((sc.ServiceName.ToLower() == ServiceName || sc.DisplayName.ToLower() == ServiceName) && sc.Status == System.ServiceProcess.ServiceControllerStatus.Running && sc.CanStop)
                {
                    try
                    {
                        sc.Stop();
                    }
                    catch
                    {

                    }
                }
                if ((sc.ServiceName.ToLower() == ServiceName || sc.DisplayName.ToLower() == ServiceName) && sc.Status == System.ServiceProcess.ServiceControllerStatus.Running && sc.CanShutdown)
                {
                    try
                    {
                        sc.Close();
                    }
                    catch
                    {
                    }
                }
            }
            // Reports whether a running match existed when the list was taken, regardless of
            // whether stopping it worked.
            return found;
        }


        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="UserIdCertificates"></param>
        /// <param name="PointID"></param>
        /// <returns></returns>
        public Entity.Base Login(string UserIdCertificates = "110101199001010000", string PointID = "CN002")
        {
            // The response's Data holds the registration list, possibly encrypted. Success holds
            // the comma-separated IDs of exams already completed (see GetCommand61AndExaminee).
            try
            {
                Helper.HttpItem item = new Helper.HttpItem();
                item.Method = "post";
                item.URL = stringUrl + "/Client/User/Login";
                // Each field is URL-encoded separately so that '&', '=' and non-ASCII text survive
                // the form body.
                item.Postdata = "UserIdCertificates=" + System.Web.HttpUtility.UrlEncode(UserIdCertificates) + "&PointID=" + System.Web.HttpUtility.UrlEncode(PointID);
                item.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                item.Header.Add("X-Requested-With", "XMLHttpRequest");

                Helper.HttpResult resault = new Helper.HttpHelper().GetHtml(item);
                if (resault.StatusCode != System.Net.HttpStatusCode.OK)
                    throw new Exception(Helper.Constant.SystemConstant.WangLuoYiChang + ":" + resault.Html);
                return Newtonsoft.Json.JsonConvert.DeserializeObject<ExamSystem.Data.Entity.Base>(resault.Html);
            }
            catch (Exception ex)
            {
                // Every failure, including a non-200 response, propagates to the caller.
                throw ex;
            }
        }
        /// <summary>
        ///  下载试卷
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="PointID"></param>
        /// <param name="ExamSubjectID"></param>
        /// <param name="ExamTypeID"></param>
        /// <returns></returns>
        public Entity.Base GetPager(string ID, string PointID = "CN002", string ExamSubjectID = "1", string ExamTypeID = "1")
        {
            try
            {
                Helper.HttpItem item = new Helper.HttpItem();
                item.Method = "post";
                item.URL = stringUrl + "/Client/Pager/DownLoad";
                item.Postdata = "ID=" + System.Web.HttpUtility.UrlEncode(ID) + "&PointID=" + System.Web.HttpUtility.UrlEncode(PointID) + "&ExamSubjectID=" + System.Web.HttpUtility.UrlEncode(ExamSubjectID) + "&ExamTypeID=" + System.Web.HttpUtility.UrlEncode(ExamTypeID);
                item.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                item.Header.Add("X-Requested-With", "XMLHttpRequest");

                Helper.HttpResult resault = new Helper.HttpHelper().GetHtml(item);
                if (resault.StatusCode != System.Net.HttpStatusCode.OK)
                    throw new Exception(Helper.Constant.SystemConstant.WangLuoYiChang + ":" + resault.Html);
                return Newtonsoft.Json.JsonConvert.DeserializeObject<ExamSystem.Data.Entity.Base>(resault.Html);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 上传成绩
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public Entity.Base UploadPager(string ID = "1", string Data = "[{\"ID\":2,\"SELECT\":[1,0,0,0]},{\"ID\":3,\"SELECT\":[0,0,0,1]},{\"ID\":4,\"SELECT\":[0,0,0,1]},{\"ID\":5,\"SELECT\":[0,0,0,1]},{\"ID\":6,\"SELECT\":[0,0,0,1]}]")
        {
            try
            {
                Helper.HttpItem item = new Helper.HttpItem();
                item.Method = "post";
                item.URL = stringUrl + "/Client/Pager/UpLoad";
                // Data is a JSON answer array such as [{"ID":2,"SELECT":[1,0,0,0]}], possibly
                // AES-encrypted by the caller. URL-encoding keeps brackets, quotes and base64 '+'
                // and '/' intact in the form body.
                item.Postdata = "ID=" + System.Web.HttpUtility.UrlEncode(ID) + "&Data=" + System.Web.HttpUtility.UrlEncode(Data);
                item.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                item.Accept = "*/*";
                item.Header.Add("X-Requested-With", "XMLHttpRequest");

                Helper.HttpResult resault = new Helper.HttpHelper().GetHtml(item);
                if (resault.StatusCode != System.Net.HttpStatusCode.OK)
                    throw new Exception(Helper.Constant.SystemConstant.WangLuoYiChang + ":" + resault.Html);
                return Newtonsoft.Json.JsonConvert.DeserializeObject<ExamSystem.Data.Entity.Base>(resault.Html);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 配置标准答案
        /// </summary>
        /// <param name="ID">考试编号</param>
        /// <param name="DistributionList"></param>
        /// <returns></returns>
        public Entity.Base Distribution(string ID = "99102", string DistributionList = "1,2,3,4,5,6,7,8,9,10")
        {
            try
            {
                Helper.HttpItem item = new Helper.HttpItem();
                item.Method = "post";
                // Shares its endpoint with DistributionOption and GetDistribution; only the method
                // and the set of fields sent differ.
                item.URL = stringUrl + "/Client/Pager/Distribution";
                item.Postdata = "ID=" + System.Web.HttpUtility.UrlEncode(ID) + "&DistributionList=" + System.Web.HttpUtility.UrlEncode(DistributionList);
                item.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                item.Accept = "*/*";
                item.Header.Add("X-Requested-With", "XMLHttpRequest");

                Helper.HttpResult resault = new Helper.HttpHelper().GetHtml(item);
                if (resault.StatusCode != System.Net.HttpStatusCode.OK)
                    throw new Exception(Helper.Constant.SystemConstant.WangLuoYiChang + ":" + resault.Html);
                return Newtonsoft.Json.JsonConvert.DeserializeObject<ExamSystem.Data.Entity.Base>(resault.Html);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        ///  配置单项答案
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="QuestionID"></param>
        /// <param name="Choice"></param>
        /// <returns></returns>
        public Entity.Base DistributionOption(string ID = "99102", string QuestionID = "1", string Choice = "a,b,c", string UserIdCertificates = "")
        {
            try
            {
                Helper.HttpItem item = new Helper.HttpItem();
                item.Method = "post";
                item.URL = stringUrl + "/Client/Pager/Distribution";
                // UserIdCertificates is sent along with the single answer; the response's IPCheck
                // is evaluated in DataConversion.UploadOption.
                item.Postdata = "ID=" + System.Web.HttpUtility.UrlEncode(ID) + "&QuestionID=" + System.Web.HttpUtility.UrlEncode(QuestionID) + "&Choice=" + System.Web.HttpUtility.UrlEncode(Choice) + "&UserIdCertificates=" + System.Web.HttpUtility.UrlEncode(UserIdCertificates);
                item.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                item.Accept = "*/*";
                item.Header.Add("X-Requested-With", "XMLHttpRequest");

                Helper.HttpResult resault = new Helper.HttpHelper().GetHtml(item);
                if (resault.StatusCode != System.Net.HttpStatusCode.OK)
                    throw new Exception(Helper.Constant.SystemConstant.WangLuoYiChang + ":" + resault.Html);
                return Newtonsoft.Json.JsonConvert.DeserializeObject<ExamSystem.Data.Entity.Base>(resault.Html);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取标准答案
        /// </summary>
        /// <param name="ID"></param>
        public Entity.Base GetDistribution(string ID = "99102")
        {
            Helper.HttpItem item = new Helper.HttpItem();
            item.Method = "get";
            // GET on the same path returns the saved answers. ID is the only query parameter.
            item.URL = stringUrl + "/Client/Pager/Distribution?ID=" + System.Web.HttpUtility.UrlEncode(ID);
            item.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            item.Accept = "*/*";
            item.Header.Add("X-Requested-With", "XMLHttpRequest");

            Helper.HttpResult resault = new Helper.HttpHelper().GetHtml(item);
            if (resault.StatusCode != System.Net.HttpStatusCode.OK)
                throw new Exception(Helper.Constant.SystemConstant.WangLuoYiChang + ":" + resault.Html);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ExamSystem.Data.Entity.Base>(resault.Html);
        }
        /// <summary>
        /// 登录验证
        /// </summary>
        /// <param name="UserIdCertificates"></param>
        public Entity.Base CheckLogin(string UserIdCertificates)
        {
            // No try block, so exceptions reach DataConversion.CheckLogin, which catches them.
            Helper.HttpItem item = new Helper.HttpItem();
            item.Method = "post";
            item.URL = stringUrl + "/Check";
            item.Postdata = "UserIdCertificates=" + System.Web.HttpUtility.UrlEncode(UserIdCertificates);
            item.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            item.Accept = "*/*";
            item.Header.Add("X-Requested-With", "XMLHttpRequest");

            Helper.HttpResult resault = new Helper.HttpHelper().GetHtml(item);
            if (resault.StatusCode != System.Net.HttpStatusCode.OK)
                throw new Exception(Helper.Constant.SystemConstant.WangLuoYiChang + ":" + resault.Html);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ExamSystem.Data.Entity.Base>(resault.Html);
        }
        /// <summary>
        /// 身份证对比
        /// </summary>
        /// <param name="ID"></param>
        public Entity.Base Verification(string ID = "110101199001010000")
        {
            try
            {
                Helper.HttpItem item = new Helper.HttpItem();
                item.Method = "get";
                // Goes to the face-verification address from config, not to stringUrl.
                item.URL = rlsbUrl + "/Common/User/Verification?ID=" + System.Web.HttpUtility.UrlEncode(ID);
                item.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                item.Header.Add("X-Requested-With", "XMLHttpRequest");

                Helper.HttpResult resault = new Helper.HttpHelper().GetHtml(item);
                if (resault.StatusCode != System.Net.HttpStatusCode.OK)
                    throw new Exception(Helper.Constant.SystemConstant.WangLuoYiChang + ":" + resault.Html);
                return Newtonsoft.Json.JsonConvert.DeserializeObject<ExamSystem.Data.Entity.Base>(resault.Html);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        ///  POJ提交
        /// </summary>
        /// <param name="Language"></param>
        /// <param name="Version"></param>
        /// <param name="Code"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Entity.Base Run(string Language, string Version, string Code, string ID)
        {
            Helper.HttpItem item = new Helper.HttpItem();
            item.Method = "post";
            item.URL = stringUrl + "/Run";
            item.Postdata = "Language=" + System.Web.HttpUtility.UrlEncode(Language) + "&Version=" + System.Web.HttpUtility.UrlEncode(Version) + "&Code=" + System.Web.HttpUtility.UrlEncode(Code) + "&ID=" + System.Web.HttpUtility.UrlEncode(ID);
            item.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            item.Accept = "*/*";
            item.Header.Add("X-Requested-With", "XMLHttpRequest");

            Helper.HttpResult resault = new Helper.HttpHelper().GetHtml(item);
            if (resault.StatusCode != System.Net.HttpStatusCode.OK)
                throw new Exception(Helper.Constant.SystemConstant.WangLuoYiChang + ":" + resault.Html);
            // The raw body is logged before deserializing, so a body that fails to parse is still
            // in the log.
            Helper.SaveLog.WriteLog(resault.Html);

            return Newtonsoft.Json.JsonConvert.DeserializeObject<ExamSystem.Data.Entity.Base>(resault.Html);
        }
        /// <summary>
        /// 容器开启
        /// </summary>
        /// <param name="ExamID"></param>
        /// <param name="Language"></param>
        /// <param name="Version"></param>
        /// <returns></returns>
        public Entity.Base Create(string ExamID, string Language, string Version)
        {
            Helper.HttpItem item = new Helper.HttpItem();
            item.Method = "post";
            item.URL = stringUrl + "/Create";
            item.Postdata = "ExamID=" + System.Web.HttpUtility.UrlEncode(ExamID) + "&Language=" + System.Web.HttpUtility.UrlEncode(Language) + "&Version=" + System.Web.HttpUtility.UrlEncode(Version);
            item.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            item.Accept = "*/*";
            item.Header.Add("X-Requested-With", "XMLHttpRequest");

            Helper.HttpResult resault = new Helper.HttpHelper().GetHtml(item);
            if (resault.StatusCode != System.Net.HttpStatusCode.OK)
                throw new Exception(Helper.Constant.SystemConstant.WangLuoYiChang + ":" + resault.Html);
            // Logged raw before parsing, as in Run.
            Helper.SaveLog.WriteLog(resault.Html);

            return Newtonsoft.Json.JsonConvert.DeserializeObject<ExamSystem.Data.Entity.Base>(resault.Html);
        }
        /// <summary>
        ///  关闭容器
        /// </summary>
        /// <param name="ShortID"></param>
        /// <returns></returns>
        public Entity.Base Remove(string ShortID)
        {
            Helper.HttpItem item = new Helper.HttpItem();
            item.Method = "post";
            item.URL = stringUrl + "/Remove";
            item.Postdata = "ShortID=" + System.Web.HttpUtility.UrlEncode(ShortID);
            item.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            item.Accept = "*/*";
            item.Header.Add("X-Requested-With", "XMLHttpRequest");

            Helper.HttpResult resault = new Helper.HttpHelper().GetHtml(item);
            if (resault.StatusCode != System.Net.HttpStatusCode.OK)
                throw new Exception(Helper.Constant.SystemConstant.WangLuoYiChang + ":" + resault.Html);
            Helper.SaveLog.WriteLog(resault.Html);

            return Newtonsoft.Json.JsonConvert.DeserializeObject<ExamSystem.Data.Entity.Base>(resault.Html);
        }
        /// <summary>
        /// 重启容器
        /// </summary>
        /// <param name="ShortID"></param>
        /// <returns></returns>
        public Entity.Base Restart(string ShortID)
        {
            Helper.HttpItem item = new Helper.HttpItem();
            item.Method = "post";
            item.URL = stringUrl + "/Restart";
            item.Postdata = "ShortID=" + System.Web.HttpUtility.UrlEncode(ShortID);
            item.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            item.Accept = "*/*";
            item.Header.Add("X-Requested-With", "XMLHttpRequest");

            Helper.HttpResult resault = new Helper.HttpHelper().GetHtml(item);
            if (resault.StatusCode != System.Net.HttpStatusCode.OK)
                throw new Exception(Helper.Constant.SystemConstant.WangLuoYiChang + ":" + resault.Html);
            Helper.SaveLog.WriteLog(resault.Html);

            return Newtonsoft.Json.JsonConvert.DeserializeObject<ExamSystem.Data.Entity.Base>(resault.Html);
        }
    }
}
