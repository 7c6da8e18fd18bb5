/*
 * Holds three string settings (an ID, a port name and a save folder) as plain get/set pairs with
 * no checks, so empty or null values are stored exactly as given.
 */
using System;

namespace BRIRIVIO
{
    public class ComSetting
    {
        private string mComId;
        private string mPortName;
        private string mRecSavePath;

        /// <summary>
        /// COM IDを設定/取得します
        /// </summary>
        public string ComID
        {
            get
            {
                return this.mComId;
            }
            set
            {
                this.mComId = value;
            }
        }

        /// <summary>
        /// ポート名を設定/取得します
        /// </summary>
        public string PortName
        {
            get
            {
                return this.mPortName;
            }
            set
            {
                this.mPortName = value;
            }
        }

        /// <summary>
        /// 記録の保存先パスを設定/取得します
        /// </summary>
        public string RecSavePath
        {
            get
            {
                return this.mRecSavePath;
            }
            set
            {
                this.mRecSavePath = value;
            }
        }

        /// <summary>
        /// Defaults are ID "0000", port "COM1", and a save path set to the user's Personal
        /// (Documents) folder, as the OS reports it when the object is built.
        /// </summary>
        public ComSetting()
        {
            this.mComId = "0000";
            this.mPortName = "COM1";
            this.mRecSavePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
    }
}
