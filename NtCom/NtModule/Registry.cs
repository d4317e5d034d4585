/*
 * Reads and writes string values under one fixed subkey of the current user's registry hive. Each
 * method opens the key for just that call and disposes it at once. Checks and reads tolerate a
 * missing key by returning false or null, while the write creates the key when needed.
 */
using System;
using NtCom.NtConst;

namespace NtCom.NtModule
{
    /// <summary>
    /// 現在のユーザのレジストリ（HKEY_CURRENT_USER\SystemValue.REGISTRY_KEY）の値を読み書きする。
    /// </summary>
    public class Registry
    {
        /// <summary>
        /// 管理キーが存在するか確認する。
        /// </summary>
        /// <returns>True : 存在する</returns>
        public bool CheckRegistryKeyExists_CURRENT_USER()
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SystemValue.REGISTRY_KEY))
            {
                // OpenSubKey returns null for a missing key, so the null test is the existence
                // check.
                return key != null;
            }
        }

        /// <summary>
        /// 管理キーに指定の値が存在するか確認する。
        /// </summary>
        /// <param name="name">値の名前</param>
        /// <returns>True : 存在する</returns>
        public bool CheckRegistryDataExists_CURRENT_USER(string name)
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SystemValue.REGISTRY_KEY))
            {
                return key != null && key.GetValue(name) != null;
            }
        }

        /// <summary>
        /// 管理キーの値を読み込む。
        /// </summary>
        /// <param name="name">値の名前</param>
        /// <returns>値（無い場合は null）</returns>
        public string ReadRegistry_CURRENT_USER(string name)
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SystemValue.REGISTRY_KEY))
            {
                // Any stored value kind is returned through ToString; a missing key or value gives
                // null.
                return key?.GetValue(name)?.ToString();
            }
        }

        /// <summary>
        /// 管理キーに値を書き込む。キーが無ければ作成する。
        /// </summary>
        /// <param name="name">値の名前</param>
        /// <param name="value">値</param>
        public void WriteRegistry_CURRENT_USER(string name, string value)
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(SystemValue.REGISTRY_KEY))
            {
                // A null value is stored as an empty string, and the value is written as a
                // registry string, replacing any existing value of another kind.
                key.SetValue(name, value ?? string.Empty, Microsoft.Win32.RegistryValueKind.String);
            }
        }
    }
}
