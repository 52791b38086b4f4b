/*
 * Runs a scrolling news ticker. Items from the enabled feed sources in the settings are collected
 * into allRssList, and each timer tick slides the description label left by moveSpeed pixels until
 * it has scrolled off, then advances NowRssIndex and shows the next item. ShowRssInfo lays out the
 * title and description labels, sets their tooltips and queues both texts for speech, picking the
 * English voice for sources flagged as English. ReadSetting reapplies the settings and refetches
 * every feed; it runs at load and again after the settings dialog closes with OK. ReloadStop stops
 * GetAllRss from refetching after a fetch that produced nothing, until the settings are saved
 * again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Speech.Synthesis;

using System.Windows.Forms;

namespace TelopNewsReader {
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class FormMain : FormBase {

        #region "メンバ変数"
        /// <summary>
        /// 設定
        /// </summary>
        private Setting setting;

        /// <summary>
        /// 全ニュースリスト
        /// </summary>
        private List<RssInfo> allRssList = new List<RssInfo>();

        /// <summary>
        /// 現在のニュース取得元配列の要素番号
        /// </summary>
        private int NowRssIndex = 0;

        /// <summary>
        /// ニュース取得元の再読み込みをするかの有無
        /// </summary>
        private bool ReloadStop = false;

        /// <summary>
        /// 右から左に流すスピード
        /// </summary>
        private int moveSpeed = 20;

        /// <summary>
        /// 音声読み上げオブジェクト
        /// </summary>
        private SpeechSynthesizer synth = new SpeechSynthesizer();

        /// <summary>
        /// デフォルト音声名
        /// </summary>
        private string defaultVoiceName = "";

        /// <summary>
        /// 英語用音声名
        /// </summary>
        private string englishVoiceName = "";
        #endregion

        #region "コンストラクタ"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormMain() {
            InitializeComponent();
        }
        #endregion

        #region "イベントハンドラ"

        #region "フォームイベント(FormMain_*)"
        /// <summary>
        /// "FormMain"-Loadイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void FormMain_Load(object sender, EventArgs e) {
            // With the labels as parents, each overlay's Transparent background is painted from
            // the label behind it rather than from the panel, and its Location becomes relative to
            // the label.
            LabelTitle.Controls.Add(PictureBoxTitle);
            LabelDescription.Controls.Add(PictureBoxDescription);
            // The point (0, -1) is now in label coordinates, and both overlays share that offset.
            PictureBoxTitle.Location = new System.Drawing.Point(0, -1);
            PictureBoxDescription.Location = PictureBoxTitle.Location;
            PictureBoxTitle.BackColor = System.Drawing.Color.Transparent;
            PictureBoxDescription.BackColor = PictureBoxTitle.BackColor;

            // Only X changes, so the title keeps its designer Y until ShowRssInfo repositions it.
            LabelTitle.Location = new System.Drawing.Point(0, LabelTitle.Location.Y);

            synth.SetOutputToDefaultAudioDevice();
            ReadOnlyCollection<InstalledVoice> voices = synth.GetInstalledVoices();
            // The first installed voice becomes the default, and the English voice falls back to
            // it unless an en-US voice is found.
            defaultVoiceName = voices[0].VoiceInfo.Name;
            englishVoiceName = defaultVoiceName;
            VoiceInfo info = voices.Select(x => x.VoiceInfo).Where(x => x.Culture.Name == "en-US").FirstOrDefault();
            if (info != null) {
                englishVoiceName = info.Name;
            }
            synth.SelectVoice(defaultVoiceName);
            synth.Volume = 100;
            // This is the starting rate; ShowRssInfo resets the rate from MoveSpeed for each item.
            synth.Rate = -1;

            // ReadSetting fetches the feeds and shows the first item before the timer starts
            // moving it.
            ReadSetting();
            TimerNews.Enabled = true;
        }
        #endregion

        /// <summary>
        /// "TimerNews"-Tickイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void TimerNews_Tick(object sender, EventArgs e) {
            try {
                // With MoveSpeed 2, moveSpeed is 20, so the label moves 20 pixels to the left on
                // each tick.
                LabelDescription.Left -= moveSpeed;
                // The item counts as gone once the label's right edge is more than 100 pixels past
                // the left edge of the form.
                if (LabelDescription.Right < -100) {
                    NowRssIndex++;
                    // After the last item the feeds are fetched again, and GetAllRss resets
                    // NowRssIndex to 0. The timer stays off during the fetch, which can show
                    // message boxes.
                    if (NowRssIndex >= allRssList.Count) {
                        this.TimerNews.Enabled = false;
                        this.GetAllRss();
                        this.TimerNews.Enabled = true;
                    }
                    // The label restarts just beyond the right edge of the form.
                    LabelDescription.Left = this.Width;
                    this.ShowRssInfo();
                }
            } catch (Exception ex) {
                "RSS表示中にエラーが発生しました".MsgBoxErr(ex);
            }
        }

        /// <summary>
        /// "LabelTitle"-Clickイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void LabelTitle_Click(object sender, EventArgs e) {
            ShowNewsSite();
        }

        /// <summary>
        /// "PictureBoxTitle"-Clickイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void PictureBoxTitle_Click(object sender, EventArgs e) {
            ShowNewsSite();
        }

        /// <summary>
        /// "LabelDescription"-Clickイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void LabelDescription_Click(object sender, EventArgs e) {
            ShowNewsSite();
        }

        /// <summary>
        /// "PictureBoxDescription"-Clickイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void PictureBoxDescription_Click(object sender, EventArgs e) {
            ShowNewsSite();
        }

        /// <summary>
        /// PictureBoxAD-Clickイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void PictureBoxAD_Click(object sender, EventArgs e) {
            try {
                Tool.OpenUrl("https://www.newsapp.example/");
            } catch {
            }
        }

        /// <summary>
        /// ButtonSetting-Clickイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void ButtonSetting_Click(object sender, EventArgs e) {
            ShowSetting();
        }

        /// <summary>
        /// "設定ToolStripMenuItem"-Clickイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void 設定ToolStripMenuItem_Click(object sender, EventArgs e) {
            ShowSetting();
        }

        /// <summary>
        /// "PictureBoxSound"-Clickイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void PictureBoxSound_Click(object sender, EventArgs e) {
            // The toggled flag is saved, and the object returned by Tool.WriteSetting replaces the
            // current settings before the icon and the synthesizer follow it.
            this.setting.Speech = !this.setting.Speech;
            this.setting = Tool.WriteSetting(this.setting);
            this.SpeechOnOff();
        }

        /// <summary>
        /// "FormMain"-FormClosingイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e) {
            try {
                // The ticker, the TopMost state and speech are stopped before the synthesizer is
                // disposed; any exception during shutdown is ignored.
                TimerNews.Enabled = false;
                TopMost = false;
                synth.Pause();
                synth.SpeakAsyncCancelAll();
                synth.Dispose();
                synth = null;
            } catch {
            }
        }
        #endregion

        /// <summary>
        /// ニュースを表示する
        /// </summary>
        private void ShowRssInfo() {
            LabelDescription.Left = this.Width;
            LabelTitle.Location = new System.Drawing.Point(3, 11);
            LabelDescription.Location = new System.Drawing.Point(3, 69);
            // y is the form height above the ad strip, and it is used to center an item that has
            // no description.
            int y = this.Height - PictureBoxAD.Height;
            // An item with no description shows its title in the description row, and the title
            // label is left empty.
            if (allRssList[NowRssIndex].Description == "") {
                LabelTitle.Text = "";
                LabelDescription.Text = allRssList[NowRssIndex].Title;
                ToolTipNews.SetToolTip(LabelDescription, LabelDescription.Text);
                ToolTipNews.SetToolTip(PictureBoxDescription, LabelDescription.Text);
                // Form height 280 with a 64-pixel ad gives y 216; a 96-pixel label then gets a top
                // of 108 - 48 - CaptionHeight. X is the form width, so the item starts off screen.
                LabelDescription.Location = new System.Drawing.Point(this.Width, (y / 2) - LabelDescription.Height / 2 - SystemInformation.CaptionHeight);
            } else {
                LabelTitle.Text = allRssList[NowRssIndex].Title;
                LabelDescription.Text = allRssList[NowRssIndex].Description;
                ToolTipNews.SetToolTip(LabelTitle, LabelTitle.Text);
                ToolTipNews.SetToolTip(PictureBoxTitle, LabelTitle.Text);
                ToolTipNews.SetToolTip(LabelDescription, LabelDescription.Text);
                ToolTipNews.SetToolTip(PictureBoxDescription, LabelDescription.Text);
                // If the description row would overlap the title, the title moves up to -1.
                if (LabelDescription.Location.Y <= LabelTitle.Location.Y + LabelTitle.Height) {
                    LabelTitle.Location = new System.Drawing.Point(3, -1);
                }
                // addY is the gap between the description's bottom and the top of the ad strip, so
                // adding it sets the description directly above the ad.
                int addY = PictureBoxAD.Location.Y - (LabelDescription.Location.Y + LabelDescription.Height);
                LabelDescription.Location = new System.Drawing.Point(LabelDescription.Location.X, LabelDescription.Location.Y + addY);
                // When the description moved down, it then moves back up by half the gap to the
                // title's bottom. Title bottom 107 and description top 150 give subY 43, so it
                // moves up 21.
                if (addY > 0) {
                    int subY = LabelDescription.Location.Y - (LabelTitle.Location.Y + LabelTitle.Height);
                    if (subY > 0) {
                        LabelDescription.Location = new System.Drawing.Point(LabelDescription.Location.X, LabelDescription.Location.Y - (subY / 2));
                    }
                }
            }

            // Any speech still queued for the previous item is dropped before the new texts are
            // queued.
            synth.SpeakAsyncCancelAll();
            // MoveSpeed 1, 2 and 3 map to Rate -1, 0 and 1; any other value keeps the current
            // rate.
            switch (setting.MoveSpeed) {
                case 1:
                    synth.Rate = -1;
                    break;
                case 2:
                    synth.Rate = 0;
                    break;
                case 3:
                    synth.Rate = 1;
                    break;
            }
            // The default voice is selected again for each item, so the English voice from a
            // previous item does not carry over.
            synth.SelectVoice(defaultVoiceName);
            if (allRssList[NowRssIndex].RssSiteSetting.EnglishSite) {
                synth.SelectVoice(englishVoiceName);
            }

            // The title is queued before the description. For an item with no description, its
            // title is spoken through the description label's text.
            synth.SpeakAsync(LabelTitle.Text);
            synth.SpeakAsync(LabelDescription.Text);

            SetLEDPictureBoxSize();
        }

        /// <summary>
        /// "LED-PictureBox"サイズを変更する（下部から枠ができるので）
        /// </summary>
        private void SetLEDPictureBoxSize() {
            // Each overlay is sized to its label's new text plus 200 pixels in each dimension.
            PictureBoxTitle.Width = LabelTitle.Width + 200;
            PictureBoxTitle.Height = LabelTitle.Height + 200;
            PictureBoxDescription.Width = LabelDescription.Width + 200;
            PictureBoxDescription.Height = LabelDescription.Height + 200;
        }

        /// <summary>
        /// ニュースのサイトを表示する
        /// </summary>
        private void ShowNewsSite() {
            try {
                Uri uri;
                // Only absolute http or https URLs from the current item are opened; any other
                // value does nothing, and exceptions are ignored.
                if (Uri.TryCreate(allRssList[NowRssIndex].Url, UriKind.Absolute, out uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)) {
                    Tool.OpenUrl(uri.AbsoluteUri);
                }
            } catch {
            }
        }

        /// <summary>
        /// 設定を表示する
        /// </summary>
        private void ShowSetting() {
            try {
                // The ticker and speech pause and TopMost is dropped while the modal settings
                // dialog is open.
                Cursor = Cursors.WaitCursor;
                TopMost = false;
                TimerNews.Enabled = false;
                SpeechOff();
                using (FormSettingMain f = new FormSettingMain()) {
                    if (f.ShowDialog() == DialogResult.OK) {
                        // Clearing ReloadStop lets ReadSetting refetch the feeds even after an
                        // earlier fetch came back empty.
                        ReloadStop = false;
                        ReadSetting();
                    }
                }
                // Speech, TopMost and the timer are restored from the current settings, whether or
                // not OK was pressed.
                SpeechOnOff();
                ChangeTopMost();
                TimerNews.Enabled = true;
            } catch {
            } finally {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 設定を読み込む
        /// </summary>
        private void ReadSetting() {
            try {
                Cursor = Cursors.WaitCursor;
                synth.SpeakAsyncCancelAll();
                this.setting = Tool.ReadSetting();
                // MoveSpeed 1, 2 and 3 give 10, 20 and 30 pixels per tick.
                moveSpeed = setting.MoveSpeed * 10;
                ChangeTopMost();
                LabelTitle.Font = Tool.CreateFont(setting.FontTitle);
                LabelTitle.ForeColor = Tool.CreateColor(setting.FontTitle);
                LabelDescription.Font = Tool.CreateFont(setting.FontDescription);
                LabelDescription.ForeColor = Tool.CreateColor(setting.FontDescription);
                SpeechOnOff();
                GetAllRss();
                // ShowRssInfo indexes the list, so it runs only when at least one item exists.
                if (this.allRssList.Count > 0) {
                    ShowRssInfo();
                }
            } catch {
            } finally {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 常に手前に表示するか、決める
        /// </summary>
        private void ChangeTopMost() {
            TopMost = setting.TopMost;
        }

        /// <summary>
        /// ニュースを全て取得する
        /// </summary>
        private void GetAllRss() {
            try {
                Cursor = Cursors.WaitCursor;
                // The index resets even when the fetch is skipped, so the ticker starts again from
                // the first item of the list it already has.
                NowRssIndex = 0;
                // An early return leaves allRssList unchanged, so the placeholder item keeps
                // showing instead of a retry on every cycle.
                if (ReloadStop) {
                    return;
                }
                allRssList.Clear();
                if (Tool.IsInternetConnected()) {
                    string errMsg = "";
                    // Only sources with ShowTarget are read, in Index order. Errors are collected
                    // into one message, and items from the sources that succeeded are still kept.
                    foreach (RssSiteSetting rssSiteSetting in setting.RssSiteSetting.Where(x => x.ShowTarget).OrderBy(x => x.Index)) {
                        string eMsg;
                        List<RssInfo> thisRssList = GetRssInfo.ReadRSS(rssSiteSetting, out eMsg);
                        this.allRssList.AddRange(thisRssList);
                        if (eMsg != "") {
                            errMsg += "\r\n" + eMsg;
                        }
                    }
                    if (errMsg != "") {
                        ("RSS取得に失敗したサイトがあります。設定を確認してください。\r\n" + errMsg).MsgBoxErr();
                    }
                } else {
                    "インターネットに接続されていません。接続してからこのアプリをご利用ください。".MsgBoxErr();
                }
                // When nothing was fetched, one placeholder item carrying the failure text becomes
                // the whole list, and ReloadStop blocks refetching until the settings are saved
                // with OK.
                if (allRssList.Count == 0) {
                    ReloadStop = true;
                    LabelTitle.Text = "ニュースを取得できませんでした";
                    LabelDescription.Text = "インターネットに接続しているか、設定に誤りが無いかをご確認ください。";
                    allRssList.Add(new RssInfo() { Title = LabelTitle.Text, Description = LabelDescription.Text });
                    SetLEDPictureBoxSize();
                }
            } catch (Exception ex) {
                "RSS取得中にエラーが発生しました".MsgBoxErr(ex);
            } finally {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 音声読み上げのOn/Offを切り替えて画面を表示する
        /// </summary>
        private void SpeechOnOff() {
            // This is called after every settings change so the icon and the synthesizer's paused
            // state match setting.Speech.
            if (this.setting.Speech) {
                this.SpeechOn();
            } else {
                this.SpeechOff();
            }
        }

        /// <summary>
        /// 音声読み上げを始める
        /// </summary>
        private void SpeechOn() {
            PictureBoxSound.Image = global::TelopNewsReader.Properties.Resources.音声ON;
            synth.Resume();
        }

        /// <summary>
        /// 音声読み上げを一時停止する
        /// </summary>
        private void SpeechOff() {
            PictureBoxSound.Image = global::TelopNewsReader.Properties.Resources.音声OFF;
            // Pausing holds the synthesizer's output; ShowRssInfo still cancels and queues speech
            // for each new item while it is paused.
            synth.Pause();
        }
    }
}
