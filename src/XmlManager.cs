using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BRIRIVIO
{
    /// <summary>
    /// XMLの管理クラス
    /// </summary>
    public class XmlManager
    {
        /// <summary>
        /// XMLファイルへのデータの書き出し処理
        /// </summary>
        /// <param name="pDataSource">各クラスで持っているデータソースオブジェクト（シリアライズ対応済み）</param>
        /// <param name="pFileName">ファイル名（開始位置から）</param>
        public void WriteToXmlData(object pDataSource, string pFileName)
        {
            //フルパスの生成
            pFileName = this.GetPathXmlData() + pFileName;

            //XMLファイルの生成
            string path;    //パス
            // Everything before the last backslash is treated as the folder, so pFileName may
            // contain subfolders below the data root.
            string dir = pFileName.Remove(pFileName.LastIndexOf(@"\")); //ディレクトリ
            if (!Directory.Exists(dir)) //無ければ作る
            {
                Directory.CreateDirectory(dir);
            }

            //ファイル保存
            path = Environment.CurrentDirectory;    //カレントディレクトリを保管
            // The current directory is switched to the startup folder while serializing and put
            // back afterwards, also when an exception is thrown.
            Environment.CurrentDirectory = Application.StartupPath; //カレントディレクトリの設定
            try
            {
                Type t = pDataSource.GetType();
                XmlSerializer serializer = new XmlSerializer(t);
                // FileMode.Create replaces any existing file completely.
                using (FileStream fs = new FileStream(pFileName, FileMode.Create, FileAccess.Write))
                {
                    serializer.Serialize(fs, pDataSource);
                }
            }
            finally
            {
                Environment.CurrentDirectory = path;    //カレントディレクトリの復元
            }
        }

        /// <summary>
        /// XMLファイルの読み込み
        /// </summary>
        /// <param name="pTargetObject">対象とするオブジェクト</param>
        /// <param name="pFileName">ファイル名</param>
        public void ReadXmlData(ref object pTargetObject, string pFileName)
        {
            // The type is taken from the object passed in, so the caller must pass a non-null
            // instance of the expected type.
            Type t = pTargetObject.GetType();
            XmlSerializer serializer = new XmlSerializer(t);

            // Any read or parse failure leaves pTargetObject unchanged. Unlike WriteToXmlData,
            // pFileName is used as given and not joined to the data root.
            try
            {
                using (FileStream fs = new FileStream(pFileName, FileMode.Open, FileAccess.Read))
                {
                    pTargetObject = serializer.Deserialize(fs);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// XMLデータの保存ルート
        /// </summary>
        public string GetPathXmlData()
        {
            // The result ends with a backslash, so callers append a file name directly.
            string pathXmlData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\BRIRIVIO\";

            return pathXmlData;
        }
    }
}
