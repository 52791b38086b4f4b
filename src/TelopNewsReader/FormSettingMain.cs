/*
 * Lets the user edit the application settings in a modal dialog. On load, Tool.ReadSetting fills
 * one Setting object, which sets the checkboxes, the speed combo and the site grid, and the other
 * handlers change that object in place. Site rows are listed in Index order, and ShowRssSiteList
 * renumbers Index to 0..n-1 each time it runs, so a grid row number equals an entry's Index; the
 * edit, up and down handlers rely on this to find entries by row. Of the handlers shown, only the
 * OK handler copies the controls back and calls Tool.WriteSetting.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace TelopNewsReader
{
  public partial class FormSettingMain : FormBase
  {
    /// <summary>
    /// Assigned only in FormSetting_Load. Every other handler dereferences it, so they all depend
    /// on that load having succeeded.
    /// </summary>
    private Setting setting;

    public FormSettingMain()
    {
      InitializeComponent();
    }

    private void FormSetting_Load(object sender, EventArgs e)
    {
      try
      {
        setting = Tool.ReadSetting();
        CheckBoxSpeech.Checked = setting.Speech;
        CheckBoxTopMost.Checked = setting.TopMost;
        ComboBoxMoveSpeed.Text = setting.MoveSpeed.ToString();

        // A DropDownList combo only keeps text that matches one of its items. A stored speed
        // outside "1"–"3", for example 0, leaves Text empty, so the selection falls back to "1".
        if (ComboBoxMoveSpeed.Text == "")
        {
          ComboBoxMoveSpeed.Text = "1";
        }

        // With full-row selection, SelectedCells[0].RowIndex is the chosen row whichever column
        // was clicked.
        DataGridViewSite.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        ShowRssSiteList();

      }
      catch (Exception ex)
      {
        $"{Text}のフォームロード時にエラーが発生しました".MsgBoxErr(ex);
      }
    }

    private void ButtonSiteAdd_Click(object sender, EventArgs e)
    {
      // サイト設定（新規）
      using (var form = new FormSettingSite(new RssSiteSetting(), false))
      {
        // The new entry gets the largest existing Index plus one, so it goes last. For indices
        // 0,1,2 that gives 3, and for an empty list DefaultIfEmpty(-1) gives 0.
        if (form.ShowDialog() == DialogResult.OK)
        {
          // 新規追加
          form.RssSiteSetting.Index = setting.RssSiteSetting.Select(x => x.Index).DefaultIfEmpty(-1).Max() + 1;
          setting.RssSiteSetting.Add(form.RssSiteSetting);
          ShowRssSiteList();
        }
      }
    }

    private void ShowRssSiteList()
    {
      DataGridViewSite.Rows.Clear();
      // The loop rewrites each Index to its sorted position. For example, after entry 1 of 0,1,2
      // is deleted, the entries 0 and 2 become 0 and 1, so later lookups by row number still
      // match.
      var index = 0;

      // Index でソート
      foreach (var rssSiteSetting in
        setting.RssSiteSetting.OrderBy(x => x.Index))
      {
        DataGridViewSite.Rows.Add(rssSiteSetting.SiteName, "編集");

        // Indexを初期化（前のサイトを削除した場合、Indexが不正になる場合に備える）
        rssSiteSetting.Index = index;
        index++;
      }

      // No row stays selected after a rebuild. The up and down handlers reselect the moved row
      // themselves.
      DataGridViewSite.ClearSelection();
    }

    private void DataGridViewSite_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      // サイト設定確認

      // 選択されている場合のみ
      if (DataGridViewSite.SelectedCells.Count > 0)
      {
        // 選択行取得
        var selectIndex = DataGridViewSite.SelectedCells[0].RowIndex;

        // RssSite取得
        var rssSiteSetting = setting.RssSiteSetting.Where(x => x.Index == selectIndex).FirstOrDefault();
        if (rssSiteSetting == null)
        {
          return;
        }

        using (var form = new FormSettingSite(rssSiteSetting, true))
        {
          // The site dialog returns Abort to mean delete. The old entry is removed for both OK and
          // Abort, only OK adds the edited entry back, and the rebuild then renumbers the list.
          var result = form.ShowDialog();
          if (result == DialogResult.OK ||
            result == DialogResult.Abort)
          {
            // いったん削除
            var setRssSite = setting.RssSiteSetting.Where(x => x.Index == selectIndex).FirstOrDefault();
            if (setRssSite != null)
            {
              setting.RssSiteSetting.Remove(setRssSite);
            }

            // 削除ではない場合は、編集データを追加
            if (result == DialogResult.OK)
            {
              setting.RssSiteSetting.Add(form.RssSiteSetting);
            }

            ShowRssSiteList();
          }
        }
      }
    }

    private void ButtonUp_Click(object sender, EventArgs e)
    {
      // 上ボタン押下
      try
      {
        // サイト１以下は動かさない
        if (DataGridViewSite.Rows.Count <= 1)
        {
          return;
        }

        // 選択されている場合のみ
        if (DataGridViewSite.SelectedCells.Count > 0)
        {
          // 選択行取得
          var selectIndex = DataGridViewSite.SelectedCells[0].RowIndex;

          // RssSite取得
          var rssSiteSetting = setting.RssSiteSetting.Where(x => x.Index == selectIndex).FirstOrDefault();
          if (rssSiteSetting == null)
          {
            return;
          }

          // Swapping Index values with the entry one row above moves the selection up. For
          // example, row 2 gets Index 1 and the former row 1 gets Index 2. The rebuild then sorts
          // the list, and the moved entry is reselected at row 1.
          var upRssSiteSetting = rssSiteSetting.Index == 0
            ? null
            : setting.RssSiteSetting.Where(x => x.Index == selectIndex - 1).FirstOrDefault();

          if (upRssSiteSetting == null)
          {
            return;
          }

          // 入れ替え
          upRssSiteSetting.Index = upRssSiteSetting.Index + 1;
          rssSiteSetting.Index = rssSiteSetting.Index - 1;

          ShowRssSiteList();

          // 移動先を選択状態にする
          DataGridViewSite.Rows[selectIndex - 1].Selected = true;
        }
      }
      catch (Exception ex)
      {
        $"{ButtonUp.Text}ボタン押下時にエラー発生".MsgBoxErr(ex);
      }
    }

    private void ButtonDown_Click(object sender, EventArgs e)
    {
      // 下ボタン押下
      try
      {
        // サイト１以下は動かさない
        if (DataGridViewSite.Rows.Count <= 1)
        {
          return;
        }

        // 選択されている場合のみ
        if (DataGridViewSite.SelectedCells.Count > 0)
        {
          // 選択行取得
          var selectIndex = DataGridViewSite.SelectedCells[0].RowIndex;

          // RssSite取得
          var rssSiteSetting = setting.RssSiteSetting.Where(x => x.Index == selectIndex).FirstOrDefault();
          // The last row has no entry at selectIndex + 1, so the lookup below returns null and
          // nothing moves. Otherwise the Index values are swapped with the next row, as in the up
          // handler.
          if (rssSiteSetting == null || rssSiteSetting.Index >= DataGridViewSite.Rows.Count)
          {
            return;
          }

          var downRssSiteSetting = setting.RssSiteSetting.Where(x => x.Index == selectIndex + 1).FirstOrDefault();
          if (downRssSiteSetting == null)
          {
            return;
          }

          // 入れ替え
          downRssSiteSetting.Index = downRssSiteSetting.Index - 1;
          rssSiteSetting.Index = rssSiteSetting.Index + 1;

          ShowRssSiteList();

          // 移動先を選択状態にする
          DataGridViewSite.Rows[selectIndex + 1].Selected = true;
        }
      }
      catch (Exception ex)
      {
        $"{ButtonDown.Text}ボタン押下時にエラー発生".MsgBoxErr(ex);
      }
    }

    private void ButtonFontTitle_Click(object sender, EventArgs e)
    {
      // 見出しフォント設定
      var dialog = CreateFontDialog(setting.FontTitle);

      // Any result other than Cancel is taken as accepting the font and colour chosen in the
      // dialog.
      if (dialog.ShowDialog() != DialogResult.Cancel)
      {
        setting.FontTitle = Tool.CreateFontSetting(dialog.Font, dialog.Color);
      }
    }

    private void ButtonDescriptionFont_Click(object sender, EventArgs e)
    {
      // 説明フォント設定
      var dialog = CreateFontDialog(setting.FontDescription);
      if (dialog.ShowDialog() != DialogResult.Cancel)
      {
        setting.FontDescription = Tool.CreateFontSetting(dialog.Font, dialog.Color);
      }
    }

    /// <summary>
    /// The dialog opens with the stored font and colour, and it limits sizes to 28–48 points.
    /// </summary>
    private FontDialog CreateFontDialog(FontSetting fontSetting)
    {
      var dialog = new FontDialog
      {
        Font = Tool.CreateFont(fontSetting),
        Color = Tool.CreateColor(fontSetting),
        MinSize = 28,
        MaxSize = 48,
        FontMustExist = true,
        ShowColor = true
      };

      return dialog;
    }

    private void ButtonRegistUser_Click(object sender, EventArgs e)
    {
      // ユーザー登録ページオープン
      Tool.ShowRegistUserPage();
    }

    private void ButtonOK_Click(object sender, EventArgs e)
    {
      // 保存押下時
      try
      {
        setting.Speech = CheckBoxSpeech.Checked;
        setting.TopMost = CheckBoxTopMost.Checked;
        // Load guarantees the text is one of the listed speeds. A parse or write failure is caught
        // and shown in a message.
        setting.MoveSpeed = int.Parse(ComboBoxMoveSpeed.Text);

        Tool.WriteSetting(setting);
        DialogResult = DialogResult.OK;
      }
      catch (Exception ex)
      {
        "設定保存に失敗しました".MsgBoxErr(ex);
      }
    }

    private void ButtonCancel_Click(object sender, EventArgs e)
    {
      // Changes held in setting are not written on this path.
      Close();
    }
  }
}
