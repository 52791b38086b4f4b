/*
 * Reads one feed's XML and turns each item into an RssInfo holding the title, link and
 * description, each tagged with the source setting. The reader jumps to the first item element,
 * then makes one forward pass over the rest of the document, looking only at direct children of
 * item elements that share the first item's namespace. A title element starts a new entry, so the
 * previous entry is stored when the next title arrives, and the last one is stored after the loop.
 * On any failure the entries stored so far are returned, along with a message naming the site and
 * URL.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace TelopNewsReader
{
    /// <summary>
    /// Rss情報取得クラス
    /// </summary>
    public class GetRssInfo
    {
        #region "関数"

        /// <summary>
        /// RSSを読み込んで、表示下準備をする
        /// </summary>
        /// <param name="rssSiteSetting">RssSiteSetting型のオブジェクト</param>
        /// <param name="errMsg">エラー発生時、エラーメッセージを返す変数</param>
        /// <returns>RSS情報を格納したリスト型の戻り値</returns>
        public static List<RssInfo> ReadRSS(RssSiteSetting rssSiteSetting, out string errMsg)
        {
            List<RssInfo> retRssList = new List<RssInfo>();
            errMsg = "";
            try
            {
                using (XmlReader xml = XmlReader.Create(rssSiteSetting.Url))
                {
                    // If there is no item element the reader reaches the end of the document, the
                    // loop reads nothing, and an empty list is returned.
                    xml.ReadToFollowing("item");  //次のitemタグまで移動する。
                    //item直下の、itemと同じ名前空間の要素だけを読む（textinput等のitem以外の要素や、media:title等は読まない）
                    int itemDepth = xml.Depth;
                    string itemNamespace = xml.NamespaceURI;
                    bool inItem = true;
                    //xml直下の各要素を読み込んで1件分のニュース情報として格納する。
                    RssInfo newsInfo = null;
                    while (xml.Read())
                    {
                        // Each element at item depth resets inItem, so sibling elements other than
                        // item are skipped along with their children.
                        if (xml.NodeType == XmlNodeType.Element && xml.Depth == itemDepth)
                        {
                            inItem = xml.LocalName == "item";
                        }
                        if (xml.NodeType == XmlNodeType.Element && inItem && xml.Depth == itemDepth + 1 && xml.NamespaceURI == itemNamespace)
                        {
                            // Element names are matched without regard to case.
                            switch (xml.LocalName.ToLower())
                            {
                                case "title":
                                    if (newsInfo == null)
                                    {
                                        newsInfo = new RssInfo();
                                    }
                                    else
                                    {
                                        // The entry is stored through SerializableDeepCopy because
                                        // newsInfo is reused and its fields are reset for the next
                                        // item.
                                        retRssList.Add(newsInfo.SerializableDeepCopy());
                                    }
                                    newsInfo.RssSiteSetting = rssSiteSetting;
                                    newsInfo.Title = xml.ReadString().RemoveHtmlTag();
                                    newsInfo.Url = "";
                                    newsInfo.Description = "";
                                    break;
                                case "link":
                                    // Only the first link and description after each title are
                                    // kept, and links or descriptions that come before any title
                                    // are ignored.
                                    if (newsInfo != null && newsInfo.Url == "")
                                    {   //閲覧できるニュースのリンクが格納されている
                                        newsInfo.Url = xml.ReadString();
                                    }
                                    break;
                                case "description":
                                    if (newsInfo != null && newsInfo.Description == "")
                                    {
                                        newsInfo.Description = xml.ReadString().RemoveHtmlTag();
                                    }
                                    break;
                            }
                        }
                    }
                    // The last entry is stored only if its title is not empty.
                    if (newsInfo != null && newsInfo.Title != "")
                    {
                        retRssList.Add(newsInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                // The returned message names only the site and URL; the exception details go to
                // the console.
                errMsg = string.Format("サイト名：{0}、URL：{1}", rssSiteSetting.SiteName, rssSiteSetting.Url);
                Console.WriteLine(string.Format("{0}、エラー内容：", errMsg) + ex.ToString());
            }
            return retRssList;
        }
        #endregion
    }
}
