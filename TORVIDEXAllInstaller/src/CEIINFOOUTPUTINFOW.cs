/*
 * Value struct for passing to unmanaged code, with both string fields marshaled as pointers to
 * null-terminated UTF-16 strings.
 */
using System;
using System.Runtime.InteropServices;

namespace TORVIDEX.AllInstaller
{
    public struct CEIINFOOUTPUTINFOW
    {
        public uint cbSize;
        public IntPtr hWnd;
        [MarshalAs(UnmanagedType.LPWStr)] public string lpszFileName;
        public UInt16 wLangId;
        [MarshalAs(UnmanagedType.LPWStr)] public string lpszLogPath;
        public SYSTEMTIME tm;
        public uint dwFlags;
    }
}
