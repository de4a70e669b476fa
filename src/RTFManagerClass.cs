/*
 * Splits an RTF string into per-page RTF fragments and converts RTF to plain text with
 * DevExpress's RichEditDocumentServer. SplitByPages marks page breaks with a sentinel token, then
 * cuts the document between sentinel matches, while SplitByPages1 splits the raw RTF with a regex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;


namespace NewDevExpLib
{
    public class RTFManager
    {
        private const string pb = "$PAGE_BREAK$";


        public static string[] SplitByPages(string aRTF)
        {

            RichEditDocumentServer rds = new RichEditDocumentServer();
            // The page-break group is replaced in the raw RTF before loading, so each break
            // becomes searchable sentinel text.
            rds.RtfText = aRTF.Replace(@"{\cf0 \page }", pb);

            rds.BeginUpdate();


            // CR LF form-feed sequences in the loaded text also become the sentinel.
            rds.Document.ReplaceAll("\r\n\f", pb, SearchOptions.None);

            ISearchResult result = rds.Document.StartSearch(pb);
            DocumentPosition curPos = rds.Document.CreatePosition(0);

            List<string> res = new List<string>();
            bool pbMatched = false;
            while (result.FindNext())
            {
                // The range runs from the end of the previous sentinel to the start of this one,
                // so no fragment contains a sentinel.
                DocumentRange rng = rds.Document.CreateRange(curPos, result.CurrentResult.Start.ToInt() - curPos.ToInt());
                res.Add(rds.Document.GetRtfText(rng));
                curPos = result.CurrentResult.End;
                pbMatched = true;
            }
            // The text after the last sentinel becomes the final page; with no sentinel at all,
            // the whole document is one page.
            if (pbMatched)
            {
                DocumentRange rng = rds.Document.CreateRange(curPos, rds.Document.Range.End.ToInt() - curPos.ToInt());
                res.Add(rds.Document.GetRtfText(rng));
            }
            else
            {
                res.Add(rds.Document.RtfText);
            }
            rds.EndUpdate();

            return res.ToArray();
        }

        // Използвайки RTF метадан.
        public static string[] SplitByPages1(string aRTF)
        {
            // The lookahead stops control words such as \pagebb from counting as a break.
            return System.Text.RegularExpressions.Regex.Split(aRTF, @"\\page(?![a-z])");
        }

        public static string RtfToPlainText(string aRTF)
        {
            RichEditDocumentServer rds = new RichEditDocumentServer();
            rds.RtfText = aRTF;
            // If no text can be extracted, the input is returned unchanged.
            return string.IsNullOrEmpty(rds.Text) ? aRTF : rds.Text;
        }
    }
}
