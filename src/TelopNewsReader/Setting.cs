using System;
using System.Collections.Generic;
using System.Drawing;

namespace TelopNewsReader
{
    /// <summary>
    /// 設定クラス
    /// </summary>
    [Serializable]
    public class Setting
    {
        #region "プロパティ"
        /// <summary>
        /// 初回起動有無
        /// </summary>
        public bool FirstStartUp { get; set; } = true;

        /// <summary>
        /// 常に手前に表示するか
        /// </summary>
        public bool TopMost { get; set; }

        /// <summary>
        /// 音声読み上げをするか
        /// </summary>
        public bool Speech { get; set; } = true;

        /// <summary>
        /// 移動スピード
        /// 1：遅い、2：標準、3：速い
        /// </summary>
        public int MoveSpeed { get; set; } = 1;

        /// <summary>
        /// RSSの取得先と出力優先順位
        /// </summary>
        public List<RssSiteSetting> RssSiteSetting = new List<RssSiteSetting>();

        /// <summary>
        /// タイトルフォント
        /// </summary>
        public FontSetting FontTitle { get; set; } = new FontSetting("MS UI Gothic", 27.75F, FontStyle.Bold, GraphicsUnit.Point, 128, Color.Lime);

        /// <summary>
        /// コンテンツフォント
        /// </summary>
        public FontSetting FontDescription { get; set; } = new FontSetting("MS UI Gothic", 48F, FontStyle.Bold, GraphicsUnit.Point, 128, Color.Orange);
        #endregion
    }

    /// <summary>
    /// RSS取得元
    /// </summary>
    [Serializable]
    public class RssSiteSetting
    {
        /// <summary>
        /// 表示対象かの有無
        /// </summary>
        public bool ShowTarget { get; set; }

        /// <summary>
        /// 英語サイトかを有無（読み上げのスピード）
        /// </summary>
        public bool EnglishSite { get; set; }

        /// <summary>
        /// 表示先順序
        /// </summary>
        public int Index { get; set; } = 1;

        /// <summary>
        /// サイト名称
        /// </summary>
        public string SiteName { get; set; } = "";

        /// <summary>
        /// URL
        /// </summary>
        public string Url { get; set; } = "";
    }

    /// <summary>
    /// フォント
    /// </summary>
    [Serializable]
    public class FontSetting
    {
        #region "プロパティ"
        /// <summary>
        /// フォント名
        /// </summary>
        public string FamilyName { get; set; } = "MS UI Gothic";

        /// <summary>
        /// 大きさ
        /// </summary>
        public float EmSize { get; set; } = 27.75F;

        /// <summary>
        /// フォントスタイル
        /// </summary>
        public FontStyle Style { get; set; } = FontStyle.Bold;

        /// <summary>
        /// 単位
        /// </summary>
        public GraphicsUnit Unit { get; set; } = GraphicsUnit.Point;

        /// <summary>
        /// 文字セット
        /// </summary>
        public byte GdiCharSet { get; set; } = 128;

        /// <summary>
        /// 色
        /// </summary>
        public int ForeColor { get; set; } = Color.Orange.ToArgb();
        #endregion

        #region "コンストラクタ"
        /// <summary>
        /// パラメータ付きコンストラクタ
        /// </summary>
        /// <param name="_FamilyName">フォント名</param>
        /// <param name="_EmSize">大きさ</param>
        /// <param name="_Style">フォントスタイル</param>
        /// <param name="_Unit">単位</param>
        /// <param name="_GdiCharSet">文字セット</param>
        /// <param name="_ForeColor">色</param>
        public FontSetting(string _FamilyName, float _EmSize, FontStyle _Style, GraphicsUnit _Unit, byte _GdiCharSet, Color _ForeColor)
        {
            // Every property is overwritten here, so the property initializers only take effect
            // through the parameterless constructor.
            this.FamilyName = _FamilyName;
            this.EmSize = _EmSize;
            this.Style = _Style;
            this.Unit = _Unit;
            this.GdiCharSet = _GdiCharSet;
            // The color is kept as a packed ARGB int; for example, Color.Orange is 0xFFFFA500.
            // Color.FromArgb turns it back into a Color.
            this.ForeColor = _ForeColor.ToArgb();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FontSetting()
        {
        }
        #endregion
    }
}
