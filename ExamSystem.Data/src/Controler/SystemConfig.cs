using System;
using System.IO;
using Newtonsoft.Json;

namespace ExamSystem.Controler
{
    /// <summary>
    /// 系统配置：SystemConfig.json（程序目录）在首次访问时读取一次
    /// </summary>
    public class SystemConfig
    {
        /// <summary>
        /// 题目每行显示的字符数
        /// </summary>
        public static int EachRowContainCharNum = 60;

        /// <summary>
        /// ShowMessageForm 显示的信息
        /// </summary>
        public static string MsgShow;

        /// <summary>
        /// ShowMessageForm 是否可用取消按钮
        /// </summary>
        public static bool MsgIsShowBtn;

        /// <summary>
        /// 配置文件内容
        /// </summary>
        public static SystemConfigEntity ObjectSystemConfigEntity = JsonConvert.DeserializeObject<SystemConfigEntity>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemConfig.json")));
    }
}
