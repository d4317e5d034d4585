/*
 * Reformats SQL text from a token list. Each clause keyword starts a new line, and the items of a
 * clause, the entries of CREATE or INSERT lists and AND/OR conditions go on indented lines.
 * Comments and quoted text are copied as they are. Settings from the options file become a
 * SqlFormatRule, which fixes comma placement, indent text, case changes and line endings. Format
 * tokenizes the input, then walks the tokens while a stack of frames, one per open parenthesis,
 * tracks the current clause and indent. NewLine, Append and Emit build the output line by line in
 * shared fields that each call resets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NtCom.NtConst;
using OPTION_INFO = NtCom.NtModule.NtXML.XML_DATA.OPTION_INFO;

namespace NtCom.NtModule
{
    /// <summary>カンマの位置</summary>
    public enum CommaEndOfLineType
    {
        /// <summary>前（次の行の先頭）</summary>
        NonEndOfLine,
        /// <summary>後ろ（行末）</summary>
        EndOfLine
    }

    /// <summary>文字変換（予約語・非予約語）</summary>
    public enum ReservedConversion
    {
        /// <summary>変換しない</summary>
        NoConversion,
        /// <summary>先頭1バイト大文字（残りは小文字）</summary>
        TopUpper,
        /// <summary>大文字</summary>
        Upper,
        /// <summary>小文字</summary>
        Lower
    }

    /// <summary>整形後の改行コード</summary>
    public enum EndOfLineCode
    {
        /// <summary>
        /// Format maps these to \r\n, \r and \n; CrLf is also what a missing option yields.
        /// </summary>
        CrLf,
        Cr,
        Lf
    }

    /// <summary>
    /// SQL整形ルール。
    /// </summary>
    public class SqlFormatRule
    {
        /// <summary>
        /// The defaults give leading commas, CRLF, one tab per level and no case changes; they
        /// apply wherever no option overrides them.
        /// </summary>
        public CommaEndOfLineType CommaEndOfLineType { get; set; } = CommaEndOfLineType.NonEndOfLine;
        public EndOfLineCode EndOfLineCode { get; set; } = EndOfLineCode.CrLf;
        public string IndentString { get; set; } = "\t";
        /// <summary>予約語の文字変換</summary>
        public ReservedConversion ReservedConversion { get; set; } = ReservedConversion.NoConversion;
        /// <summary>非予約語の文字変換</summary>
        public ReservedConversion NoKeywordConversion { get; set; } = ReservedConversion.NoConversion;
    }

    /// <summary>
    /// オプション情報から SQL整形ルールを作成する。
    /// </summary>
    public static class SqlFormatRuleSettings
    {
        /// <summary>
        /// オプション情報（SQL整形・クエリエディタの改行コード）を整形ルールに変換する。未設定・不明な値は初期値とする。
        /// </summary>
        /// <param name="optionInfo">オプション情報</param>
        /// <returns>整形ルール</returns>
        public static SqlFormatRule XML_Option_Info_SqlIndentTOSqlFormatRule(OPTION_INFO optionInfo)
        {
            // Starts from the defaults, so a null optionInfo or section returns the default rule
            // unchanged.
            SqlFormatRule rule = new SqlFormatRule();
            OPTION_INFO.OPTION_INFO_SQL_INDENT si = optionInfo?.Option_Info_SqlIndent;
            if (si != null)
            {
                // Only the exact text "After" moves commas to line ends; anything else keeps the
                // leading-comma default.
                if (si.CommaPos == "After") rule.CommaEndOfLineType = CommaEndOfLineType.EndOfLine;
                // "Tab" 以外は空白の数（"4" を含む）
                if (int.TryParse(si.IndentString, out int n) && n >= 0 && n <= 64) rule.IndentString = new string(' ', n);
                // Case conversions accept only the exact names listed in ToConversion.
                rule.ReservedConversion = ToConversion(si.ReservedString);
                rule.NoKeywordConversion = ToConversion(si.NoReservedString);
            }
            // Anything other than "Cr" or "Lf", including null, keeps CRLF.
            switch (optionInfo?.Option_Info_QueryEditor?.EditorNewLineCode)
            {
                case "Cr": rule.EndOfLineCode = EndOfLineCode.Cr; break;
                case "Lf": rule.EndOfLineCode = EndOfLineCode.Lf; break;
            }
            return rule;
        }

        /// <summary>
        /// The comparison is case-sensitive; unknown text, empty text or null means no conversion.
        /// </summary>
        private static ReservedConversion ToConversion(string value)
        {
            switch (value)
            {
                case "TopUpper": return ReservedConversion.TopUpper;
                case "Upper": return ReservedConversion.Upper;
                case "Lower": return ReservedConversion.Lower;
                default: return ReservedConversion.NoConversion;
            }
        }
    }

    /// <summary>
    /// SQL整形。句ごとに改行し、句の項目をインデントする。文字列・コメントはそのまま残す。
    /// </summary>
    public class SqlFormat
    {
        private enum TokenKind { Word, Param, Num, Quoted, Str, Line, Block, Punct }

        private class Token
        {
            public TokenKind Kind;
            public string Text;
            public bool NewLineBefore;   // 入力で直前に改行があった
            /// <summary>
            /// Computed on each access with the invariant culture; it is used for keyword
            /// comparisons only, never for output.
            /// </summary>
            public string Upper => Text.ToUpperInvariant();
        }

        /// <summary>括弧の種類（Query:文・副問合せ, List:列定義等の一覧, Plain:関数の引数等）</summary>
        private enum FrameKind { Query, List, Plain }

        /// <summary>
        /// One frame per open parenthesis, plus a bottom frame for the statement. A new Frame
        /// defaults to Kind Query, Base 0 and no clause, so top-level text is treated as a query.
        /// </summary>
        private class Frame
        {
            public FrameKind Kind;
            public int Base;             // 句の行のインデント数（List は項目の行）
            public int CloseLevel;       // 閉じ括弧の行のインデント数
            public string Clause;        // 現在の句（先頭の単語、結合は "JOIN"）
            public bool Block;           // 句の項目を次の行から書く
            public bool Between;         // BETWEEN の後の AND を待っている
            /// <summary>
            /// Count of CASE words not yet closed by END within this frame; while it is above zero,
            /// clause words, block commas and AND/OR do not break lines.
            /// </summary>
            public int CaseDepth;
        }

        /// <summary>句の表（"*" は任意の1語、末尾 "+" は項目を句の次の行に書く）</summary>
        private static readonly string[][] Clauses = new[]
        {
            "SELECT DISTINCT+", "SELECT ALL+", "SELECT+", "FROM+", "WHERE+", "GROUP BY+", "ORDER BY+", "HAVING+",
            "INSERT OR * INTO+", "INSERT INTO+", "REPLACE INTO+", "VALUES+", "UPDATE OR *+", "UPDATE+", "SET+",
            "DELETE FROM+", "WITH RECURSIVE+", "WITH+", "ON+", "USING", "UNION ALL", "UNION", "INTERSECT", "EXCEPT",
            "LIMIT", "CREATE", "DROP", "ALTER"
        }.Select(s => s.Split(' ')).ToArray();

        /// <summary>
        /// Words that may precede JOIN; MatchClause treats them as a clause start only when a JOIN
        /// follows.
        /// </summary>
        private static readonly string[] JoinWords = { "NATURAL", "LEFT", "RIGHT", "FULL", "INNER", "CROSS", "OUTER" };

        /// <summary>括弧の前に空白を入れる語</summary>
        private static readonly string[] SpaceBeforeParen = { "AND", "OR", "NOT", "IN", "AS", "ON", "USING", "VALUES", "EXISTS", "THEN", "WHEN", "ELSE", "IS", "BETWEEN", "LIKE", "SELECT", "FROM", "WHERE" };

        private readonly SqlFormatRule rule;
        /// <summary>
        /// Case-insensitive set used by Word for case conversion and by the unary-sign check.
        /// </summary>
        private readonly HashSet<string> reserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        // 出力の状態
        private List<string> lines;
        /// <summary>
        /// Text of the line being built, without indentation; NewLine prefixes the indent when it
        /// moves the line to lines.
        /// </summary>
        private StringBuilder cur;
        /// <summary>
        /// Indent count that NewLine will apply to the current line.
        /// </summary>
        private int curLevel;
        /// <summary>
        /// Set when the next emitted token must start a new line at ItemLevel, for example after a
        /// block clause keyword or a line comment.
        /// </summary>
        private bool pendingBreak;
        /// <summary>
        /// Set after a unary sign, so the next token is written without a space, as in -1.
        /// </summary>
        private bool glue;
        private Stack<Frame> frames;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sqlFormatRule">整形ルール</param>
        /// <param name="queryEditor">クエリエディタのオプション（予約語の一覧を使う）</param>
        public SqlFormat(SqlFormatRule sqlFormatRule, OPTION_INFO.OPTION_INFO_QUERY_EDITOR queryEditor)
        {
            // A null rule falls back to the defaults.
            rule = sqlFormatRule ?? new SqlFormatRule();
            var groups = queryEditor?.Reserved_Word_Info;
            // When the editor options hold word groups, only their words are used; otherwise the
            // word arrays from SystemValue are used. Null groups, null word lists and empty words
            // are skipped.
            IEnumerable<string[]> lists = groups != null ? groups.Where(g => g != null).Select(g => g.ReservedWords)
                : new[] { SystemValue.strInstructionArray, SystemValue.strUnitingArray, SystemValue.strFunctionArray };
            foreach (string[] words in lists.Where(w => w != null)) reserved.UnionWith(words.Where(w => !string.IsNullOrEmpty(w)));
            // Clause words are added with the '+' marker removed and the '*' wildcard left out,
            // and join words and JOIN are added too, so these keywords are case-converted even
            // when they are missing from the configured groups.
            foreach (string[] c in Clauses) reserved.UnionWith(c.Select(w => w.TrimEnd('+')).Where(w => w != "*"));
            reserved.UnionWith(JoinWords);
            reserved.Add("JOIN");
        }

        /// <summary>
        /// SQLを整形する。整形できない場合は入力をそのまま返す。
        /// </summary>
        /// <param name="sql">SQL</param>
        /// <param name="progress">進捗バー（null 可）</param>
        /// <param name="status">状態表示ラベル（null 可）</param>
        /// <returns>整形後のSQL</returns>
        public string Format(string sql, ToolStripProgressBar progress, ToolStripStatusLabel status)
        {
            try
            {
                List<Token> tokens = Tokenize(sql ?? "");
                // Empty or whitespace-only input, including null, is returned exactly as given.
                if (tokens.Count == 0) return sql;
                if (status != null) status.Text = "SQLを整形しています...";
                if (progress != null)
                {
                    progress.Minimum = 0;
                    progress.Maximum = tokens.Count;
                    progress.Value = 0;
                    progress.Visible = true;
                }

                // Output state lives in fields and is reset at the start of each call, so two
                // calls on one instance must not overlap.
                lines = new List<string>();
                cur = new StringBuilder();
                curLevel = 0;
                pendingBreak = glue = false;
                frames = new Stack<Frame>();
                // The bottom frame is a Query frame at level 0, so top-level clauses start at
                // column 0 and their items at level 1.
                frames.Push(new Frame());
                // Set after ';', so a blank line is inserted before whatever comes next, whether
                // comment or code.
                bool pendingStatement = false;
                string eol = rule.EndOfLineCode == EndOfLineCode.Cr ? "\r" : rule.EndOfLineCode == EndOfLineCode.Lf ? "\n" : "\r\n";

                for (int i = 0; i < tokens.Count; i++)
                {
                    // Updates the bar only every 200 tokens; DoEvents lets the window repaint
                    // during a long format on the UI thread.
                    if (progress != null && i % 200 == 0)
                    {
                        progress.Value = i;
                        Application.DoEvents();
                    }

                    Token t = tokens[i];
                    Frame f = frames.Peek();

                    // コメントは元の位置に残す（前に改行があれば新しい行、行コメントの後は改行）
                    if (t.Kind == TokenKind.Line || t.Kind == TokenKind.Block)
                    {
                        // A comment on a new line after ';' gets the same blank-line separation
                        // that the next statement would.
                        if (t.NewLineBefore && pendingStatement) { NewLine(0); lines.Add(""); pendingStatement = false; }
                        else if (t.NewLineBefore) NewLine(ItemLevel());
                        // Line endings inside a block comment are converted to the chosen
                        // end-of-line code, and the comment is spaced from any text already on the
                        // line.
                        Append(t.Kind == TokenKind.Block ? t.Text.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", eol) : t.Text, cur.Length > 0);
                        // A line comment ends its line; a block comment does so only when the next
                        // token started on a new line in the input.
                        if (t.Kind == TokenKind.Line || (i + 1 < tokens.Count && tokens[i + 1].NewLineBefore)) pendingBreak = true;
                        continue;
                    }

                    // 文の区切り（; の後）は空行を挟む
                    if (pendingStatement)
                    {
                        NewLine(0);
                        lines.Add("");
                        pendingStatement = false;
                    }

                    string u = t.Kind == TokenKind.Word ? t.Upper : null;
                    int n;
                    // Clause keywords are recognised only in a Query frame and outside CASE, so a
                    // FROM inside a function call's parentheses stays inline. Example: with
                    // default rules, "select a from t" becomes four lines: "select", a
                    // tab-indented "a", "from" and a tab-indented "t".
                    if (u != null && f.Kind == FrameKind.Query && f.CaseDepth == 0 && (n = MatchClause(tokens, i, out bool block)) > 0)
                    {
                        NewLine(f.Base);
                        for (int j = 0; j < n; j++) Append(Word(tokens[i + j]), j > 0);
                        // The stored clause drives later decisions: REPLACE INTO is stored as
                        // INSERT so its column list is laid out like INSERT's, any join is stored
                        // as JOIN, and other clauses are stored by their first word, such as GROUP
                        // or INSERT.
                        f.Clause = u == "REPLACE" ? "INSERT" : tokens[i + n - 1].Upper == "JOIN" ? "JOIN" : u;
                        f.Block = block;
                        f.Between = false;
                        // Block clauses put their first item on the next line; non-block ones,
                        // such as LIMIT or UNION, keep it on the same line.
                        pendingBreak = block;
                        // Skips the remaining words of a multi-word clause; the loop's own
                        // increment adds the last one.
                        i += n - 1;
                        continue;
                    }

                    if (t.Kind == TokenKind.Punct && t.Text == "(")
                    {
                        // The parenthesis is written on the current line before a frame is pushed,
                        // so the frame's levels are taken from the line it opens on.
                        Emit(t);
                        // Comments are skipped when looking ahead at the word after the
                        // parenthesis.
                        Token next = tokens.Skip(i + 1).FirstOrDefault(x => x.Kind != TokenKind.Line && x.Kind != TokenKind.Block);
                        string nu = next?.Kind == TokenKind.Word ? next.Upper : "";
                        if (nu == "SELECT" || nu == "WITH" || nu == "VALUES")
                        {
                            // A subquery's clauses indent one level deeper than the line holding
                            // "(", and its ")" returns to that line's level.
                            frames.Push(new Frame { Kind = FrameKind.Query, Base = curLevel + 1, CloseLevel = curLevel });
                        }
                        else if (f.Kind == FrameKind.Query && f.CaseDepth == 0 && (f.Clause == "CREATE" || f.Clause == "INSERT"))
                        {
                            // Inside CREATE or INSERT, a parenthesised list such as column
                            // definitions puts each entry on its own line at Base.
                            frames.Push(new Frame { Kind = FrameKind.List, Base = curLevel + 1, CloseLevel = curLevel });
                            pendingBreak = true;
                        }
                        else frames.Push(new Frame { Kind = FrameKind.Plain });
                        continue;
                    }

                    // The count check keeps the bottom frame: an unmatched ")" falls through and
                    // is written as ordinary punctuation.
                    if (t.Kind == TokenKind.Punct && t.Text == ")" && frames.Count > 1)
                    {
                        frames.Pop();
                        // f is the frame just popped. Query and List frames put ")" on its own
                        // line at CloseLevel, while Plain frames keep it inline.
                        if (f.Kind != FrameKind.Plain) NewLine(f.CloseLevel);
                        Emit(t);
                        continue;
                    }

                    if (t.Kind == TokenKind.Punct && t.Text == ",")
                    {
                        // Commas break lines only between list entries and between items of a
                        // block clause outside CASE; other commas, such as those between function
                        // arguments, fall through and are emitted inline.
                        if (f.Kind == FrameKind.List || (f.Kind == FrameKind.Query && f.Block && f.CaseDepth == 0))
                        {
                            if (rule.CommaEndOfLineType == CommaEndOfLineType.EndOfLine)
                            {
                                // Trailing comma: the comma ends the item line, and the next token
                                // starts a new line.
                                Emit(t);
                                pendingBreak = true;
                            }
                            else
                            {
                                // Leading comma: the comma starts the next item line, and the
                                // following token is written directly after it, giving lines like
                                // ",b".
                                NewLine(ItemLevel());
                                Append(",", false);
                            }
                            continue;
                        }
                    }
                    else if (t.Kind == TokenKind.Punct && t.Text == ";")
                    {
                        Emit(t);
                        // All open frames are discarded at ';', so unbalanced parentheses do not
                        // carry into the next statement.
                        frames.Clear();
                        frames.Push(new Frame());
                        pendingStatement = true;
                        continue;
                    }

                    // CASE and END only adjust the counter; BETWEEN marks that the AND that
                    // follows belongs to the range and must not break the line.
                    if (u == "CASE") f.CaseDepth++;
                    else if (u == "END" && f.CaseDepth > 0) f.CaseDepth--;
                    else if (u == "BETWEEN") f.Between = true;
                    else if ((u == "AND" || u == "OR") && f.Kind == FrameKind.Query && f.CaseDepth == 0
                        && (f.Clause == "WHERE" || f.Clause == "HAVING" || f.Clause == "ON"))
                    {
                        if (u == "AND" && f.Between) f.Between = false;
                        else NewLine(ItemLevel());
                    }

                    // 単項の符号は次の語に付ける
                    int p = i - 1;
                    while (p >= 0 && (tokens[p].Kind == TokenKind.Line || tokens[p].Kind == TokenKind.Block)) p--;
                    // A + or - is unary when nothing precedes it, or when the previous non-comment
                    // token is punctuation other than ")" or is a reserved word; the next token is
                    // then glued on. So "= -1" keeps "-1", while "a - 1" stays spaced.
                    bool unary = t.Kind == TokenKind.Punct && (t.Text == "-" || t.Text == "+") && (p < 0
                        || (tokens[p].Kind == TokenKind.Punct && tokens[p].Text != ")") || (tokens[p].Kind == TokenKind.Word && reserved.Contains(tokens[p].Text)));
                    Emit(t);
                    glue = unary;
                }
                // Flushes the last line; NewLine adds nothing when the line is empty.
                NewLine(0);

                string result = string.Join(eol, lines);
                // A trailing line break in the input is kept, using the chosen end-of-line code.
                if (sql.EndsWith("\n") || sql.EndsWith("\r")) result += eol;
                return result;
            }
            catch (Exception ex)
            {
                // Any failure while formatting is logged, and the input is returned unchanged.
                NtLog.WriteErrLog(nameof(SqlFormat), nameof(Format), ex);
                return sql;
            }
            finally
            {
                // Runs on every exit, including the early return for empty input.
                if (progress != null) progress.Visible = false;
            }
        }

        /// <summary>
        /// 位置 i から始まる句を探す。
        /// </summary>
        /// <returns>句の語数（句でない場合は 0）</returns>
        private static int MatchClause(List<Token> tokens, int i, out bool block)
        {
            // Joins put their table on the next line.
            block = true;
            // 結合（[NATURAL] [LEFT|RIGHT|FULL|INNER|CROSS] [OUTER] JOIN）
            int j = i;
            while (j < tokens.Count && tokens[j].Kind == TokenKind.Word && JoinWords.Contains(tokens[j].Upper)) j++;
            // The count includes the JOIN itself; "LEFT OUTER JOIN" returns 3. Join words not
            // followed by JOIN, such as a LEFT used as a function name, fall through to the table.
            if (j < tokens.Count && tokens[j].Kind == TokenKind.Word && tokens[j].Upper == "JOIN") return j - i + 1;

            // Patterns are tried in table order and the first full match wins, which is why longer
            // forms such as SELECT DISTINCT come before SELECT. "*" accepts any word, so "INSERT
            // OR REPLACE INTO" matches as 4 words.
            foreach (string[] c in Clauses)
            {
                int k = 0;
                for (; k < c.Length; k++)
                {
                    Token t = i + k < tokens.Count ? tokens[i + k] : null;
                    string w = c[k].TrimEnd('+');
                    if (t == null || t.Kind != TokenKind.Word || (w != "*" && t.Upper != w)) break;
                }
                if (k == c.Length)
                {
                    // Only the '+' on the pattern's last element decides block layout.
                    block = c[k - 1].EndsWith("+");
                    return k;
                }
            }
            return 0;
        }

        /// <summary>現在の括弧の中で項目を書く行のインデント数</summary>
        private int ItemLevel()
        {
            Frame f = frames.Peek();
            // Plain frames keep the current level; List frames and queries before their first
            // clause use Base; and items of a clause sit one level below the clause keyword.
            return f.Kind == FrameKind.Plain ? curLevel : f.Kind == FrameKind.List || f.Clause == null ? f.Base : f.Base + 1;
        }

        /// <summary>行を確定し、次の行のインデント数を設定する。</summary>
        private void NewLine(int level)
        {
            // NewLine writes nothing for an empty line, so calling it twice only changes the level
            // for the next text.
            if (cur.Length > 0)
            {
                // Indentation is IndentString repeated once per level; with four spaces and level
                // 2, that is eight spaces.
                lines.Add(string.Concat(Enumerable.Repeat(rule.IndentString ?? "", curLevel)) + cur);
                cur.Clear();
            }
            curLevel = level;
            pendingBreak = false;
        }

        private void Append(string text, bool space)
        {
            if (space && cur.Length > 0) cur.Append(' ');
            cur.Append(text);
        }

        /// <summary>
        /// トークンを現在の行に書く。前の語との間の空白は記号に応じて決める。
        /// </summary>
        private void Emit(Token t)
        {
            // A pending break is taken before the space is chosen, so spacing is decided against
            // the new line's content.
            if (pendingBreak) NewLine(ItemLevel());
            string last = cur.Length > 0 ? cur.ToString() : "";
            char prev = last.Length > 0 ? last[last.Length - 1] : ' ';
            // No space goes before , ) . or ;, after ( or ., after a lone leading comma, or after
            // a unary sign. A "(" joins a preceding name or quoted name, as in count(*), unless
            // the line ends with one of SpaceBeforeParen's words, as in IN (1, 2).
            bool space = !(t.Kind == TokenKind.Punct && (t.Text == "," || t.Text == ")" || t.Text == "." || t.Text == ";"))
                && prev != '(' && prev != '.' && last != "," && !glue
                && !(t.Text == "(" && (char.IsLetterOrDigit(prev) || prev == '_' || prev == '"' || prev == ']' || prev == '`')
                    && !SpaceBeforeParen.Any(w => last.EndsWith(w, StringComparison.OrdinalIgnoreCase)));
            // A word after '.' is a name part, so it takes the non-keyword case rule.
            Append(Word(t, prev == '.'), space);
            glue = false;
        }

        /// <summary>語の大文字・小文字を変換する（文字列・引用符付き名前・数値等はそのまま。"." の後の語は名前とする）。</summary>
        private string Word(Token t, bool afterDot = false)
        {
            // Only bare words change case; parameters, numbers, strings, quoted names, comments
            // and punctuation are copied as written.
            if (t.Kind != TokenKind.Word) return t.Text;
            // Example: with TopUpper for keywords, "sElEcT" becomes "Select".
            ReservedConversion conv = reserved.Contains(t.Text) && !afterDot ? rule.ReservedConversion : rule.NoKeywordConversion;
            if (conv == ReservedConversion.NoConversion) return t.Text;
            char[] cs = t.Text.ToCharArray();
            for (int i = 0; i < cs.Length; i++)
            {
                // Characters outside ASCII are left untouched.
                if (cs[i] > 0x7f) continue;
                bool upper = conv == ReservedConversion.Upper || (conv == ReservedConversion.TopUpper && i == 0);
                cs[i] = upper ? char.ToUpperInvariant(cs[i]) : char.ToLowerInvariant(cs[i]);
            }
            return new string(cs);
        }

        /// <summary>
        /// SQLをトークンに分ける。閉じていない文字列・コメントは末尾までとする。
        /// </summary>
        private static List<Token> Tokenize(string s)
        {
            var list = new List<Token>();
            int i = 0;
            // Records whether a line break occurred since the previous token; the next token built
            // stores it in NewLineBefore.
            bool nl = false;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c))
                {
                    if (c == '\r' || c == '\n') nl = true;
                    i++;
                    continue;
                }
                int start = i;
                TokenKind kind;
                char n1 = i + 1 < s.Length ? s[i + 1] : '\0';
                // A -- comment runs up to, but not including, the next line break.
                if (c == '-' && n1 == '-')
                {
                    kind = TokenKind.Line;
                    while (i < s.Length && s[i] != '\r' && s[i] != '\n') i++;
                }
                else if (c == '/' && n1 == '*')
                {
                    kind = TokenKind.Block;
                    int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = e < 0 ? s.Length : e + 2;
                }
                else if (c == '\'' || c == '"' || c == '`' || c == '[')
                {
                    // Single quotes give a string; double quotes, backquotes and brackets give a
                    // quoted name.
                    kind = c == '\'' ? TokenKind.Str : TokenKind.Quoted;
                    char close = c == '[' ? ']' : c;
                    i++;
                    while (i < s.Length)
                    {
                        if (s[i++] != close) continue;
                        // A doubled closing quote, as in 'it''s', stays inside the token. Brackets
                        // have no such escape, so the first "]" ends the name. An unclosed quote
                        // runs to the end of the input.
                        if (close != ']' && i < s.Length && s[i] == close) { i++; continue; }   // '' 等のエスケープ
                        break;
                    }
                }
                else if (char.IsDigit(c) || (c == '.' && char.IsDigit(n1)))
                {
                    kind = TokenKind.Num;
                    for (i++; i < s.Length; i++)
                    {
                        char d = s[i];
                        // Numbers take digits, letters, '.' and '_', plus a sign right after e or
                        // E unless the number starts with 0x: "1e-5" is one token, while "0x1E+1"
                        // splits before "+".
                        bool sign = (d == '+' || d == '-') && (s[i - 1] == 'e' || s[i - 1] == 'E') && !s.Substring(start, i - start).StartsWith("0x", StringComparison.OrdinalIgnoreCase);
                        if (!(char.IsLetterOrDigit(d) || d == '.' || d == '_' || sign)) break;
                    }
                }
                else if (char.IsLetter(c) || c == '_' || ((c == ':' || c == '@' || c == '$' || c == '?') && (char.IsLetterOrDigit(n1) || n1 == '_')))
                {
                    // Bare words start with a letter or '_'. A ':', '@', '$' or '?' followed by a
                    // letter, digit or '_' starts a parameter such as @id or ?1. Both kinds
                    // continue over letters, digits, '_' and '$'.
                    kind = char.IsLetter(c) || c == '_' ? TokenKind.Word : TokenKind.Param;
                    for (i++; i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '$'); i++) { }
                }
                else
                {
                    kind = TokenKind.Punct;
                    string two = s.Substring(i, Math.Min(2, s.Length - i));
                    // The listed two-character operators stay one token; any other character,
                    // including a lone '?', becomes a one-character token.
                    i += Array.IndexOf(new[] { "<=", ">=", "<>", "!=", "==", "||", "<<", ">>" }, two) >= 0 ? 2 : 1;
                }
                list.Add(new Token { Kind = kind, Text = s.Substring(start, i - start), NewLineBefore = nl });
                nl = false;
            }
            return list;
        }
    }
}
