using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

// StartScanForm, ConnectionErrorForm and COTExistWarningForm import this namespace; the log lives
// in TORVIDEX.AllInstaller, where every file reaches it.
namespace TORVIDEX.Common.CLog { }

namespace TORVIDEX.AllInstaller
{
    // ログの種類
    public enum CEIINFO_LOGTYPE
    {
        CEIINFOLOG_ERROR,
        CEIINFOLOG_OPERATION,
    }

    // ログを出力した時刻
    public struct SYSTEMTIME
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;
    }

    /// <summary>
    /// Writes the operation and error log, one line each (time, thread name, type, message), to
    /// the file named after the installer in the log folder.
    /// </summary>
    public class TorvidexInfoLog
    {
        // 最後のログ出力の情報（ファイル名、言語、ログフォルダ、時刻、種類）
        private CEIINFOOUTPUTINFOW _info;

        private string _threadName = string.Empty;

        private readonly object _lock = new object();

        public TorvidexInfoLog()
        {
            _info.cbSize = (uint)Marshal.SizeOf(typeof(CEIINFOOUTPUTINFOW));
            _info.wLangId = (ushort)CultureInfo.CurrentUICulture.LCID;
        }

        public void CreateInfoHandle(IntPtr hInstance)
        {
            _info.hWnd = hInstance;
            _info.lpszFileName = Assembly.GetExecutingAssembly().GetName().Name + ".log";
        }

        public void SetThreadName(string threadName)
        {
            _threadName = threadName;
        }

        // A relative folder name is taken under the temp folder.
        public void SetTorvidexInfoLogPath(string logPath)
        {
            _info.lpszLogPath = Path.Combine(Path.GetTempPath(), logPath);
            Directory.CreateDirectory(_info.lpszLogPath);
        }

        /// <summary>
        /// Returns 0 once the line is written; a failure throws, and Program's helpers turn it into
        /// -1.
        /// </summary>
        public int WriteLog(string msg, CEIINFO_LOGTYPE logType)
        {
            DateTime now = DateTime.Now;
            lock (_lock)
            {
                _info.tm = new SYSTEMTIME
                {
                    wYear = (ushort)now.Year,
                    wMonth = (ushort)now.Month,
                    wDayOfWeek = (ushort)now.DayOfWeek,
                    wDay = (ushort)now.Day,
                    wHour = (ushort)now.Hour,
                    wMinute = (ushort)now.Minute,
                    wSecond = (ushort)now.Second,
                    wMilliseconds = (ushort)now.Millisecond
                };
                _info.dwFlags = (uint)logType;
                string type = logType == CEIINFO_LOGTYPE.CEIINFOLOG_ERROR ? "ERROR" : "OPERATION";
                File.AppendAllText(Path.Combine(_info.lpszLogPath, _info.lpszFileName),
                    now.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " [" + _threadName + "] " + type + " " + msg + Environment.NewLine);
            }
            return 0;
        }
    }
}
