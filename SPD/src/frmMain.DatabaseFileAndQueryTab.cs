/*
 * Lets the user register SQLite database files in the tree, manage them, and work in query and
 * table tabs. The root tree node holds one child node per registered database, and each of these
 * carries an alias and a full path. Each time that list changes, the same three steps follow: set
 * the tree node, rebuild the toolbar combo box with toolStripQuery_Cmb_CreateComboBox, and write
 * the list with XmlDataSave. Query tabs are tied to a database by the full path in their
 * CI_TabPageInfo. Before a tab or database closes, DesignDataTableModCheck, CheckDataGridViewErr
 * and TabMainClose check for unsaved or invalid edits so they are not lost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NtCom.NtControl;
using NtCom.NtDataBase;
using System.IO;
using NtCom.NtModule;

namespace SPD
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// DBファイルを新規作成
        /// </summary>
        private void DBFileNew()
        {
            // Any exception is logged and the method returns silently, so a failure partway can
            // leave a file on disk with no tree node.
            try
            {
                using (SaveFileDialog ofd = new SaveFileDialog())
                {
                    ofd.Title = "新しいデータベースファイル";
                    ofd.Filter = "データベースファイル|*.db";
                    ofd.RestoreDirectory = true;

                    // Everything below runs only when the user confirms a file name; closing the
                    // dialog does nothing.
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        //パス長対策
                        if (System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(ofd.FileName.Trim()) > 200)
                        {
                            // Example: a 230-byte path whose file name is 40 bytes leaves a
                            // 190-byte folder part, so the message offers 200 - 190 = 10 bytes for
                            // the name.
                            int intFilePathByteLen = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(ofd.FileName.Trim());
                            int intFileNameByteLen = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(Path.GetFileName(ofd.FileName));
                            int intRemainByteLen = 200 - (intFilePathByteLen - intFileNameByteLen);

                            MessageBox.Show("ファイル名が長すぎます。\r\n指定したパスに保存する場合、ファイル名は" + intRemainByteLen + "バイト以下で設定してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // Any existing file at the chosen path is removed first. A return of 1 or
                        // 255 shows a message, and any non-zero return stops here.
                        int intRet = ntFile.DeleteFile(ofd.FileName.Trim());
                        switch (intRet)
                        {
                            case 1:
                                MessageBox.Show("ファイルが他のプログラムで使用されています。\r\nファイルを閉じてから再度実行してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            case 255:
                                MessageBox.Show("DBファイルの作成に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                        }

                        if (intRet != 0)
                        {
                            return;
                        }

                        //SQLiteに認識させるための最小構成を作っておく
                        NtDataBase dbNt = new NtDataBase();
                        // Opening and closing the file at once is enough to create it. When
                        // opening fails, the method still goes on to register the path.
                        if (dbNt.OpenDataBase(ofd.FileName))
                        {
                            dbNt.CloseDataBase();
                        }

                        //既に存在しているかチェック
                        bool boolSameFullPath = false;
                        // The root tree node is assumed to exist, and its children are the
                        // registered databases. Paths are compared as exact, case-sensitive
                        // strings.
                        NtTreeNode tnDB = (NtTreeNode)this.treeView.Nodes[0];
                        foreach (NtTreeNode tn in tnDB.Nodes)
                        {
                            if (tn.CI_DBFullPath == ofd.FileName.Trim())
                            {
                                boolSameFullPath = true;
                                break;
                            }
                        }

                        //エイリアス設定
                        if (!boolSameFullPath)
                        {
                            // When the path is already registered, the existing node is kept, and
                            // there is no alias prompt, combo rebuild or XML save.
                            using (frmRename frmRn = new frmRename())
                            {
                                // The rename dialog gets the sibling nodes, presumably to reject
                                // an alias already in use. An empty CI_MyNodeName marks a new
                                // entry, and the file name is offered as the default alias.
                                frmRn.CI_DBTreeNodes = tnDB.Nodes;
                                frmRn.CI_MyNodeName = string.Empty;
                                frmRn.CI_DBName = Path.GetFileName(ofd.FileName);
                                frmRn.ShowDialog();
                                //キャンセルされた場合新規作成したファイルは削除
                                if (frmRn.Cancel)
                                {
                                    // Cancelling the alias prompt removes the file created just
                                    // above, so no unregistered database is left behind.
                                    ntFile.DeleteFile(ofd.FileName);
                                    MessageBox.Show("操作はキャンセルされました。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }

                                //ツリービューにTableノード追加
                                treeView.SelectedNode = SetDBNode(frmRn.CI_DBName, ofd.FileName, tnDB);
                                // The combo box is rebuilt only after the node exists, so the new
                                // database appears in it.
                                toolStripQuery_Cmb_CreateComboBox();
                                //DBリスト(DB.xml)に書き込む
                                XmlDataSave();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// DBファイルを開く
        /// </summary>
        /// <returns>true:OK false:NG</returns>
        private bool DBFileOpen()
        {
            // Starts as true and turns false on cancel, on a failed check, on a duplicate or on an
            // exception.
            bool boolRetval = true;

            try
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Title = "データベースファイルを開く";
                    //すべてのファイルを表示
                    ofd.Filter = "すべてのファイル|*.*";
                    // The filter shows every file because CheckDBFile, not the extension, decides
                    // whether the file is a database.
                    ofd.RestoreDirectory = true;

                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        //SQLiteのデータベースかチェック
                        if (!CheckDBFile(ofd.FileName))
                        {
                            MessageBox.Show("指定されたファイルは、データベースとして認識できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        //既に存在しているかチェック
                        bool boolSameFullPath = false;
                        // Duplicates are found by the exact full path, the same way as in
                        // DBFileNew. The file is not modified at any point.
                        NtTreeNode tnDB = (NtTreeNode)this.treeView.Nodes[0];
                        foreach (NtTreeNode tn in tnDB.Nodes)
                        {
                            if (tn.CI_DBFullPath == ofd.FileName.Trim())
                            {
                                boolSameFullPath = true;
                                break;
                            }
                        }

                        //既に登録されている場合はエラー
                        if (boolSameFullPath)
                        {
                            using (frmRename frmRn = new frmRename())
                            {
                                MessageBox.Show("同じデータベースが既に登録されています。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }

                        //エイリアス設定
                        using (frmRename frmRn = new frmRename())
                        {
                            // Unlike DBFileNew, a cancel here deletes nothing, since the file
                            // belongs to the user.
                            frmRn.CI_DBTreeNodes = tnDB.Nodes;
                            frmRn.CI_MyNodeName = string.Empty;
                            frmRn.CI_DBName = System.IO.Path.GetFileName(ofd.FileName);
                            frmRn.ShowDialog();
                            //キャンセルされたら処理終わる
                            if (frmRn.Cancel)
                            {
                                MessageBox.Show("操作はキャンセルされました。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
                            }

                            //ツリービューにTableノード追加
                            treeView.SelectedNode = SetDBNode(frmRn.CI_DBName, ofd.FileName, tnDB);
                            toolStripQuery_Cmb_CreateComboBox();
                            //DBリスト(DB.xml)に書き込む
                            XmlDataSave();

                            boolRetval = true;
                        }
                    }
                    else
                    {
                        //キャンセル
                        boolRetval = false;
                    }
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                boolRetval = false;
            }
            return boolRetval;
        }

        /// <summary>
        /// 選択中のDBのエイリアスを変更
        /// </summary>
        private void DBFileAliasChange()
        {
            try
            {
                // Does nothing unless a database node is selected. Other node types fall through
                // without a message.
                NtTreeNode tnSel = (NtTreeNode)this.treeView.SelectedNode;
                if (tnSel.CI_NodeType == NtTreeView.NODE_TYPE.DBFILE)
                {
                    using (frmRename frmRn = new frmRename())
                    {
                        // CI_MyNodeName holds the node's current text, so the rename dialog knows
                        // which entry is being edited rather than added.
                        frmRn.CI_DBTreeNodes = tnSel.Parent.Nodes;
                        frmRn.CI_MyNodeName = tnSel.Text;
                        frmRn.CI_DBName = Path.GetFileName(tnSel.CI_DBAlias);
                        frmRn.ShowDialog();
                        if (!frmRn.Cancel)
                        {
                            //同じDBのTabを全て置換する
                            for (int i = 0; i < ntTabMain.TabPages.Count; i++)
                            {
                                // Tab titles have the form "alias:name". Only the part before the
                                // first colon is compared with the old alias, e.g.
                                // "old:クエリ[2].sql" becomes "new:クエリ[2].sql". The tabs must be
                                // updated before the node's alias changes, because the comparison
                                // needs the old alias.
                                if (tnSel.CI_DBAlias.Equals(ntTabMain.TabPages[i].Text.Split(':')[0].ToString()))
                                {
                                    // The rebuilt title keeps only the text between the first and
                                    // second colon.
                                    ntTabMain.TabPages[i].Text = frmRn.CI_DBName + ":" + ntTabMain.TabPages[i].Text.Split(':')[1].ToString();
                                    // The tab's own alias follows too, since releasing the database finds its tabs by it.
                                    NtTabPage ntp = (NtTabPage)ntTabMain.TabPages[i];
                                    NtTabPage.TAB_PAGE_INFO tpi = ntp.CI_TabPageInfo;
                                    if (tnSel.CI_DBAlias.Equals(tpi.DBAlias))
                                    {
                                        tpi.DBAlias = frmRn.CI_DBName;
                                        // Assigning tpi back through the property stores the new
                                        // alias on the page, whatever the property returns.
                                        ntp.CI_TabPageInfo = tpi;
                                    }
                                }
                            }

                            //ツリービューノード変更後のエイリアス
                            tnSel.CI_DBAlias = frmRn.CI_DBName;
                            //データベース名をツリービューノードに設定
                            tnSel.Text = tnSel.CI_DBAlias + "(" + tnSel.CI_DBFullPath + ")";

                            //ツールバー ComboBox にDBファイルフルパスを変更
                            toolStripQuery_Cmb_CreateComboBox();
                            //DBリスト(DB.xml)に書き込む
                            XmlDataSave();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// DBファイルを閉じる
        /// </summary>
        private void DBFileClose()
        {
            try
            {
                // No is the default button, so pressing Enter keeps the database.
                if (MessageBox.Show("データベースを解放します。\r\nよろしいですか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                // The confirmation comes before the node-type check, so it appears even when a
                // non-database node is selected.
                NtTreeNode tnSel = (NtTreeNode)this.treeView.SelectedNode;
                if (tnSel.CI_NodeType == NtTreeView.NODE_TYPE.DBFILE)
                {
                    //クエリエディタ・テーブル設計で編集中か
                    IEnumerable<NtTabPage> ieNt = ntTabMain.TabPages.Cast<NtTabPage>().Where(ntBase => ntBase.CI_TabPageInfo.DBFullPath.Equals(tnSel.CI_DBFullPath) && (ntBase.CI_TabPageInfo.NodeType == NtTreeView.NODE_TYPE.QUERY && ntBase.CI_TabPageInfo.nteQueryEditor.Document.IsDirty || ntBase.CI_TabPageInfo.NodeType == NtTreeView.NODE_TYPE.TABLE_DESIGN && DesignDataTableModCheck(ntBase)));
                    // A true result from TabPageSave stops the release, leaving the node and all
                    // tabs in place.
                    if (TabPageSave(ieNt))
                    {
                        return;
                    }

                    //ステータス領域にメッセージ表示
                    this.toolStripStatusLabel.Text = "データベースの解放中...";
                    // DoEvents lets the status text paint before the slower removal work starts.
                    Application.DoEvents();

                    //ノード削除
                    tnSel.Parent.Nodes[tnSel.Index].Remove();

                    //タブデータベース開放
                    foreach (NtTabPage tp in ntTabMain.TabPages.Cast<NtTabPage>().ToArray())
                    {
                        // Tabs are matched by full path, as in the unsaved check above, since a
                        // query tab's alias may be empty.
                        if (tnSel.CI_DBFullPath.Equals(tp.CI_TabPageInfo.DBFullPath))
                        {
                            // The loop walks a copy, so removing a tab skips none of the others.
                            ntTabMain.TabPages.Remove(tp);
                        }
                    }

                    //ツールバー ComboBox にDBファイルフルパスを削除
                    // Done after the tabs close, as rebuilding it rebinds the selected query tab.
                    toolStripQuery_Cmb_CreateComboBox();

                    //DBリスト(DB.xml)に書き込む
                    XmlDataSave();
                    //ステータス領域にメッセージ表示
                    this.toolStripStatusLabel.Text = "";
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// DBファイルのメンテナンス
        /// VACUUM実行
        /// </summary>
        private void DBFileOptimization()
        {
            try
            {
                NtTreeNode tnSel = (NtTreeNode)this.treeView.SelectedNode;
                if (tnSel.CI_NodeType == NtTreeView.NODE_TYPE.DBFILE)
                {
                    //ステータス領域にメッセージ表示
                    this.toolStripStatusLabel.Text = "最適化中...";
                    Application.DoEvents();

                    //VACUUM実行
                    using (NtDataBase dbNt = new NtDataBase(tnSel.CI_DBFullPath))
                    {
                        // VACUUM is SQLite's command that rebuilds the database file. The using
                        // block closes the connection afterwards.
                        dbNt.ExecuteNonQuery("VACUUM");
                    }

                    //ステータス領域にメッセージ表示
                    this.toolStripStatusLabel.Text = "";
                    //完了表示
                    MessageBox.Show("データベースの最適化が完了しました。", "最適化", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// SQLクエリファイルを開く
        /// </summary>
        private void OpenSQLFile()
        {
            try
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Title = "SQLファイル";
                    ofd.Filter = "SQLファイル(*.sql)|*.sql|すべてのファイル(*.*)|*.*";
                    ofd.RestoreDirectory = true;

                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen path goes through the same routine as files opened from a
                        // list, including the check for files already open.
                        OpenFileQuery(ofd.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// クエリタブを追加する
        /// </summary>
        private void QueryNew()
        {
            try
            {
                // The tab name ends up as "alias:クエリ[n].sql", or without the alias prefix when no
                // database can be found.
                string strTabName = string.Empty;
                string strDBAlias = string.Empty;

                //ツリービューのアクティブノードを調べる
                NtTreeNode nvTrnSel = (NtTreeNode)this.treeView.SelectedNode;

                //存在するDBファイル名を取得
                bool boolMyNodeFlg = false;
                // GetNodeUp walks from the selected node to its database ancestor, and
                // boolMyNodeFlg reports whether one was found.
                NtTreeNode nvTrnKeep = GetNodeUp(nvTrnSel, NtTreeView.NODE_TYPE.DBFILE, out boolMyNodeFlg);
                if (boolMyNodeFlg)
                {
                    strDBAlias = nvTrnKeep.CI_DBAlias + ":";
                }
                else
                {
                    //ツリーで選択が無い場合も考慮（コンボボックスで指定する）
                    if (!string.IsNullOrEmpty(this.toolStripQuery_Cmb.Text))
                    {
                        // With no database above the selection, the alias typed or shown in the
                        // combo box is used, if there is one.
                        strDBAlias = this.toolStripQuery_Cmb.Text + ":";
                    }
                }
                //クエリ[No].sqlとして、タブを作成する
                do
                {
                    // intQueryCount is a form field that only grows. Example: with the counter at
                    // 3 and "db:クエリ[3].sql" already open, the loop tries 4, and the counter ends
                    // at 5, so numbers are not reused.
                    strTabName = strDBAlias + "クエリ[" + intQueryCount + "].sql";
                    intQueryCount++;
                } while (CheckSameTabName(strTabName, NtTreeView.NODE_TYPE.QUERY, false));
                //クエリ作成
                NewQuery(strTabName);
                return;
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// クエリタブを作成
        /// </summary>
        /// <param name="strTabName">タブタイトル</param>
        private NtTabPage NewQuery(string strTabName)
        {
            // The page is created before the try, so it is returned even when later setup throws.
            // A caller may then get a page that was never added to ntTabMain.
            NtTabPage ntp = new NtTabPage(strTabName);

            try
            {
                ntp.ImageIndex = 3;

                NtTabPage.TAB_PAGE_INFO TPInfo = new NtTabPage.TAB_PAGE_INFO();

                //ペインFIX
                TPInfo.splitContainer = new SplitContainer();
                // Horizontal orientation places the editor (Panel1) above the results tab control
                // (Panel2).
                TPInfo.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
                TPInfo.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
                TPInfo.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                TPInfo.splitContainer.SplitterWidth = 5;
                TPInfo.splitContainer.TabStop = false;
                TPInfo.splitContainer.ContextMenuStrip = this.menuNoRightClickMenu;

                //タブ種別をQueryに
                TPInfo.NodeType = NtTreeView.NODE_TYPE.QUERY;

                //対象DBファイルフルパス
                NtTreeNode nvTrnSel = (NtTreeNode)this.treeView.SelectedNode;
                // With the root server node selected (or none, as at a first start), the target
                // database comes from the combo box; an empty path means the tab is not bound to
                // any database.
                if (nvTrnSel == null || nvTrnSel.CI_NodeType == NtTreeView.NODE_TYPE.SYSTEM)
                {
                    //コンボボックスのアイテムが存在しない場合
                    if (this.toolStripQuery_Cmb.ComboBox.Items.Count.Equals(0))
                    {
                        // An empty path leaves the tab bound to no database.
                        TPInfo.DBFullPath = "";
                    }
                    else
                    {
                        //Tabの対象DBを ComboBox で選択したDBにする

                        if (toolStripQuery_Cmb.ComboBox.SelectedValue == null
                            || toolStripQuery_Cmb.ComboBox.SelectedIndex == -1)
                        {
                            TPInfo.DBFullPath = "";
                        }
                        else
                        {
                            TPInfo.DBFullPath = this.toolStripQuery_Cmb.ComboBox.SelectedValue.ToString();
                        }
                    }
                }
                else
                {
                    //Tabの対象DBを ツリービュー で選択したDBにする
                    bool boolMyNodeFlg = false;
                    // Any node inside a database subtree, such as a table or column, binds the tab
                    // to that database's full path.
                    NtTreeNode nvTrn = GetNodeUp(nvTrnSel, NtTreeView.NODE_TYPE.DBFILE, out boolMyNodeFlg);
                    if (boolMyNodeFlg)
                    {
                        TPInfo.DBFullPath = nvTrn.CI_DBFullPath;
                    }
                    else
                    {
                        TPInfo.DBFullPath = "";
                    }
                }

                //エイリアスは空で設定
                TPInfo.DBAlias = String.Empty;

                //オブジェクト変更前に表示していたオブジェクト名
                TPInfo.NodeObjectName = String.Empty;

                //クエリエディタコントロール
                TPInfo.nteQueryEditor = new NtCom.NtControl.NtEditor.NtEditorControl();
                TPInfo.nteQueryEditor.Dock = DockStyle.Fill;
                TPInfo.nteQueryEditor.ContextMenuStrip = this.menuNtEditorQuery;
                TPInfo.nteQueryEditor.TextChanged += new EventHandler(nteQueryEditor_TextChanged);
                TPInfo.nteQueryEditor.MouseDown += new MouseEventHandler(nteQueryEditor_MouseDown);
                TPInfo.nteQueryEditor.Enter += new EventHandler(nteQueryEditor_Enter);

                TPInfo.nteQueryEditor.CI_SQLFilePath = String.Empty;
                // History is cleared after the options are applied, so the new editor starts with
                // nothing to undo.
                SetOptionValueQuery_Editor(TPInfo.nteQueryEditor);
                TPInfo.nteQueryEditor.Document.ClearHistory();

                //コントロールをペインのpanel1へ追加
                TPInfo.splitContainer.Panel1.Controls.Add(TPInfo.nteQueryEditor);

                //ドラッグは1箇所で行う TabControlのオプション
                TPInfo.ntcResult = new NtCom.NtControl.NtTabControl();
                // The results tab control shares the main tab control's MouseDown handler, and
                // reordering its tabs by dragging is turned off.
                TPInfo.ntcResult.MouseDown += new MouseEventHandler(this.NtTabMain_MouseDown);
                TPInfo.ntcResult.MouseUp += new MouseEventHandler(ntcResult_MouseUp);
                TPInfo.ntcResult.Dock = System.Windows.Forms.DockStyle.Fill;
                TPInfo.ntcResult.SortTabDragDrop = false;
                //コントロールをペインのpanel2へ追加
                TPInfo.splitContainer.Panel2.Controls.Add(TPInfo.ntcResult);

                // The results pane starts hidden, so the editor fills the whole tab.
                TPInfo.splitContainer.Panel2Collapsed = true;

                ntp.Controls.Add(TPInfo.splitContainer);

                // The info is assigned only after every control exists, so the stored copy holds
                // the finished editor and result controls.
                ntp.CI_TabPageInfo = TPInfo;

                ntTabMain.TabPages.Add(ntp);
                ntTabMain.SelectedTab = ntp;

                if (ntp.CI_TabPageInfo.nteQueryEditor != null)
                {
                    ntp.CI_TabPageInfo.nteQueryEditor.Focus();
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }

            return ntp;
        }

        /// <summary>
        /// ファイルオープンメニュー共通処理
        /// </summary>
        private void OpenFileQuery(string[] strFilePathArg)
        {
            try
            {
                //複数ファイル対応
                foreach (string strFilePath in strFilePathArg)
                {
                    // Each file is handled by the single-file overload, which catches its own
                    // errors, so one failed file does not stop the rest.
                    OpenFileQuery(strFilePath);
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// ファイルオープンメニュー共通処理
        /// </summary>
        private void OpenFileQuery(string strFilePath)
        {
            NtTabPage ntpOpen = null;
            try
            {
                //新規で入力されたクエリからDBファイルを開いて
                //ComboBox などを書きかえて CreateTab すると
                //初期の画面と違う
                //キチンと新規で開く様にパス名からやっておく

                //コンボボックス名称で ":" を付加する
                string strTab = System.IO.Path.GetFileName(strFilePath);
                // When the combo box shows a database alias, the tab is titled "alias:file.sql".
                // Otherwise only the file name is used.
                if (!string.IsNullOrEmpty(toolStripQuery_Cmb.Text))
                {
                    strTab = this.toolStripQuery_Cmb.Text + ":" + strTab;
                }

                //既に開いているファイルなら終了
                if (CheckSameFullPath(strFilePath, true))
                {
                    return;
                }

                //ファイルレイアウト
                ntpOpen = NewQuery(strTab);
                ntpOpen.CI_TabPageInfo.nteQueryEditor.CI_SQLFilePath = strFilePath;
                // OpenOrCreate creates an empty file when the path does not exist. The stream
                // stays open on the editor and allows others only to read, so no other program can
                // write the file while the tab holds it.
                ntpOpen.CI_TabPageInfo.nteQueryEditor.CI_FS = new System.IO.FileStream(strFilePath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.Read);
                ntpOpen.CI_TabPageInfo.nteQueryEditor.CI_SR = new System.IO.StreamReader(ntpOpen.CI_TabPageInfo.nteQueryEditor.CI_FS, System.Text.Encoding.GetEncoding("shift_jis"));
                // The file is decoded as Shift_JIS, and its line endings are converted to the
                // editor's own end-of-line code before display.
                ntpOpen.CI_TabPageInfo.nteQueryEditor.Text = ConvertNewLineCode(ntpOpen.CI_TabPageInfo.nteQueryEditor.CI_SR.ReadToEnd(), ntpOpen.CI_TabPageInfo.nteQueryEditor.EndOfLineCode);
                // History is cleared after the text is loaded, so undo cannot return to the empty
                // editor.
                ntpOpen.CI_TabPageInfo.nteQueryEditor.ClearHistory();
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                // A file that could not be read keeps no tab, so no later save can write over it.
                if (ntpOpen != null) ntTabMain.TabPages.Remove(ntpOpen);
                MessageBox.Show(this, string.Format("以下のエラーが発生したため、処理を中断しました。\n\nエラー【{0}】", ex.Message), "エラーが発生しました", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// デザインタブが変更されているかチェック
        /// </summary>
        /// <param name="ntp">ntbase</param>
        /// <returns>false:編集したテキストを更新しない true:編集したテキストを更新する</returns>
        private bool DesignDataTableModCheck(NtTabPage ntp)
        {
            // Changes are made to a local copy of the page info, and the finally block writes it
            // back, so IsDirtyDesign is stored even after an early return.
            NtTabPage.TAB_PAGE_INFO TPInfo = ntp.CI_TabPageInfo;

            try
            {
                // Focus moves to the table-name box before any comparison.
                TPInfo.txtTableName.Focus();

                // The flag is reset first, so a tab with no difference found ends up clean.
                TPInfo.IsDirtyDesign = false;

                //テーブル名が変更されているか
                if (TPInfo.txtTableName.Text != TPInfo.NodeObjectName)
                {
                    TPInfo.IsDirtyDesign = true;
                    return TPInfo.IsDirtyDesign;
                }

                //レコード数が異なるか、追加・削除されたレコードがあれば変更あり
                System.Data.DataTable dtEdit = (System.Data.DataTable)TPInfo.dgvData.DataSource;
                System.Data.DataTable dtTag = TPInfo.dtDesign;

                if (dtEdit.Rows.Count != dtTag.Rows.Count)
                {
                    TPInfo.IsDirtyDesign = true;
                    return TPInfo.IsDirtyDesign;
                }

                // Rows.Count still includes rows marked Deleted, so equal counts can hide a
                // deletion. The RowState check catches this. It also keeps the cell loop from
                // reading ItemArray on a deleted row, which would throw.
                IEnumerable<System.Data.DataRow> ieFilter = dtEdit.Rows.Cast<System.Data.DataRow>().Where(dr => dr.RowState == System.Data.DataRowState.Deleted || dr.RowState == System.Data.DataRowState.Added);
                if (ieFilter.Count().Equals(0) == false)
                {
                    //追加・削除されたレコードがあるので、更新が必要
                    TPInfo.IsDirtyDesign = true;
                    return TPInfo.IsDirtyDesign;
                }

                // Cells are compared as strings in row and column order. A DBNull cell and an
                // empty-string cell both give "" and count as equal. The first difference ends
                // both loops.
                for (int i = 0; i < dtEdit.Rows.Count; i++)
                {
                    for (int j = 0; j < dtEdit.Rows[i].ItemArray.Count(); j++)
                    {
                        if (dtEdit.Rows[i].ItemArray[j].ToString() != dtTag.Rows[i].ItemArray[j].ToString())
                        {
                            TPInfo.IsDirtyDesign = true;
                            break;
                        }
                    }
                    if (TPInfo.IsDirtyDesign)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, the result is whatever the flag held at that point, usually
                // false.
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                ntp.CI_TabPageInfo = TPInfo;
            }

            return TPInfo.IsDirtyDesign;
        }

        /// <summary>
        /// DataGridView に入力エラーが発生していないか確認
        /// </summary>
        /// <param name="ntp">TabPage</param>
        /// <returns>true:エラー発生</returns>
        private bool CheckDataGridViewErr(NtTabPage ntp)
        {
            bool boolRetval = false;

            try
            {
                //タブがデータタブでないか
                if (ntp.CI_TabPageInfo.NodeType != NtTreeView.NODE_TYPE.TABLE_NODE)
                {
                    return boolRetval;
                }

                //編集中のセルがあれば編集を確定する
                if (ntp.CI_TabPageInfo.dgvData.CurrentCell != null && ntp.CI_TabPageInfo.dgvData.Rows[ntp.CI_TabPageInfo.dgvData.CurrentCell.RowIndex].IsNewRow == false)
                {
                    if (ntp.CI_TabPageInfo.dgvData[ntp.CI_TabPageInfo.dgvData.CurrentCell.ColumnIndex, ntp.CI_TabPageInfo.dgvData.CurrentCell.RowIndex].IsInEditMode)
                    {
                        ntp.CI_TabPageInfo.dgvData.EndEdit();
                    }
                }

                //有効性検査でエラーが発生しているか
                IEnumerable<DataGridViewRow> ie = from dgvr in ntp.CI_TabPageInfo.dgvData.Rows.Cast<DataGridViewRow>().Where(dgvr => !string.IsNullOrEmpty(dgvr.ErrorText))
                                                  select (dgvr);
                // Any row with a non-empty ErrorText blocks the operation, and the user is told to
                // clear the errors first.
                if (ie.Count().Equals(0) == false)
                {
                    MessageBox.Show("入力中のデータにエラーが有るため、操作を中断しました。\r\nエラーを解除してから再度行ってください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return true;
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                // On an exception the result is false, so the caller goes ahead as if there were
                // no error.
                return boolRetval;
            }

            return boolRetval;
        }

        /// <summary>
        /// 選択中のタブを閉じられるか確認し、必要なら閉じる
        /// </summary>
        /// <param name="TabClose">true:閉じる（デザイン実行、DBファイルを開く等では閉じない）</param>
        private bool TabMainClose(bool TabClose)
        {
            // Returns true when the selected tab may be closed. With TabClose false, the method
            // only checks and prompts, and the tab stays open.
            bool boolRetval = false;

            try
            {
                //選択されているタブ取得
                if (this.ntTabMain.SelectedTab == null)
                {
                    return false;
                }

                NtTabPage ntSel = (NtTabPage)this.ntTabMain.SelectedTab;

                bool boolCancel = false;
                // Tab types without a case here have nothing to check and can always be closed.
                switch (ntSel.CI_TabPageInfo.NodeType)
                {
                    case NtTreeView.NODE_TYPE.TABLE_NODE:
                        //データのタブで編集中のセルにエラーがあったら中断
                        if (CheckDataGridViewErr(ntSel))
                        {
                            boolCancel = true;
                            break;
                        }
                        break;

                    case NtTreeView.NODE_TYPE.QUERY:
                        //クエリエディットされていたらテキスト保存
                        if (ntSel.CI_TabPageInfo.nteQueryEditor.Document.IsDirty)
                        {
                            // Yes saves through QuerySave, and a failed save keeps the tab open.
                            // No throws the edits away, and Cancel keeps the tab.
                            switch (MessageBox.Show("【" + ntSel.Text + "】は変更されています。\r\n保存しますか？", "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                            {
                                case DialogResult.Yes:
                                    //保存処理
                                    if (!QuerySave())
                                    {
                                        boolCancel = true;
                                    }
                                    break;
                                case DialogResult.No:
                                    break;
                                case DialogResult.Cancel:
                                    boolCancel = true;
                                    break;
                            }
                        }
                        break;

                    case NtTreeView.NODE_TYPE.TABLE_DESIGN:
                        //デザインが編集されていたら反映
                        if (DesignDataTableModCheck(ntSel))
                        {
                            switch (MessageBox.Show("【" + ntSel.Text + "】は変更されています。\r\n反映しますか？", "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                            {
                                case DialogResult.Yes:
                                    if (!DesignExecute())
                                    {
                                        boolCancel = true;
                                    }
                                    break;

                                case DialogResult.No:
                                    break;

                                case DialogResult.Cancel:
                                    boolCancel = true;
                                    break;
                            }
                        }
                        break;
                }

                //タブを閉じれるか
                if (!boolCancel)
                {
                    boolRetval = true;
                    if (TabClose)
                    {
                        //タブページ削除
                        this.ntTabMain.TabPages.Remove(this.ntTabMain.SelectedTab);
                        GC.Collect();

                        //タブが一つも表示されていない場合、ツリービューにフォーカス
                        if (this.ntTabMain.TabCount < 1)
                        {
                            this.treeView.Focus();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NtLog.WriteErrLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                // After an exception the tab is treated as not closable.
                boolRetval = false;
            }

            return boolRetval;
        }
    }
}
