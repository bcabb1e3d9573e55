/*
 * Sends debug text, error text and exceptions to one shared logger that InitLogger installs; until
 * then every write does nothing. Error and exception writes are throttled so that a repeat of the
 * same text within one minute is dropped. Any exception from formatting or from the logger itself
 * is caught and discarded, so logging never throws to the caller.
 */
using System;
using TS.Base;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace CommonRegister.Helpers
{
    /// <summary>
    /// 注册机log帮助类
    /// </summary>
    internal class LogHelper
    {
        #region 成员变量
        /// <summary>
        /// 记录器
        /// </summary>
        private static ILogBase _logger = null;
        /// <summary>
        /// 上一次的错误信息
        /// </summary>
        private static string _lastError = string.Empty;
        /// <summary>
        /// 上一次记录错误时间
        /// </summary>
        private static DateTime _lastErrorTime = DateTime.Now;
        /// <summary>
        /// Turns on WriteTime output and turns off the one-minute suppression in WriteExceptionLog.
        /// </summary>
        private static bool _isLogTest = false;
        /// <summary>
        /// 上一次的出错信息
        /// </summary>
        private static string _lastException = string.Empty;
        /// <summary>
        /// 上一次记录错误时间
        /// </summary>
        private static DateTime lastExceptionTime = DateTime.Now;
        #endregion

        #region 成员方法
        public static bool IsLogTest
        {
            get
            {
                return _isLogTest;
            }
            set
            {
                _isLogTest = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitLogger(ILogBase logger)
        {
            // Replaces whatever logger was set before, and passing null silences all later writes.
            _logger = logger;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLog(string format, params object[] paras)
        {
            try
            {
                // A format whose placeholders don't match the arguments throws here, and that
                // message is then lost without trace.
                string text = string.Format(format, paras);
                // The field is read once into a local, so the null check and the call always use
                // the same reference.
                ILogBase logger = _logger;
                if (logger != null)
                {
                    logger.Log(text, LogLevel.Debug);
                }
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLog(string logMsg)
        {
            try
            {
                ILogBase logger = _logger;
                if (logger != null)
                {
                    logger.Log(logMsg, LogLevel.Debug);
                }
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteErrorLog(string format, params object[] paras)
        {
            // Throttling keys on the format, not the formatted text. For example, "x{0}" logged at
            // 10:00:00 means "x{0}" with any arguments is dropped until 10:01:00, while a
            // different format logs at once.
            if (DateTime.Now >= LogHelper._lastErrorTime.AddMinutes(1.0) || LogHelper._lastError != format)
            {
                LogHelper._lastError = format;
                LogHelper._lastErrorTime = DateTime.Now;
                LogHelper.WriteLog("[错误] " + format, paras);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteTime(string descprition)
        {
            // Does nothing unless IsLogTest is set.
            if (!LogHelper.IsLogTest)
            {
                return;
            }
            // The HH pattern is a 24-hour clock, so 13:05 prints as 13:05.
            LogHelper.WriteLog(((descprition + "[测试] ") + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteExceptionLog(string format, Exception exception)
        {
            try
            {
                string message = exception.Message;
                // A write is skipped only when all three hold: less than a minute since the last
                // one, the same Message, and test mode off. A null exception throws here and is
                // swallowed.
                if (DateTime.Now < LogHelper.lastExceptionTime.AddMinutes(1.0) && LogHelper._lastException == message && !LogHelper.IsLogTest)
                {
                    return;
                }
                LogHelper._lastException = message;
                LogHelper.lastExceptionTime = DateTime.Now;
                ILogBase logger = LogHelper._logger;
                if (logger != null)
                {
                    // The format string is passed as literal text and never combined with any
                    // arguments.
                    logger.Error("[注册机][异常] " + format, exception);
                }
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLog(object obj)
        {
            try
            {
                ILogBase logger = LogHelper._logger;
                if (logger != null)
                {
                    // The object goes to the logger as it is, with no conversion here.
                    logger.Log(obj, LogLevel.Debug);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogHelper()
        {
        }
        #endregion
    }
}
