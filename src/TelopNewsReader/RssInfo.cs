using System;

namespace TelopNewsReader
{
    /// <summary>
    /// RSSのニュース1件分の情報
    /// </summary>
    [Serializable]
    public class RssInfo
    {
        #region "プロパティ"
        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; set; } = "";

        /// <summary>
        /// 内容
        /// </summary>
        public string Description { get; set; } = "";

        /// <summary>
        /// ニュースのURL
        /// </summary>
        public string Url { get; set; } = "";

        /// <summary>
        /// 取得元サイトの設定
        /// </summary>
        public RssSiteSetting RssSiteSetting { get; set; } = new RssSiteSetting();
        #endregion
    }
}
