// Part of the stand-in for the agent's infrastructure assemblies (README, "Stand-ins").
using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace FenbeRex.SAInfrastructure
{
    /// <summary>
    /// AES-256 (CBC) with a key derived from the product's passphrase; the result is Base64 of the
    /// random IV followed by the cipher text, so the same text encrypts differently each time.
    /// </summary>
    public class EncryptionUtilities
    {
        private static readonly byte[] s_Salt = Encoding.ASCII.GetBytes("SessionUtilities");
        private const string c_Passphrase = "FenbeRex.SAInfrastructure.EncryptionUtilities";

        private static Aes CreateAes()
        {
            Aes l_Aes = Aes.Create();
            using (Rfc2898DeriveBytes l_Derive = new Rfc2898DeriveBytes(c_Passphrase, s_Salt, 1000))
            {
                l_Aes.Key = l_Derive.GetBytes(32);
            }
            return l_Aes;
        }

        public bool EncryptString(string a_szIn, ref string a_szOut)
        {
            try
            {
                using (Aes l_Aes = CreateAes())
                using (ICryptoTransform l_Encryptor = l_Aes.CreateEncryptor())
                {
                    byte[] l_Plain = Encoding.UTF8.GetBytes(a_szIn);
                    byte[] l_Cipher = l_Encryptor.TransformFinalBlock(l_Plain, 0, l_Plain.Length);
                    byte[] l_All = new byte[l_Aes.IV.Length + l_Cipher.Length];
                    l_Aes.IV.CopyTo(l_All, 0);
                    l_Cipher.CopyTo(l_All, l_Aes.IV.Length);
                    a_szOut = Convert.ToBase64String(l_All);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public Error.Error DecryptString(string a_szIn, ref string a_szOut, Encoding a_Encoding)
        {
            Error.Error l_Error = new Error.Error();
            try
            {
                byte[] l_All = Convert.FromBase64String(a_szIn);
                using (Aes l_Aes = CreateAes())
                {
                    byte[] l_IV = new byte[l_Aes.BlockSize / 8];
                    Array.Copy(l_All, l_IV, l_IV.Length);
                    l_Aes.IV = l_IV;
                    using (ICryptoTransform l_Decryptor = l_Aes.CreateDecryptor())
                    {
                        a_szOut = a_Encoding.GetString(l_Decryptor.TransformFinalBlock(l_All, l_IV.Length, l_All.Length - l_IV.Length));
                    }
                }
            }
            catch (Exception ex)
            {
                l_Error.SetError(ex);
            }
            return l_Error;
        }
    }

    public static class SystemTools
    {
        /// <summary>The file's MD5 as lower-case hex.</summary>
        public static string CalculateMD5FromFile(string a_szPath)
        {
            using (MD5 l_Md5 = MD5.Create())
            using (FileStream l_Stream = File.OpenRead(a_szPath))
            {
                return BitConverter.ToString(l_Md5.ComputeHash(l_Stream)).Replace("-", "").ToLowerInvariant();
            }
        }

        public static bool ValidatedMd5(string a_szPath, string a_szMd5)
        {
            return File.Exists(a_szPath) && string.Equals(CalculateMD5FromFile(a_szPath), a_szMd5, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Splits "DOMAIN\user" or "user@domain"; a plain name has an empty domain.</summary>
        public static void SplitUserNameAndDomain(string a_szFullName, ref string a_szUserName, ref string a_szDomain)
        {
            int l_iSlash = a_szFullName.IndexOf('\\');
            int l_iAt = a_szFullName.LastIndexOf('@');
            if (l_iSlash >= 0)
            {
                a_szDomain = a_szFullName.Substring(0, l_iSlash);
                a_szUserName = a_szFullName.Substring(l_iSlash + 1);
            }
            else if (l_iAt >= 0)
            {
                a_szUserName = a_szFullName.Substring(0, l_iAt);
                a_szDomain = a_szFullName.Substring(l_iAt + 1);
            }
            else
            {
                a_szUserName = a_szFullName;
                a_szDomain = string.Empty;
            }
        }

        public static SecureString MakeSecureString(string a_szText)
        {
            SecureString l_Secure = new SecureString();
            foreach (char l_Char in a_szText ?? string.Empty)
            {
                l_Secure.AppendChar(l_Char);
            }
            l_Secure.MakeReadOnly();
            return l_Secure;
        }
    }
}
