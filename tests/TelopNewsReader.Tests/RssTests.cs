/*
 * Calls GetRssInfo.ReadRSS directly against feeds on the local server: an RSS 2.0 feed, a
 * hand-written RSS 1.0 (RDF) feed, and a URL answered with 404.
 */
using System.Linq;
using Xunit;

namespace TelopNewsReader.Tests
{
    /// <summary>
    /// RSS の読み込み（GetRssInfo.ReadRSS）
    /// </summary>
    public class RssTests : TestEnv
    {
        [Fact]
        public void ReadRSS_Rss2_GivesTitlesLinksAndCleanDescriptionsInOrder()
        {
            // The first description is escaped HTML with a CRLF, the third is CDATA markup with a
            // newline and an escaped ellipsis, and the second item has no description.
            var url = Serve("/news.xml",
                new[] { "一件目", Root + "1.html", "&lt;p&gt;一件目の&lt;b&gt;内容&lt;/b&gt;\r\nです&lt;/p&gt;" },
                new[] { "タイトルのみ", Root + "2.html" },
                new[] { "三件目", Root + "3.html", "<![CDATA[<a href=\"x\">三件目</a>の\n内容 [&#8230;]]]>" });

            string errMsg;
            var list = GetRssInfo.ReadRSS(Site(0, "ローカル", url), out errMsg);

            Assert.Equal("", errMsg);
            Assert.Equal(new[] { "一件目", "タイトルのみ", "三件目" }, list.Select(x => x.Title));
            Assert.Equal(new[] { Root + "1.html", Root + "2.html", Root + "3.html" }, list.Select(x => x.Url));
            // Tags and line breaks are removed and entities decoded, so "[&#8230;]" becomes "[…]";
            // a missing description gives an empty string.
            Assert.Equal(new[] { "一件目の内容です", "", "三件目の内容 […]" }, list.Select(x => x.Description));
            Assert.All(list, x => Assert.Equal("ローカル", x.RssSiteSetting.SiteName));
        }

        [Fact]
        public void ReadRSS_Rdf_ReadsOnlyTheItemsOwnElements_NotTheChannelTextinputOrOtherNamespaces()
        {
            // Serve only writes RSS 2.0, so the RDF feed is put into Feeds directly, under the
            // same lock the server thread takes.
            lock (Feeds)
            {
                Feeds["/news.rdf"] = "<?xml version=\"1.0\"?><rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\" xmlns=\"http://purl.org/rss/1.0/\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\">"
                    + "<channel rdf:about=\"" + Root + "\"><title>チャンネル</title><link>" + Root + "</link><description>説明</description></channel>"
                    + "<item rdf:about=\"" + Root + "a\"><title>RDF一件目</title><link>" + Root + "a</link><description>内容A</description><dc:title>別名</dc:title></item>"
                    + "<item rdf:about=\"" + Root + "b\"><title>RDF二件目</title><link>" + Root + "b</link></item>"
                    + "<textinput rdf:about=\"" + Root + "s\"><title>検索</title><description>検索窓</description><name>q</name><link>" + Root + "s</link></textinput></rdf:RDF>";
            }

            string errMsg;
            var list = GetRssInfo.ReadRSS(Site(0, "RDF", Root + "news.rdf"), out errMsg);

            Assert.Equal("", errMsg);
            // Only the two items count. The channel and textinput titles and the dc:title are
            // skipped, and the second item's missing description is empty.
            Assert.Equal(new[] { "RDF一件目|" + Root + "a|内容A", "RDF二件目|" + Root + "b|" }, list.Select(x => x.Title + "|" + x.Url + "|" + x.Description));
        }

        [Fact]
        public void ReadRSS_UnreadableUrl_NamesSiteAndUrlAndGivesNoItems()
        {
            string errMsg;
            var list = GetRssInfo.ReadRSS(Site(0, "無いサイト", Root + "missing.xml"), out errMsg);

            Assert.Empty(list);
            // On failure the message must name both the site and its URL.
            Assert.Contains("無いサイト", errMsg);
            Assert.Contains(Root + "missing.xml", errMsg);
        }
    }
}
