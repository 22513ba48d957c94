// Stand-in for Word's COM interop assembly (Microsoft.Office.Interop.Word), which no registry
// serves and which drives the Word program over COM. Word is an outside host program that these
// machines can't have and Mono has no COM: the types the program calls are here, and starting
// Word (ApplicationClass) fails as it does on a machine without Word, with a COMException.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    public enum WdReplace { wdReplaceNone = 0, wdReplaceOne = 1, wdReplaceAll = 2 }

    public enum WdHeaderFooterIndex { wdHeaderFooterPrimary = 1, wdHeaderFooterFirstPage = 2, wdHeaderFooterEvenPages = 3 }

    public interface Find
    {
        bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics,
            ref object MatchAlefHamza, ref object MatchControl);
    }

    public interface Range
    {
        Find Find { get; }
        string Text { get; set; }
    }

    public interface HeaderFooter
    {
        Range Range { get; }
    }

    public interface HeadersFooters
    {
        HeaderFooter this[WdHeaderFooterIndex Index] { get; }
    }

    public interface Section
    {
        Range Range { get; }
        HeadersFooters Headers { get; }
    }

    public interface Sections
    {
        Section this[int Index] { get; }
    }

    public interface Document
    {
        string FullName { get; }
        Sections Sections { get; }
        void Activate();
        void Save();
    }

    public interface Documents : IEnumerable
    {
        Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform);
    }

    public interface Window
    {
        void SetFocus();
    }

    public interface Application
    {
        Documents Documents { get; }
        Document ActiveDocument { get; }
        Window ActiveWindow { get; }
        bool Visible { get; set; }
        void Activate();
    }

    /// <summary>Starts Word: there is none on this machine, so no instance is ever made.</summary>
    public class ApplicationClass : Application
    {
        public ApplicationClass()
        {
            throw new COMException("Word is not installed on this machine (class Word.Application is not registered).", unchecked((int)0x80040154));
        }

        public Documents Documents { get { return null; } }
        public Document ActiveDocument { get { return null; } }
        public Window ActiveWindow { get { return null; } }
        public bool Visible { get; set; }
        public void Activate() { }
    }
}
