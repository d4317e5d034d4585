/*
 * Two file helpers that swallow errors: one creates the folder part of a path, and the other
 * deletes a file and reports through a numeric code whether it was in use.
 */
using System;
using System.IO;

namespace NtCom.NtModule
{
    /// <summary>
    /// ファイルの共通処理。
    /// </summary>
    public class NtFile
    {
        /// <summary>
        /// ファイルパスのフォルダ部分が無ければ作成する。例外は発生させない。
        /// </summary>
        /// <param name="filePath">ファイルパス（"\" 区切りも可）</param>
        public void CreateDirectory(string filePath)
        {
            try
            {
                // Backslashes are converted so Windows-style paths also work where the separator
                // differs; for "logs\app.txt" the folder "logs" is created. A path with no folder
                // part gives an empty name, which throws and is only logged.
                Directory.CreateDirectory(Path.GetDirectoryName(filePath.Replace('\\', Path.DirectorySeparatorChar)));
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(nameof(NtFile), nameof(CreateDirectory), ex);
            }
        }

        /// <summary>
        /// ファイルを削除する。
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>0 : 削除した（または存在しない）、1 : 使用中、255 : その他のエラー</returns>
        public int DeleteFile(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    // 使用中ならここで共有違反になる
                    using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
                    File.Delete(path);
                }
                return 0;
            }
            catch (IOException ex) when ((ex.HResult & 0xFFFF) == 32 || (ex.HResult & 0xFFFF) == 33)
            {
                // Low 16 bits of 32 and 33 are the Windows sharing and lock violation codes,
                // raised when another handle holds the file open or locked.
                return 1;
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(nameof(NtFile), nameof(DeleteFile), ex);
                return 255;
            }
        }
    }
}
