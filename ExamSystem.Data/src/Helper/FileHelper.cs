using System;
using System.Drawing;
using System.IO;

namespace ExamSystem.Helper
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public class FileHelper
    {
        public static void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        public static bool DirectoryIsExists(string path)
        {
            return Directory.Exists(path);
        }

        public static bool FileIsExists(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// 保存文本到文件（覆盖）
        /// </summary>
        public static void SaveFileStream(string content, string path)
        {
            File.WriteAllText(path, content);
        }

        /// <summary>
        /// 读取文件文本
        /// </summary>
        public static string LoadFileStream(string path)
        {
            return File.ReadAllText(path);
        }

        /// <summary>
        /// Base64内容写入文件，成功返回 true
        /// </summary>
        public static bool StringToFile(string base64, string path)
        {
            try
            {
                File.WriteAllBytes(path, Convert.FromBase64String(base64));
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static Image BytesToImage(byte[] bytes)
        {
            return Image.FromStream(new MemoryStream(bytes));
        }

        public static Bitmap BytesToBitmap(byte[] bytes)
        {
            return new Bitmap(new MemoryStream(bytes));
        }

        /// <summary>
        /// 序号转Excel列名：0 -> A，25 -> Z，26 -> AA
        /// </summary>
        public static string ToExcelColName(int index)
        {
            string name = string.Empty;
            for (index++; index > 0; index = (index - 1) / 26)
            {
                name = (char)('A' + (index - 1) % 26) + name;
            }
            return name;
        }
    }
}
