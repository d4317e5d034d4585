/*
 * Appends one error record per call to a text file in the application data folder, creating the
 * folder first. Any failure while logging is dropped, so callers in catch blocks never get a new
 * exception.
 */
using System;
using System.IO;
using NtCom.NtConst;

namespace NtCom.NtModule
{
    /// <summary>
    /// ログ出力の共通処理。
    /// </summary>
    public static class NtLog
    {
        /// <summary>
        /// エラーログ（APPLICATION_DATA_PATH\ErrLog.txt）に例外の内容を追記する。例外は発生させない。
        /// </summary>
        /// <param name="className">クラス名</param>
        /// <param name="methodName">メソッド名</param>
        /// <param name="ex">例外</param>
        public static void WriteErrLog(string className, string methodName, Exception ex)
        {
            WriteErrLog("ErrLog.txt", className, methodName, ex);
        }

        /// <summary>
        /// 指定のログファイルに例外の内容を追記する。例外は発生させない。
        /// </summary>
        /// <param name="fileName">ログファイル名</param>
        /// <param name="className">クラス名</param>
        /// <param name="methodName">メソッド名</param>
        /// <param name="ex">例外</param>
        public static void WriteErrLog(string fileName, string className, string methodName, Exception ex)
        {
            try
            {
                Directory.CreateDirectory(SystemValue.APPLICATION_DATA_PATH);
                // Each record is a tab-separated line of local time, class, method and message,
                // followed by the stack trace on the next line; a null exception leaves both parts
                // empty.
                File.AppendAllText(Path.Combine(SystemValue.APPLICATION_DATA_PATH, fileName),
                    DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + className + "\t" + methodName + "\t" + ex?.Message + Environment.NewLine + ex?.StackTrace + Environment.NewLine);
            }
            catch
            {
                // ログ出力の失敗は無視する
            }
        }
    }
}
