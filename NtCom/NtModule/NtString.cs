/*
 * Small string helpers: random eight-character strings drawn from a given set of characters, and
 * lenient text-to-boolean conversion. The Random instance is shared by all instances and locked
 * because Random is not thread-safe.
 */
using System;

namespace NtCom.NtModule
{
    /// <summary>
    /// 文字列の共通処理。
    /// </summary>
    public class NtString
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// 指定の文字の中から無作為に選んだ8文字の文字列を作成する。
        /// </summary>
        /// <param name="charPool">使用する文字</param>
        /// <returns>作成した文字列</returns>
        public string CreateRandomData(string charPool)
        {
            char[] _ret = new char[8];
            lock (random)
            {
                for (int i = 0; i < _ret.Length; i++)
                {
                    // An empty pool makes charPool[0] throw IndexOutOfRangeException, since
                    // Next(0) returns 0; characters may repeat.
                    _ret[i] = charPool[random.Next(charPool.Length)];
                }
            }
            return new string(_ret);
        }

        /// <summary>
        /// 文字列をboolに変換する。"True"（大文字小文字は問わない）または0以外の整数ならtrue、それ以外はfalse。
        /// </summary>
        /// <param name="s">変換対象文字列</param>
        /// <returns>変換結果</returns>
        public bool StringToBool(string s)
        {
            s = s?.Trim();
            if (string.Equals(s, "True", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            // Any text that parses as a 64-bit integer counts, so " -3 " gives true and "0" false;
            // null, "yes" and "1.5" give false.
            return long.TryParse(s, out long _Num) && _Num != 0;
        }

        /// <summary>
        /// 文字列を"True"/"False"の文字列に変換する。
        /// </summary>
        /// <param name="s">変換対象文字列</param>
        /// <returns>"True" または "False"</returns>
        public string StringToBoolStr(string s)
        {
            // Any input is normalised to exactly "True" or "False" in that casing.
            return StringToBool(s).ToString();
        }
    }
}
