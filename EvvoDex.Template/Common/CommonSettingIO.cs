/*
 * Loads and saves the shared CommonSetting object as XML at the path held in that same object's
 * CommonSettingFile. A setting must be assigned through Setting, or created by calling
 * IsExistSettingFile, before Deserialize or Selealize runs, because both read their paths from it.
 * Deserialize replaces the held instance with the file's contents, while Selealize writes the held
 * instance and then applies a user access rule to the file. Failures are logged; Deserialize then
 * returns null and Selealize returns silently.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Library.Controls;
using EvvoDex.Library.ExpressionParser;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Parts;

namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 共通設定入出力クラス
    /// </summary>
    public class CommonSettingIO
    {
        #region フィールド

        /// <summary>
        /// 共通設定
        /// </summary>
        private CommonSetting setting;

        #endregion

        #region プロパティ

        /// <summary>
        /// 共通設定getter&setter
        /// </summary>
        public CommonSetting Setting
        {
            get { return this.setting; }
            set { this.setting = value; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 共通設定をデシリアライズする
        /// </summary>
        /// <returns></returns>
        public CommonSetting Deserialize()
        {
            FileStream fs = null;
            try
            {
                // ファイル存在しているなら読み込み
                if (File.Exists(setting.CommonSettingFile))
                {
                    using (fs = new FileStream(setting.CommonSettingFile, FileMode.Open))
                    {
                        XmlSerializer xs = new XmlSerializer(typeof(CommonSetting));
                        // The "as" cast yields null if the XML does not deserialize to a
                        // CommonSetting, and that null replaces the held setting.
                        this.setting = xs.Deserialize(fs) as CommonSetting;
                    }
                }

                return this.setting;
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "CommonSettingIO.Deserialize() Error!!! {0} ", e.Message);
                // Any failure, including a NullReferenceException when no setting was assigned,
                // ends here with null instead of the previous setting.
                return null;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// 共通設定のシリアライズメソッド
        /// </summary>
        public void Selealize()
        {
            FileStream fs = null;
            try
            {
                // The save folder is created first so that opening the file with FileMode.Create
                // does not fail on a missing directory.
                if (!Directory.Exists(this.setting.CommonSaveDir))
                {
                    Directory.CreateDirectory(this.setting.CommonSaveDir);
                }

                // 共通設定ファイルを作成保存する
                using (fs = new FileStream(this.setting.CommonSettingFile, FileMode.Create))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(CommonSetting));
                    xs.Serialize(fs, this.setting);
                }

                // A failed access-rule call is turned into an exception so it is logged by the
                // same catch; the file has already been written at this point.
                if (!Files.SetUsersAccessRule(this.setting.CommonSettingFile))
                {
                    throw new Exception();
                }
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "CommonSettingIO.Selealize() Error!!! {0} ", e.Message);
                // The method returns void, so callers are not told that the save failed.
                return;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// 共通設定ファイルの有無を判定する
        /// </summary>
        /// <returns>true = 設定ファイルが存在する false = 設定ファイルが存在しない</returns>
        public bool IsExistSettingFile()
        {
            //共通設定がnullなら新規に作成する
            if (this.setting == null)
            {
                // The default setting supplies a CommonSettingFile path, so later Deserialize and
                // Selealize calls have a path to work with.
                this.setting = new CommonSetting();
            }

            return File.Exists(this.setting.CommonSettingFile);
        }

        #endregion
    }
}
