using System.Data;
using System.Windows.Forms;

namespace NtCom.NtControl
{
    /// <summary>
    /// タブページ（タブの種別と中のコントロールを保持する）
    /// </summary>
    public class NtTabPage : TabPage
    {
        /// <summary>
        /// タブページ情報（値型：取り出して変更したら CI_TabPageInfo へ書き戻す）
        /// </summary>
        public struct TAB_PAGE_INFO
        {
            /// <summary>タブの種別</summary>
            public NtTreeView.NODE_TYPE NodeType;
            /// <summary>DBファイルフルパス</summary>
            public string DBFullPath;
            /// <summary>DB別名</summary>
            public string DBAlias;
            /// <summary>対象オブジェクト名（テーブル名など）</summary>
            public string NodeObjectName;
            /// <summary>対応するツリーノード</summary>
            public NtTreeNode NtTreeNode;
            /// <summary>クエリエディタ</summary>
            public NtEditor.NtEditorControl nteQueryEditor;
            /// <summary>データグリッド</summary>
            public NtDataGridView dgvData;
            /// <summary>条件グリッド</summary>
            public NtDataGridView dgvCondition;
            /// <summary>分割コンテナ</summary>
            public SplitContainer splitContainer;
            /// <summary>クエリ結果タブ</summary>
            public NtTabControl ntcResult;
            /// <summary>クエリ結果メッセージ</summary>
            public TextBox txtResult;
            /// <summary>テーブル名入力欄</summary>
            public TextBox txtTableName;
            /// <summary>読込時のデザイン</summary>
            public DataTable dtDesign;
            /// <summary>デザイン変更有無</summary>
            public bool IsDirtyDesign;
            /// <summary>セッション接続</summary>
            public NtDataBase.NtDataBase ntDataBase;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NtTabPage() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="text">タブの表示文字</param>
        public NtTabPage(string text) : base(text) { }

        /// <summary>
        /// タブページ情報
        /// </summary>
        public TAB_PAGE_INFO CI_TabPageInfo { get; set; }
    }
}
