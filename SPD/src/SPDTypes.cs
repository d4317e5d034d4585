using System.Drawing;
using System.Windows.Forms;

namespace SPD
{
    /// <summary>
    /// コンボボックス項目（DisplayMember/ValueMember で名前バインドするためプロパティ）
    /// </summary>
    public class ComboBoxItem
    {
        /// <summary>表示値（DBエイリアス）</summary>
        public string DisplayMember { get; set; }
        /// <summary>値（DBフルパス）</summary>
        public string ValueMember { get; set; }
    }

    /// <summary>
    /// テーブルデザイン表の列位置
    /// </summary>
    public enum DESIGN
    {
        FLD_NAME = 0,   // 列名
        FLD_TYPE,       // 型
        FLD_LENGTH,     // サイズ
        FLD_NULL,       // NOT NULL
        FLD_INITI,      // 初期値
        FLD_KEY,        // 主キー
    }

    /// <summary>
    /// デザイン行挿入管理用構造体
    /// </summary>
    public struct DESIGN_INS_ROW
    {
        /// <summary>挿入行数</summary>
        public int InsCnt;
        /// <summary>挿入開始行</summary>
        public int StartInsRow;
    }

    /// <summary>
    /// 列データ型情報（SystemValue.TYPE_DATA の1行）
    /// </summary>
    public class COLUMN_DATA_TYPE
    {
        public string strDataType;  // データ型
        public string strZokusei;   // カッコ中身（.NET型の分類）
        public string strSizeUnu;   // サイズ指定の有無（"1":指定不可）
        /// <summary>データ型（strDataType と同じ）</summary>
        public string strType { get { return strDataType; } }
    }

    /// <summary>
    /// 抽出条件のソート情報
    /// </summary>
    public class CONDITION_SORT
    {
        public int SortNo;          // ソート順
        public string SortColumn;   // 列名
        public string SortOrder;    // ASC/DESC
    }

    /// <summary>
    /// バイナリ列のセル描画用画像
    /// </summary>
    public class DataGridViewImageColumn_Picture
    {
        public Bitmap BinaryData_Black { get; set; }
        public Bitmap BinaryData_White { get; set; }
        public Bitmap BinaryNoData_Black { get; set; }
        public Bitmap BinaryNoData_White { get; set; }
    }

    /// <summary>
    /// ツールストリップ配置情報
    /// </summary>
    public class ToolStrip_Info
    {
        public string toolStrip_Pos;    // "TOP"/"RIGHT"/"LEFT"/"BOTTOM"
        public int toolStrip_PosX;
        public int toolStrip_PosY;
        public ToolStrip ts;
    }
}
