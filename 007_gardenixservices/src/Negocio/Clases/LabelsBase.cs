/*
 * Manages the labels of one type. It loads them from the ETIQUETAS table filtered by that type or,
 * when no rows come back, from the .report files in the base folder. It also saves, deletes and
 * checks labels in that table, and prepares their report files, filters and data for design and
 * printing. _TypeLabel must be set before _Load, since every query and folder path is built from
 * it. Derived classes supply the database name, the label factory and the printer setup, and may
 * move the base and custom folders. A label's report file is copied from a template in the base
 * folder into the custom folder before it is designed.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.services.Negocio.Clases
{
    public abstract class LabelsBase : ILabelsManager
    {
        #region Variables
        private string _cPathEtiquetas = string.Empty;
        private string _cTipoEtiqueta = string.Empty;
        private List<ILabel> _oListLabels = new List<ILabel>();

        /// <summary>
        /// Both fragments begin and end with a backslash, so a derived class can put a root folder
        /// straight in front of them by string concatenation, as ManagerLabels does.
        /// </summary>
        public const string _cPathBase = @"\reports\brinoria.reports\etiquetas\base\";
        public const string _cPathPersonalizado = @"\reports\brinoria.reports\etiquetas\personalizados\";
        /// <summary>
        /// Same file name that LabelBase uses as its default _ReportBase, which _CreateFile falls
        /// back to when the type has no template of its own.
        /// </summary>
        public const string _cReportBase = "template.template";
        #endregion

        #region Metodos virtuales
        /// <summary>
        /// Names the database that qualifies the ETIQUETAS table in every query here.
        /// </summary>
        protected abstract string _DataBase { get; }
        /// <summary>
        /// The two-argument form builds a label from a table row. The one-argument form builds one
        /// from a file name, or a blank label when given "".
        /// </summary>
        protected abstract ILabel _CreateLabel(string lcEtiqueta, string tcXml);
        protected abstract ILabel _CreateLabel(string lcFile);
        #endregion

        #region M O D I F I C A B L E
        protected virtual string _PathBase
        {
            get
            {
                return _cPathBase;
            }
        }
        protected virtual string _PathPersonalizado
        {
            get
            {
                return _cPathPersonalizado;
            }
        }
        /// <summary>
        /// Copies print settings from the document onto the label before printing. Returning false
        /// makes _Print stop without printing.
        /// </summary>
        protected abstract bool _ConfigureDocPrint(ILabel loLabel, IDocumentoImprimible toDocument);
        #endregion

        #region F U N C I O N E S   P Ú B L I C A S
        #region G E T  Y  S E T
        /// <summary>
        /// Used as the tipo filter in every query and as the sub-folder under both the base and
        /// custom folders.
        /// </summary>
        public string _TypeLabel
        {
            get
            {
                return _cTipoEtiqueta;
            }

            set
            {
                _cTipoEtiqueta = value;
            }
        }

        /// <summary>
        /// Returns the live list. _Load replaces the list instance, so a reference taken before a
        /// reload keeps the old labels.
        /// </summary>
        public List<ILabel> _Labels
        {
            get
            {
                return _oListLabels;
            }
        }
        #endregion

        #region Load
        /// <summary>
        /// Table rows take priority over files: the folder is read only when the query returns no
        /// rows or a null table. With a blank type nothing runs, and the previous list stays.
        /// </summary>
        public void _Load()
        {
            var loDT = new DataTable();

            // Carga de etiquetas en la tabla configurada por el usuario
            if (!string.IsNullOrWhiteSpace(_TypeLabel))
            {
                DB.SQLExec($"SELECT nombre, config FROM {DB.SQLDatabase(_DataBase, "ETIQUETAS")} WHERE tipo = {(DB.SQLString(_TypeLabel))} ", ref loDT);

                if (loDT != null && loDT.Rows.Count > 0)
                {
                    _oListLabels = _GetLabelsByDataTable(loDT);
                }
                else
                {
                    _oListLabels = _GetLabelsByFiles();
                }
            }
        }

        /// <summary>
        /// Builds one label per row. When neither the custom nor the base type folder has
        /// "&lt;nombre&gt;.report", it creates the custom copy from a template. For example, nombre
        /// " Caja " gives the file "Caja.report".
        /// </summary>
        protected virtual List<ILabel> _GetLabelsByDataTable(DataTable toDt)
        {
            var llRet = new List<ILabel>();
            ILabel loEtiqueta;
            var lcFile = string.Empty;

            foreach (DataRow loRow in toDt.Rows)
            {
                lcFile = $"{Convert.ToString(loRow["nombre"]).Trim()}.report";

                // Creación del objeto de documento
                loEtiqueta = _CreateLabel(Convert.ToString(loRow["nombre"]).Trim(), Convert.ToString(loRow["config"]));
                llRet.Add(loEtiqueta);


                // Si no existe el archivo de reporte se crea basándonos en la clase base
                if (!File.Exists(Path.Combine(_PathPersonalizado, _TypeLabel, lcFile)) && !File.Exists(Path.Combine(_PathBase, _TypeLabel, lcFile)))
                {
                    _CreateFile(loEtiqueta);
                }
            }

            return llRet;
        }

        /// <summary>
        /// Each *.report file in the base type folder becomes a label named after the file, with no
        /// stored config. Any exception is shown in a message box, and an empty list is returned,
        /// because llRet is only assigned after ToList finishes.
        /// </summary>
        protected virtual List<ILabel> _GetLabelsByFiles()
        {
            var lcFolder = string.Empty;
            var llRet = new List<ILabel>();

            try
            {
                lcFolder = Path.Combine(_PathBase, _TypeLabel);

                if (Directory.Exists(lcFolder))
                {
                    llRet = Directory.GetFiles(lcFolder, $"*.report").Select(path => _CreateLabel(Path.GetFileNameWithoutExtension(path))).ToList();
                }
            }
            catch (Exception ex)
            {
                FUNCTIONS._MessageBox(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            return llRet;
        }
        #endregion

        #region Nueva etiqueta
        /// <summary>
        /// Opens the properties dialog for a label with an empty name. It returns null unless the
        /// dialog closes with OK; nothing is saved here.
        /// </summary>
        public virtual ILabel _NewLabel(string tcReportBase)
        {
            var loLabel = _CreateLabel("");
            if (_Show(loLabel) != DialogResult.OK) return null;
            return loLabel;
        }
        #endregion

        #region Mostrar formulario con detalle de etiqueta
        /// <summary>
        /// The form gets this manager and the label, so it can call back into the manager. The
        /// result is read after the modal dialog closes.
        /// </summary>
        public virtual DialogResult _Show(ILabel loLabel)
        {
            var loFrm = new frmEtiquetasPropiedadesBase
            {
                _LabelsManager = this,
                _Etiqueta = loLabel
            };
            loFrm._ShowDialog();
            return loFrm.DialogResult;
        }
        #endregion

        #region Borrar etiqueta
        /// <summary>
        /// The &amp;&amp; makes the custom report file be deleted only after the SQL delete reports
        /// success. The base template is never touched.
        /// </summary>
        public bool _Delete(ILabel toLabel)
        {
            return DB.SQLExec($"DELETE FROM {DB.SQLDatabase(_DataBase, "ETIQUETAS")} WHERE tipo = {DB.SQLString(_TypeLabel)}  AND nombre = {DB.SQLString(toLabel._Nombre)} ")
                && _DeleteFile(toLabel._Nombre);
        }
        #endregion

        #region Comprueba Existencia
        /// <summary>
        /// True when any row matches both the current type and the given name.
        /// </summary>
        public bool ExistsLabel(string tcLabelName)
        {
            var loDtrs = new DataTable();
            var lcSQL = string.Empty;

            lcSQL = $"SELECT config FROM {DB.SQLDatabase(_DataBase, "ETIQUETAS")} WHERE tipo = {DB.SQLString(_TypeLabel)}  AND nombre = {DB.SQLString(tcLabelName)} ";
            DB.SQLExec(lcSQL, ref loDtrs);

            return loDtrs.Rows.Count > 0;
        }
        #endregion

        #region Menú diseño
        /// <summary>
        /// In the shown code, _CreateFile returns true on every path that doesn't throw. So the
        /// label is always configured with filters and data before the editor opens.
        /// </summary>
        public void _Design(ILabel toLabel)
        {
            if (_CreateFile(toLabel))
            {
                toLabel = _ConfigureLabel(toLabel);
                ((DocPrint)toLabel._DocPrint)._OpenEditor();
            }
        }

        /// <summary>
        /// Filters start from the DocPrint and then pass through _ConfigureParameters. The label's
        /// _Document turns them into the filters and data table. With no document, the label gets
        /// an empty dictionary and an empty table.
        /// </summary>
        protected virtual ILabel _ConfigureLabel(ILabel toLabel)
        {
            var loDictionary = new Dictionary<string, object>();
            /* Creando diccionario de Filtros dinámicos desde el DocPrint */
            toLabel._DocPrint._ConfigurarObtencionFiltros(ref loDictionary);

            loDictionary = _ConfigureParameters(loDictionary);

            if (toLabel._Document != null)
            {
                toLabel._Filtros = toLabel._Document._Obtener_Filtros_SageReports(loDictionary);
                toLabel._DataTable = toLabel._Document._Obtener_Datos_SageReports(loDictionary);
            }
            else
            {
                toLabel._Filtros = new Dictionary<string, object>();
                toLabel._DataTable = new DataTable();
            }

            return toLabel;
        }
        #endregion

        #region Menú Imprimir
        /// <summary>
        /// The label is configured first, so its data is in place before the printer settings are
        /// copied and the print starts.
        /// </summary>
        public bool _Print(ILabel toLabel)
        {
            toLabel = _ConfigureLabel(toLabel);

            if (!_ConfigureDocPrint(toLabel, toLabel._Document)) return false;

            return toLabel._DocPrint._Print();
        }
        #endregion
        #endregion

        #region F U N C I O N E S    P R I V A D A S
        /// <summary>
        /// Only the custom copy is removed. A missing file counts as success, and any IO failure
        /// returns false.
        /// </summary>
        private bool _DeleteFile(string tcFile)
        {
            var lcFileName = Path.Combine(_PathPersonalizado, _TypeLabel, $"{tcFile}.report");

            try
            {
                if (File.Exists(lcFileName))
                {
                    File.Delete(lcFileName);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Does nothing when the custom copy already exists. Otherwise it looks for
        /// "&lt;type&gt;.report" in the base type folder, then for the label's _ReportBase there.
        /// For example, type TIPO and name Caja try base\TIPO\TIPO.report, then
        /// base\TIPO\template.template, and copy the first one found to
        /// personalizados\TIPO\Caja.report. If neither exists, no file is copied, but the custom
        /// folder is still created.
        /// </summary>
        private bool _CreateFile(ILabel toLabel)
        {
            var lcFileBase = string.Empty;
            var lcFile = string.Empty;
            string lcName = "";

            lcName = toLabel._Nombre;

            if (!File.Exists(Path.Combine(_PathPersonalizado, _TypeLabel, $"{lcName}.report")))
            {
                // Si no existe se crea la carpeta personalizado
                if (!Directory.Exists(Path.Combine(_PathPersonalizado, _TypeLabel)))
                {
                    Directory.CreateDirectory(Path.Combine(_PathPersonalizado, _TypeLabel));
                }

                lcFile = $"{Path.Combine(_PathPersonalizado, _TypeLabel, lcName)}.report";

                if (File.Exists(Path.Combine(_PathBase, _TypeLabel, $"{_TypeLabel}.report")))
                    lcFileBase = Path.Combine(_PathBase, _TypeLabel, $"{_TypeLabel}.report");
                else if (File.Exists(Path.Combine(_PathBase, _TypeLabel, toLabel._ReportBase)))
                    lcFileBase = Path.Combine(_PathBase, _TypeLabel, toLabel._ReportBase);

                // Clonar la etiqueta base en la carpeta personalizada
                if (!string.IsNullOrEmpty(lcFileBase))
                {
                    // The copy keeps the template's attributes. Clearing ReadOnly lets the copy be
                    // overwritten by the editor and deleted later, since File.Delete refuses
                    // read-only files.
                    File.Copy(lcFileBase, lcFile, true);

                    // Quitar de solo lectura
                    var loAttr = File.GetAttributes(lcFile);

                    if ((loAttr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        loAttr &= ~FileAttributes.ReadOnly;
                        File.SetAttributes(lcFile, loAttr);
                    }
                }
            }

            return true;
        }
        #endregion

        #region Save
        /// <summary>
        /// The existing row decides between UPDATE and INSERT. The XML is taken before the default
        /// cascade, which changes only the other labels. A null label returns false. Only the final
        /// SQLExec decides the result; the results of the cascaded saves are not checked.
        /// </summary>
        public bool _Save(ILabel toLabel)
        {
            var lcSQL = string.Empty;
            var lcXML = string.Empty;
            var loDt = new DataTable();

            if (toLabel != null)
            {
                lcSQL = $"SELECT config FROM {DB.SQLDatabase(_DataBase, "ETIQUETAS")} WHERE tipo = {DB.SQLString(_TypeLabel)}  AND nombre = {DB.SQLString(toLabel._Nombre)} ";
                DB.SQLExec(lcSQL, ref loDt);
                lcXML = toLabel.ToXML();

                // Marking a label as default first clears and saves every other loaded label, so at
                // most one stays default. This label is skipped there and saved afterwards, so its
                // own true flag is kept.
                if (toLabel._Predeterminada)
                {
                    _oListLabels.Where(a => a != toLabel).ToList().ForEach(a => a._Predeterminada = false);
                    // Each of those saves runs with its flag already false, so the recursion goes
                    // only one level deep.
                    _oListLabels.Where(a => a != toLabel).ToList().ForEach(a => _Save(a));
                }

                if (loDt != null && loDt.Rows.Count > 0)
                {
                    lcSQL = $"UPDATE {DB.SQLDatabase(_DataBase, "ETIQUETAS")} "
                        +$" SET config = {DB.SQLString(lcXML)} "
                        +$" WHERE tipo = {DB.SQLString(_TypeLabel)} "
                        +$" AND nombre = {DB.SQLString(toLabel._Nombre)} ";

                }
                else
                {
                    // New rows also record the current terminal and the user name with "_NET"
                    // appended, both read from global variables.
                    lcSQL = $"INSERT INTO {DB.SQLDatabase(_DataBase, "ETIQUETAS")} (terminal, usuario, tipo, nombre, config) "
                        +$" VALUES({DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")))}, {DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET")}, {DB.SQLString(_TypeLabel)}, {DB.SQLString(toLabel._Nombre)}, {DB.SQLString(lcXML)})";
                }

                return DB.SQLExec(lcSQL);
            }

            return false;
        }
        #endregion

        #region Virutales no necesarios
        /// <summary>
        /// Hook for derived classes to adjust the filter dictionary; by default it returns it
        /// unchanged.
        /// </summary>
        protected virtual Dictionary<string, object> _ConfigureParameters(Dictionary<string, object> toDic)
        {
            return toDic;
        }
        #endregion
    }
}
