/*
 * Helpers shared by the report code. Reports are read from files in the temp folder by XML
 * deserialization. A missing or unreadable file yields a new Report in design mode, with the error
 * message set when reading failed, and each call also stores the result in the static _loReport.
 * MeasureString sizes text on a canvas by splitting it into styled runs with GetTextDescriptors.
 * LeerConfigIni reads a value stored on the line after its label, and _FormatearStringEspecial
 * forwards a string to a method loaded by reflection, falling back to the input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using Sage.Designer.Model;
using DevComponents.DotNetBar;
using System.Reflection;

namespace brinoria.reports
{
    public class Utils
    {
        private static Report _loReport;

        public static bool _ConvertNumericToString { get; set; }

        private static Report _GetReport(String tcFile)
        {
            FileStream loStreamReport = null;
            try
            {
                string lcPath = Path.Combine(Path.GetTempPath(), tcFile);
                if (File.Exists(lcPath))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(Report));
                    loStreamReport = new FileStream(lcPath, FileMode.Open);
                    // A document containing a DTD fails to read and ends up in the catch below.
                    XmlReaderSettings loSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    using (XmlReader loXmlReader = XmlReader.Create(loStreamReport, loSettings))
                    {
                        _loReport = (Report)xs.Deserialize(loXmlReader);
                    }
                }
                else
                {
                    // A missing file is not an error: the new design-mode Report carries no error
                    // message.
                    _loReport = new Report();
                    _loReport._Mode = Report.DesignMode.yes;
                }
            }
            catch (Exception loError)
            {
                _loReport = new Report();
                _loReport._Mode = Report.DesignMode.yes;
                _loReport._Error_Message = string.Format("Se ha producido un error al intentar obtener los datos {0}", loError.Message);
            }
            finally
            {
                // The stream is closed here whether or not deserialization succeeded.
                if (loStreamReport != null)
                {
                    loStreamReport.Close();
                }
            }
            return _loReport;

        }

        public static Report _GetReportFunctions()
        {
            return _GetReport("reportfunc.file");
        }

        public static Report _GetReport()
        {
            return _GetReport("report.file");
        }

        /// <summary>
        /// Deletes only report.file; reportfunc.file is left in place.
        /// </summary>
        public static void _RemoveFileReport()
        {
            string lcPath = Path.Combine(Path.GetTempPath(), "report.file");
            if (File.Exists(lcPath))
            {
                File.Delete(lcPath);
            }
        }

        /// <summary>
        /// Reads and deserializes report.file again on every call.
        /// </summary>
        public static DataTable _GetDataTable()
        {
            return _GetReport()._ReportData;
        }

        public static System.Drawing.SizeF MeasureString(String tcText, Sage.Reporting.Model.ITextStyle toTextStyle, ICanvas tcCanvas)
        {
            Sage.Reporting.Engine.TextRender.TextDescriptor[] descriptors = null;
            Sage.Designer.GraphicsElementRenderAttributes loRender = new Sage.Designer.GraphicsElementRenderAttributes();
            Sage.Reporting.Engine.Model.TextAttributes loTextAttributes = new Sage.Reporting.Engine.Model.TextAttributes();
            //Para medir bien no calcula la última letra como debe en función del estilo y medida lo cortaba al renderizar, para evitarlo
            //le ponemos unas «a» de más que no afectan al texto, y que en teoría eliminarán esos problemas con la última letra.
            String lcTextToMeasure = "aa";
            loTextAttributes.Text = tcText + lcTextToMeasure;
            descriptors = GetTextDescriptors(tcText + lcTextToMeasure, 0, toTextStyle, loTextAttributes);
            // The returned size includes the two extra characters appended above.
            return Sage.Reporting.Engine.TextRender.MeasureString(tcCanvas, loRender, descriptors, loTextAttributes);
        }

        /// <summary>
        /// Splits text into runs of consecutive characters that share a style and an element. For
        /// "abc" with a range making positions 1 to 2 bold, the result is "a" in the default style
        /// at LinePosition 0 and "bc" in bold at LinePosition 1. Empty text gives an empty array.
        /// </summary>
        private static Sage.Reporting.Engine.TextRender.TextDescriptor[] GetTextDescriptors(string text, int start, Sage.Reporting.Model.ITextStyle defaultStyle, Sage.Reporting.Model.ITextAttributes attributes)
        {
            List<Sage.Reporting.Engine.TextRender.TextDescriptor> list = new List<Sage.Reporting.Engine.TextRender.TextDescriptor>();
            Sage.Reporting.Engine.TextRender.TextDescriptor desc = new Sage.Reporting.Engine.TextRender.TextDescriptor();
            if (text.Length > 0)
            {
                desc.Style = defaultStyle;
                desc.LinePosition = 0;
                desc.TextPosition = start;
                list.Add(desc);
            }
            for (int j = 0; j < text.Length; j++)
            {
                Sage.Reporting.Model.ITextStyle style = defaultStyle;
                IElement element = null;
                // Among the ranges covering this position, later ones override earlier ones until
                // both a style and an element are known. With a non-null default style, the first
                // range that supplies an element ends the search.
                foreach (Sage.Reporting.Model.ITextRange range in attributes.Attributes)
                {
                    if ((start + j >= range.Start) && (start + j < (range.Start + range.Length)))
                    {
                        Sage.Reporting.Model.ITextFormatting formatting = range as Sage.Reporting.Model.ITextFormatting;
                        Sage.Reporting.Model.ITextElement element2 = range as Sage.Reporting.Model.ITextElement;
                        if (formatting != null)
                        {
                            style = formatting.TextStyle;
                        }
                        if (element2 != null)
                        {
                            element = element2.Element;
                        }
                        if ((style != null) && (element != null))
                        {
                            break;
                        }
                    }
                }
                if (!object.ReferenceEquals(desc.Style, style) || !object.ReferenceEquals(desc.Element, element))
                {
                    // The first descriptor has no text yet, so it is retargeted instead of being
                    // left as an empty run.
                    if (desc.Text == null)
                    {
                        desc.Style = style;
                        desc.Element = element;
                    }
                    else
                    {
                        desc = new Sage.Reporting.Engine.TextRender.TextDescriptor();
                        desc.Style = style;
                        desc.LinePosition = j;
                        desc.TextPosition = j + start;
                        desc.Element = element;
                        list.Add(desc);
                    }
                }
                desc.Text = desc.Text + text[j].ToString();
            }
            return list.ToArray();
        }

        /// <summary>
        /// Returns the trimmed line that follows the first line equal to the trimmed label, in the
        /// given file or in config.ini under tcRutaIni. Matching is exact and case-sensitive. Empty
        /// arguments, a missing file, a label that is not found, or any error give an empty string;
        /// a label on the last line also ends up empty through the catch.
        /// </summary>
        public static string LeerConfigIni(string tcEtiqueta, string tcRutaIni, string tcFicheroIni = "")
        {
            StreamReader loReader;
            string lcPath = string.Empty;
            string lcValue = string.Empty;
            bool llReaded = false;


            if (string.IsNullOrEmpty(tcEtiqueta) || string.IsNullOrEmpty(tcRutaIni))
                return "";

            try
            {

                tcEtiqueta = tcEtiqueta.Trim();

                lcPath = tcRutaIni;
                lcPath = Path.Combine(lcPath, !string.IsNullOrEmpty(tcFicheroIni) ? tcFicheroIni : "config.ini");

                if (File.Exists(lcPath))
                {
                    loReader = File.OpenText(lcPath);

                    while ((lcValue = loReader.ReadLine()) != null)
                    {

                        lcValue = lcValue.Trim();
                        if (lcValue == tcEtiqueta)
                        {
                            lcValue = loReader.ReadLine().Trim();
                            llReaded = true;
                            break;
                        }
                    }

                    loReader.Close();
                }

                if (!llReaded)
                {
                    lcValue = "";
                }


            }
            catch (Exception loEx)
            {
                lcValue = "";
            }


            return lcValue;
        }


        /// <summary>
        /// Looks for the named executable in the application base folder, loads it, and through
        /// reflection calls the static method of the same name on the named type. A missing file,
        /// type or method, a thrown exception, or a null result all return tcOriginal unchanged.
        /// </summary>
        public static string _FormatearStringEspecial(string tcOriginal)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sage.50.exe");

            if (System.IO.File.Exists(path))
            {
                try
                {

                    Assembly obj = Assembly.LoadFile(path);

                    if (obj != null)
                    {

                        Type type = obj.GetType("brinoria.functions.FUNCTIONS");

                        if (type != null)
                        {

                            object valor = null;

                            // For a static method, the target passed to Invoke is ignored.
                            valor = type.GetMethod("_FormatearStringEspecial").Invoke(type, new object[] { tcOriginal });

                            if (valor != null)
                            {
                                return valor.ToString();
                            }

                        }

                    }

                }

                catch (Exception ex)
                {

                }

            }

            return tcOriginal;
        }
    }
}
