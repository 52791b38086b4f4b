using System.Windows.Forms;

namespace TelopNewsReader {
    /// <summary>
    /// フォームの基底クラス
    /// </summary>
    public class FormBase : Form {
    }
}
