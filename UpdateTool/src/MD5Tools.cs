/*
 * Computes MD5 digests as hex strings, either over a file's bytes or over a string's UTF-16
 * encoding. The two string methods hash the same bytes but format them differently, uppercase with
 * dashes versus lowercase without, so their outputs cannot be compared directly.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Update.Tool
{
    public class MD5Tools
    {
        /// <summary>
        ///     返回整个文件的Hash值
        /// </summary>
        /// <param name="pathName">文档的绝对路径名</param>
        /// <returns>Hash值(16进制)</returns>
        public static string GetMd5Hash(string pathName)
        {
            string sHashCode;

            try
            {
                var objCrypto = new MD5CryptoServiceProvider();
                // FileShare.ReadWrite lets the file be hashed even while another process has it
                // open for writing.
                using (var objFile = new FileStream(pathName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    var abyHashCode = objCrypto.ComputeHash(objFile);
                    // BitConverter gives uppercase pairs such as "AB-CD-…", and removing the
                    // dashes leaves 32 hex characters.
                    sHashCode = BitConverter.ToString(abyHashCode).Replace(@"-", "");
                }
            }
            catch
            {
                // Any failure, such as a missing file or denied access, yields an empty string, so
                // callers must test for empty rather than catch.
                return "";
            }

            return sHashCode;
        }


        /// <summary>
        ///     返回字符串的Hash值
        /// </summary>
        /// <param name="input">输入字符串</param>
        /// <returns>Hash值(16进制)</returns>
        public static string GetMd5(string input)
        {
            var result = "";
            var arrValue = Encoding.Unicode.GetBytes(input);

            using (var md5 = new MD5CryptoServiceProvider())
            {
                var arrTarget = md5.ComputeHash(arrValue);
                for (var i = 0; i <= arrTarget.Length - 1; ++i)
                {
                    result += String.Format("{0:X2}", arrTarget[i]);
                    result += "-";
                }
            }

            // Drops the trailing dash: 16 bytes give 32 hex digits and 15 dashes, 47 characters in
            // all.
            if (result.Length > 0) result = result.Substring(0, result.Length - 1);

            return result;
        }

        /// <summary>
        ///     微软提供的Md5Hash的方法.
        /// </summary>
        /// <param name="str">原始字符串</param>
        /// <returns>由32位16进制字符组成的密文</returns>
        public static string Md5InMSDN(string str)
        {
            var result = "";

            // Null or empty input returns an empty string without hashing.
            if (!string.IsNullOrEmpty(str))
            {
                using (var md5 = new MD5CryptoServiceProvider())
                {
                    var dataMd5 = md5.ComputeHash(Encoding.Unicode.GetBytes(str));

                    var i = 0;
                    while (i < dataMd5.Length)
                    {
                        result += dataMd5[i].ToString("x2");
                        i++;
                    }
                }
            }

            return result;
        }
    }
}
