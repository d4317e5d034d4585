/*
 * Main window of the SPD application, split across partial files; this part declares the window's
 * controls and shared state, builds the column data type list, animates split panels and receives
 * files from other processes. The constructor creates the controls and then fills aryType from
 * SystemValue.TYPE_DATA. Both animation methods read XmlOptionInfo, so it has to be assigned
 * before they run; while it is null, each of them logs an error and returns. WndProc passes the
 * data from a WM_COPYDATA message to OpenFileQuery and then hands every message to the base form.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using NtCom.NtModule;
using NtCom.NtConst;
using NtCom.NtControl;
using System.Xml.Linq;
using InfoManager;
using System.Reflection;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Data.SQLite;




namespace SPD
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region ■■■■■ コントロール ■■■■■
        /// <summary>
        /// Container for components that need disposing together with the form; it starts as null
        /// and is only filled if something assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region ・ツールバー
        /// <summary>
        /// Toolbar buttons fall into five groups by name prefix (DB, Query, Common, Filter,
        /// Version), the same grouping as the five ToolStrip fields declared further down.
        /// </summary>
        private ToolStripButton toolStripDB_FileNew;
        private ToolStripButton toolStripDB_FileOpen;
        private ToolStripButton toolStripQuery_New;
        private ToolStripButton toolStripQuery_Open;
        private ToolStripButton toolStripQuery_Save;
        private ToolStripButton toolStripQuery_Undo;
        private ToolStripButton toolStripQuery_Redo;
        private ToolStripButton toolStripQuery_Run;
        private ToolStripComboBox toolStripQuery_Cmb;
        private ToolStripButton toolStripQuery_Session;
        private ToolStripButton toolStripQuery_DesignExecute;
        private ToolStripButton toolStripCommon_Copy;
        private ToolStripButton toolStripCommon_Cut;
        private ToolStripButton toolStripCommon_Paste;
        private ToolStripButton toolStripFilter_OpenClose;
        private ToolStripButton toolStripFilter_Execute;
        private ToolStripButton toolStripFilter_Cancel;
        private ToolStripButton toolStripVersion_Open;
        #endregion

        #region ・ステータスバー・画面構成
        /// <summary>
        /// Layout pieces: a status strip with a progress bar and label, a split container holding
        /// the tree view and the tab control, and image lists that supply their icons.
        /// </summary>
        private StatusStrip statusStrip;
        private ToolStripProgressBar toolStripProgressBar;
        private ToolStripStatusLabel toolStripStatusLabel;
        private SplitContainer splitContainer1;
        private NtCom.NtControl.NtTreeView treeView;
        private ImageList ilTreeView;
        private NtCom.NtControl.NtTabControl ntTabMain;
        private ToolStripContainer toolStripContainer1;
        private ImageList ilNtTabMain;
        #endregion

        #region ・ツリービュー 右クリックメニュー
        /// <summary>
        /// Context menu for tree nodes: database file actions, add/modify/delete for tables, views,
        /// indexes and triggers, name copying, and the nested script generation menu.
        /// </summary>
        private ContextMenuStrip menuTreeView;
        private ToolStripMenuItem menuTreeView_DBFileNew;
        private ToolStripMenuItem menuTreeView_DBFileOpen;
        private ToolStripMenuItem menuTreeView_DBFileAliasChange;
        private ToolStripMenuItem menuTreeView_DBFileClose;
        private ToolStripMenuItem menuTreeView_DBFileOptimization;
        private ToolStripMenuItem menuTreeView_TableAdd;
        private ToolStripMenuItem menuTreeView_ViewAdd;
        private ToolStripMenuItem menuTreeView_IndexAdd;
        private ToolStripMenuItem menuTreeView_TriggerAdd;
        private ToolStripMenuItem menuTreeView_TableDataOpen;
        private ToolStripMenuItem menuTreeView_TableMod;
        private ToolStripMenuItem menuTreeView_CreateScript;
        /// <summary>
        /// Script generation submenus: the Select, Insert, Update, Delete, Create and Drop entries
        /// each have three children, whose names end in NewQuery, Clipboard and File.
        /// </summary>
        private ToolStripMenuItem menuTreeView_CreateScript_Select;
        private ToolStripMenuItem menuTreeView_CreateScript_Insert;
        private ToolStripMenuItem menuTreeView_CreateScript_Update;
        private ToolStripMenuItem menuTreeView_CreateScript_Delete;
        private ToolStripMenuItem menuTreeView_TableDel;
        private ToolStripMenuItem menuTreeView_ViewMod;
        private ToolStripMenuItem menuTreeView_ViewDel;
        private ToolStripMenuItem menuTreeView_IndexMod;
        private ToolStripMenuItem menuTreeView_IndexDel;
        private ToolStripMenuItem menuTreeView_TriggerMod;
        private ToolStripMenuItem menuTreeView_TriggerDel;
        private ToolStripMenuItem menuTreeView_NewDisp;
        private ToolStripSeparator menuTreeView_Separator4;
        private ToolStripSeparator menuTreeView_CreateScript_Separator1;
        private ToolStripMenuItem menuTreeView_CreateScript_Create;
        private ToolStripMenuItem menuTreeView_CreateScript_Drop;
        private ToolStripMenuItem menuTreeView_CreateScript_Select_NewQuery;
        private ToolStripMenuItem menuTreeView_CreateScript_Select_Clipboard;
        private ToolStripMenuItem menuTreeView_CreateScript_Select_File;
        private ToolStripMenuItem menuTreeView_CreateScript_Insert_NewQuery;
        private ToolStripMenuItem menuTreeView_CreateScript_Insert_Clipboard;
        private ToolStripMenuItem menuTreeView_CreateScript_Insert_File;
        private ToolStripMenuItem menuTreeView_CreateScript_Update_NewQuery;
        private ToolStripMenuItem menuTreeView_CreateScript_Update_Clipboard;
        private ToolStripMenuItem menuTreeView_CreateScript_Update_File;
        private ToolStripMenuItem menuTreeView_CreateScript_Delete_NewQuery;
        private ToolStripMenuItem menuTreeView_CreateScript_Delete_Clipboard;
        private ToolStripMenuItem menuTreeView_CreateScript_Delete_File;
        private ToolStripMenuItem menuTreeView_CreateScript_Create_NewQuery;
        private ToolStripMenuItem menuTreeView_CreateScript_Create_Clipboard;
        private ToolStripMenuItem menuTreeView_CreateScript_Create_File;
        private ToolStripMenuItem menuTreeView_CreateScript_Drop_NewQuery;
        private ToolStripMenuItem menuTreeView_CreateScript_Drop_Clipboard;
        private ToolStripMenuItem menuTreeView_CreateScript_Drop_File;
        private ToolStripMenuItem menuTreeView_TableNameCopy;
        private ToolStripMenuItem menuTreeView_ViewNameCopy;
        private ToolStripMenuItem menuTreeView_IndexNameCopy;
        private ToolStripMenuItem menuTreeView_TriggerNameCopy;
        private ToolStripMenuItem menuTreeView_ColNameCopy;
        private ToolStripSeparator menuTreeView_Separator1;
        private ToolStripSeparator menuTreeView_Separator2;
        private ToolStripMenuItem menuTreeView_ViewDataOpen;
        private ToolStripSeparator menuTreeView_Separator3;
        #endregion

        #region ・クエリエディタ 右クリックメニュー
        /// <summary>
        /// Context menu for the query editor: undo/redo, clipboard, select all, search, replace and
        /// query indent, separated into groups by the separator items.
        /// </summary>
        private ContextMenuStrip menuNtEditorQuery;
        private ToolStripMenuItem menuNtEditorQuery_mnuUndo;
        private ToolStripMenuItem menuNtEditorQuery_mnuRedo;
        private ToolStripSeparator menuNtEditorQuery_Separator1;
        private ToolStripMenuItem menuNtEditorQuery_mnuCut;
        private ToolStripMenuItem menuNtEditorQuery_mnuCopy;
        private ToolStripMenuItem menuNtEditorQuery_mnuPaste;
        private ToolStripMenuItem menuNtEditorQuery_mnuDel;
        private ToolStripSeparator menuNtEditorQuery_Separator2;
        private ToolStripMenuItem menuNtEditorQuery_mnuAllSelect;
        private ToolStripSeparator menuNtEditorQuery_Separator3;
        private ToolStripMenuItem menuNtEditorQuery_mnuSearch;
        private ToolStripMenuItem menuNtEditorQuery_mnuSearchDown;
        private ToolStripMenuItem menuNtEditorQuery_mnuSearchUp;
        private ToolStripSeparator menuNtEditorQuery_Separator4;
        private ToolStripMenuItem menuNtEditorQuery_mnuSubstitution;
        private ToolStripSeparator menuNtEditorQuery_Separator5;
        private ToolStripMenuItem menuNtEditorQuery_mnuQueryIndent;
        #endregion

        #region ・タブ 右クリックメニュー
        /// <summary>
        /// Context menu for the main tabs: save, close this tab, and close the other tabs.
        /// </summary>
        private ContextMenuStrip menuTabMain;
        private ToolStripMenuItem mnuTabMainSave;
        private ToolStripMenuItem mnuTabMainTabClose;
        private ToolStripMenuItem mnuTabMainOtherTabClose;
        #endregion

        #region ・実行結果 右クリックメニュー
        /// <summary>
        /// Context menus for the grids (result, design, data, filter condition) share item names
        /// such as CopyNoHead, CopyInHead and AllSelect, so the same command shows up in each
        /// grid's own menu.
        /// </summary>
        private ContextMenuStrip menuDgvDataResult;
        private ToolStripMenuItem menuDgvDataResult_mnuCopyNoHead;
        private ToolStripMenuItem menuDgvDataResult_mnuCopyInHead;
        private ToolStripMenuItem menuDgvDataResult_mnuCopy;
        private ToolStripSeparator menuDgvDataResult_Separator1;
        private ToolStripMenuItem menuDgvDataResult_mnuAllSelect;
        #endregion

        #region ・右クリックメニュー無し
        /// <summary>
        /// A context menu whose only item is a dummy entry.
        /// </summary>
        private ContextMenuStrip menuNoRightClickMenu;
        private ToolStripMenuItem menuNoRightClickMenu_Dummy;
        #endregion

        #region ・デザイン 右クリックメニュー
        private ContextMenuStrip menuDgvDataDesign;
        private ToolStripMenuItem menuDgvDataDesign_mnuDesignSave;
        private ToolStripMenuItem menuDgvDataDesign_mnuDesignIns;
        private ToolStripMenuItem menuDgvDataDesign_mnuDesignDel;
        private ToolStripSeparator menuDgvDataDesign_Separator2;
        private ToolStripMenuItem menuDgvDataDesign_mnuDesignNewDisp;
        private ToolStripSeparator menuDgvDataDesign_Separator3;
        private ToolStripMenuItem menuDgvDataDesign_mnuDesignCopy;
        private ToolStripMenuItem menuDgvDataDesign_mnuCopyInHead;
        private ToolStripMenuItem menuDgvDataDesign_mnuCopyNoHead;
        private ToolStripSeparator menuDgvDataDesign_Separator1;
        private ToolStripMenuItem menuDgvDataDesign_mnuAllSelect;
        private ToolStripSeparator menuDgvDataDesign_Separator4;
        #endregion

        #region ・データ 右クリックメニュー
        private ContextMenuStrip menuDgvData;
        private ToolStripMenuItem menuDgvData_mnuCopyNoHead;
        private ToolStripMenuItem menuDgvData_mnuPaste;
        private ToolStripMenuItem menuDgvData_mnuDel;
        private ToolStripSeparator menuDgvData_Separator2;
        private ToolStripMenuItem menuDgvData_mnuAllSelect;
        private ToolStripSeparator menuDgvData_Separator3;
        private ToolStripMenuItem menuDgvData_mnuNewDisp;
        private ToolStripSeparator menuDgvData_Separator1;
        private ToolStripMenuItem menuDgvData_mnuFilter;
        private ToolStripMenuItem menuDgvData_mnuCopyInHead;
        private ToolStripMenuItem menuDgvData_mnuCopy;
        private ToolStripMenuItem menuDgvData_mnuCancel;
        private ToolStripMenuItem menuDgvData_mnuExecute;
        #endregion

        #region ・フィルター条件 右クリックメニュー
        private ContextMenuStrip menuDgvCondition;
        private ToolStripMenuItem menuDgvCondition_mnuFilter;
        private ToolStripSeparator menuDgvCondition_Separator1;
        private ToolStripMenuItem menuDgvCondition_mnuNewDisp;
        private ToolStripMenuItem menuDgvCondition_mnuExecute;
        private ToolStripMenuItem menuDgvCondition_mnuCancel;
        private ToolStripMenuItem menuDgvCondition_mnuDel;
        private ToolStripSeparator menuDgvCondition_Separator3;
        private ToolStripMenuItem menuDgvCondition_mnuCopyInHead;
        private ToolStripMenuItem menuDgvCondition_mnuCopyNoHead;
        private ToolStripMenuItem menuDgvCondition_mnuCopy;
        private ToolStripSeparator menuDgvCondition_Separator2;
        private ToolStripMenuItem menuDgvCondition_mnuAllSelect;
        #endregion

        #region ・テキスト 右クリックメニュー
        /// <summary>
        /// Context menus for the result text box and the table name text box.
        /// </summary>
        private ContextMenuStrip menuTxtResult;
        private ToolStripMenuItem menuTxtResult_mnuCopy;
        private ToolStripSeparator menuTxtResult_Separator1;
        private ToolStripMenuItem menuTxtResult_mnuAllSelect;
        private ContextMenuStrip menuTxtTableName;
        private ToolStripMenuItem menuTxtTableName_mnuCut;
        private ToolStripMenuItem menuTxtTableName_mnuCopy;
        private ToolStripMenuItem menuTxtTableName_mnuPaste;
        private ToolStripMenuItem menuTxtTableName_mnuDel;
        private ToolStripSeparator menuTxtTableName_Separator1;
        private ToolStripMenuItem menuTxtTableName_mnuAllSelect;
        #endregion

        #region ・メインメニュー
        /// <summary>
        /// Main menu bar: File, Edit, Query, Design, Tool, Filter and Help, each holding the items
        /// declared under it.
        /// </summary>
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuDBFileNew;
        private ToolStripMenuItem mnuDBFileOpen;
        private ToolStripSeparator FileSeparator1;
        private ToolStripMenuItem mnuTabMainClose;
        private ToolStripMenuItem mnuAllTabMainClose;
        private ToolStripSeparator FileSeparator2;
        private ToolStripMenuItem mnuQueryNew;
        private ToolStripMenuItem mnuQueryOpen;
        private ToolStripMenuItem mnuQuerySave;
        private ToolStripMenuItem mnuQuerySaveNew;
        private ToolStripSeparator FileSeparator3;
        private ToolStripMenuItem mnuEnd;
        private ToolStripMenuItem mnuEdit;
        private ToolStripMenuItem mnuUndo;
        private ToolStripMenuItem mnuRedo;
        private ToolStripSeparator EditSeparator1;
        private ToolStripMenuItem mnuCut;
        private ToolStripMenuItem mnuCopyInHead;
        private ToolStripMenuItem mnuCopyNoHead;
        private ToolStripMenuItem mnuCopy;
        private ToolStripMenuItem mnuPaste;
        private ToolStripMenuItem mnuDel;
        private ToolStripSeparator EditSeparator2;
        private ToolStripMenuItem mnuAllSelect;
        private ToolStripSeparator EditSeparator3;
        private ToolStripMenuItem mnuSearch;
        private ToolStripMenuItem mnuSearchDown;
        private ToolStripMenuItem mnuSearchUp;
        private ToolStripSeparator EditSeparator4;
        private ToolStripMenuItem mnuSubstitution;
        private ToolStripMenuItem mnuQuery;
        private ToolStripMenuItem mnuQueryExecute;
        private ToolStripMenuItem mnuQueryIndent;
        private ToolStripMenuItem mnuQuerySessionCutting;
        private ToolStripMenuItem mnuDesign;
        private ToolStripMenuItem mnuDesignSave;
        private ToolStripMenuItem mnuTool;
        private ToolStripMenuItem mnuOption;
        private ToolStripMenuItem mnuFilter;
        private ToolStripMenuItem mnuFilterOpenClose;
        private ToolStripMenuItem mnuFilterExecute;
        private ToolStripMenuItem mnuFilterCancel;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuHelpDisp;
        private ToolStripMenuItem mnuVersionInfo;
        #endregion
        #endregion ■■■■■ コントロール ■■■■■

        #region ■■■■■ グローバル変数 ■■■■■
        #region ○クラス変数定義
        /// <summary>
        /// Helper objects from NtCom.NtModule, created together with the form and shared by all of
        /// its methods.
        /// </summary>
        private NtCom.NtModule.NtFile ntFile = new NtCom.NtModule.NtFile();
        private NtCom.NtModule.NtXML ntXml = new NtCom.NtModule.NtXML();
        private NtCom.NtModule.NtString ntString = new NtCom.NtModule.NtString();
        private Serial serial = new Serial();
        private NtCom.NtModule.NtBytes ntBytes = new NtCom.NtModule.NtBytes();

        private int intQueryCount = 0;                                                              // クエリエディタ個数(クエリの総数)
        /// <summary>
        /// Untyped list that the constructor fills with one COLUMN_DATA_TYPE per row of
        /// SystemValue.TYPE_DATA, in row order; anyone reading it has to cast each element back to
        /// COLUMN_DATA_TYPE.
        /// </summary>
        private ArrayList aryType = new ArrayList();                                                // データ型格納用配列
        private NtCom.NtModule.NtXML.XML_DATA XmlData = null;                                       // XMLデータ
        /// <summary>
        /// Starts as null. SplitContainerPanel1Animation and SplitContainerPanel2Animation both
        /// read Option_Info_Special.SpecialAnimation through it, so while it is null they throw
        /// NullReferenceException, which their catch blocks log.
        /// </summary>
        private NtXML.XML_DATA.OPTION_INFO XmlOptionInfo = null;                                    // XMLデータのオプション情報
        // 一般の列　セル内の画像描画用
        private DataGridViewImageColumn_Picture pDGV_Pic = new DataGridViewImageColumn_Picture();
        #endregion

        #region ○フォーム変数定義
        private bool blnEnd = false;                                                                // アプリケーション終了判定(該当項目の変更が無い場合に参照するフラグ)

        #region ・ツールストリップ変数
        /// <summary>
        /// These five toolbars are created by field initializers, which run before the constructor
        /// body and before InitializeComponent, so they already exist while the designer code runs.
        /// </summary>
        private ToolStrip pToolStripDb = new ToolStrip();                                           // ツールバー フリップモードがFlipPanelの場合これを使う
        private ToolStrip pToolStripQuery = new ToolStrip();                                        // ツールバー フリップモードがFlipPanelの場合これを使う（クエリエディタ専用）
        private ToolStrip pToolStripCommon = new ToolStrip();                                       // ツールバー フリップモードがFlipPanelの場合これを使う（共通）
        private ToolStrip pToolStripFilter = new ToolStrip();                                       // ツールバー フリップモードがFlipPanelの場合これを使う（フィルター専用）
        private ToolStrip pToolStripVersion = new ToolStrip();                                      // ツールバー フリップモードがFlipPanelの場合これを使う（バージョン専用）
        #endregion

        #endregion

        #region ○処理フラグ
        private bool TabCreateNoProc = false;                                                       // タブ生成時に処理を行わないための判定フラグ（タブ生成中はdelegate等によって判定フラグの値の不正化を防ぐため）
        private bool FilterExecuteFlg = false;                                                       // フィルター　実行状態を保持（Linqでデータ操作しているはずだが、実行状態も探るために設定）
        #endregion

        #region ○SQLフォーマットルールクラス
        /// <summary>
        /// The formatting rules exist from the start, but sqlFormat stays null until it is created
        /// later; code that uses sqlFormat has to check for null or create it first.
        /// </summary>
        private SqlFormatRule sqlFormatRule = new SqlFormatRule();
        private SqlFormat sqlFormat = null;                                                         // SQL整形クラス(動的にインスタンスを生成する)
        #endregion

        /// <summary>
        /// The start form is created as soon as frmMain is, through its field initializer, before
        /// frmMain's own constructor body runs.
        /// </summary>
        private frmStart frmstart = new frmStart();
        #endregion ■■■■■ グローバル変数 ■■■■■


        #region フォーム生成処理
        /// <summary>
        /// フォーム生成処理(帰るクラスのコンストラクタで処理)
        /// </summary>
        public frmMain()
        {
            // Has to run first, because it creates the controls declared above; the type list
            // built afterwards does not depend on them.
            InitializeComponent();
            #region ○データ型
            COLUMN_DATA_TYPE TypeData = new COLUMN_DATA_TYPE();
            // GetLength(0) is the number of rows in the first dimension, and only index 0 of the
            // second dimension is read. For example, if TYPE_DATA has 3 rows, aryType ends up with
            // 3 entries holding [0,0,0..2], [1,0,0..2] and [2,0,0..2] in that order.
            for (int i = 0; i < NtCom.NtConst.SystemValue.TYPE_DATA.GetLength(0); i++)
            {
                // A new instance for each row, so each stored entry holds only the values of its
                // own row.
                TypeData = new COLUMN_DATA_TYPE();
                TypeData.strDataType = NtCom.NtConst.SystemValue.TYPE_DATA[i, 0, 0];                // データ型
                TypeData.strZokusei = NtCom.NtConst.SystemValue.TYPE_DATA[i, 0, 1];                 // カッコ中身
                TypeData.strSizeUnu = NtCom.NtConst.SystemValue.TYPE_DATA[i, 0, 2];                 // サイズ指定の有無
                aryType.Add(TypeData);
            }
            #endregion
        }
        #endregion

        #region アニメーション
        /// <summary>
        /// SplitContainerのPanel1領域をアニメーション
        /// （ポインタのｘｙ座標が変わらない場合はフォームの座標を微妙に変えることで回避）
        /// </summary>
        /// <param name="sc">SplitContainer(表示・非表示の対象となるPanel1領域の存在するコンテナー)</param>
        /// <param name="OpenClose">True:表示　False:非表示</param>
        private void SplitContainerPanel1Animation(SplitContainer sc, bool OpenClose)
        {
            // ｘｙ座標を取得して後々元の座標に戻す
            Point current = this.Location;

            // If an exception occurs anywhere, including a null XmlOptionInfo, it is logged and
            // not rethrown; the finally block moves the form back to its saved position either
            // way.
            try
            {
                // アニメーション機能 オン
                if (ntString.StringToBool(XmlOptionInfo.Option_Info_Special.SpecialAnimation))
                {
                    // The saved distance is the target when opening and the value put back once
                    // closing ends.
                    int current_SplitterDistance = 0;

                    // 元のサイズを取得
                    current_SplitterDistance = sc.SplitterDistance;
                    if (OpenClose)
                    {   // 表示
                        // Opening starts from distance 0, so Panel1 grows from nothing toward the
                        // saved distance.
                        sc.SplitterDistance = 0;
                    }

                    System.Random r = new System.Random();
                    System.Random r2 = new System.Random();
                    int randomNum = 0;
                    bool randomFlg = false;

                    // Each pass nudges the form by 5 pixels, moves the splitter by a random 0 to 4
                    // pixels, waits and pumps messages, then checks whether it should stop. The
                    // loop has no upper limit on passes and ends only when one of the stop checks
                    // at the bottom is met.
                    while (true)
                    {
                        //現在のフォーム位置を少しだけ変える
                        if (randomFlg)
                        {
                            // The form moves back and forth by 5 pixels: the first pass goes to
                            // (-5,-5), the next back to (0,0), so after every even number of
                            // passes the form is at its starting position.
                            randomFlg = false;
                            this.Location = new Point(this.Location.X + 5, this.Location.Y + 5);
                        }
                        else
                        {
                            randomFlg = true;
                            this.Location = new Point(this.Location.X - 5, this.Location.Y - 5);
                        }

                        // デクリメント
                        randomNum = r.Next(5);
                        // r2.Next(5) returns 0 to 4, so the step goes toward the goal in 4 of 5
                        // cases and away from it in 1 of 5. randomNum can be 0, in which case the
                        // step changes nothing.
                        if (r2.Next(5) != 2)
                        {   // 増加
                            if (OpenClose)
                            {
                                // デカくしていく
                                if (sc.SplitterDistance + randomNum < sc.Height)
                                {
                                    // The bound keeps the distance below sc.Height; if the step
                                    // would reach it, this pass leaves the splitter where it is.
                                    sc.SplitterDistance = sc.SplitterDistance + randomNum;
                                }
                            }
                            else
                            {   // 小さくしていく
                                // The bound keeps the distance above 0.
                                if (sc.SplitterDistance - randomNum > 0)
                                {
                                    sc.SplitterDistance = sc.SplitterDistance - randomNum;
                                }
                            }
                        }
                        else
                        {   // 減少
                            // The occasional step in the opposite direction makes the movement
                            // look uneven. On average a pass moves 0.8×2 − 0.2×2 = 1.2 pixels
                            // toward the goal, so opening to a saved distance of 240 takes about
                            // 200 passes of at least 10 ms each.
                            if (OpenClose)
                            {
                                // デカくしていく
                                if (sc.SplitterDistance - randomNum > 0)
                                {
                                    sc.SplitterDistance = sc.SplitterDistance - randomNum;
                                }
                            }
                            else
                            {   // 小さくしていく
                                if (sc.SplitterDistance + randomNum < sc.Height)
                                {
                                    sc.SplitterDistance = sc.SplitterDistance + randomNum;
                                }
                            }
                        }
                        // The loop runs on the UI thread: Sleep sets the pace of the passes, and
                        // DoEvents lets the window repaint and handle input between them. Event
                        // handlers can therefore run while the animation is still going.
                        System.Threading.Thread.Sleep(10);
                        Application.DoEvents();

                        // Opening stops when the distance reaches or passes the saved value and
                        // then snaps exactly to it; with a saved distance of 0, this happens after
                        // the first pass.
                        if (OpenClose)
                        {
                            if (current_SplitterDistance <= sc.SplitterDistance)
                            {   // 表示
                                sc.SplitterDistance = current_SplitterDistance;
                                break;
                            }
                        }
                        else
                        {
                            // Closing stops once the distance is 5 or less, and then the saved
                            // distance is put back, so the splitter ends where it started.
                            if (5 >= sc.SplitterDistance)
                            {   // 非表示
                                sc.SplitterDistance = current_SplitterDistance;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Records the declaring class name and the method name, found through reflection,
                // together with the exception.
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, err);
            }
            finally
            {
                // 元の座標を戻す
                this.Location = current;
            }
        }


        /// <summary>
        /// SplitContainerのPanel2(クエリ実行結果領域)をアニメーション
        /// （ポインタのｘｙ座標が変わらない場合はフォームの座標を微妙に変えることで回避）
        /// </summary>
        /// <param name="sc">SplitContainer(表示・非表示の対象となるPanel2領域の存在するコンテナー)</param>
        private void SplitContainerPanel2Animation(SplitContainer sc)
        {
            // ｘｙ座標を取得して後々元の座標に戻す
            Point current = this.Location;

            // Same error handling as the Panel1 animation: a missing XmlOptionInfo or any other
            // failure is logged, and the form position is restored in finally.
            try
            {
                // アニメーション機能 オン
                if (ntString.StringToBool(XmlOptionInfo.Option_Info_Special.SpecialAnimation))
                {
                    // The saved distance is the position at which the loop stops and snaps into
                    // place.
                    int current_SplitterDistance = 0;

                    // 元のサイズを取得
                    current_SplitterDistance = sc.SplitterDistance;

                    // 元のサイズを最小にしておく
                    sc.SplitterDistance = sc.Height;

                    // Same shaking as the Panel1 animation; here the splitter starts at sc.Height,
                    // so Panel2 begins at its smallest and grows as the distance goes down.
                    System.Random r = new System.Random();
                    System.Random r2 = new System.Random();
                    int randomNum = 0;
                    bool randomFlg = false;

                    while (true)
                    {
                        //現在のフォーム位置を少しだけ変える
                        if (randomFlg)
                        {
                            randomFlg = false;
                            this.Location = new Point(this.Location.X + 5, this.Location.Y + 5);
                        }
                        else
                        {
                            randomFlg = true;
                            this.Location = new Point(this.Location.X - 5, this.Location.Y - 5);
                        }

                        // デクリメント
                        randomNum = r.Next(5);
                        // In 4 of 5 cases the distance goes down by 0 to 4 pixels, which enlarges
                        // Panel2; in 1 of 5 it goes up again, bounded by sc.Height.
                        if (r2.Next(5) != 2)
                        {   // 減少
                            // 小さくしていく
                            if ((sc.SplitterDistance - randomNum) > 0)
                            {
                                sc.SplitterDistance = sc.SplitterDistance - randomNum;
                            }
                        }
                        else
                        {   // 増加
                            // デカくしていく
                            if ((sc.SplitterDistance + randomNum) < (sc.Height))
                            {
                                sc.SplitterDistance = sc.SplitterDistance + randomNum;
                            }
                        }
                        // Here messages are pumped before the 10 ms wait, the reverse of the
                        // Panel1 animation; each pass still repaints once and pauses once.
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(10);

                        // Stops once the distance has come down to the saved value or below and
                        // then snaps to it. If the saved distance was already sc.Height or more,
                        // this is true after the first pass.
                        if (current_SplitterDistance >= sc.SplitterDistance)
                        {
                            sc.SplitterDistance = current_SplitterDistance;
                            break;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                NtCom.NtModule.NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, err);
            }
            finally
            {
                // 元の座標を戻す
                this.Location = current;
            }
        }
        #endregion

        #region WndProc
        /// <summary>
        /// Overrides the window procedure so that other processes can send data to this window.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Only one message code is handled; every other message goes straight on to the base
            // implementation.
            switch (m.Msg)
            {
                //解析依頼受取入れ(WM_COPYDATA)
                case 0x004A:

                    //データ取得
                    SystemValue.COPYDATASTRUCT cds = new SystemValue.COPYDATASTRUCT();
                    // The local instance is only used for its Type: GetLParam copies the unmanaged
                    // structure that LParam points to into a new COPYDATASTRUCT, which then
                    // replaces cds.
                    Type type = cds.GetType();
                    cds = (SystemValue.COPYDATASTRUCT)m.GetLParam(type);

                    // Whatever the sender put in lpData is passed to OpenFileQuery as received.
                    OpenFileQuery(cds.lpData);

                    break;
            }

            // Called for every message after the switch, the handled one included, so the base
            // form's default processing is not skipped.
            base.WndProc(ref m);
        }
        #endregion


    }
}
