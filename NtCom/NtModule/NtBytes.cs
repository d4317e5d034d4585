/*
 * Fills a new byte array of the requested length from one Random shared by all instances; the lock
 * serialises access because Random is not thread-safe.
 */
using System;

namespace NtCom.NtModule
{
    /// <summary>
    /// バイト配列の共通処理。
    /// </summary>
    public class NtBytes
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// 無作為なバイト配列を作成する。
        /// </summary>
        /// <param name="length">バイト数</param>
        /// <returns>作成したバイト配列</returns>
        public byte[] CreateRandomBytes(int length)
        {
            byte[] _ret = new byte[length];
            lock (random)
            {
                random.NextBytes(_ret);
            }
            return _ret;
        }
    }
}
