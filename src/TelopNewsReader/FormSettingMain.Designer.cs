namespace TelopNewsReader
{
  partial class FormSettingMain
  {
    private System.ComponentModel.IContainer components = null;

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
      this.DataGridViewSite = new System.Windows.Forms.DataGridView();
      this.Colサイト名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Col編集 = new System.Windows.Forms.DataGridViewButtonColumn();
      this.CheckBoxTopMost = new System.Windows.Forms.CheckBox();
      this.ComboBoxMoveSpeed = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.ButtonFontTitle = new System.Windows.Forms.Button();
      this.ButtonUp = new System.Windows.Forms.Button();
      this.ButtonDown = new System.Windows.Forms.Button();
      this.ButtonSiteAdd = new System.Windows.Forms.Button();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.label2 = new System.Windows.Forms.Label();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.ButtonRegistUser = new System.Windows.Forms.Button();
      this.CheckBoxSpeech = new System.Windows.Forms.CheckBox();
      this.label3 = new System.Windows.Forms.Label();
      this.ButtonDescriptionFont = new System.Windows.Forms.Button();
      this.ButtonOK = new System.Windows.Forms.Button();
      this.ButtonCancel = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.DataGridViewSite)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.SuspendLayout();
      // 
      // DataGridViewSite
      // 
      this.DataGridViewSite.AllowUserToAddRows = false;
      this.DataGridViewSite.AllowUserToDeleteRows = false;
      this.DataGridViewSite.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.DataGridViewSite.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Colサイト名,
            this.Col編集});
      this.DataGridViewSite.Location = new System.Drawing.Point(6, 46);
      this.DataGridViewSite.MultiSelect = false;
      this.DataGridViewSite.Name = "DataGridViewSite";
      this.DataGridViewSite.ReadOnly = true;
      this.DataGridViewSite.RowTemplate.Height = 21;
      this.DataGridViewSite.Size = new System.Drawing.Size(336, 195);
      this.DataGridViewSite.TabIndex = 1;
      this.DataGridViewSite.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewSite_CellContentClick);
      // 
      // Colサイト名
      // 
      this.Colサイト名.HeaderText = "サイト名";
      this.Colサイト名.Name = "Colサイト名";
      this.Colサイト名.ReadOnly = true;
      this.Colサイト名.Width = 150;
      // 
      // Col編集
      // 
      this.Col編集.HeaderText = "編集";
      this.Col編集.Name = "Col編集";
      this.Col編集.ReadOnly = true;
      this.Col編集.Width = 80;
      // 
      // CheckBoxTopMost
      // 
      this.CheckBoxTopMost.AutoSize = true;
      this.CheckBoxTopMost.Location = new System.Drawing.Point(6, 46);
      this.CheckBoxTopMost.Name = "CheckBoxTopMost";
      this.CheckBoxTopMost.Size = new System.Drawing.Size(112, 16);
      this.CheckBoxTopMost.TabIndex = 1;
      this.CheckBoxTopMost.Text = "最前面に表示する";
      this.CheckBoxTopMost.UseVisualStyleBackColor = true;
      // 
      // ComboBoxMoveSpeed
      // 
      this.ComboBoxMoveSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ComboBoxMoveSpeed.FormattingEnabled = true;
      this.ComboBoxMoveSpeed.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
      this.ComboBoxMoveSpeed.Location = new System.Drawing.Point(63, 83);
      this.ComboBoxMoveSpeed.Name = "ComboBoxMoveSpeed";
      this.ComboBoxMoveSpeed.Size = new System.Drawing.Size(112, 20);
      this.ComboBoxMoveSpeed.TabIndex = 3;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(4, 86);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(53, 12);
      this.label1.TabIndex = 2;
      this.label1.Text = "表示速度";
      // 
      // ButtonFontTitle
      // 
      this.ButtonFontTitle.Location = new System.Drawing.Point(6, 131);
      this.ButtonFontTitle.Name = "ButtonFontTitle";
      this.ButtonFontTitle.Size = new System.Drawing.Size(156, 23);
      this.ButtonFontTitle.TabIndex = 4;
      this.ButtonFontTitle.Text = "上段のフォント設定";
      this.ButtonFontTitle.UseVisualStyleBackColor = true;
      this.ButtonFontTitle.Click += new System.EventHandler(this.ButtonFontTitle_Click);
      // 
      // ButtonUp
      // 
      this.ButtonUp.Location = new System.Drawing.Point(348, 74);
      this.ButtonUp.Name = "ButtonUp";
      this.ButtonUp.Size = new System.Drawing.Size(37, 55);
      this.ButtonUp.TabIndex = 2;
      this.ButtonUp.Text = "↑";
      this.ButtonUp.UseVisualStyleBackColor = true;
      this.ButtonUp.Click += new System.EventHandler(this.ButtonUp_Click);
      // 
      // ButtonDown
      // 
      this.ButtonDown.Location = new System.Drawing.Point(348, 135);
      this.ButtonDown.Name = "ButtonDown";
      this.ButtonDown.Size = new System.Drawing.Size(37, 55);
      this.ButtonDown.TabIndex = 3;
      this.ButtonDown.Text = "↓";
      this.ButtonDown.UseVisualStyleBackColor = true;
      this.ButtonDown.Click += new System.EventHandler(this.ButtonDown_Click);
      // 
      // ButtonSiteAdd
      // 
      this.ButtonSiteAdd.Location = new System.Drawing.Point(235, 17);
      this.ButtonSiteAdd.Name = "ButtonSiteAdd";
      this.ButtonSiteAdd.Size = new System.Drawing.Size(107, 23);
      this.ButtonSiteAdd.TabIndex = 0;
      this.ButtonSiteAdd.Text = "サイト追加";
      this.ButtonSiteAdd.UseVisualStyleBackColor = true;
      this.ButtonSiteAdd.Click += new System.EventHandler(this.ButtonSiteAdd_Click);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.DataGridViewSite);
      this.groupBox1.Controls.Add(this.ButtonDown);
      this.groupBox1.Controls.Add(this.ButtonSiteAdd);
      this.groupBox1.Controls.Add(this.ButtonUp);
      this.groupBox1.Location = new System.Drawing.Point(12, 12);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(400, 264);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "ニュースサイト設定";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(6, 244);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(165, 12);
      this.label2.TabIndex = 4;
      this.label2.Text = "上から順番にニュースを表示します";
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.ButtonRegistUser);
      this.groupBox2.Controls.Add(this.CheckBoxSpeech);
      this.groupBox2.Controls.Add(this.label3);
      this.groupBox2.Controls.Add(this.ButtonDescriptionFont);
      this.groupBox2.Controls.Add(this.CheckBoxTopMost);
      this.groupBox2.Controls.Add(this.ComboBoxMoveSpeed);
      this.groupBox2.Controls.Add(this.label1);
      this.groupBox2.Controls.Add(this.ButtonFontTitle);
      this.groupBox2.Location = new System.Drawing.Point(418, 12);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(400, 264);
      this.groupBox2.TabIndex = 1;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "電光掲示板設定";
      // 
      // ButtonRegistUser
      // 
      this.ButtonRegistUser.Location = new System.Drawing.Point(6, 233);
      this.ButtonRegistUser.Name = "ButtonRegistUser";
      this.ButtonRegistUser.Size = new System.Drawing.Size(156, 23);
      this.ButtonRegistUser.TabIndex = 7;
      this.ButtonRegistUser.Text = "ユーザー登録はこちらから";
      this.ButtonRegistUser.UseVisualStyleBackColor = true;
      this.ButtonRegistUser.Click += new System.EventHandler(this.ButtonRegistUser_Click);
      // 
      // CheckBoxSpeech
      // 
      this.CheckBoxSpeech.AutoSize = true;
      this.CheckBoxSpeech.Location = new System.Drawing.Point(6, 21);
      this.CheckBoxSpeech.Name = "CheckBoxSpeech";
      this.CheckBoxSpeech.Size = new System.Drawing.Size(123, 16);
      this.CheckBoxSpeech.TabIndex = 0;
      this.CheckBoxSpeech.Text = "ニュースを読み上げる";
      this.CheckBoxSpeech.UseVisualStyleBackColor = true;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(6, 186);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(357, 12);
      this.label3.TabIndex = 6;
      this.label3.Text = "ニュースタイトルのみのサイトの場合、下段のフォント設定のみを利用します。";
      // 
      // ButtonDescriptionFont
      // 
      this.ButtonDescriptionFont.Location = new System.Drawing.Point(6, 160);
      this.ButtonDescriptionFont.Name = "ButtonDescriptionFont";
      this.ButtonDescriptionFont.Size = new System.Drawing.Size(156, 23);
      this.ButtonDescriptionFont.TabIndex = 5;
      this.ButtonDescriptionFont.Text = "下段のフォント設定";
      this.ButtonDescriptionFont.UseVisualStyleBackColor = true;
      this.ButtonDescriptionFont.Click += new System.EventHandler(this.ButtonDescriptionFont_Click);
      // 
      // ButtonOK
      // 
      this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.ButtonOK.Location = new System.Drawing.Point(290, 302);
      this.ButtonOK.Name = "ButtonOK";
      this.ButtonOK.Size = new System.Drawing.Size(107, 23);
      this.ButtonOK.TabIndex = 2;
      this.ButtonOK.Text = "設定";
      this.ButtonOK.UseVisualStyleBackColor = true;
      this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
      // 
      // ButtonCancel
      // 
      this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.ButtonCancel.Location = new System.Drawing.Point(429, 302);
      this.ButtonCancel.Name = "ButtonCancel";
      this.ButtonCancel.Size = new System.Drawing.Size(107, 23);
      this.ButtonCancel.TabIndex = 3;
      this.ButtonCancel.Text = "キャンセル";
      this.ButtonCancel.UseVisualStyleBackColor = true;
      this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
      // 
      // FormSettingMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.ClientSize = new System.Drawing.Size(838, 338);
      this.Controls.Add(this.ButtonCancel);
      this.Controls.Add(this.ButtonOK);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.groupBox1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormSettingMain";
      this.Text = "設定";
      this.Load += new System.EventHandler(this.FormSetting_Load);
      ((System.ComponentModel.ISupportInitialize)(this.DataGridViewSite)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.DataGridView DataGridViewSite;
    private System.Windows.Forms.CheckBox CheckBoxTopMost;
    private System.Windows.Forms.ComboBox ComboBoxMoveSpeed;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button ButtonFontTitle;
    private System.Windows.Forms.Button ButtonUp;
    private System.Windows.Forms.Button ButtonDown;
    private System.Windows.Forms.DataGridViewTextBoxColumn Colサイト名;
    private System.Windows.Forms.DataGridViewButtonColumn Col編集;
    private System.Windows.Forms.Button ButtonSiteAdd;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Button ButtonDescriptionFont;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.CheckBox CheckBoxSpeech;
    private System.Windows.Forms.Button ButtonOK;
    private System.Windows.Forms.Button ButtonCancel;
    private System.Windows.Forms.Button ButtonRegistUser;
  }
}
