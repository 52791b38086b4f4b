/*
 * Checks the setting file: the defaults written on a first start, and a round trip of sites,
 * fonts, speed and flags through WriteSetting and ReadSetting.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace TelopNewsReader.Tests
{
    /// <summary>
    /// 設定ファイル（setting.xml）
    /// </summary>
    public class SettingTests : TestEnv
    {
        [Fact]
        public void ReadSetting_FirstStart_WritesFiveDefaultSitesAndReadsThemBack()
        {
            // The base constructor deleted the file, so this read finds none and writes the
            // defaults.
            var first = Tool.ReadSetting();

            Assert.True(File.Exists(Tool.SETTING_FILE_PATH));
            Assert.Equal(new[] { "NHK", "asahi.com", "Yahoo!", "ITmedia", "New York Times" }, first.RssSiteSetting.Select(x => x.SiteName));
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, first.RssSiteSetting.Select(x => x.Index));
            Assert.Equal(new[] { "New York Times" }, first.RssSiteSetting.Where(x => x.EnglishSite).Select(x => x.SiteName));
            // A second read must load the same URLs back from the file just written.
            Assert.Equal(first.RssSiteSetting.Select(x => x.Url), Tool.ReadSetting().RssSiteSetting.Select(x => x.Url));
        }

        [Fact]
        public void WriteSetting_ThenReadSetting_GivesBackSitesFontsSpeedAndFlags()
        {
            // WriteSites returns the setting it wrote, which is changed here and written again.
            var setting = WriteSites(Site(0, "ローカル", Root + "a.xml", false, true));
            setting.MoveSpeed = 3;
            setting.TopMost = true;
            setting.Speech = false;
            setting.FontTitle = Tool.CreateFontSetting(new Font(FontFamily.GenericSansSerif, 30F, FontStyle.Italic), Color.Red);
            Tool.WriteSetting(setting);

            var read = Tool.ReadSetting();

            Assert.Equal(3, read.MoveSpeed);
            Assert.True(read.TopMost);
            Assert.False(read.Speech);
            var site = Assert.Single(read.RssSiteSetting);
            Assert.Equal(new object[] { "ローカル", Root + "a.xml", false, true }, new object[] { site.SiteName, site.Url, site.ShowTarget, site.EnglishSite });
            var font = Tool.CreateFont(read.FontTitle);
            Assert.Equal(new object[] { FontFamily.GenericSansSerif.Name, 30F, FontStyle.Italic }, new object[] { font.Name, font.Size, font.Style });
            // Colours are compared by ARGB because Color equality also tells a named colour such
            // as Color.Red apart from the same value built from numbers.
            Assert.Equal(Color.Red.ToArgb(), Tool.CreateColor(read.FontTitle).ToArgb());
        }
    }
}
