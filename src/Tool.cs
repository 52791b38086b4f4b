/*
 * Reads and writes the application's settings as an XML file kept one folder above the per-version
 * user data folder, and provides font, colour, network and browser helpers. When no settings file
 * exists, ReadSetting writes a default one with five RSS sites before reading it back. Both
 * reading and writing then delete the per-version folder, so the settings outlive version changes.
 * ReadXML and WriteXML serialize any type with XmlSerializer.
 */
using System;
using System.Drawing;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Xml;
using System.Xml.Serialization;

namespace TelopNewsReader {
    public class Tool {
        /// <summary>
        /// Taking the parent of UserAppDataPath keeps the settings outside the folder that
        /// RemoveVersionFolder deletes.
        /// </summary>
        public static String SETTING_PATH_ROOT = Directory.GetParent(Application.UserAppDataPath).FullName;
        public static String SETTING_FILE_PATH = SETTING_PATH_ROOT + "\\setting.xml";

        /// <summary>
        /// A missing file is seeded with defaults, indexed 0 to 4 with only the last flagged as
        /// English, so the read that follows always finds a file.
        /// </summary>
        public static Setting ReadSetting() {
            if (!File.Exists(SETTING_FILE_PATH)) {
                Setting setting = new Setting();
                setting.RssSiteSetting.Add(new RssSiteSetting() { Index = 0, ShowTarget = true, SiteName = "NHK", Url = "http://www3.nhk.or.jp/rss/news/cat0.xml", EnglishSite = false});
                setting.RssSiteSetting.Add(new RssSiteSetting() { Index = 1, ShowTarget = true, SiteName = "asahi.com", Url = "http://rss.asahi.com/rss/asahi/newsheadlines.rdf", EnglishSite = false});
                setting.RssSiteSetting.Add(new RssSiteSetting() { Index = 2, ShowTarget = true, SiteName = "Yahoo!", Url = "https://news.yahoo.co.jp/rss/topics/local.xml", EnglishSite = false});
                setting.RssSiteSetting.Add(new RssSiteSetting() { Index = 3, ShowTarget = true, SiteName = "ITmedia", Url = "https://rss.itmedia.co.jp/rss/2.0/itmedia_all.xml", EnglishSite = false});
                setting.RssSiteSetting.Add(new RssSiteSetting() { Index = 4, ShowTarget = true, SiteName = "New York Times", Url = "https://rss.nytimes.com/services/xml/rss/nyt/World.xml", EnglishSite = true });
                WriteXML<Setting>(SETTING_FILE_PATH, setting);
            }
            // The result is whatever was deserialized; an existing file is not merged with the
            // defaults.
            var read = ReadXML<Setting>(SETTING_FILE_PATH);
            RemoveVersionFolder();
            return read;
        }

        /// <summary>
        /// Returns the same instance it was given, so callers can chain the call.
        /// </summary>
        public static Setting WriteSetting(Setting setting) {
            WriteXML<Setting>(SETTING_FILE_PATH, setting);
            return setting;
        }

        /// <summary>
        /// Fontをシリアライズ化可能なFontSettingに変換する
        /// </summary>
        /// <returns>fonSetting</returns>
        public static FontSetting CreateFontSetting(Font font, Color color) {
            return new FontSetting(font.Name, font.Size, font.Style, font.Unit, font.GdiCharSet, color);
        }

        public static void RemoveVersionFolder() {
            // バージョンが上がった際に設定が初期化されちゃうのを回避するためにキャッシュフォルダを削除する
            try {
                if (Directory.Exists(Application.UserAppDataPath)) {
                    // The delete is recursive, and any failure, such as a file held open, is
                    // swallowed so settings I/O still completes.
                    Directory.Delete(Application.UserAppDataPath, true);
                }
            } catch {
                // ignored
            }
        }
        
        /// <summary>
        /// FontSettingをFontに変換する
        /// </summary>
        /// <param name="fontSetting"></param>
        /// <returns>font</returns>
        public static Font CreateFont(FontSetting fontSetting) {
            return new Font(fontSetting.FamilyName, fontSetting.EmSize, fontSetting.Style, fontSetting.Unit, fontSetting.GdiCharSet);
        }

        public static Color CreateColor(FontSetting fontSetting) {
            // ForeColor is treated as a packed ARGB integer, so 0xFF0000FF gives opaque blue.
            return Color.FromArgb(fontSetting.ForeColor);
        }

        public static T ReadXML<T>(string filePath) {
            // FileShare.ReadWrite lets the read succeed while another handle has the file open for
            // writing. A missing file throws here, which is why ReadSetting creates it first.
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read,
                FileShare.ReadWrite)) {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                // ファイル読み込み時にBOMをカットする
                var document = new XmlDocument();
                document.PreserveWhitespace = true;
                document.Load(fs);
                // Deserializing from the loaded document element, not the raw stream, lets the
                // serializer work on the already parsed tree.
                var reader = new XmlNodeReader(document.DocumentElement);

                return (T) serializer.Deserialize(reader);
            }
        }

        public static void WriteXML<T>(string filePath, Object xml) {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // FileMode.Create truncates an existing file, so the previous settings are fully
            // replaced.
            using (FileStream fs = new FileStream(filePath, FileMode.Create)) {
                serializer.Serialize(fs, xml);
            }

            RemoveVersionFolder();
        }
        
        /// <summary>
        /// インターネット接続されているか確認する
        /// </summary>
        public static bool IsInternetConnected() {
            // A missing key yields null, which makes request creation throw and the method return
            // false.
            string url = ConfigurationManager.AppSettings["InternetCheckUrl"];
            HttpWebResponse response = null;
            try {
                // HttpWebRequestの作成
                HttpWebRequest webreq = (HttpWebRequest) WebRequest.Create(url);
                //メソッドにHEADを設定
                webreq.Method = "HEAD";
                // レスポンスを取得
                response = (HttpWebResponse) webreq.GetResponse();
                // Reaching here requires a successful response; an error status makes GetResponse
                // throw, so it also counts as not connected.
                return true;
            }
            catch {
                // 接続できないときの処理
                return false;
            }
            finally {
                // The response is closed on every path, including after the return inside the try.
                if (response != null) {
                    response.Close();
                }
            }
        }
        
        /// <summary>
        /// URLをブラウザで開く（Mono の Process.Start(url) は xdg-open に渡さないので、Unix では直接 xdg-open に渡す。
        /// Mono は引数の文字列をシェルのように区切るので、URLを1つの引数として ' で囲む）
        /// </summary>
        public static void OpenUrl(string url) {
            if (Environment.OSVersion.Platform == PlatformID.Unix) {
                // Each quote in the URL becomes '\'' so that, for example, a'b is passed as
                // 'a'\''b' and stays one argument.
                Process.Start("xdg-open", "'" + url.Replace("'", "'\\''") + "'");
            } else {
                Process.Start(url);
            }
        }

        public static void ShowRegistUserPage() {
            try {
                // Failures to start a browser are swallowed, so this never throws.
                OpenUrl("https://vendor-portal.example/user/");
            } catch {
                // ignored
            }
        }
    }
}
