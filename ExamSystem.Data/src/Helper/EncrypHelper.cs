using System;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace ExamSystem.Helper
{
    /// <summary>
    /// 加解密：AES-128-CBC/PKCS7（密钥、向量为调用方字符串的UTF-8字节），DES-CBC/PKCS7（本类密钥），密文均为Base64
    /// </summary>
    public static class EncrypHelper
    {
        /// <summary>
        /// DES 密钥与向量（8字节）
        /// </summary>
        private static readonly byte[] DesKey = Encoding.UTF8.GetBytes("ExSys@26");

        /// <summary>
        /// AES加密
        /// </summary>
        public static string AesEncrypt(string text, string key, string iv)
        {
            using (Aes aes = Aes.Create())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(aes.CreateEncryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv)).TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// AES解密
        /// </summary>
        public static string AesDecrypt(string text, string key, string iv)
        {
            using (Aes aes = Aes.Create())
            {
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(aes.CreateDecryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv)).TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// DES加密
        /// </summary>
        public static string EncryptDES(string text)
        {
            using (DES des = DES.Create())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(des.CreateEncryptor(DesKey, DesKey).TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// DES解密后反序列化；以 { 或 [ 开头的明文JSON（调试模式保存）直接反序列化
        /// </summary>
        public static T DeserializeObject_DecryptDES<T>(this string text)
        {
            string json = text.TrimStart();
            if (!json.StartsWith("{") && !json.StartsWith("["))
            {
                using (DES des = DES.Create())
                {
                    byte[] data = Convert.FromBase64String(json);
                    json = Encoding.UTF8.GetString(des.CreateDecryptor(DesKey, DesKey).TransformFinalBlock(data, 0, data.Length));
                }
            }
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
