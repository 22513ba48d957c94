/*
 * Converts a report file on disk into a label report bound to the table named by the Report
 * object. It rewrites references to filter fields in expressions so they point at that table. It
 * then moves the elements of every section into the title page, each pushed down by the heights of
 * the sections before it, and removes the other sections. The file is saved after a backup is
 * made, with its read-only attribute lifted for the save and put back afterwards. Files already of
 * Label type are left untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.IO;
using System.Data;
using Sage.Reporting.Model;
using Sage.Designer.Model;
using System.Windows.Forms;
using System.Drawing;
using Sage.Reporting.Engine.Model;
using System.Text.RegularExpressions;
using DevComponents.DotNetBar;


namespace brinoria.reports
{
    public class TransformReport
    {
        /// <summary>
        /// Returns false only when the file does not exist. It returns true when the file is
        /// already a label, when no table name is set, and also when the conversion throws, because
        /// the catch discards the exception.
        /// </summary>
        public static bool _TransformReportToLabel(Report toReport)
        {
            bool llChangeAttributes = false;

            string lcPath = toReport._Path._PathFile;

            if (File.Exists(lcPath))
            {
                IReport loReport = Sage.Reporting.Engine.Model.ReportFile.LoadFile(lcPath);

                List<IElement> loElements = new List<IElement>();

                List<IElement> toRemove = new List<IElement>();

                if (loReport.ReportType != ReportType.Label)
                {

                    FileAttributes loAttributes = File.GetAttributes(lcPath);

                    // Remembers whether read-only was lifted, so the attribute can be restored
                    // after saving.
                    if ((loAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(lcPath, loAttributes & ~FileAttributes.ReadOnly);
                        llChangeAttributes = true;
                    }

                    // Without a table name, nothing in the report is changed and nothing is
                    // written to disk.
                    if (!string.IsNullOrEmpty(toReport._TableName))
                    {
                        loReport.ReportType = ReportType.Label;

                        // With table T these are: lcFind "[T]", lcFind10 the pattern "Filtro\.",
                        // lcReplace "[T]." and lcReplace10 the pattern "\[Filtro\]".
                        string lcFind = string.Format("[{0}]", toReport._TableName);
                        string lcFind10 = string.Format(@"{0}\.", ReportsDataFields.KEY_NAME);
                        string lcReplace = string.Format("[{0}].", toReport._TableName);
                        string lcReplace10 = string.Format(@"\[{0}\]", ReportsDataFields.KEY_NAME);

                        try
                        {
                            // Each column name drives two case-insensitive regex rewrites in group
                            // expressions, filter expressions, variable expressions and
                            // conditional formatting. With table T and column Total, both
                            // "[Filtro].Total" and "Filtro.Total" become "[T].Total". The dot
                            // after "\[Filtro\]" is unescaped, so it matches any single character.
                            foreach (DataColumn loColumn in toReport._ReportData.Columns)
                            {

                                var LcColumn = loColumn.ColumnName;

                                string lcReplace11 = string.Format(@"{0}.{1}", lcReplace10, LcColumn);
                                
                                var lcFind2 = string.Format(@"{0}.{1}", lcFind, LcColumn);
                                var lcFind3 = string.Format(@"{0}{1}", lcFind10, LcColumn);
                                var lcReplace3 = string.Format(@"{0}{1}", lcReplace, LcColumn);

                                foreach (IElement loPage in loReport.Pages)
                                {
                                    foreach (ISection loSection in ((IPage)loPage).Sections)
                                    {
                                        // The Contains check is case-sensitive, so text that names
                                        // the column only in a different case is not rewritten,
                                        // even though the regexes ignore case.
                                        if (!string.IsNullOrEmpty(loSection.GroupExpression) && loSection.GroupExpression.Contains(LcColumn))
                                        {
                                            string lcGroupExpression = loSection.GroupExpression;
                                            lcGroupExpression = Regex.Replace(lcGroupExpression, lcReplace11, lcFind2, RegexOptions.IgnoreCase);
                                            lcGroupExpression = Regex.Replace(lcGroupExpression, lcFind3, lcReplace3, RegexOptions.IgnoreCase);
                                            loSection.GroupExpression = lcGroupExpression;
                                        }
                                        if (!string.IsNullOrEmpty(loSection.FilterExpression) && loSection.FilterExpression.Contains(LcColumn))
                                        {
                                            string lcFilterExpression = loSection.FilterExpression;
                                            lcFilterExpression = Regex.Replace(lcFilterExpression, lcReplace11, lcFind2, RegexOptions.IgnoreCase);
                                            lcFilterExpression = Regex.Replace(lcFilterExpression, lcFind3, lcReplace3, RegexOptions.IgnoreCase);
                                            loSection.FilterExpression = lcFilterExpression;
                                        }
                                        foreach (Element loElement in loSection.Children)
                                        {
                                            if (loElement is Variable)
                                            {
                                                Variable loVariable = (Variable)loElement;
                                                if (!string.IsNullOrEmpty(loVariable.Expression) && loVariable.Expression.Contains(LcColumn))
                                                {
                                                    string lcExpression = loVariable.Expression;
                                                    lcExpression = Regex.Replace(lcExpression, lcReplace11, lcFind2, RegexOptions.IgnoreCase);
                                                    lcExpression = Regex.Replace(lcExpression, lcFind3, lcReplace3, RegexOptions.IgnoreCase);
                                                    loVariable.Expression = lcExpression;
                                                }
                                            }
                                            if (loElement is IFormattedReportElement)
                                            {
                                                IFormattedReportElement loObject = (IFormattedReportElement)loElement;
                                                if (!string.IsNullOrEmpty(loObject.ConditionalFormatting) && loObject.ConditionalFormatting.Contains(LcColumn))
                                                {
                                                    string lcConditionalFormatting = loObject.ConditionalFormatting;
                                                    lcConditionalFormatting = Regex.Replace(lcConditionalFormatting, lcReplace11, lcFind2, RegexOptions.IgnoreCase);
                                                    lcConditionalFormatting = Regex.Replace(lcConditionalFormatting, lcFind3, lcReplace3, RegexOptions.IgnoreCase);
                                                    loObject.ConditionalFormatting = lcConditionalFormatting;
                                                }
                                            }

                                        }
                                    }

                                }

                            }

                            // Flattening pass: each section's children are collected first and
                            // then the section itself, so the order of loElements records which
                            // section every element came from. Linked dimensions are cleared and
                            // the anchor is reset to top-left before the elements are moved.
                            foreach (IElement loPage in loReport.Pages)
                            {

                                foreach (ISection loSection in ((IPage)loPage).Sections)
                                {
                                    foreach (Element loElement in loSection.Children)
                                    {
                                        if (loElement.LinkedDimension != null)
                                        {
                                            loElement.LinkedDimension = null;
                                            loElement.LinkedDimensionAnchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));
                                        }
                                        loElements.Add(loElement);
                                    }
                                    // Every section is emptied, the title page included; the title
                                    // page's own elements are re-added in the next pass along with
                                    // the rest.
                                    loSection.Children.Clear();
                                    loElements.Add(loSection);
                                    // Only title page sections are kept; all others are removed
                                    // after their elements have moved.
                                    if (loSection.SectionType != SectionType.TitlePage)
                                    {
                                        toRemove.Add(loSection);
                                    }
                                }
                            }

                            // Running vertical offset: each element is pushed down by the total
                            // height of the sections listed before its own section. For a title of
                            // height 20 with an element at Y 5, followed by a detail of height 30
                            // with an element at Y 2, the elements end at Y 5 and Y 22, and the
                            // title grows from 20 to 70.
                            float lfSumValue = 0;

                            foreach (IElement loPage in loReport.Pages)
                            {

                                foreach (ISection loSection in ((IPage)loPage).Sections)
                                {
                                    // If the report has no TitlePage section, no section receives
                                    // the collected elements, and every section is still removed
                                    // below.
                                    if (loSection.SectionType == SectionType.TitlePage)
                                    {
                                        foreach (IElement loElement in loElements)
                                        {
                                            if (loElement is ISection)
                                            {
                                                lfSumValue += loElement.Dimension.Height;
                                            }
                                            else
                                            {
                                                loElement.Location = new PointF(loElement.Location.X, loElement.Location.Y + lfSumValue);
                                                loSection.Children.Add(loElement);
                                            }
                                        }
                                        loSection.Dimension = new SizeF(loSection.Dimension.Width, loSection.Dimension.Height + lfSumValue);
                                    }
                                }
                            }

                            // Removal runs after the loops over Pages and Sections, so those
                            // collections are not changed while they are being enumerated.
                            foreach (ISection loSection in toRemove)
                            {
                                foreach (IPage loPage in loReport.Pages)
                                {
                                    if (loSection.Parent == loPage)
                                    {
                                        loPage.Sections.Remove(loSection);
                                    }
                                }
                            }

                            // Binds the report to the table using the bracketed name, for example
                            // "[T]".
                            loReport.DataObject = lcFind;

                            //Guardamos copia de seguridad
                            _CreateBackup(lcPath);

                            // The backup is copied before saving, so it holds the report as it was
                            // before the conversion.
                            Sage.Reporting.Engine.Model.ReportFile.SaveToFile(loReport, Sage.Reporting.Engine.Model.ReportFileIOFactory.CreateReportFile(lcPath));

                            // Restores read-only only if it was lifted above.
                            if (llChangeAttributes)
                            {
                                File.SetAttributes(lcPath, File.GetAttributes(lcPath) | FileAttributes.ReadOnly);
                            }

                        }
                        catch (Exception loEx)
                        {

                        }
                    }
                }


            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the file to the same path with ".bak" appended, overwriting any earlier copy, and
        /// marks the copy read-only.
        /// </summary>
        private static void _CreateBackup(string lcPath)
        {
            try
            {
                FileInfo loFileInfo = new FileInfo(lcPath);
                if (File.Exists(lcPath))
                {
                    //Modificamos fichero por la extensión .bak e intentamos guardar
                    string lcFile = string.Format("{0}{1}", loFileInfo.FullName, ".bak");
                    File.Copy(lcPath, lcFile, true);
                    File.SetAttributes(lcFile, File.GetAttributes(lcFile) | FileAttributes.ReadOnly);
                }
            }
            catch
            {
                //No se admiten excepciones
            }
        }

        public TransformReport()
        {

        }
    }
}
