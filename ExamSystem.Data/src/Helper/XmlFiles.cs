using System.Xml;

namespace ExamSystem.Helper
{
    /// <summary>
    /// 读取XML文件
    /// </summary>
    public class XmlFiles : XmlDocument
    {
        /// <summary>
        /// 载入文件，文件不存在或格式错误时抛出异常
        /// </summary>
        public XmlFiles(string xmlFile)
        {
            Load(xmlFile);
        }

        /// <summary>
        /// 节点文本
        /// </summary>
        public string GetNodeValue(string xpath)
        {
            return SelectSingleNode(xpath).InnerText;
        }

        /// <summary>
        /// 查找节点
        /// </summary>
        public XmlNode FindNode(string xpath)
        {
            return SelectSingleNode(xpath);
        }
    }
}
