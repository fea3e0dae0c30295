// Engine stand-in: the knowledge-base file. Its first line names the format and its version; the
// second says whether it is open or protected by a password. An open knowledge base then holds
// the network text with its settings (NativeMethods.Files.cs). A protected one gives, on its
// second line, the salt, a check value and the initial vector, and then that text encrypted
// (AES-256-CBC) under a key derived from the password (PBKDF2 with SHA-256), all in base 64; the
// check value, derived beside the key, tells a wrong password from a damaged file.
using System;
using System.Security.Cryptography;
using System.Text;

namespace BayesNet.Interop
{
    internal static unsafe partial class NativeMethods
    {
        private const string KBFormat = "engine-stand-in-knowledge-base";
        private const int KBVersion = 1;
        private const int KBIterations = 10000;

        /// <summary>
        /// The network text of the knowledge-base file named first, opened with the password
        /// second; null, with the error pending, when it can't be read.
        /// </summary>
        private static string ReadKBFile(sbyte* first, sbyte* second)
        {
            string fileName = FromNativeString(first);
            if (fileName == null)
            {
                Fail(NativeErrorCode.Usage);
                return null;
            }
            string file = ReadFile(fileName);
            if (file == null)
            {
                Fail(NativeErrorCode.IO);
                return null;
            }
            string body;
            NativeErrorCode code = ReadKB(file, FromNativeString(second), out body);
            if (code != NativeErrorCode.Ok)
            {
                Fail(code);
                return null;
            }
            return body;
        }

        private static string WriteKB(string body, string password)
        {
            StringBuilder text = new StringBuilder();
            text.Append(KBFormat).Append(' ').Append(KBVersion).Append('\n');
            if (password == null)
            {
                return text.Append("open\n").Append(body).ToString();
            }
            byte[] salt = RandomNumberGenerator.GetBytes(16);
            byte[] iv = RandomNumberGenerator.GetBytes(16);
            byte[] key;
            byte[] check;
            DeriveKB(password, salt, out key, out check);
            byte[] cipher;
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(body), iv);
            }
            text.Append("protected ").Append(Convert.ToBase64String(salt)).Append(' ').Append(Convert.ToBase64String(check)).Append(' ').Append(Convert.ToBase64String(iv)).Append('\n');
            return text.Append(Convert.ToBase64String(cipher)).Append('\n').ToString();
        }

        private static void DeriveKB(string password, byte[] salt, out byte[] key, out byte[] check)
        {
            byte[] derived = Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), salt, KBIterations, HashAlgorithmName.SHA256, 64);
            key = derived.AsSpan(0, 32).ToArray();
            check = derived.AsSpan(32, 32).ToArray();
        }

        /// <summary>
        /// The network text of a knowledge-base file, opened with the password where it is
        /// protected.
        /// </summary>
        private static NativeErrorCode ReadKB(string file, string password, out string body)
        {
            body = null;
            string[] lines = file.Split('\n', 3);
            string[] format = lines[0].Split(' ');
            if (lines.Length < 3 || format.Length != 2 || format[0] != KBFormat)
            {
                return NativeErrorCode.BadKBFormat;
            }
            if (format[1] != KBVersion.ToString())
            {
                return NativeErrorCode.BadKBVersion;
            }
            if (lines[1] == "open")
            {
                body = lines[2];
                return NativeErrorCode.Ok;
            }
            string[] protection = lines[1].Split(' ');
            if (protection.Length != 4 || protection[0] != "protected")
            {
                return NativeErrorCode.BadKBFormat;
            }
            try
            {
                byte[] salt = Convert.FromBase64String(protection[1]);
                byte[] expected = Convert.FromBase64String(protection[2]);
                byte[] iv = Convert.FromBase64String(protection[3]);
                byte[] cipher = Convert.FromBase64String(lines[2].Trim());
                if (password == null)
                {
                    return NativeErrorCode.BadKBPassword;
                }
                byte[] key;
                byte[] check;
                DeriveKB(password, salt, out key, out check);
                if (!CryptographicOperations.FixedTimeEquals(check, expected))
                {
                    return NativeErrorCode.BadKBPassword;
                }
                using (Aes aes = Aes.Create())
                {
                    aes.Key = key;
                    body = Encoding.UTF8.GetString(aes.DecryptCbc(cipher, iv));
                }
            }
            catch (Exception error) when (error is FormatException || error is CryptographicException || error is ArgumentException)
            {
                return NativeErrorCode.BadKBFormat;
            }
            return NativeErrorCode.Ok;
        }
    }
}
