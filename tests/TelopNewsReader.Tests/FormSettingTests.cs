/*
 * Drives the settings dialog and the site dialog it opens. Dialogs and message boxes are answered
 * through Answer in the order they open, and nested Answer calls catch boxes raised inside a
 * dialog. Results are checked both in the grid and in the setting file read back with
 * Tool.ReadSetting. Two tests start from FormMain to check that saving reloads the board and that
 * cancelling leaves it untouched.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TelopNewsReader.Tests
{
    /// <summary>
    /// 設定画面（FormSettingMain）とサイト設定（FormSettingSite）
    /// </summary>
    public class FormSettingTests : TestEnv
    {
        /// <summary>
        /// The dialog is shown modeless, so the test keeps control after Show returns and can call
        /// its handlers itself.
        /// </summary>
        private static FormSettingMain ShowSettingMain()
        {
            var form = new FormSettingMain();
            form.Show();
            return form;
        }

        private static void Select(FormSettingMain form, int row)
        {
            var grid = Get<DataGridView>(form, "DataGridViewSite");
            // Clearing first leaves only the given row selected before a handler is called.
            grid.ClearSelection();
            grid.Rows[row].Selected = true;
        }

        private static string[] Rows(FormSettingMain form)
        {
            // Reads the first cell of each row, which holds the site name in these tests.
            return Get<DataGridView>(form, "DataGridViewSite").Rows.Cast<DataGridViewRow>().Select(x => (string)x.Cells[0].Value).ToArray();
        }

        private static string[] SavedOrder()
        {
            // Sorting by the stored Index gives the saved display order, whatever order the list
            // has in the file.
            return Tool.ReadSetting().RssSiteSetting.OrderBy(x => x.Index).Select(x => x.SiteName).ToArray();
        }

        private void WriteSitesAB()
        {
            WriteSites(Site(0, "A", Serve("/a.xml", new[] { "A1", Root + "a1", "A内容" })), Site(1, "B", Serve("/b.xml", new[] { "B1", Root + "b1", "B内容" })));
        }

        [Fact]
        public void SettingDialog_ShowsTheSavedValues_AndSettingSavesThemAndReloadsTheBoard()
        {
            WriteSitesAB();
            FormMain main = null;

            var answered = Answer(() =>
            {
                main = ShowMain();
                Click(main, "ButtonSetting_Click");
            }, dialog =>
            {
                // A fresh Setting written by WriteSites opens with speech on, not topmost, and
                // speed "1".
                Assert.Equal(new object[] { true, false, "1" }, new object[] { Get<CheckBox>(dialog, "CheckBoxSpeech").Checked, Get<CheckBox>(dialog, "CheckBoxTopMost").Checked, Get<ComboBox>(dialog, "ComboBoxMoveSpeed").Text });
                Get<CheckBox>(dialog, "CheckBoxSpeech").Checked = false;
                Get<CheckBox>(dialog, "CheckBoxTopMost").Checked = true;
                Get<ComboBox>(dialog, "ComboBoxMoveSpeed").SelectedItem = "3";
                Select((FormSettingMain)dialog, 0);
                // With A selected, ↓ swaps it with B, so B is saved first.
                Press(dialog, "↓");
                // 設定 saves the dialog, and no message box is expected.
                Press(dialog, "設定");
            });

            Assert.Empty(answered);
            var saved = Tool.ReadSetting();
            Assert.Equal(new object[] { false, true, 3 }, new object[] { saved.Speech, saved.TopMost, saved.MoveSpeed });
            Assert.Equal(new[] { "B", "A" }, SavedOrder());
            // Speed 3 becomes a moveSpeed of 30, ten times the setting, just as 1 gives 10 in the
            // cancel test.
            Assert.Equal(30, Get<int>(main, "moveSpeed"));
            Assert.True(main.TopMost);
            Assert.Equal(Tool.CreateColor(saved.FontTitle), main.LabelTitle.ForeColor);
            // The board is reloaded, so it now starts with B's first item.
            Assert.Equal("B1", main.LabelTitle.Text);
        }

        [Fact]
        public void SettingDialog_Cancel_KeepsTheOldSettings()
        {
            WriteSitesAB();
            FormMain main = null;

            Answer(() =>
            {
                main = ShowMain();
                Click(main, "ButtonSetting_Click");
            }, dialog =>
            {
                Get<ComboBox>(dialog, "ComboBoxMoveSpeed").SelectedItem = "3";
                Select((FormSettingMain)dialog, 0);
                Press(dialog, "↓");
                // Cancel after the same changes must leave both the file and the running board as
                // they were.
                Press(dialog, "キャンセル");
            });

            Assert.Equal(1, Tool.ReadSetting().MoveSpeed);
            Assert.Equal(new[] { "A", "B" }, SavedOrder());
            Assert.Equal(10, Get<int>(main, "moveSpeed"));
            Assert.Equal("A1", main.LabelTitle.Text);
        }

        [Fact]
        public void FontButtons_OpenAFontDialogWithColour_OkSetsThatRowsFont_CancelKeepsIt()
        {
            WriteSites();
            var before = Tool.ReadSetting();
            FormSettingMain form = null;

            Answer(() =>
            {
                form = ShowSettingMain();
                // The two font dialogs open in this order, so the first answer presses OK on the
                // title font and the second presses Cancel on the description font.
                Click(form, "ButtonFontTitle_Click");
                Click(form, "ButtonDescriptionFont_Click");
                Click(form, "ButtonOK_Click");
            }, title => Press(title, "OK"), description => Press(description, "Cancel"));

            var saved = Tool.ReadSetting();
            // OK gives the title an em size of 28 and keeps the colour it had before.
            Assert.Equal(28F, saved.FontTitle.EmSize);
            Assert.Equal(before.FontTitle.ForeColor, saved.FontTitle.ForeColor);
            Assert.Equal(new object[] { before.FontDescription.FamilyName, before.FontDescription.EmSize, before.FontDescription.ForeColor },
                new object[] { saved.FontDescription.FamilyName, saved.FontDescription.EmSize, saved.FontDescription.ForeColor });
        }

        [Fact]
        public void SiteAdd_RefusesAnEmptyNameAndANonRssUrl_AndAddsAServedFeedLast()
        {
            WriteSites(Site(0, "A", Serve("/a.xml", new[] { "A1", Root + "a1", "A内容" })));
            var url = Serve("/new.xml", new[] { "N1", Root + "n1", "N内容" });
            var refusals = new List<string>();
            FormSettingMain form = null;

            Answer(() =>
            {
                form = ShowSettingMain();
                Click(form, "ButtonSiteAdd_Click");
            }, site =>
            {
                Get<TextBox>(site, "TextBoxSiteName").Text = "";
                Get<TextBox>(site, "TextBoxUrl").Text = url;
                // Each refused OK raises a message box inside the site dialog. A nested Answer
                // catches it while the outer Answer is busy.
                refusals.AddRange(Answer(() => Press(site, "OK")));
                Get<TextBox>(site, "TextBoxSiteName").Text = "新サイト";
                // missing.xml is answered with 404, so this URL is refused as not RSS.
                Get<TextBox>(site, "TextBoxUrl").Text = Root + "missing.xml";
                refusals.AddRange(Answer(() => Press(site, "OK")));
                Get<TextBox>(site, "TextBoxUrl").Text = url;
                Get<CheckBox>(site, "CheckBoxShowTarget").Checked = true;
                Get<CheckBox>(site, "CheckBoxEnglishSite").Checked = true;
                Press(site, "OK");
            });
            // ButtonOK saves, and the file is read back after this.
            Click(form, "ButtonOK_Click");

            Assert.Equal(new[] { "サイト名を入力してください", "指定したURLには対応していません。RSSに対応したURLをご指定ください。" }, refusals);
            Assert.Equal(new[] { "A", "新サイト" }, Rows(form));
            var added = Tool.ReadSetting().RssSiteSetting.Single(x => x.SiteName == "新サイト");
            // The new site goes last, getting index 1 after A's 0.
            Assert.Equal(new object[] { 1, url, true, true }, new object[] { added.Index, added.Url, added.ShowTarget, added.EnglishSite });
        }

        [Fact]
        public void SiteEditAndDelete_ChangeTheList_AndKeepTheIndexesInOrder()
        {
            // Only B has a served feed, and B is the only site confirmed with OK in a site dialog.
            WriteSites(Site(0, "A", Root + "a.xml"), Site(1, "B", Serve("/b.xml", new[] { "B1", Root + "b1", "B内容" })), Site(2, "C", Root + "c.xml"));
            FormSettingMain form = null;
            var questions = new List<string>();

            Answer(() =>
            {
                form = ShowSettingMain();
                Select(form, 1);
                // A content click in column 1 of row 1 opens the site dialog for B.
                Call(form, "DataGridViewSite_CellContentClick", null, new DataGridViewCellEventArgs(1, 1));
            }, site =>
            {
                Assert.Equal("B", Get<TextBox>(site, "TextBoxSiteName").Text);
                Get<TextBox>(site, "TextBoxSiteName").Text = "B2";
                Press(site, "OK");
            });
            Assert.Equal(new[] { "A", "B2", "C" }, Rows(form));

            Answer(() =>
            {
                Select(form, 0);
                Call(form, "DataGridViewSite_CellContentClick", null, new DataGridViewCellEventArgs(1, 0));
            }, site => questions.AddRange(Answer(() => Press(site, "削除する"), box => Press(box, "OK"))));
            Click(form, "ButtonOK_Click");

            Assert.Equal(new[] { "この設定を削除します。よろしいですか？" }, questions);
            Assert.Equal(new[] { "B2", "C" }, Rows(form));
            // After A is deleted, the indexes are renumbered from 0 with no gap.
            Assert.Equal(new[] { "B2|0", "C|1" }, Tool.ReadSetting().RssSiteSetting.OrderBy(x => x.Index).Select(x => x.SiteName + "|" + x.Index));
        }

        [Fact]
        public void UpAndDown_MoveOneStep_AndStopAtTheEnds()
        {
            WriteSites(Site(0, "A", Root + "a.xml"), Site(1, "B", Root + "b.xml"), Site(2, "C", Root + "c.xml"));
            FormSettingMain form = null;

            var messages = Answer(() =>
            {
                form = ShowSettingMain();
                Select(form, 1);
                // The second Up finds B already at the top and changes nothing.
                Click(form, "ButtonUp_Click");
                Click(form, "ButtonUp_Click");
                Select(form, 2);
                // Row 2 is C, which is already last, so Down leaves the order as it is.
                Click(form, "ButtonDown_Click");
            });

            Assert.Empty(messages);
            Assert.Equal(new[] { "B", "A", "C" }, Rows(form));
        }

        [Fact]
        public void RegistUser_OpensTheRegistrationPage()
        {
            WriteSites();

            Answer(() =>
            {
                Click(ShowSettingMain(), "ButtonRegistUser_Click");
                Assert.True(WaitFor(() => Opened().Length == 1));
            });

            Assert.Equal(new[] { "https://vendor-portal.example/user/" }, Opened());
        }
    }
}
