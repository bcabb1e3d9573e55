// Stand-in for the native licence engine DllWrapper and the licence server behind it.
// One engine object stands behind the three names the code uses. It keeps the device ids in a local store,
// but it never licenses this copy: registration and every licence check are refused.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace DllWrapper.Register
{
    public enum RegisterResult
    {
        RegisterSuccess = 0, Success = 0,
        RegisterFailed = 1, Failed = 1,
        UnInstallSoftError = 2,
        OutOfExpireDate = 3, AccountExpired = 3,
        OutDeviceLimit = 4, DeviceLimit = 4,
        NotRegister = 5, Unregsitered = 5,
        OutPCLimit = 6,
        InValidRegisterInfo = 7, AccountInvalid = 7,
        OutOfNetWork = 8, NetworkError = 8,
        RegisterOutOffNetworkLimit = 9,
        BlackList = 10,
        DeviceCodeExcepted = 11,
    }

    public delegate void CheckRegisterValidEventHandler(object sender, RegisterResult result);

    public class LicenceInfo
    {
        public string Key = "";
        public int DeviceLimit;
        public int PCLimit;
        public ulong ExpireTime;
        public int TimeLimit;
    }

    public class LicenceEngine
    {
        internal static readonly LicenceEngine Shared = new LicenceEngine();
        private static readonly string StorePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DllWrapperStandIn", "licence.txt");

        public event CheckRegisterValidEventHandler CheckRegisterValidEvent;

        // Store lines: e-mail, code (both stay empty, as Register refuses), then one device id a line.
        private List<string> Load() => File.Exists(StorePath) ? File.ReadAllLines(StorePath).ToList() : new List<string> { "", "" };
        private void Save(List<string> lines) { Directory.CreateDirectory(Path.GetDirectoryName(StorePath)); File.WriteAllLines(StorePath, lines); }

        public bool Register(string email, string code) => false;

        public bool RegisterForNewModel(string email, string code) => false;

        // Nothing is ever registered, so the check always answers NotRegister.
        public void CheckRegisterInfoValid(bool online)
        {
            new Thread(() => CheckRegisterValidEvent?.Invoke(this, RegisterResult.NotRegister)) { IsBackground = true }.Start();
        }

        public void RemoveRegisterInfo() { if (File.Exists(StorePath)) File.Delete(StorePath); }
        public bool IsRegsitered() => false;
        public string GetRegEmail() => Load()[0];
        public string GetRegCode() => Load()[1];
        public LicenceInfo GetLicenceInfo() => new LicenceInfo();
        public int GetUsedDeviceCount() => Load().Count - 2;
        public int GetRecordPCCount() => 0;
        public ulong GetExpiresTime() => 0;
        public bool ExistDeviceID(string id) => Load().Skip(2).Contains(id);
        public void AddDeviceID(string id) { var lines = Load(); lines.Add(id); Save(lines); }
        public DllWrapper.Weblog.WebPage CheckWebPageUrlOnStart() => null;
    }

    public static class RegisterWrapper
    {
        public static LicenceEngine Instance() => LicenceEngine.Shared;
    }
}

namespace DllWrapper.Weblog
{
    public class WebPage { }

    public static class Weblog
    {
        public static DllWrapper.Register.LicenceEngine Instance() => DllWrapper.Register.LicenceEngine.Shared;
    }

    public static class __nabaa111dbbab812e2ffa3ab7
    {
        public static DllWrapper.Register.LicenceEngine Instance() => DllWrapper.Register.LicenceEngine.Shared;
    }
}

namespace DllWrapper.FeedBack
{
    public static class FeedBack
    {
        /// <summary>Writes the mail into a local outbox folder instead of sending it; answers whether that worked.</summary>
        public static bool SendMail(int pid, string email, string content, string attachment)
        {
            try
            {
                string dir = Path.Combine(Path.GetTempPath(), "FeedBackOutbox", DateTime.Now.Ticks.ToString());
                Directory.CreateDirectory(dir);
                File.WriteAllLines(Path.Combine(dir, "mail.txt"), new[] { "pid: " + pid, "email: " + email, "", content });
                if (!string.IsNullOrEmpty(attachment)) File.Copy(attachment, Path.Combine(dir, Path.GetFileName(attachment)));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
