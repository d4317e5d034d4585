/*
 * Assigns a character class to every character by scanning the text left to right. At each
 * position, line highlights are tried first, then enclosures, then whole words against the keyword
 * sets. Within each list, the first one registered wins. A matched span is written in one step and
 * scanning resumes after it. Characters that nothing matches are never written, so the caller must
 * initialise classes beforehand.
 */
using System;
using System.Collections.Generic;

namespace NtCom.NtControl.NtEditor.Highlighter
{
    /// <summary>
    /// 文字ごとの文字種（色分け）を決めるハイライタ
    /// </summary>
    public interface IHighlighter
    {
        /// <summary>
        /// text 全体を解析して classes（text と同じ長さ）に文字種を書き込む
        /// </summary>
        void Highlight(string text, CharClass[] classes);
    }

    /// <summary>
    /// キーワード、囲み（文字列・ブロックコメント）、行末までの強調（行コメント）による色分け。
    /// 文書ごとの状態は持たないので、複数のエディタで共有できる
    /// </summary>
    public class KeywordHighlighter : IHighlighter
    {
        class Enclosure { public string Open, Close; public CharClass Klass; public bool MultiLine; }
        class KeywordSet { public HashSet<string> Words; public CharClass Klass; }

        readonly List<Enclosure> lines = new List<Enclosure>(), enclosures = new List<Enclosure>();
        readonly List<KeywordSet> keywordSets = new List<KeywordSet>();

        /// <summary>
        /// キーワード群を登録する（単語単位で一致）
        /// </summary>
        /// <param name="keywords">キーワード（順不同・重複可）</param>
        /// <param name="klass">文字種</param>
        /// <param name="ignoreCase">大文字・小文字を区別しない</param>
        public void AddKeywordSet(string[] keywords, CharClass klass, bool ignoreCase)
        {
            var words = new HashSet<string>(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
            // Entries are trimmed, and blank entries are skipped.
            foreach (string w in keywords) if (w.Trim().Length > 0) words.Add(w.Trim());
            keywordSets.Add(new KeywordSet { Words = words, Klass = klass });
        }

        /// <summary>
        /// 開始文字列から終了文字列までの囲みを登録する（複数行にまたがる）
        /// </summary>
        public void AddEnclosure(string opener, string closer, CharClass klass)
        {
            AddEnclosure(opener, closer, klass, true);
        }

        /// <summary>
        /// 開始文字列から終了文字列までの囲みを登録する
        /// </summary>
        /// <param name="multiLine">false の時は行末で終わる</param>
        public void AddEnclosure(string opener, string closer, CharClass klass, bool multiLine)
        {
            enclosures.Add(new Enclosure { Open = opener, Close = closer, Klass = klass, MultiLine = multiLine });
        }

        /// <summary>
        /// 開始文字列から行末までの強調を登録する
        /// </summary>
        public void AddLineHighlight(string opener, CharClass klass)
        {
            lines.Add(new Enclosure { Open = opener, Klass = klass });
        }

        /// <inheritdoc/>
        public void Highlight(string text, CharClass[] classes)
        {
            int n = text.Length, i = 0;
            while (i < n)
            {
                int end = -1;
                CharClass k = CharClass.Normal;
                foreach (Enclosure e in lines)
                    if (string.CompareOrdinal(text, i, e.Open, 0, e.Open.Length) == 0) { end = LineEnd(text, i); k = e.Klass; break; }
                if (end < 0)
                    foreach (Enclosure e in enclosures)
                    {
                        if (string.CompareOrdinal(text, i, e.Open, 0, e.Open.Length) != 0) continue;
                        // Example: in 'ab' with the opener and closer both "'", the search starts
                        // at 1 and finds 3, so end is 4. An unclosed enclosure runs to lim, which
                        // is the line end or the text end.
                        int lim = e.MultiLine ? n : LineEnd(text, i), from = Math.Min(lim, i + e.Open.Length);
                        int j = text.IndexOf(e.Close, from, lim - from, StringComparison.Ordinal);
                        end = j < 0 ? lim : j + e.Close.Length;
                        k = e.Klass;
                        break;
                    }
                // Requiring a non-word character before the start stops keywords from matching the
                // tail of a word that a span ended inside.
                if (end < 0 && IsWord(text[i]) && (i == 0 || !IsWord(text[i - 1])))
                {
                    int j = i;
                    while (j < n && IsWord(text[j])) j++;
                    string w = text.Substring(i, j - i);
                    foreach (KeywordSet s in keywordSets)
                        if (s.Words.Contains(w)) { end = j; k = s.Klass; break; }
                    // A word that is not a keyword is skipped whole, so no opener or keyword
                    // starting inside it is matched.
                    if (end < 0) { i = j; continue; }
                }
                if (end < 0) { i++; continue; }
                // The loop leaves i at end, so scanning resumes right after the span.
                for (; i < end; i++) classes[i] = k;
            }
        }

        /// <summary>
        /// char.IsLetterOrDigit is Unicode-aware, so kana and kanji count as word characters.
        /// </summary>
        static bool IsWord(char c) => char.IsLetterOrDigit(c) || c == '_';

        static int LineEnd(string text, int i)
        {
            // Lines may end in CR or LF. The span stops before the first of either.
            int j = text.IndexOfAny(new[] { '\r', '\n' }, i);
            return j < 0 ? text.Length : j;
        }
    }
}
