// Stand-in for DevExpress's rich-text API: keeps a document's plain text only.
using System.Text.RegularExpressions;

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum SearchOptions { None }

    public record DocumentPosition(int Offset)
    {
        public int ToInt() => Offset;
    }

    public record DocumentRange(DocumentPosition Start, DocumentPosition End);

    public interface ISearchResult
    {
        bool FindNext();
        DocumentRange CurrentResult { get; }
    }

    public class Document : ISearchResult
    {
        public string Text = "";
        string find;

        public DocumentRange CurrentResult { get; set; }

        public DocumentRange Range => CreateRange(new(0), Text.Length);

        public string RtfText
        {
            get => GetRtfText(Range);
            // Only the plain text survives, unlike DevExpress, which keeps the formatting, fonts
            // and styles.
            set => Text = Regex.Replace(value, @"\{\\(fonttbl|colortbl|stylesheet|info|\*)(\{[^{}]*\}|[^{}])*\}|\\([\\{}])|\\([a-z]+)-?\d* ?|[{}\r\n]",
                m => m.Groups[3].Value + m.Groups[4].Value switch { "par" => "\r\n", "page" => "\f", "tab" => "\t", _ => "" });
        }

        public DocumentPosition CreatePosition(int aOffset) => new(aOffset);
        public DocumentRange CreateRange(DocumentPosition aStart, int aLength) => new(aStart, new(aStart.Offset + aLength));
        public string GetRtfText(DocumentRange aRange) => @"{\rtf1 " + Text[aRange.Start.Offset..aRange.End.Offset]
            .Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}").Replace("\r\n", @"\par ").Replace("\f", @"\page ") + "}";

        public void ReplaceAll(string aFind, string aReplace, SearchOptions aOptions) => Text = Text.Replace(aFind, aReplace);

        public ISearchResult StartSearch(string aFind)
        {
            find = aFind;
            CurrentResult = CreateRange(new(0), 0);
            return this;
        }

        public bool FindNext()
        {
            int i = Text.IndexOf(find, CurrentResult.End.Offset, System.StringComparison.Ordinal);
            if (i >= 0)
                CurrentResult = CreateRange(new(i), find.Length);
            return i >= 0;
        }
    }
}

namespace DevExpress.XtraRichEdit
{
    public class RichEditDocumentServer : API.Native.Document
    {
        public API.Native.Document Document => this;

        /// <summary>
        /// Does nothing in this stub; DevExpress's BeginUpdate holds back layout and change
        /// notifications until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }
}
