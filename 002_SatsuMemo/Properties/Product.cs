/*
 * User-scoped settings for where captures are stored and the size limit for automatic deletion,
 * shared through one synchronized default instance.
 */
using System;
using System.Configuration;
using System.IO;

namespace SatsuMemo.Properties
{
    /// <summary>
    /// 製品の設定: キャプチャの保存フォルダと自動削除の上限。
    /// </summary>
    internal sealed class Product : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that reads and writes of its values are locked.
        /// </summary>
        private static Product defaultInstance = (Product)Synchronized(new Product());

        public static Product Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// 空のときはマイドキュメントの下の SatsuMemo フォルダ。
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SaveFolder
        {
            get
            {
                string folder = (string)this["SaveFolder"];
                // An empty stored value is resolved on each read to a SatsuMemo folder under My
                // Documents, so dlgOption shows that full path and writes it back when OK is
                // pressed.
                return folder.Length > 0 ? folder : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SatsuMemo");
            }
            set { this["SaveFolder"] = value; }
        }

        /// <summary>
        /// キャプチャの合計がこの大きさ(MB)を超えると、ロックしていない古いものから削除する。
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1024")]
        public int AutoDeleteLimit
        {
            get { return (int)this["AutoDeleteLimit"]; }
            set { this["AutoDeleteLimit"] = value; }
        }
    }
}
