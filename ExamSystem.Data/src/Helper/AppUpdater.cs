using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Xml;

namespace ExamSystem.Helper
{
    /// <summary>
    /// 自动更新检查。UpdateList.xml：
    /// &lt;AutoUpdater&gt;&lt;Updater&gt;&lt;Url/&gt;&lt;LastUpdateTime/&gt;&lt;/Updater&gt;
    /// &lt;Application applicationId=".."&gt;&lt;EntryPoint/&gt;&lt;Location/&gt;&lt;Version/&gt;&lt;/Application&gt;
    /// &lt;Files&gt;&lt;File Ver=".." Name=".." /&gt;&lt;/Files&gt;&lt;/AutoUpdater&gt;
    /// </summary>
    public class AppUpdater
    {
        /// <summary>
        /// 远程 UpdateList.xml 地址
        /// </summary>
        public string UpdaterUrl { get; set; }

        /// <summary>
        /// 下载 UpdaterUrl 到 folder\UpdateList.xml，失败时抛出异常
        /// </summary>
        public void DownAutoUpdateFile(string folder)
        {
            Directory.CreateDirectory(folder);
            using (WebClient client = new WebClient())
            {
                client.DownloadFile(UpdaterUrl, Path.Combine(folder, "UpdateList.xml"));
            }
        }

        /// <summary>
        /// 服务器版本高于本地时，把版本不同或本地没有的文件（Name -> Ver）放入 updateFileList，返回其数量；否则返回 0
        /// </summary>
        public int CheckForUpdate(string serverXmlFile, string localXmlFile, ref Hashtable updateFileList)
        {
            XmlFiles serverXml = new XmlFiles(serverXmlFile);
            XmlFiles localXml = new XmlFiles(localXmlFile);
            if (new Version(serverXml.GetNodeValue("//Application/Version")) <= new Version(localXml.GetNodeValue("//Application/Version")))
                return 0;
            foreach (XmlNode file in serverXml.SelectNodes("//Files/File"))
            {
                string name = file.Attributes["Name"].Value;
                string ver = file.Attributes["Ver"].Value;
                bool same = false;
                foreach (XmlNode local in localXml.SelectNodes("//Files/File"))
                {
                    same |= local.Attributes["Name"].Value == name && local.Attributes["Ver"].Value == ver;
                }
                if (!same)
                    updateFileList[name] = ver;
            }
            return updateFileList.Count;
        }
    }
}
