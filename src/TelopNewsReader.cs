/*
 * Provides shared helpers for message boxes, deep copying and stripping HTML from text, plus a
 * modal dialog for editing one RSS news site setting. The dialog copies the caller's
 * RssSiteSetting into its controls on load. On OK it checks the inputs and the network connection,
 * then does a trial RSS read on a temporary setting. Only if that read succeeds are the caller's
 * object fields overwritten and the result set to OK. The Delete button, shown only in edit mode,
 * returns Abort, and Cancel returns Cancel.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Speech.Synthesis;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TelopNewsReader
{
    /// <summary>
    /// 拡張メソッド
    /// </summary>
    public static class ExtensionMethod
    {
        /// <summary>
        /// メッセージボックス　Informationを表示
        /// </summary>
        public static void MsgBoxInfo(
            this string msg)
        {
            MessageBox.Show(
                    msg, "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// メッセージボックス　XX？を表示し、ユーザの選択を返します。
        /// </summary>
        public static DialogResult MsgBoxQuestion(
            this string msg)
        {
            // Returns DialogResult.OK or DialogResult.Cancel, so callers compare against OK to
            // detect confirmation.
            return MessageBox.Show(
                    msg, "質問", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// エラーのメッセージを表示します。
        /// </summary>
        public static void MsgBoxErr(
            this string msg, Exception ex = null)
        {
            if (ex != null)
            {
                // The exception text is joined straight onto the caller's message, so callers end
                // their message where it should run on.
                msg += "例外内容：" + ex.Message;
            }

            MessageBox.Show(msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// ディープコピーを生成
        /// </summary>
        public static T SerializableDeepCopy<T>(
            this T target)
        {
            object ret;

            using (MemoryStream mem = new MemoryStream())
            {
                // BinaryFormatter needs every object in the graph to be marked serializable,
                // otherwise Serialize throws.
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(mem, target);
                // The stream must be rewound after writing, otherwise Deserialize starts at the
                // end and finds no data.
                mem.Position = 0;
                ret = bf.Deserialize(mem);
            }
            return (T)ret;
        }


        /// <summary>
        /// HTMLタグと改行を削除
        /// </summary>
        public static string RemoveHtmlTag(this string data)
        {
            // Null becomes an empty string, so callers can chain string operations without a null
            // check.
            if (data == null)
            {
                return "";
            }

            //タグ削除
            data = Regex.Replace(data, "<[^>]*?>", "");
            //改行削除
            data = data.Replace("\n", "");
            //改行削除2
            data = data.Replace("\r", "");
            //文字参照（&amp;、&#8230;等）を文字に戻す
            data = WebUtility.HtmlDecode(data);
            
            // For example, "<b>A</b>&amp;B\r\n" loses its tags, then its line breaks, and decodes
            // to "A&B". Decoding comes last so that text such as "&lt;x&gt;" survives as "<x>"
            // instead of being removed as a tag.
            return data.Trim();
        }

    }

    /// <summary>
    /// The caller owns RssSiteSetting, and this form changes it in place only on a successful OK.
    /// The caller reads the outcome from DialogResult, where Abort means delete.
    /// </summary>
    public class FormSettingSite : FormBase
    {
        public RssSiteSetting RssSiteSetting;

        /// <summary>
        /// True when an existing setting is being edited, which is the only case that shows the
        /// Delete button.
        /// </summary>
        bool edit;

        private IContainer components;
        private Label LabelSiteName;
        private Button ButtonOK;
        private Button ButtonCancel;
        private TextBox TextBoxSiteName;
        private CheckBox CheckBoxShowTarget;
        private Label LabelUrl;
        private TextBox TextBoxUrl;
        private Button ButtonDelete;
        private CheckBox CheckBoxEnglishSite;

        public FormSettingSite(
            RssSiteSetting _rssSiteSetting, bool _edit)
        {
            InitializeComponent();
            this.RssSiteSetting = _rssSiteSetting;
            this.edit = _edit;
        }

        /// <summary>
        /// These values replace the designer's sample text and check state.
        /// </summary>
        private void FormSettingSite_Load(object sender, EventArgs e)
        {
            this.CheckBoxShowTarget.Checked = this.RssSiteSetting.ShowTarget;
            this.TextBoxSiteName.Text = this.RssSiteSetting.SiteName;
            this.TextBoxUrl.Text = this.RssSiteSetting.Url;
            this.CheckBoxEnglishSite.Checked = this.RssSiteSetting.EnglishSite;

            if (this.edit ==true)
            {
                this.ButtonDelete.Show();
            }
            else
            {
                this.ButtonDelete.Hide();
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The checks run in order, and each failure shows a message and keeps the dialog
                // open.
                if (this.TextBoxSiteName.Text == "")
                {
                    (this.LabelSiteName.Text + "を入力してください").MsgBoxInfo();
                    return;
                }

                if (this.TextBoxUrl.Text == "")
                {
                    (this.LabelUrl.Text + "を入力してください").MsgBoxInfo();
                    return;
                }

                //ネット未接続の場合
                if (Tool.IsInternetConnected() == false)
                {
                    "インターネットに接続されていません。接続してからこのアプリをご利用ください。".MsgBoxErr();
                    return;
                }

                //実際にニュースを読んでみる。
                var siteSetting = new RssSiteSetting()
                {
                    SiteName = this.TextBoxSiteName.Text,
                    Url = this.TextBoxUrl.Text
                };

                string errMsg;
                var newsInfos = GetRssInfo.ReadRSS(siteSetting, out errMsg);

                // Both a reported error and a feed with zero items count as an unsupported URL.
                if (errMsg != "" || newsInfos.Count == 0)
                {
                    "指定したURLには対応していません。RSSに対応したURLをご指定ください。".MsgBoxErr();
                    return;
                }

                this.RssSiteSetting.ShowTarget = this.CheckBoxShowTarget.Checked;
                this.RssSiteSetting.SiteName = this.TextBoxSiteName.Text;
                this.RssSiteSetting.Url = this.TextBoxUrl.Text;
                this.RssSiteSetting.EnglishSite = this.CheckBoxEnglishSite.Checked;

                // Setting DialogResult closes the modal dialog.
                this.DialogResult = DialogResult.OK;

            }
            catch
            {
                // Any exception leaves the dialog open with no message and no change to the
                // setting.
                return;
            }
            finally
            {
                // Runs on every exit path, including the early validation returns, so the wait
                // cursor is always reset.
                this.Cursor = Cursors.Default;
            }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            if ("この設定を削除します。よろしいですか？".MsgBoxQuestion()
                           == DialogResult.OK)
            {
                // Abort tells the caller to remove this setting. Answering Cancel to the question
                // keeps the form open.
                this.DialogResult = DialogResult.Abort;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.LabelSiteName = new Label();
            this.ButtonOK = new Button();
            this.ButtonCancel = new Button();
            this.TextBoxSiteName = new TextBox();
            this.CheckBoxShowTarget = new CheckBox();
            this.LabelUrl = new Label();
            this.TextBoxUrl = new TextBox();
            this.ButtonDelete = new Button();
            this.CheckBoxEnglishSite = new CheckBox();
            this.SuspendLayout();
            // 
            // LabelSiteName
            // 
            this.LabelSiteName.AutoSize = true;
            this.LabelSiteName.Location = new Point(12, 46);
            this.LabelSiteName.Name = "LabelSiteName";
            this.LabelSiteName.Size = new Size(44, 12);
            this.LabelSiteName.TabIndex = 2;
            this.LabelSiteName.Text = "サイト名";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new Point(29, 147);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new Size(156, 23);
            this.ButtonOK.TabIndex = 7;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new Point(221, 147);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new Size(156, 23);
            this.ButtonCancel.TabIndex = 8;
            this.ButtonCancel.Text = "キャンセル";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new EventHandler(this.ButtonCancel_Click);
            // 
            // TextBoxSiteName
            // 
            this.TextBoxSiteName.Location = new Point(62, 43);
            this.TextBoxSiteName.Name = "TextBoxSiteName";
            this.TextBoxSiteName.Size = new Size(107, 19);
            this.TextBoxSiteName.TabIndex = 3;
            this.TextBoxSiteName.Text = "NHK";
            // 
            // CheckBoxShowTarget
            // 
            this.CheckBoxShowTarget.AutoSize = true;
            this.CheckBoxShowTarget.Checked = true;
            this.CheckBoxShowTarget.CheckState = CheckState.Checked;
            this.CheckBoxShowTarget.Location = new Point(12, 12);
            this.CheckBoxShowTarget.Name = "CheckBoxShowTarget";
            this.CheckBoxShowTarget.Size = new Size(72, 16);
            this.CheckBoxShowTarget.TabIndex = 0;
            this.CheckBoxShowTarget.Text = "表示対象";
            this.CheckBoxShowTarget.UseVisualStyleBackColor = true;
            // 
            // LabelUrl
            // 
            this.LabelUrl.AutoSize = true;
            this.LabelUrl.Location = new Point(13, 80);
            this.LabelUrl.Name = "LabelUrl";
            this.LabelUrl.Size = new Size(27, 12);
            this.LabelUrl.TabIndex = 4;
            this.LabelUrl.Text = "URL";
            // 
            // TextBoxUrl
            // 
            this.TextBoxUrl.Location = new Point(62, 77);
            this.TextBoxUrl.Name = "TextBoxUrl";
            this.TextBoxUrl.Size = new Size(260, 19);
            this.TextBoxUrl.TabIndex = 5;
            this.TextBoxUrl.Text = "http://www3.nhk.or.jp/rss/news/cat0.xml";
            // 
            // ButtonDelete
            // 
            this.ButtonDelete.Location = new Point(221, 12);
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.Size = new Size(156, 23);
            this.ButtonDelete.TabIndex = 1;
            this.ButtonDelete.Text = "削除する";
            this.ButtonDelete.UseVisualStyleBackColor = true;
            this.ButtonDelete.Click += new EventHandler(this.ButtonDelete_Click);
            // 
            // CheckBoxEnglishSite
            // 
            this.CheckBoxEnglishSite.AutoSize = true;
            this.CheckBoxEnglishSite.Location = new Point(12, 114);
            this.CheckBoxEnglishSite.Name = "CheckBoxEnglishSite";
            this.CheckBoxEnglishSite.Size = new Size(75, 16);
            this.CheckBoxEnglishSite.TabIndex = 6;
            this.CheckBoxEnglishSite.Text = "英語サイト";
            this.CheckBoxEnglishSite.UseVisualStyleBackColor = true;
            // 
            // FormSettingSite
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(394, 187);
            this.Controls.Add(this.CheckBoxEnglishSite);
            this.Controls.Add(this.ButtonDelete);
            this.Controls.Add(this.TextBoxUrl);
            this.Controls.Add(this.LabelUrl);
            this.Controls.Add(this.CheckBoxShowTarget);
            this.Controls.Add(this.TextBoxSiteName);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.LabelSiteName);
            this.Controls.Add(this.ButtonOK);
            this.Name = "FormSettingSite";
            this.Text = "ニュースサイト設定";
            this.Load += new EventHandler(this.FormSettingSite_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
