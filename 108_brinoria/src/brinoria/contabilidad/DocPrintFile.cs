// Written from its caller, Mail500._DocPrint (created with the letter format, an
// IPrintableFile), which frmMail500 uses to print a letter file straight to the printer: Print()
// sends the file at _PathFile to Printer (the default printer unless set) NumCopies times through
// the shell's print command, and on failure returns false with ErrorMessage.
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public class DocPrintFile : IDocPrintFile
    {
        private readonly IPrintableFile _oFichero;

        public DocPrintFile(IPrintableFile toFichero)
        {
            _oFichero = toFichero;
            NumCopies = 1;
            Printer = new PrinterSettings().PrinterName;
            DocumentName = string.Empty;
            ErrorMessage = string.Empty;
        }

        public short NumCopies { get; set; }

        public string Printer { get; set; }

        public string DocumentName { get; set; }

        public string ErrorMessage { get; set; }

        public bool Print()
        {
            ErrorMessage = string.Empty;
            string lcFichero = _oFichero?._PathFile;
            if (string.IsNullOrWhiteSpace(lcFichero) || !File.Exists(lcFichero))
            {
                ErrorMessage = "No existe el fichero a imprimir " + lcFichero + ".";
                return false;
            }
            if (string.IsNullOrWhiteSpace(DocumentName))
                DocumentName = Path.GetFileName(lcFichero);

            try
            {
                for (int i = 0; i < Math.Max((short)1, NumCopies); i++)
                {
                    ProcessStartInfo loInfo = new ProcessStartInfo(lcFichero)
                    {
                        UseShellExecute = true,
                        CreateNoWindow = true,
                        WindowStyle = ProcessWindowStyle.Hidden,
                        Verb = string.IsNullOrWhiteSpace(Printer) ? "print" : "printto",
                        Arguments = string.IsNullOrWhiteSpace(Printer) ? string.Empty : "\"" + Printer + "\""
                    };
                    using (Process loProceso = Process.Start(loInfo))
                    {
                        loProceso?.WaitForExit(60000);
                    }
                }
            }
            catch (Exception loEx)
            {
                ErrorMessage = "No se ha podido imprimir " + DocumentName + "." + Environment.NewLine + loEx.Message;
                return false;
            }
            return true;
        }
    }
}
