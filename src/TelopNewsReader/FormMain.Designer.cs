namespace TelopNewsReader {
    partial class FormMain {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.LabelDescription = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TimerNews = new System.Windows.Forms.Timer(this.components);
            this.LabelTitle = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.PictureBoxDescription = new System.Windows.Forms.PictureBox();
            this.PictureBoxAD = new System.Windows.Forms.PictureBox();
            this.PictureBoxTitle = new System.Windows.Forms.PictureBox();
            this.PictureBoxSound = new System.Windows.Forms.PictureBox();
            this.ButtonSetting = new System.Windows.Forms.Button();
            this.ToolTipNews = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxAD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxSound)).BeginInit();
            this.SuspendLayout();
            // 
            // LabelDescription
            // 
            this.LabelDescription.AutoSize = true;
            this.LabelDescription.BackColor = System.Drawing.Color.Black;
            this.LabelDescription.ContextMenuStrip = this.contextMenuStrip1;
            this.LabelDescription.Font = new System.Drawing.Font("メイリオ", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelDescription.ForeColor = System.Drawing.Color.Orange;
            this.LabelDescription.Location = new System.Drawing.Point(3, 81);
            this.LabelDescription.Name = "LabelDescription";
            this.LabelDescription.Size = new System.Drawing.Size(1512, 96);
            this.LabelDescription.TabIndex = 0;
            this.LabelDescription.Text = "ニュース内容\u3000ここにニュース内容が表示されます";
            this.LabelDescription.UseMnemonic = false;
            this.LabelDescription.Click += new System.EventHandler(this.LabelDescription_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.設定ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(99, 26);
            // 
            // 設定ToolStripMenuItem
            // 
            this.設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
            this.設定ToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.設定ToolStripMenuItem.Text = "設定";
            this.設定ToolStripMenuItem.Click += new System.EventHandler(this.設定ToolStripMenuItem_Click);
            // 
            // TimerNews
            // 
            this.TimerNews.Tick += new System.EventHandler(this.TimerNews_Tick);
            // 
            // LabelTitle
            // 
            this.LabelTitle.AutoSize = true;
            this.LabelTitle.BackColor = System.Drawing.Color.Black;
            this.LabelTitle.ContextMenuStrip = this.contextMenuStrip1;
            this.LabelTitle.Font = new System.Drawing.Font("メイリオ", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelTitle.ForeColor = System.Drawing.Color.Lime;
            this.LabelTitle.Location = new System.Drawing.Point(3, 0);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(616, 96);
            this.LabelTitle.TabIndex = 0;
            this.LabelTitle.Text = "[]ニュースタイトル";
            this.LabelTitle.UseMnemonic = false;
            this.LabelTitle.Click += new System.EventHandler(this.LabelTitle_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.ContextMenuStrip = this.contextMenuStrip1;
            this.splitContainer1.Panel1.Controls.Add(this.PictureBoxDescription);
            this.splitContainer1.Panel1.Controls.Add(this.LabelDescription);
            this.splitContainer1.Panel1.Controls.Add(this.PictureBoxAD);
            this.splitContainer1.Panel1.Controls.Add(this.PictureBoxTitle);
            this.splitContainer1.Panel1.Controls.Add(this.LabelTitle);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.PictureBoxSound);
            this.splitContainer1.Panel2.Controls.Add(this.ButtonSetting);
            this.splitContainer1.Size = new System.Drawing.Size(984, 241);
            this.splitContainer1.SplitterDistance = 930;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // PictureBoxDescription
            // 
            this.PictureBoxDescription.BackColor = System.Drawing.Color.Transparent;
            this.PictureBoxDescription.BackgroundImage = global::TelopNewsReader.Properties.Resources.led;
            this.PictureBoxDescription.ContextMenuStrip = this.contextMenuStrip1;
            this.PictureBoxDescription.Location = new System.Drawing.Point(262, 99);
            this.PictureBoxDescription.Name = "PictureBoxDescription";
            this.PictureBoxDescription.Size = new System.Drawing.Size(376, 50);
            this.PictureBoxDescription.TabIndex = 17;
            this.PictureBoxDescription.TabStop = false;
            this.PictureBoxDescription.Click += new System.EventHandler(this.PictureBoxDescription_Click);
            // 
            // PictureBoxAD
            // 
            this.PictureBoxAD.BackColor = System.Drawing.Color.White;
            this.PictureBoxAD.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PictureBoxAD.Image = ((System.Drawing.Image)(resources.GetObject("PictureBoxAD.Image")));
            this.PictureBoxAD.Location = new System.Drawing.Point(0, 177);
            this.PictureBoxAD.Name = "PictureBoxAD";
            this.PictureBoxAD.Size = new System.Drawing.Size(930, 64);
            this.PictureBoxAD.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PictureBoxAD.TabIndex = 20;
            this.PictureBoxAD.TabStop = false;
            this.PictureBoxAD.Click += new System.EventHandler(this.PictureBoxAD_Click);
            // 
            // PictureBoxTitle
            // 
            this.PictureBoxTitle.BackColor = System.Drawing.Color.Transparent;
            this.PictureBoxTitle.BackgroundImage = global::TelopNewsReader.Properties.Resources.led;
            this.PictureBoxTitle.ContextMenuStrip = this.contextMenuStrip1;
            this.PictureBoxTitle.Location = new System.Drawing.Point(262, 26);
            this.PictureBoxTitle.Name = "PictureBoxTitle";
            this.PictureBoxTitle.Size = new System.Drawing.Size(376, 37);
            this.PictureBoxTitle.TabIndex = 19;
            this.PictureBoxTitle.TabStop = false;
            this.PictureBoxTitle.Click += new System.EventHandler(this.PictureBoxTitle_Click);
            // 
            // PictureBoxSound
            // 
            this.PictureBoxSound.BackColor = System.Drawing.Color.Silver;
            this.PictureBoxSound.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PictureBoxSound.Image = global::TelopNewsReader.Properties.Resources.音声ON;
            this.PictureBoxSound.Location = new System.Drawing.Point(0, 0);
            this.PictureBoxSound.Name = "PictureBoxSound";
            this.PictureBoxSound.Size = new System.Drawing.Size(53, 177);
            this.PictureBoxSound.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureBoxSound.TabIndex = 0;
            this.PictureBoxSound.TabStop = false;
            this.PictureBoxSound.Click += new System.EventHandler(this.PictureBoxSound_Click);
            // 
            // ButtonSetting
            // 
            this.ButtonSetting.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonSetting.Location = new System.Drawing.Point(0, 177);
            this.ButtonSetting.Name = "ButtonSetting";
            this.ButtonSetting.Size = new System.Drawing.Size(53, 64);
            this.ButtonSetting.TabIndex = 0;
            this.ButtonSetting.Text = "設定";
            this.ButtonSetting.UseVisualStyleBackColor = true;
            this.ButtonSetting.Click += new System.EventHandler(this.ButtonSetting_Click);
            // 
            // ToolTipNews
            // 
            this.ToolTipNews.AutoPopDelay = 60000;
            this.ToolTipNews.InitialDelay = 500;
            this.ToolTipNews.ReshowDelay = 100;
            this.ToolTipNews.ShowAlways = true;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(984, 241);
            this.Controls.Add(this.splitContainer1);
            this.MinimumSize = new System.Drawing.Size(500, 280);
            this.Name = "FormMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxAD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxSound)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Label LabelDescription;
        internal System.Windows.Forms.PictureBox PictureBoxDescription;
        private System.Windows.Forms.Timer TimerNews;
        internal System.Windows.Forms.PictureBox PictureBoxTitle;
        internal System.Windows.Forms.Label LabelTitle;
        private System.Windows.Forms.PictureBox PictureBoxAD;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.PictureBox PictureBoxSound;
        private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem;
        private System.Windows.Forms.Button ButtonSetting;
        private System.Windows.Forms.ToolTip ToolTipNews;
    }
}
