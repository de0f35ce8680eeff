namespace ExamSystem.Controler
{
    /// <summary>
    /// SystemConfig.json 配置实体
    /// </summary>
    public class SystemConfigEntity
    {
        /// <summary>
        /// 考试服务器IP
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// 考试服务器端口
        /// </summary>
        public string Port { get; set; }

        /// <summary>
        /// 人脸识别服务地址
        /// </summary>
        public string FaceUrl { get; set; }

        /// <summary>
        /// 数据是否AES加密传输
        /// </summary>
        public bool IsEncryp { get; set; }

        /// <summary>
        /// 调试模式
        /// </summary>
        public bool IsDebug { get; set; }

        /// <summary>
        /// 交卷后是否显示成绩
        /// </summary>
        public bool IsShowResult { get; set; }
    }
}
