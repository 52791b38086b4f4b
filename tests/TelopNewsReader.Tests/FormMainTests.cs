/*
 * Drives the main ticker window through TestEnv. Each test writes a site list, serves feeds from
 * the local HTTP server and shows FormMain, then calls its private handlers by reflection, often
 * inside Answer so that message boxes are caught. What reaches the outside is read from the logs
 * that the fake xdg-open and espeak-ng scripts write. Images are compared by their top-left pixel.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelopNewsReader.Tests
{
    /// <summary>
    /// 電光掲示板（FormMain）
    /// </summary>
    public class FormMainTests : TestEnv
    {
        /// <summary>
        /// 次のニュースが表示されるまで流す
        /// </summary>
        private static void Next(FormMain form)
        {
            // Compares title and description together. At most 1000 ticks run, so a board that
            // never changes ends the loop instead of hanging the test.
            var shown = form.LabelTitle.Text + "|" + form.LabelDescription.Text;
            for (var i = 0; i < 1000 && shown == form.LabelTitle.Text + "|" + form.LabelDescription.Text; i++)
            {
                Click(form, "TimerNews_Tick");
            }
        }

        /// <summary>
        /// espeak-ng に文章が渡されたか
        /// </summary>
        private static bool Said(string text)
        {
            // The fake espeak-ng logs its arguments, then " :: ", then the text it got on standard
            // input, so only the spoken text at the end of a line is matched.
            return Spoken().Any(x => x.EndsWith(":: " + text));
        }

        private static Color Pixel(Image image)
        {
            // Two images count as equal here when their top-left pixels match, which is how the ON
            // and OFF resources are checked against the PictureBox.
            return ((Bitmap)image).GetPixel(0, 0);
        }

        [Fact]
        public void Start_OpensTheBoardWithItsResources_AndShowsTheFirstNews()
        {
            // The title is written escaped, so the feed holds "M&amp;A" and the board must show
            // the decoded "M&A".
            WriteSites(Site(0, "A", Serve("/a.xml", new[] { "M&amp;A", Root + "a", "内容A" })));
            FormMain form = null;

            // Answer gives the text of every message box opened while the form starts, so an empty
            // list means loading raised no error.
            var messages = Answer(() => form = ShowMain());

            Assert.Empty(messages);
            Assert.True(form.Visible);
            Assert.NotNull(Get<PictureBox>(form, "PictureBoxAD").Image);
            Assert.NotNull(form.PictureBoxTitle.BackgroundImage);
            Assert.Equal(Pixel(Properties.Resources.音声ON), Pixel(Get<PictureBox>(form, "PictureBoxSound").Image));
            Assert.Equal(new[] { "M&A", "内容A" }, new[] { form.LabelTitle.Text, form.LabelDescription.Text });
            // "&" はアクセスキーの印にならず、そのまま表示される（"M&&A" のラベルと同じ幅）
            Assert.Equal(new Label { AutoSize = true, Font = form.LabelTitle.Font, Text = "M&&A" }.PreferredWidth, form.LabelTitle.PreferredWidth);
            Assert.True(Get<System.Windows.Forms.Timer>(form, "TimerNews").Enabled);
        }

        [Fact]
        public void Ticker_ShowsTheShownSitesInIndexOrder_ScrollsEachItem_AndReadsAgainAfterTheLast()
        {
            // B has index 1 and A has index 0, so A is shown first even though B is listed first.
            // C is not shown because showTarget is false.
            WriteSites(
                Site(1, "B", Serve("/b.xml", new[] { "B1", Root + "b1", "B内容" })),
                Site(0, "A", Serve("/a.xml", new[] { "A1", Root + "a1", "A内容" }, new[] { "A2のみ", Root + "a2" })),
                Site(2, "C", Serve("/c.xml", new[] { "C1", Root + "c1", "C内容" }), false));
            var shown = new List<string>();

            var messages = Answer(() =>
            {
                var form = ShowMain();
                shown.Add(form.LabelTitle.Text + "|" + form.LabelDescription.Text);
                // Each tick either moves to the next item or, for an unchanged item, shifts the
                // description 10 pixels left, which is the step at the default speed.
                for (var i = 0; i < 5000 && shown.Count < 5; i++)
                {
                    var left = form.LabelDescription.Left;
                    Click(form, "TimerNews_Tick");
                    var now = form.LabelTitle.Text + "|" + form.LabelDescription.Text;
                    if (now != shown.Last())
                    {
                        shown.Add(now);
                    }
                    else
                    {
                        Assert.Equal(left - 10, form.LabelDescription.Left);
                    }
                }
            });

            Assert.Empty(messages);
            // The item without a description shows its title in the description label and leaves
            // the title empty. After B's last item the list starts over at A, so a.xml is fetched
            // a second time and c.xml never is.
            Assert.Equal(new[] { "A1|A内容", "|A2のみ", "B1|B内容", "A1|A内容", "|A2のみ" }, shown);
            Assert.Equal(2, RequestCount("/a.xml"));
            Assert.Equal(0, RequestCount("/c.xml"));
        }

        [Fact]
        public void Ticker_FailingSite_IsNamedInAnErrorBox_AndTheOtherSitesAreShown()
        {
            // missing.xml is not in Feeds, so the server answers 404 for it.
            WriteSites(Site(0, "壊れたサイト", Root + "missing.xml"), Site(1, "A", Serve("/a.xml", new[] { "A1", Root + "a1", "A内容" })));
            FormMain form = null;

            var messages = Answer(() => form = ShowMain());

            var message = Assert.Single(messages);
            Assert.Contains("サイト名：壊れたサイト、URL：" + Root + "missing.xml", message);
            Assert.Equal("A1", form.LabelTitle.Text);
        }

        [Fact]
        public void Ticker_NothingRead_BoardSaysSo_WithAnErrorBoxOnlyWhenTheConnectionIsDown()
        {
            // The only site is not shown, so no feed is read and no message box appears.
            WriteSites(Site(0, "A", Serve("/a.xml", new[] { "A1", Root + "a1", "A内容" }), false));
            FormMain form = null;
            var noSite = Answer(() => form = ShowMain());
            Assert.Empty(noSite);
            Assert.Equal("ニュースを取得できませんでした", form.LabelTitle.Text);
            form.Close();

            WriteSites(Site(0, "A", Root + "a.xml"));
            // With the listener closed, the connection check gets no answer, and the single
            // offline message is expected.
            StopServer();
            try
            {
                var offline = Answer(() => form = ShowMain());
                Assert.Equal(new[] { "インターネットに接続されていません。接続してからこのアプリをご利用ください。" }, offline);
                Assert.Equal("ニュースを取得できませんでした", form.LabelTitle.Text);
            }
            finally
            {
                // The server is restarted in finally because the tests that follow share it.
                StartServer();
            }
        }

        [Fact]
        public void Speech_ReadsTitleThenDescription_WithTheEnglishVoiceForEnglishSites()
        {
            WriteSites(
                Site(0, "A", Serve("/a.xml", new[] { "日本語の見出し", Root + "a", "日本語の内容" })),
                Site(1, "E", Serve("/e.xml", new[] { "English title", Root + "e", "English text" }), englishSite: true));
            var culture = Thread.CurrentThread.CurrentUICulture;
            // The UI culture is set to ja-JP so that the voice list from the fake espeak-ng puts
            // the ja voice first.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja-JP");
            try
            {
                Answer(() =>
                {
                    var form = ShowMain();
                    // Stopping the timer keeps the board on one item while the speech is awaited.
                    // Next then advances it by hand.
                    Get<System.Windows.Forms.Timer>(form, "TimerNews").Enabled = false;
                    Assert.True(WaitFor(() => Said("日本語の内容")));
                    Next(form);
                    Assert.True(WaitFor(() => Said("English text")));
                });
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }

            var expected = new[] { "-v ja :: 日本語の見出し", "-v ja :: 日本語の内容", "-v en-us :: English title", "-v en-us :: English text" };
            // Each line is cut to start at "-v " and filtered to the four expected entries, so
            // rate, volume and other lines do not matter. Their order must still hold: title
            // before description, and the Japanese site before the English one.
            Assert.Equal(expected, Spoken().Where(x => x.Contains("-v ")).Select(x => x.Substring(x.IndexOf("-v "))).Where(expected.Contains));
        }

        [Fact]
        public void SoundIcon_Click_FlipsSpeechInTheSettingFile_SwapsTheIcon_AndPausesReading()
        {
            WriteSites(Site(0, "A", Serve("/a.xml", new[] { "A1", Root + "a1", "A内容" }, new[] { "A2", Root + "a2", "A2内容" })));

            Answer(() =>
            {
                var form = ShowMain();
                Get<System.Windows.Forms.Timer>(form, "TimerNews").Enabled = false;
                var icon = Get<PictureBox>(form, "PictureBoxSound");
                Assert.True(WaitFor(() => Said("A内容")));

                // Turning speech off must store Speech false in the setting file and keep A2's
                // text from being spoken, even after the next item shows.
                Click(form, "PictureBoxSound_Click");
                Assert.False(Tool.ReadSetting().Speech);
                Assert.Equal(Pixel(Properties.Resources.音声OFF), Pixel(icon.Image));
                Next(form);
                // The one-second wait gives a spoken line time to reach the log before its absence
                // is checked.
                Thread.Sleep(1000);
                Assert.False(Said("A2内容"));

                Click(form, "PictureBoxSound_Click");
                Assert.True(Tool.ReadSetting().Speech);
                Assert.Equal(Pixel(Properties.Resources.音声ON), Pixel(icon.Image));
                Assert.True(WaitFor(() => Said("A2内容")));
            });
        }

        [Fact]
        public void ClickOnTheNews_OpensTheItemsHttpLink_ButNoOtherScheme()
        {
            // The first link contains an apostrophe that must reach xdg-open intact. The second is
            // a file URL that must not be opened.
            WriteSites(Site(0, "A", Serve("/a.xml", new[] { "A1", Root + "a1's.html", "A内容" }, new[] { "A2", "file:///etc/hosts", "A2内容" })));

            Answer(() =>
            {
                var form = ShowMain();
                Click(form, "LabelTitle_Click");
                Assert.True(WaitFor(() => Opened().Length == 1));
                Next(form);
                Click(form, "PictureBoxDescription_Click");
                // The wait gives a wrongly started xdg-open time to log before the final check.
                Thread.Sleep(1000);
            });

            // Only the http link is logged, exactly as written.
            Assert.Equal(new[] { Root + "a1's.html" }, Opened());
        }

        [Fact]
        public void AdBanner_Click_OpensTheAppsPage()
        {
            WriteSites();

            Answer(() =>
            {
                // An empty site list is enough, since only the banner click is checked.
                var form = ShowMain();
                Click(form, "PictureBoxAD_Click");
                Assert.True(WaitFor(() => Opened().Length == 1));
            });

            Assert.Equal(new[] { "https://www.newsapp.example/" }, Opened());
        }
    }
}
