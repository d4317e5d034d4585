/*
 * Keeps the main form's toolbar and menu states in step with focus, and handles form start-up, the
 * license check and column-type lookups. Every Enter handler here calls MenuStripEnableChange,
 * which reads ntTabMain.SelectedTab, its CI_TabPageInfo and the Focused flags of the tree, grids
 * and editor. The database combo is rebuilt from the tree's top-level nodes by
 * toolStripQuery_Cmb_CreateComboBox, and its selection handler writes the chosen path and alias
 * back into the current query tab's info and title. The type checks look names up in aryType.
 * Almost every method catches and logs its own exceptions instead of passing them on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Text;
using System.Linq;
using NtCom.NtDataBase;
using NtCom.NtControl;
using NtCom.NtModule;
using NtCom.NtControl.NtEditor;
using NtCom.NtConst;

namespace SPD
{
  /// <summary>
  /// メインフォームクラス
  /// </summary>
  public partial class frmMain : Form
  {
    #region イベント

    /// <summary>
    /// DBエイリアスコンボボックスの選択インデックス変更イベント
    /// </summary>
    /// <param name="sender">イベントデリゲートメソッド</param>
    /// <param name="e">イベントデータを格納しているオブジェクト</param>
    private void toolStripQuery_Cmb_ComboBox_SelectedIndexChanged( object sender, EventArgs e )
    {
      // The sender is always the toolbar's database combo, since toolStripQuery_Cmb_CreateComboBox
      // attaches this handler to that ComboBox.
      ComboBox cb = (ComboBox)sender;

      try
      {
        // With no tab open there is no page to receive the chosen database, so nothing is stored.
        if( ntTabMain.SelectedTab == null )
        {
          return;
        }
        else
        {
          //フォーカスしているタブページを取得
          NtTabPage dstPage = (NtTabPage)ntTabMain.SelectedTab;
          // Only query tabs carry a database choice; table, view and design tabs ignore combo
          // changes.
          if( dstPage.CI_TabPageInfo.NodeType == NtTreeView.NODE_TYPE.QUERY )
          {
            //最新の情報をTabPageの情報へ格納
            NtTabPage.TAB_PAGE_INFO tpi = dstPage.CI_TabPageInfo;
            // An empty combo text clears the path instead of reading SelectedValue.
            if( string.IsNullOrEmpty( cb.Text ) )
            {
              tpi.DBFullPath = string.Empty;
            }
            else
            {
              tpi.DBFullPath = cb.SelectedValue.ToString();
            }

            // The page info is read into a local, changed and assigned back, so each change only
            // takes effect at an assignment like this one; the second assignment below stores the
            // alias changes made after it.
            dstPage.CI_TabPageInfo = tpi;

            // A title that already holds an alias prefix has its old prefix replaced: "old:Query1"
            // with combo text "main" becomes "main:Query1". Only the part after the first colon
            // survives, so "a:b:c" becomes "main:b".
            if( dstPage.Text.Split( new char[] { ':' } ).Count() > 1 )
            {
              dstPage.Text = cb.Text.ToString() + ":" + dstPage.Text.Split( new char[] { ':' } )[ 1 ].ToString();
              tpi.DBAlias = cb.Text.ToString();
            }
            else
            {
              // With no prefix yet and no selected item, the title is left alone and only the
              // alias is cleared.
              if( cb.SelectedIndex == -1 )
              {
                tpi.DBAlias = string.Empty;
              }
              else
              {
                // The first selection on an untitled-by-database tab prepends the alias, so
                // "Query1" becomes "main:Query1".
                dstPage.Text = cb.Text.ToString() + ":" + dstPage.Text;
                tpi.DBAlias = cb.Text.ToString();
              }
            }

            dstPage.CI_TabPageInfo = tpi;
          }
        }
      }
      catch( Exception ex )
      {
        // Errors are logged under this class and method name and not rethrown, so a failed update
        // leaves the tab partly updated.
        NtLog.WriteErrLog( MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex );
      }
    }

    /// <summary>
    /// DBエクスプローラのツリー上にフォーカスをあてた時
    /// </summary>
    /// <param name="sender">イベントデリゲートメソッド</param>
    /// <param name="e">イベントデータを格納しているオブジェクト</param>
    private void treeView_Enter( object sender, EventArgs e )
    {
      try
      {
        // Moving focus into the tree changes which Copy, Cut, Paste, Undo and Redo buttons apply,
        // so all states are recomputed.
        MenuStripEnableChange();
      }
      catch( Exception ex )
      {
        NtLog.WriteErrLog( MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex );
      }
    }

    /// <summary>
    /// 実行結果の表にフォーカスをあてた時
    /// </summary>
    /// <param name="sender">イベントデリゲートメソッド</param>
    /// <param name="e">イベントデータを格納しているオブジェクト</param>
    private void dgvDataDisp_Enter( object sender, EventArgs e )
    {
      try
      {
        // Entering the data grid recomputes the toolbar; with a table tab this enables Copy only.
        MenuStripEnableChange();
      }
      catch( Exception ex )
      {
        NtLog.WriteErrLog( MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex );
      }
    }
    
    void dgvDataFilter_Enter( object sender, EventArgs e )
    {
      try
      {
        // The filter grid gets the same refresh as every other focus change.
        MenuStripEnableChange();
      }
      catch( Exception ex )
      {
        NtLog.WriteErrLog( MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex );
      }
    }
    
    /// <summary>
    /// テーブルデザインの表にフォーカスをあてた時
    /// </summary>
    /// <param name="sender">イベントデリゲートメソッド</param>
    /// <param name="e">イベントデータを格納しているオブジェクト</param>
    private void dgvDesign_Enter( object sender, EventArgs e )
    {
      try
      {
        // A table-design grid taking focus can change Copy and the design-execute button through
        // the recompute.
        MenuStripEnableChange();
      }
      catch( Exception ex )
      {
        NtLog.WriteErrLog( MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex );
      }
    }

    /// <summary>
    /// ビューデザインの表にフォーカスをあてた時
    /// </summary>
    /// <param name="sender">イベントデリゲートメソッド</param>
    /// <param name="e">イベントデータを格納しているオブジェクト</param>
    private void dgvViewFilter_Enter( object sender, EventArgs e )
    {
      try
      {
        MenuStripEnableChange();
      }
      catch( Exception ex )
      {
        NtLog.WriteErrLog( MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex );
      }
    }

    /// <summary>
    /// ビューデザイン実行結果のテーブルにフォーカスをあてた時
    /// </summary>
    /// <param name="sender">イベントデリゲートメソッド</param>
    /// <param name="e">イベントデータを格納しているオブジェクト</param>
    private void dgvViewDisp_Enter( object sender, EventArgs e )
    {
      try
      {
        // The refresh happens on every Enter, so the states always follow the most recently
        // focused control.
        MenuStripEnableChange();
      }
      catch( Exception ex )
      {
        NtLog.WriteErrLog( MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex );
      }
    }

    /// <summary>
    /// クエリ実行結果の表にフォーカスをあてた時
    /// </summary>
    /// <param name="sender">イベントデリゲートメソッド</param>
    /// <param name="e">イベントデータを格納しているオブジェクト</param>
    private void dgvResult_Enter( object sender, EventArgs e )
    {
      try
      {
        MenuStripEnableChange();
      }
      catch( Exception ex )
      {
        NtLog.WriteErrLog( MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex );
      }
    }

    /// <summary>
    /// クエリ実行結果のテキストボックスにフォーカスをあてた時
    /// </summary>
    /// <param name="sender">イベントデリゲートメソッド</param>
    /// <param name="e">イベントデータを格納しているオブジェクト</param>
    private void txtResult_Enter( object sender, EventArgs e )
    {
      try
      {
        // In a query tab the result text box lands in the result-pane branch, which enables Copy
        // but not Cut or Paste.
        MenuStripEnableChange();
      }
      catch( Exception ex )
      {
        NtLog.WriteErrLog( MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex );
      }
    }

    /// <summary>
    /// クエリ入力エディタにフォーカスをあてた時
    /// </summary>
    /// <param name="sender">イベントデリゲートメソッド</param>
    /// <param name="e">イベントデータを格納しているオブジェクト</param>
    private void nteQueryEditor_Enter( object sender, EventArgs e )
    {
      NtEditorControl nte = (NtEditorControl)sender;
      try
      {
        // Focus in the query editor turns on Cut, Paste, Run and the database combo, and sets Undo
        // and Redo from what the editor can undo and redo.
        MenuStripEnableChange();
      }
      catch( Exception ex )
      {
        NtLog.WriteErrLog( MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex );
      }
    }
    #endregion

    #region メソッド

    /// <summary>
    /// フォームのロード時に実行される処理
    /// </summary>
    private void FormLoadInit()
    {
      try
      {
        // The title is reset here; CheckSerial sets it again and may add a trial or expiry suffix.
        this.Text = "SQLite Perform for Developer Ver1.0.0";

        //データフォルダが無ければ作成
        ntFile.CreateDirectory( SystemValue.APPLICATION_DATA_PATH + "\\Dummy" );

        //データグリッドビューで使用する画像をリソースから作成
        Assembly asm = Assembly.GetExecutingAssembly();
        // The grid's binary-data images come from embedded resources; if a resource name does not
        // match, the stream is null, the Bitmap constructor throws, and the remaining start-up
        // steps are skipped after logging.
        pDGV_Pic.BinaryData_Black = new Bitmap( asm.GetManifestResourceStream( "SPD.FenbeLia.NtImage.NtDataGridViewImage.BinaryData_black.png" ) );
        pDGV_Pic.BinaryData_White = new Bitmap( asm.GetManifestResourceStream( "SPD.FenbeLia.NtImage.NtDataGridViewImage.BinaryData_white.png" ) );

        pDGV_Pic.BinaryNoData_Black = new Bitmap( asm.GetManifestResourceStream( "SPD.FenbeLia.NtImage.NtDataGridViewImage.BinaryNoData_black.png" ) );
        pDGV_Pic.BinaryNoData_White = new Bitmap( asm.GetManifestResourceStream( "SPD.FenbeLia.NtImage.NtDataGridViewImage.BinaryNoData_white.png" ) );

        //ToolStripContainerの名前
        toolStripContainer1.TopToolStripPanel.Name = "TOP";
        // Each of the four toolbar panels is given a fixed Name.
        toolStripContainer1.RightToolStripPanel.Name = "RIGHT";
        toolStripContainer1.LeftToolStripPanel.Name = "LEFT";
        toolStripContainer1.BottomToolStripPanel.Name = "BOTTOM";

        // アプリケーション情報を読込む
        frmstart.UpdateStartStatus( "読込中：", "アプリケーション情報" );
        // The start form's progress bar moves one step before the settings are read, and its
        // status line names what is loading.
        frmstart.pbRead.Value += 1;
        this.XmlDataRead();

        //データベースオープン時には編集メニューを隠す
        this.mnuDesignSave.Enabled = false;
        // Design save and design execute start disabled; MenuStripEnableChange turns design
        // execute on only for TABLE_DESIGN tabs.
        this.toolStripQuery_DesignExecute.Enabled = false;


      }
      catch( Exception ex )
      {
        NtLog.WriteErrLog( MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex );
      }
    }
    
    /// <summary>
    /// シリアルのチェック処理
    /// </summary>
    private void CheckSerial()
    {
      try
      {
        // The status is refreshed first so that CI_RegistryStatus and CI_RemainDate describe the
        // current state before the switch reads them.
        this.serial.CheckSerialStatus();
        this.Text = "SQLite Perform for Developer Ver1.0.0";

        // シリアルにより制御させる
        switch( serial.CI_RegistryStatus )
        {
          //ユーザ登録済み
          case InfoManager.Serial.RegistryStatus.Registered:
            // A registered user keeps the plain title and sees no message.
            break;

          // 試用中の情報メッセージ
          case InfoManager.Serial.RegistryStatus.NoRegisterLimit:
            // 有効期限を表示
            this.Text += "   " + "試用中" + "(" + "残り" + this.serial.CI_RemainDate.ToString() + "日" + ")";
            // The warning appears only below five days left: with 3 days the title gets the trial
            // suffix and a message box, while with 5 days only the suffix is added.
            if( serial.CI_RemainDate < 5 )
            {
              MessageBox.Show( "使用期間が残り" + this.serial.CI_RemainDate.ToString() + "日です。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information );
            }
            break;
          // Once the trial has run out the user must register or the form closes.
          case InfoManager.Serial.RegistryStatus.NoRegisterOver:
            this.Text += "   " + "使用期限切れ";
            // The default button is No, so pressing Enter leads to the exit path.
            if( MessageBox.Show( "使用期限が切れました。" + "\r\n" + "ユーザ登録を行ってください。", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 )
                == DialogResult.Yes )
            {
              // The input dialog is disposed when the block ends; only a successful licence
              // restores the plain title and keeps the form open.
              using( InfoManager.frmSerialNoInput frm = new InfoManager.frmSerialNoInput() )
              {
                frm.ShowDialog();
                if( frm.LicencedSuccess )
                {
                  this.Text = "SQLite Perform for Developer Ver1.0.0";
                }
                else
                {
                  MessageBox.Show( "プログラムを終了します。", "終了", MessageBoxButtons.OK, MessageBoxIcon.Information );
                  this.Close();
                }
              }
            }
            else
            {
              MessageBox.Show( "プログラムを終了します。", "終了", MessageBoxButtons.OK, MessageBoxIcon.Information );
              this.Close();
            }
            break;
        }
      }
      catch( Exception ex )
      {
        NtLog.WriteErrLog( MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex );
      }
    }

    /// <summary>
    /// ツールストリップのクエリコンボボックス作成
    /// </summary>
    private void toolStripQuery_Cmb_CreateComboBox()
    {
      try
      {
        //作成前に選択位置を保持しておく
        int idx = toolStripQuery_Cmb.ComboBox.SelectedIndex;

        // One item is built per child of the tree's first root node, showing the alias and
        // carrying the full database path as its value.
        ComboBoxItem cbi;
        ArrayList ary = new ArrayList();
        foreach( NtTreeNode node in treeView.Nodes[ 0 ].Nodes )
        {
          cbi = new ComboBoxItem();
          cbi.DisplayMember = node.CI_DBAlias;
          cbi.ValueMember = node.CI_DBFullPath;
          ary.Add( cbi );
        }

        //コンボボックスのイベント削除
        toolStripQuery_Cmb.ComboBox.SelectedIndexChanged -= toolStripQuery_Cmb_ComboBox_SelectedIndexChanged;

        // The handler was detached just above so that binding the new list does not run it and
        // rewrite the current query tab's database.
        toolStripQuery_Cmb.ComboBox.DataSource = ary;
        toolStripQuery_Cmb.ComboBox.DisplayMember = "DisplayMember";
        toolStripQuery_Cmb.ComboBox.ValueMember = "ValueMember";

        //コンボボックスのイベント追加
        toolStripQuery_Cmb.ComboBox.SelectedIndexChanged += toolStripQuery_Cmb_ComboBox_SelectedIndexChanged;

        // The earlier index is restored, clamped to the new list: a former index 3 with only 2
        // items becomes 1, and a former -1 stays -1 so nothing is selected. Because the handler is
        // attached again, this assignment does run it.
        if( toolStripQuery_Cmb.ComboBox.Items.Count != 0 )
        {
          // Clamping keeps the index inside the list when databases were removed since the last
          // build.
          if( ( toolStripQuery_Cmb.ComboBox.Items.Count - 1 ) < idx )
            idx = toolStripQuery_Cmb.ComboBox.Items.Count - 1;

          toolStripQuery_Cmb.ComboBox.SelectedIndex = idx;
        }

      }
      catch( Exception ex )
      {
        NtLog.WriteErrLog( MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex );
      }
    }

	  /// <summary> 
	  /// <para>オートインクリメント列の列番号を返す</para>
	  /// <para>取得失敗時は-1を返す</para>
	  /// </summary> 
	  private int GetAutoIncrementColIdx(NtTabPage.TAB_PAGE_INFO tpi)
    {
      // The connection is opened on the tab's database file and disposed when the inner overload
      // returns. An exception while opening is not caught here and reaches the caller.
      using(NtDataBase ntDataBase = new NtDataBase(tpi.DBFullPath)){
      
      // The tab's node object name is used as the table to inspect.
      return GetAutoIncrementColIdx(ntDataBase, tpi.NodeObjectName);
      }
  }
    /// <summary>
    /// メニューの有効、無効化状態の変更
    /// </summary>
    private void MenuStripEnableChange()
    {
      try
      {
        //選択アイテムが何も無い時
        if( ntTabMain.SelectedTab == null )
        {
          // With no tab open, only creating or opening a database or query and opening the version
          // window stay enabled.
          toolStripDB_FileNew.Enabled = true;
          toolStripDB_FileOpen.Enabled = true;

          toolStripQuery_New.Enabled = true;
          toolStripQuery_Open.Enabled = true;
          toolStripQuery_Save.Enabled = false;
          toolStripQuery_Undo.Enabled = false;
          toolStripQuery_Redo.Enabled = false;
          toolStripQuery_Run.Enabled = false;
          this.toolStripQuery_Cmb_Enabled( false );
          toolStripQuery_Session.Enabled = false;
          toolStripQuery_DesignExecute.Enabled = false;

          toolStripCommon_Copy.Enabled = false;
          toolStripCommon_Cut.Enabled = false;
          toolStripCommon_Paste.Enabled = false;

          toolStripFilter_OpenClose.Enabled = false;
          toolStripFilter_Execute.Enabled = false;
          toolStripFilter_Cancel.Enabled = false;
          toolStripVersion_Open.Enabled = true;
          return;
        }

        //フォーカスしているタブページを取得
        NtTabPage ntTabPage = (NtTabPage)this.ntTabMain.SelectedTab;
        // Each node type sets the full button set itself; any other node type leaves all buttons
        // as they were.
        switch( ntTabPage.CI_TabPageInfo.NodeType )
        {

          #region テーブルデザインの場合
          //テーブルデザインの場合
          case NtTreeView.NODE_TYPE.TABLE_NODE:
            // A table data tab allows neither query editing nor running nor design execution.
            toolStripDB_FileNew.Enabled = true;
            toolStripDB_FileOpen.Enabled = true;

            toolStripQuery_New.Enabled = true;
            toolStripQuery_Open.Enabled = true;
            toolStripQuery_Save.Enabled = false;
            toolStripQuery_Undo.Enabled = false;
            toolStripQuery_Redo.Enabled = false;
            toolStripQuery_Run.Enabled = false;
            this.toolStripQuery_Cmb_Enabled( false );
            toolStripQuery_Session.Enabled = false;
            toolStripQuery_DesignExecute.Enabled = false;

            // Copy is on when the data grid has focus, or when none of the data grid, condition
            // grid and tree has focus.
            if( ( !ntTabPage.CI_TabPageInfo.dgvData.Focused && !ntTabPage.CI_TabPageInfo.dgvCondition.Focused && !treeView.Focused )
                || ntTabPage.CI_TabPageInfo.dgvData.Focused )
            {
              toolStripCommon_Copy.Enabled = true;

              toolStripCommon_Cut.Enabled = false;
              toolStripCommon_Paste.Enabled = false;
            }
            else if( treeView.Focused )
            {
              toolStripCommon_Copy.Enabled = false;

              toolStripCommon_Cut.Enabled = false;
              toolStripCommon_Paste.Enabled = false;
            }
            else if( ntTabPage.CI_TabPageInfo.dgvCondition.Focused )
            {
              toolStripCommon_Copy.Enabled = true;

              toolStripCommon_Cut.Enabled = false;
              toolStripCommon_Paste.Enabled = false;
            }
            else
            {
              toolStripCommon_Copy.Enabled = false;

              toolStripCommon_Cut.Enabled = false;
              toolStripCommon_Paste.Enabled = false;
            }
            // The filter toggle is available here; Execute and Cancel are not set in this case.
            toolStripFilter_OpenClose.Enabled = true;
            this.SetToolStripFilterIcon();

            this.toolStripVersion_Open.Enabled = true;
            break;
          #endregion

          #region ビューデザインの場合
          // Views match tables except for Copy: with none of the data grid, condition grid and
          // tree focused, it falls to the last branch and stays off.
          case NtTreeView.NODE_TYPE.VIEW_NODE:
            toolStripDB_FileNew.Enabled = true;
            toolStripDB_FileOpen.Enabled = true;

            toolStripQuery_New.Enabled = true;
            toolStripQuery_Open.Enabled = true;
            toolStripQuery_Save.Enabled = false;
            toolStripQuery_Undo.Enabled = false;
            toolStripQuery_Redo.Enabled = false;
            toolStripQuery_Run.Enabled = false;
            this.toolStripQuery_Cmb_Enabled( false );
            toolStripQuery_Session.Enabled = false;
            toolStripQuery_DesignExecute.Enabled = false;

            // Only the data grid or the condition grid enables Copy in a view tab.
            if( ntTabPage.CI_TabPageInfo.dgvData.Focused )
            {
              toolStripCommon_Copy.Enabled = true;

              toolStripCommon_Cut.Enabled = false;
              toolStripCommon_Paste.Enabled = false;
            }
            else if( treeView.Focused )
            {
              toolStripCommon_Copy.Enabled = false;

              toolStripCommon_Cut.Enabled = false;
              toolStripCommon_Paste.Enabled = false;
            }
            else if( ntTabPage.CI_TabPageInfo.dgvCondition.Focused )
            {
              toolStripCommon_Copy.Enabled = true;

              toolStripCommon_Cut.Enabled = false;
              toolStripCommon_Paste.Enabled = false;
            }
            else
            {
              toolStripCommon_Copy.Enabled = false;

              toolStripCommon_Cut.Enabled = false;
              toolStripCommon_Paste.Enabled = false;
            }

            toolStripFilter_OpenClose.Enabled = true;
            this.SetToolStripFilterIcon();

            this.toolStripVersion_Open.Enabled = true;
            break;
          #endregion
          
          #region ビューデザイン実行結果
          // This is the only node type that enables the design-execute button.
          case NtTreeView.NODE_TYPE.TABLE_DESIGN:
            toolStripDB_FileNew.Enabled = true;
            toolStripDB_FileOpen.Enabled = true;

            toolStripQuery_New.Enabled = true;
            toolStripQuery_Open.Enabled = true;
            toolStripQuery_Save.Enabled = false;
            toolStripQuery_Undo.Enabled = false;
            toolStripQuery_Redo.Enabled = false;
            toolStripQuery_Run.Enabled = false;
            this.toolStripQuery_Cmb_Enabled( false );
            toolStripQuery_Session.Enabled = false;
            toolStripQuery_DesignExecute.Enabled = true;

            // Copy is on unless focus is in the tree.
            if( ( !ntTabPage.CI_TabPageInfo.dgvData.Focused && !treeView.Focused )
                || ntTabPage.CI_TabPageInfo.dgvData.Focused )
            {
              toolStripCommon_Copy.Enabled = true;

              toolStripCommon_Cut.Enabled = false;
              toolStripCommon_Paste.Enabled = false;
            }
            else if( treeView.Focused )
            {
              toolStripCommon_Copy.Enabled = false;

              toolStripCommon_Cut.Enabled = false;
              toolStripCommon_Paste.Enabled = false;
            }
            else
            {
              toolStripCommon_Copy.Enabled = false;

              toolStripCommon_Cut.Enabled = false;
              toolStripCommon_Paste.Enabled = false;
            }

            // Design tabs have no filtering, so all three filter buttons are off.
            toolStripFilter_OpenClose.Enabled = false;
            toolStripFilter_Execute.Enabled = false;
            toolStripFilter_Cancel.Enabled = false;
            this.toolStripVersion_Open.Enabled = true;
            break;
          #endregion

          #region クエリ入力の場合
          case NtTreeView.NODE_TYPE.QUERY:
            toolStripDB_FileNew.Enabled = true;
            toolStripDB_FileOpen.Enabled = true;

            toolStripQuery_New.Enabled = true;
            toolStripQuery_Open.Enabled = true;
            // Save is on for any query tab, whatever has focus.
            toolStripQuery_Save.Enabled = true;
            // The editor branch applies when the editor has focus, or when neither the editor nor
            // the tree has focus and the result panel is collapsed, so a query tab with no results
            // acts as if its editor were focused.
            if( ( !ntTabPage.CI_TabPageInfo.nteQueryEditor.Focused && !treeView.Focused && ntTabPage.CI_TabPageInfo.splitContainer.Panel2Collapsed )
                || ntTabPage.CI_TabPageInfo.nteQueryEditor.Focused )
            {
              // Undo and Redo mirror the editor's own history, so they are off in a freshly opened
              // editor.
              if( ntTabPage.CI_TabPageInfo.nteQueryEditor.CanUndo )
              {
                toolStripQuery_Undo.Enabled = true;
              }
              else
              {
                toolStripQuery_Undo.Enabled = false;
              }
              if( ntTabPage.CI_TabPageInfo.nteQueryEditor.CanRedo )
              {
                toolStripQuery_Redo.Enabled = true;
              }
              else
              {
                toolStripQuery_Redo.Enabled = false;
              }

              toolStripQuery_Run.Enabled = true;
              this.SetToolStripSessionIcon();
              this.toolStripQuery_Cmb_Enabled( true );
              toolStripQuery_DesignExecute.Enabled = false;

              toolStripCommon_Copy.Enabled = true;

              toolStripCommon_Cut.Enabled = true;
              toolStripCommon_Paste.Enabled = true;
            }
            else if( treeView.Focused )
            {
              // From the tree, the query can still be run and its database changed, but nothing
              // can be edited or copied.
              toolStripQuery_Undo.Enabled = false;
              toolStripQuery_Redo.Enabled = false;

              toolStripQuery_Run.Enabled = true;
              this.SetToolStripSessionIcon();
              this.toolStripQuery_Cmb_Enabled( true );
              toolStripQuery_DesignExecute.Enabled = false;

              toolStripCommon_Copy.Enabled = false;
              toolStripCommon_Cut.Enabled = false;
              toolStripCommon_Paste.Enabled = false;
            }
            else
            {
              // The result pane's first child is taken as the result tab control, and the focused
              // control is searched on its selected page.
              NtTabControl ntTabControl = (NtTabControl)ntTabPage.CI_TabPageInfo.splitContainer.Panel2.Controls[0];
              TabPage ntTabPageResult = ntTabControl.SelectedTab;

              // Focused is true only for the control that itself holds focus, so only a direct
              // child of the result page is found; a control nested deeper matches nothing.
              IEnumerable<Control> ctlHasFocus = from Control ctl in ntTabPageResult.Controls
                                                 where ctl.Focused == true
                                                 select ctl;

              // If no direct child is focused the loop body never runs, and the Undo, Redo, Run,
              // combo and edit buttons keep their earlier states.
              foreach( Control ctl in ctlHasFocus )
              {
                toolStripQuery_Undo.Enabled = false;
                toolStripQuery_Redo.Enabled = false;

                toolStripQuery_Run.Enabled = true;
                this.SetToolStripSessionIcon();
                this.toolStripQuery_Cmb_Enabled( true );
                toolStripQuery_DesignExecute.Enabled = false;

                // The exact runtime type name is compared, so a type derived from TextBox or
                // NtDataGridView falls to the default case.
                switch( ctl.GetType().Name )
                {
                  case "NtDataGridView":
                    toolStripCommon_Copy.Enabled = true;

                    toolStripCommon_Cut.Enabled = false;
                    toolStripCommon_Paste.Enabled = false;
                    break;
                  case "TextBox":
                    toolStripCommon_Copy.Enabled = true;

                    toolStripCommon_Cut.Enabled = false;
                    toolStripCommon_Paste.Enabled = false;
                    break;
                  default:
                    toolStripCommon_Copy.Enabled = false;
                    toolStripCommon_Cut.Enabled = false;
                    toolStripCommon_Paste.Enabled = false;
                    break;
                }
              } // foreach( Control ctl in ctlHasFocus )
            } // else if( treeView.Focused ) ～ else

            // Filtering does not apply to query tabs in any focus state.
            toolStripFilter_OpenClose.Enabled = false;
            toolStripFilter_Execute.Enabled = false;
            toolStripFilter_Cancel.Enabled = false;

            this.toolStripVersion_Open.Enabled = true;
            break;
          #endregion

          default:
            break;
        }
      }
      catch( Exception ex )
      {
        NtLog.WriteErrLog( MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex );
      }
    }
    
    /// <summary>
    /// Returns the value at schema item 1 of the last result column whose schema item 17 is true,
    /// or -1 if there is none or the lookup fails.
    /// </summary>
    private int GetAutoIncrementColIdx(NtDataBase ntDataBase, string TableName)
    {
	    // Stays -1 when no schema row matches.
	    int retIdx = -1;
	    
	    try
	    {
	      StringBuilder sbCmd = new StringBuilder();
        sbCmd.AppendLine( "SELECT" );
        sbCmd.AppendLine( " *" );
        // Quotes inside the name are doubled and the whole name is wrapped in quotes: table my"tab
        // becomes "my""tab". A null name becomes an empty quoted name.
        sbCmd.AppendLine( "FROM \"" + ( TableName ?? string.Empty ).Replace( "\"", "\"\"" ) + "\"" );
        // Only the reader's schema is used; no rows are read.
        NtDataReader ntDataReader = ntDataBase.ExecuteReader( sbCmd.ToString() );

        // Each schema-table row describes one result column; the cast needs item 17 to hold a
        // bool, and any other value throws and leads to -1.
        var v = from DataRow dr in ntDataReader.SqlReader.GetSchemaTable().Rows where (bool)dr.ItemArray[17] == true select dr;
        foreach( DataRow dr in v )
        {
          // When several rows match, each overwrites the last, so the last one wins.
          retIdx = (int)dr.ItemArray[1];
        }
        // The reader is released only on the success path.
        ntDataReader.Dispose();
	    }
	    catch( Exception ex )
	    {
	      NtLog.WriteErrLog( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex ); 
	       // Any failure in the query or schema read yields -1 after logging.
	       retIdx = -1;
      }
	    return retIdx;
    }

    /// <summary>
    /// チェック対象の列のデータ型の位置を数値チェック
    /// </summary>
    /// <param name="dgvc">判定する列</param>
    private bool chkDataTypeSizeInput( DataGridViewCell dgvc )
    {
      // False is the result for an unknown type and for any failure.
      bool blnRet = false;
      string strType;

      string strDataType = string.Empty;
      // A DBNull cell is looked up as an empty type name instead of being cast to string.
      if( dgvc.Value == DBNull.Value )
      {
        strDataType = "";
      }
      else
      {
        strDataType = (string)dgvc.Value;
      }
      // These resets repeat the initial values before the lookup starts.
      blnRet = false;
      strType = string.Empty;

      try
      {
        // The type name is matched without regard to case, but spaces count. The last match's
        // strSizeUnu wins. Only a value other than "1" returns true, and an unknown type returns false.
        IEnumerable<string> v = from COLUMN_DATA_TYPE cdt in this.aryType where cdt.strDataType == strDataType.ToUpper() select cdt.strSizeUnu;

        // 指定された値が使用可能かチェック
        if( v.Count() > 0 )
        {
          // The loop only keeps the last matching entry's size value.
          foreach( string str in v )
          {
            strType = str.ToString();
          }
          // Only the exact string "1" blocks a size; any other value, empty included, allows one.
          if( strType != "1" )
          {
            blnRet = true;
          }
        }
      }
      catch( Exception ex )
      {
        NtLog.WriteErrLog( MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex );
      }
      return blnRet;
    }

    /// <summary>
    /// 指定された値がSQLiteで使用可能なデータ型かチェック処理
    /// </summary>
    /// <param name="strDataType">値</param>
    private bool chkExistDataType( string strDataType )
    {
      bool blnRet;
      blnRet = true;

      try
      {
        // The method returns false only when no entry in aryType has this name, compared without
        // regard to case. If the lookup throws, it is logged and true is returned.
        IEnumerable<string> v = from COLUMN_DATA_TYPE cdt in this.aryType where cdt.strDataType == strDataType.ToUpper() select cdt.strSizeUnu;

        // 指定された値が使用可能かチェック
        if( v.Count() == 0 )
        {
          // Lookup is by the upper-cased input, so only an aryType entry stored in upper case can
          // match: "integer" finds "INTEGER", but an entry written "Integer" never matches.
          blnRet = false;
        }
        // The result is returned from inside the try; the final return is reached only after a
        // logged error.
        return blnRet;
      }
      catch( Exception ex )
      {
        // A null argument throws at ToUpper, is logged here, and the method then reports the type
        // as usable.
        NtLog.WriteErrLog( MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, ex );
      }
      return blnRet;
    }
    
    #endregion
  }
}
