using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using TS.Base;
using Xunit;

namespace CommonRegisterTests
{
    public class AccountCentreTests
    {
        class LogLines : ILogBase
        {
            public readonly ConcurrentQueue<string> Lines = new ConcurrentQueue<string>();
            public void Log(object message, LogLevel level) => Lines.Enqueue(message.ToString());
            public void Error(string message, Exception ex) => Lines.Enqueue(message);
            public void Info(string format, params object[] args) => Lines.Enqueue(format);
        }

        [Fact]
        public void PermissionsRequestedTwiceQuicklyLoadOnce()
        {
            var log = new LogLines();
            // InitLogger sends the logger's output into this queue. The finally resets it to null
            // so later tests do not write here.
            Internal.Call("Helpers.LogHelper", "InitLogger", log);
            try
            {
                var type = Internal.Type("ViewModels.NewRegister.AccountInfoViewModel");
                var vm = Activator.CreateInstance(type);
                type.GetMethod("GetAccountPermissions").Invoke(vm, new object[] { "tok" });
                type.GetMethod("GetAccountPermissions").Invoke(vm, new object[] { "tok" });
                int Logged(string text) => log.Lines.Count(l => l.Contains(text) && l.Contains("GetPermissions"));
                // Waits at most 50 × 100 ms = 5 s for a completed line, then 300 ms more so that a
                // second load, had one started, would also have logged.
                for (int i = 0; i < 50 && Logged("已完成") == 0; i++) Thread.Sleep(100);
                Thread.Sleep(300);
                // The test takes this line as the mark of one load, so two quick calls must log it
                // exactly once.
                Assert.Equal(1, Logged("操作事件为空"));
            }
            finally
            {
                Internal.Call("Helpers.LogHelper", "InitLogger", new object[] { null });
            }
        }
    }
}
