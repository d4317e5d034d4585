using System.Windows.Forms;

namespace NtCom.NtControl
{
    /// <summary>
    /// データベース情報を表示するツリービュー
    /// </summary>
    public class NtTreeView : TreeView
    {
        /// <summary>
        /// ノード種別（ツリーノード及びタブページの種別）
        /// ノード種別の値はツリーのイメージインデックスと同じ（ImageIndex = (int)CI_NodeType）
        /// </summary>
        public enum NODE_TYPE
        {
            /// <summary>ルート</summary>
            SYSTEM = 0,
            /// <summary>データベースファイル</summary>
            DBFILE,
            /// <summary>テーブルフォルダ</summary>
            TABLE_GROUP,
            /// <summary>ビューフォルダ</summary>
            VIEW_GROUP,
            /// <summary>インデックスフォルダ</summary>
            INDEX_GROUP,
            /// <summary>トリガーフォルダ</summary>
            TRIGGER_GROUP,
            /// <summary>テーブル（テーブルデータタブ）</summary>
            TABLE_NODE,
            /// <summary>テーブルの列フォルダ</summary>
            TABLE_NODE_CHILD_COL,
            /// <summary>テーブルの列</summary>
            TABLE_NODE_CHILD_COL_NODE,
            /// <summary>テーブルのキーフォルダ</summary>
            TABLE_NODE_CHILD_KEY,
            /// <summary>テーブルのキー列</summary>
            TABLE_NODE_CHILD_KEY_NODE,
            /// <summary>テーブルのインデックスフォルダ</summary>
            TABLE_NODE_CHILD_INDEX,
            /// <summary>テーブルのインデックス</summary>
            TABLE_NODE_CHILD_INDEX_NODE,
            /// <summary>テーブルのトリガーフォルダ</summary>
            TABLE_NODE_CHILD_TRIGGER,
            /// <summary>テーブルのトリガー</summary>
            TABLE_NODE_CHILD_TRIGGER_NODE,
            /// <summary>ビュー（ビューデータタブ）</summary>
            VIEW_NODE,
            /// <summary>ビューの列フォルダ</summary>
            VIEW_NODE_CHILD_COL,
            /// <summary>ビューの列</summary>
            VIEW_NODE_CHILD_COL_NODE,
            /// <summary>インデックス</summary>
            INDEX_NODE,
            /// <summary>トリガー</summary>
            TRIGGER_NODE,
            // 20～22 は固定イメージ（主キー列、sqlite_インデックス、sqlite_sequence）

            /// <summary>クエリタブ</summary>
            QUERY = 23,
            /// <summary>テーブルデザインタブ（既存・新規）</summary>
            TABLE_DESIGN,
        }
    }

    /// <summary>
    /// ノード情報を持つツリーノード
    /// </summary>
    public class NtTreeNode : TreeNode
    {
        /// <summary>ノード種別</summary>
        public NtTreeView.NODE_TYPE CI_NodeType { get; set; }

        /// <summary>データベース別名（データベースファイルノードのみ）</summary>
        public string CI_DBAlias { get; set; }

        /// <summary>データベースファイルのフルパス（データベースファイルノードのみ）</summary>
        public string CI_DBFullPath { get; set; }

        /// <summary>オブジェクト名（テーブル名・列名など、フォルダはnull）</summary>
        public string CI_NodeObjectName { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NtTreeNode() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="text">表示文字列</param>
        public NtTreeNode(string text) : base(text) { }
    }
}
