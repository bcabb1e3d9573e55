// Stand-in for the host framework assembly TS.Base: the interfaces a host hands in to both parts.
// Nothing here implements them; the host (see examples/) does.
using System;

namespace TS.Base
{
    public enum LogLevel { Debug }

    public interface ILogBase
    {
        void Log(object message, LogLevel level);
        void Error(string message, Exception ex);
        void Info(string format, params object[] args);
    }

    public interface IGABase
    {
        void SendGAReport(int kind, string propertyId, string appName, string category, string action, string label, bool isEvent);
    }

    public interface IRegisters
    {
        bool IEmailAndCodeRegister(string email, string code);
        void SetEmailAndCodeOnRegisterWin(string email, string code);
    }
}
