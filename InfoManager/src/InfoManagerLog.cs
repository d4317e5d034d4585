using System;

using NtCom.NtModule;

namespace InfoManager
{
    /// <summary>
    /// InfoManager のエラーログ出力。
    /// </summary>
    public static class InfoManagerLog
    {
        /// <summary>
        /// エラーログ（InfoManagerErrLog.txt）に例外の内容を追記する。例外は発生させない。
        /// </summary>
        /// <param name="className">クラス名</param>
        /// <param name="methodName">メソッド名</param>
        /// <param name="ex">例外</param>
        public static void WriteErrLog(string className, string methodName, Exception ex)
        {
            NtLog.WriteErrLog("InfoManagerErrLog.txt", className, methodName, ex);
        }
    }
}
