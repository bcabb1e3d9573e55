/*
 * Translates server status codes into result enums, derives a machine identifier through a chain
 * of fallbacks, and wraps JSON serialization and AES-CBC encryption for the registration client.
 * GetComputerUUID tries WMI, then the wmic command run through RunExe, then the registry value
 * read by GetUUIDWithRegistry, then the processor id, and finally writes a new GUID to the
 * registry. It stops at the first non-empty result and reports which source worked through
 * CommonUrlAction.OnGACollect. EncryptObject and DecrypteObject chain SerializeObject or
 * DeserializeObject with AesEncrypt or AesDecrypt, whose default key and IV must match for a round
 * trip. The class holds no fields, so its static methods share no state and can be called in any
 * order.
 */
using CommonRegister.Enums;
using CommonRegister.Helpers;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace CommonRegister.HelpersInternal
{
    internal class ConvertHelper
    {
        #region 转换code
        /// <summary>
        /// 转换http返回状态码
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static EnumResultType ConvertHttpCodeToResultType(int status)
        {
            // Both short codes (101–130 plus the HTTP-style 200, 401, 403 and 500) and six-digit
            // codes (401100–401525) are mapped. Several distinct codes share one result; for
            // example 105, 110 and 401100 all give VertifyCodeError. Every code that maps to
            // PCLimited is logged under "LimitedStatus" before it returns.
            switch (status)
            {
                //适配服务端返回status
                case 101:
                    return EnumResultType.Cracked;
                case 102:
                    LogHelper.WriteErrorLog("LimitedStatus", new object[] { status });
                    return EnumResultType.PCLimited;
                case 103:
                    return EnumResultType.Expired;
                case 104:
                    return EnumResultType.EmailError;
                case 105:
                    return EnumResultType.VertifyCodeError;
                case 106:
                    return EnumResultType.DeviceLimited;
                case 110:
                    return EnumResultType.VertifyCodeError;
                case 112:
                    return EnumResultType.VertifyFailed;
                case 120:
                    return EnumResultType.EmailError;
                case 121:
                    return EnumResultType.VertifyFailed;
                case 130:
                    return EnumResultType.VertifyFailed;
                case 200:
                    return EnumResultType.Success;
                case 401:
                    return EnumResultType.NetworkError;
                case 403:
                    return EnumResultType.Expired;
                case 500:
                    return EnumResultType.Default;
                case 401100:
                    return EnumResultType.VertifyCodeError;
                case 401101:
                    return EnumResultType.EmailError;
                case 401102:
                    return EnumResultType.VertifyCodeError;
                case 401106:
                    LogHelper.WriteErrorLog("LimitedStatus", new object[] { status });
                    return EnumResultType.PCLimited;
                case 401107:
                    return EnumResultType.NetworkError;
                case 401108:
                    return EnumResultType.VertifyFailed;
                case 401109:
                    return EnumResultType.NetworkError;
                case 401200:
                    return EnumResultType.EmailError;
                case 401201:
                    LogHelper.WriteErrorLog("LimitedStatus", new object[] { status });
                    return EnumResultType.PCLimited;
                case 401300:
                    return EnumResultType.VertifyCodeError;
                case 401301:
                    return EnumResultType.EmailError;
                case 401302:
                    return EnumResultType.VertifyCodeError;
                case 401304:
                    LogHelper.WriteErrorLog("LimitedStatus", new object[] { status });
                    return EnumResultType.PCLimited;
                case 401402:
                    return EnumResultType.VertifyCodeError;
                case 401403:
                    return EnumResultType.Cracked;
                case 401404:
                    return EnumResultType.VertifyFailed;
                case 401405:
                    return EnumResultType.EmailError;
                case 401406:
                    return EnumResultType.VertifyFailed;
                case 401510:
                    return EnumResultType.VertifyCodeError;

                case 401521:
                    return EnumResultType.AccountBlackList;
                case 401522:
                    return EnumResultType.BlackList;
                case 401523:
                    return EnumResultType.Expired;
                case 401524:
                    LogHelper.WriteErrorLog("LimitedStatus", new object[] { status });
                    return EnumResultType.PCLimited;
                case 401525:
                    return EnumResultType.DeviceLimited;
            }
            // Any code not listed, such as 404 or 0, ends up here. It is logged as "ErrorStatus"
            // and reported as UnkownException rather than throwing.
            LogHelper.WriteErrorLog("ErrorStatus", new object[] { status });
            return EnumResultType.UnkownException;
        }

        /// <summary>
        /// 转换http返回状态码
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ConvertHttpCode(int status)
        {
            // The result is the enum's underlying integer, so it depends on how EnumResultType
            // declares its values and not on status itself; 200 yields
            // (int)EnumResultType.Success.
            return (int)ConvertHttpCodeToResultType(status);
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RunExe(string exePath, string arguments, out string output)
        {
            // The process runs hidden and without the shell, because output redirection requires
            // UseShellExecute to be false.
            using (var pro = new Process())
            {
                pro.StartInfo.FileName = exePath;
                pro.StartInfo.UseShellExecute = false;
                pro.StartInfo.CreateNoWindow = true;
                pro.StartInfo.RedirectStandardOutput = true;//重定向输出
                pro.StartInfo.Arguments = arguments;
                pro.Start();
                // All output is read before WaitForExit. Waiting first could block if the child
                // fills the redirected output pipe before it exits.
                output = pro.StandardOutput.ReadToEnd();
                pro.WaitForExit();
                pro.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetUUIDWithCMD()
        {
            var result = string.Empty;
            string output;
            // wmic prints a "UUID" header line followed by the value line, and cmd /c makes the
            // shell exit once the command finishes.
            RunExe("cmd.exe", "/c " + @"wmic csproduct get UUID", out output);
            using (StringReader reader = new StringReader(output))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // The header contains no hyphen while a UUID does, so the first line
                    // containing '-' is taken as the value. If no line matches, an empty string is
                    // returned.
                    if (line.Contains("-"))
                    {
                        result = line.Trim();
                        break;
                    }
                }
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetUUIDWithRegistry(bool forceCreate = false)
        {
            // The MachineGuid value under this HKEY_LOCAL_MACHINE subkey is used as the fallback
            // machine id.
            string path = "SOFTWARE\\Microsoft\\Cryptography";
            using (var baseKeyPre32 = Registry.LocalMachine)
            {
                var UUID = string.Empty;
                using (var keyPre32 = baseKeyPre32.OpenSubKey(path, false))
                {
                    // Braces are replaced by spaces and then trimmed, so "{ABC}" and "ABC" both
                    // read as "ABC". A missing subkey leaves UUID null. A missing value makes
                    // ToString throw, and GetComputerUUID catches and logs that exception.
                    UUID = (keyPre32?.GetValue("MachineGuid").ToString().Replace('{', ' ').Replace('}', ' ').Trim());
                    // Without forceCreate the method only reads. With it, an existing value is
                    // returned unchanged and an empty one is replaced by a new upper-case GUID.
                    if (forceCreate)
                    {
                        if (string.IsNullOrEmpty(UUID))
                        {
                            var newGuid = Guid.NewGuid();
                            UUID = newGuid.ToString().ToUpper();
                        }
                        else
                        {
                            return UUID;
                        }
                        // The opened key is reused when present; otherwise the subkey is created
                        // with write access. The value is stored wrapped in braces, which is the
                        // same format the read above strips.
                        var regedit = (keyPre32 ?? baseKeyPre32.CreateSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree));
                        var r = "{" + UUID + "}";
                        regedit?.SetValue("MachineGuid", r);
                        regedit?.Dispose();
                    }
                }
                return UUID;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetComputerUUID()
        {
            var uuid = string.Empty;
            // stage records the source of the id: 1 for WMI, 2 for wmic, 3 for the registry read
            // and 5 for the forced registry write. The processor-id path leaves it unchanged.
            var stage = 0;

            try
            {
                using (var searcher = new ManagementObjectSearcher(new SelectQuery("Win32_ComputerSystemProduct")))
                using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = searcher.Get().GetEnumerator())
                {
                    // If WMI returns several product instances, the loop keeps the last UUID it
                    // reads.
                    while (enumerator.MoveNext())
                    {
                        using (ManagementBaseObject item = enumerator.Current)
                        {
                            uuid = item["UUID"].ToString();
                        }
                        stage = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("WmiUUID", ex);
            }

            // Each fallback runs only when the previous sources left uuid empty. An exception is
            // logged and the next source is still tried.
            if (string.IsNullOrEmpty(uuid))
            {
                try
                {
                    uuid = GetUUIDWithCMD();
                    stage = 2;
                }
                catch (Exception ex)
                {
                    LogHelper.WriteExceptionLog("uuidCMD", ex);
                }
            }

            if (string.IsNullOrEmpty(uuid))
            {
                //尝试注册表
                try
                {
                    uuid = GetUUIDWithRegistry();
                    stage = 3;
                }
                catch (Exception ex)
                {
                    LogHelper.WriteExceptionLog("getRegComputerUUID", ex);
                }
            }

            //发送数据
            if (!string.IsNullOrEmpty(uuid))
            {
                // This report happens after the first three sources. The stage text tells which
                // one supplied the id; for example, "Stage-2" means wmic did.
                CommonUrlAction.OnGACollect("CPUID", "AcquireType", "WMI");
                CommonUrlAction.OnGACollect("AcquireType", "Stage", String.Format("Stage-{0}", stage));
            }
            else
            {
                CommonUrlAction.OnGACollect("CPUID", "AcquireType", "Failed");
                try
                {
                    // The processor id is tried only when all three UUID sources failed, and only
                    // the first processor is used.
                    using (ManagementObjectCollection.ManagementObjectEnumerator enumerator =
                        new ManagementClass("win32_processor").GetInstances().GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            uuid = enumerator.Current.Properties["ProcessorId"].Value.ToString();
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteExceptionLog("WmiCPUID", ex);
                }
            }

            // IsNullOrWhiteSpace is used here, so a whitespace-only processor id also leads to a
            // new GUID being written to the registry.
            if (string.IsNullOrWhiteSpace(uuid))
            {
                try
                {
                    uuid = GetUUIDWithRegistry(true);
                    stage = 5;
                }
                catch (Exception ex)
                {
                    LogHelper.WriteExceptionLog("getRegComputerUUID", ex);
                }
            }
            // The result can still be empty or null when every source failed, so callers must
            // handle that case.
            return uuid;
        }

        #region Json转换

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SerializeObject(Object obj)
        {
            // A null object and any serializer exception both produce an empty string instead of
            // propagating.
            try
            {
                if (obj == null)
                {
                    return string.Empty;
                }

            return JsonConvert.SerializeObject(obj);
            }
            catch
            {
                return string.Empty;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T DeserializeObject<T>(string jsonStr)
        {
            try
            {
                // Blank input and malformed JSON both give default(T), which is null for reference
                // types.
                if (string.IsNullOrWhiteSpace(jsonStr))
                {
                    return default(T);
                }
                return JsonConvert.DeserializeObject<T>(jsonStr);
            }
            catch (Exception)
            {
                return default(T);
            }
        }
        #endregion

        #region 加密、解密

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Encrypt(string sourcestr)
        {
            return sourcestr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Decrypt(string sourcestr)
        {
            // Decryption uses AesDecrypt's default key and IV.
            return AesDecrypt(sourcestr);
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EncryptObject(Object obj)
        {
            // The object is serialized first and then encrypted. A null object becomes "", which
            // AesEncrypt returns unchanged as "".
            return AesEncrypt(SerializeObject(obj));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T DecrypteObject<T>(string jsonStr)
        {
            // This is the reverse path. When the input is not valid ciphertext, AesDecrypt returns
            // it unchanged, so plain JSON still deserializes.
            return DeserializeObject<T>(AesDecrypt(jsonStr));
        }


        /// <summary>
        /// AES加密,AES,CBC,Pkcs7,加密后转成64编码,密钥必须是16,24或32位.
        /// </summary>
        /// <param name="value">待加密字符串.</param>
        /// <param name="key">密钥</param>
        /// <param name="iv">偏移量</param>
        /// <returns>加密后的Base64.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string AesEncrypt(string value, string key = "PLACEHOLDER_KEY1", string iv= "PLACEHOLDER_IV_1")
        {
            try{
                if (string.IsNullOrEmpty(value))
                {
                    return string.Empty;
                }
                if (key == null) 
                    throw new Exception("key不能为null");
                // Lengths are counted in characters, while Key receives the UTF-8 bytes, so the
                // two agree only when every key character is a single byte.
                if (key.Length != 16 && key.Length != 24 && key.Length != 32) 
                    throw new Exception("密钥必须是16,24或32位");
                // The check only requires at least 16 characters. The IV setter accepts exactly
                // one 16-byte block, so a longer IV throws there and falls into the catch.
                if (!string.IsNullOrEmpty(iv) && iv.Length < 16)
                    throw new Exception("偏移量的长度需大于等于16");
                byte[] keyArray = Encoding.UTF8.GetBytes(key);
                byte[] toEncryptArray = Encoding.UTF8.GetBytes(value);
                byte[] resultArray;
                using (RijndaelManaged rDel = new RijndaelManaged())
                {
                    // When iv is empty, the first 16 characters of the key serve as the IV.
                    rDel.IV = string.IsNullOrEmpty(iv)
                        ? System.Text.Encoding.UTF8.GetBytes(key.Substring(0, 16))
                        : Encoding.UTF8.GetBytes(iv);
                    rDel.Key = keyArray;
                    rDel.Mode = CipherMode.CBC;
                    rDel.Padding = PaddingMode.PKCS7;
                    using (ICryptoTransform cTransform = rDel.CreateEncryptor())
                        resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

                    return Convert.ToBase64String(resultArray, 0, resultArray.Length);
                }
            }catch
            {
                // Any exception, including the validation ones thrown above, is swallowed here,
                // and the original plaintext is returned as is.
                return value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string AesDecrypt(string value, string key = "PLACEHOLDER_KEY1", string iv = "PLACEHOLDER_IV_1")
        {
            try
            {
                if (string.IsNullOrEmpty(value))
                {
                    return string.Empty;
                }
                if (key == null)
                    throw new Exception("key不能为null");
                if (key.Length != 16 && key.Length != 24 && key.Length != 32)
                    throw new Exception("密钥必须是16,24或32位");
                if (!string.IsNullOrEmpty(iv) && iv.Length < 16)
                    throw new Exception("偏移量的长度需大于等于16");
                byte[] keyArray = Encoding.UTF8.GetBytes(key);
                // Input that is not Base64 throws here, which the catch turns into returning the
                // input unchanged.
                byte[] toDecryptArray = Convert.FromBase64String(value);
                byte[] resultArray;
                using (RijndaelManaged rDel = new RijndaelManaged())
                {
                    // Key and IV are derived the same way as in AesEncrypt, which a round trip
                    // requires.
                    rDel.IV = !string.IsNullOrEmpty(iv) ? Encoding.UTF8.GetBytes(iv) : Encoding.UTF8.GetBytes(key.Substring(0, 16));
                    rDel.Key = keyArray;
                    rDel.Mode = CipherMode.CBC;
                    rDel.Padding = PaddingMode.PKCS7;
                    using (ICryptoTransform cTransform = rDel.CreateDecryptor())
                        resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);

                    // The decrypted bytes are read as UTF-8, matching the encoding AesEncrypt used
                    // for the plaintext.
                    return Encoding.UTF8.GetString(resultArray);
                }
            }catch
            {
                // A padding or format failure returns the input unchanged rather than throwing.
                return value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToBase64String(string str)
        {
            // Null or empty input gives "" rather than an exception.
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            // The string's UTF-8 bytes are encoded, so "abc" becomes "YWJj".
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
        }
    }
}
