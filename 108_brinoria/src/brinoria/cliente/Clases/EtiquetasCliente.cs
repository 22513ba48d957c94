/*
 * Manages customer label report templates and the customer rows printed on them.
 * EtiquetasCliente._Load builds the list of labels of one type. It merges database rows, read
 * through IEtiquetasClienteDA, with the .report files found under the server root. EtiquetaCliente
 * is one label: it saves its settings as XML, which _Load parses back by element name, and it
 * designs, prints, copies or deletes its .report file, looking in the personalizados folder first
 * and then in base. EtiquetaImprimir holds one customer's code, address, contact and copy count
 * for printing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using brinoria.cliente.DataAccess;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.botones.Clases;
using brinoria.reports;
using brinoria.@global.DependencyInjection;

namespace brinoria.cliente.Clases
{
    public class EtiquetasCliente
    {
        /// <summary>
        /// Data layer resolved once in the constructor; _GetDirecciones, _GetContactos, _Load and
        /// the terminal check all go through it.
        /// </summary>
        private IEtiquetasClienteDA _etiquetasClienteDA;

        #region Variables de Inicio

        /// <summary>
        /// Folder fragments are appended to the trimmed wc_iniservidor value and followed by the
        /// label type and a backslash. For type "x" this gives root + _cPathBase + "x\".
        /// </summary>
        public const string _cPathBase = @"\reports\brinoria.reports\etiquetas\base\";
        public const string _cPathPersonalizado = @"\reports\brinoria.reports\etiquetas\personalizados\";
        public const string _cReportBase = "template.template";
        /// <summary>
        /// Overwritten for each row in _Load, so it only holds the folder resolved last.
        /// </summary>
        private string _cPathEtiquetas = string.Empty;
        private string _cTipoEtiqueta = string.Empty;
        public string _TipoEtiqueta { get { return _cTipoEtiqueta; } set { _cTipoEtiqueta = value; } }

        /// <summary>
        /// Result of _Load. It is replaced by a new list on every call, so earlier references keep
        /// the old contents.
        /// </summary>
        public List<EtiquetaCliente> _EtiquetasCliente = new List<EtiquetaCliente>();
        /// <summary>
        /// Terminal id is read once when the object is built, trimmed, and compared with the
        /// trimmed "terminal" column in ComprobarEtiquetaTerminalActual.
        /// </summary>
        string _cTerminalActual = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_terminal")).ToString().Trim();
        #endregion

        #region Variables Generales
        DataTable ldtEtiqueta = new DataTable();
        #endregion

        public EtiquetasCliente()
        {
            _etiquetasClienteDA = DependencyInjector.Instance.Retrieve<IEtiquetasClienteDA>();
        }

        /// <summary>
        /// Returns the data layer's address table for the customer code as it comes back.
        /// </summary>
        public DataTable _GetDirecciones(string tcCodigo)
        {
            DataTable ldtCargarDire = new DataTable();
            return _etiquetasClienteDA.GetDirecciones(tcCodigo);
        }

        /// <summary>
        /// Returns the data layer's contact table for the customer code as it comes back.
        /// </summary>
        public DataTable _GetContactos(string tcCodigo)
        {
            DataTable ldtCargarDire = new DataTable();
            return _etiquetasClienteDA.GetContactos(tcCodigo);
        }
        /// <summary>
        /// Requires _TipoEtiqueta; if it is blank the method returns with an empty list. Otherwise
        /// the list holds database rows whose file exists in either folder, followed by base files
        /// that have no row.
        /// </summary>
        public void _Load()
        {
            ldtEtiqueta = new DataTable();
            string lcNombre = string.Empty;
            _EtiquetasCliente = new List<EtiquetaCliente>();
            if (string.IsNullOrWhiteSpace(_TipoEtiqueta))
            { return; }

            // This first read only feeds the terminal check.
            ldtEtiqueta = _etiquetasClienteDA.Load(_TipoEtiqueta, "");

            ComprobarEtiquetaTerminalActual(ldtEtiqueta);

            // Read again because the check may have inserted rows, and the second read is the one
            // the loop uses.
            ldtEtiqueta = _etiquetasClienteDA.Load(_TipoEtiqueta, "");

            // Lists the base folder of the type; file names are kept without the .report
            // extension.
            _cPathEtiquetas = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim() + _cPathBase + _TipoEtiqueta + @"\";
            string[] lcFilesBase = new string[] { };
            try
            {
                lcFilesBase = Directory.GetFiles(_cPathEtiquetas, "*.report").Select(path => Path.GetFileNameWithoutExtension(path)).ToArray();
            }
            catch (Exception loEx)
            {
                // If the folder cannot be listed, the message is shown and the list stays empty,
                // because no row has been added yet.
                FUNCTIONS._MessageBox(loEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }
            foreach (DataRow ldrEtiqueta in ldtEtiqueta.Rows)
            {
                lcNombre = System.Convert.ToString(ldrEtiqueta["nombre"]).Trim();
                // Prefers the personalizados copy of the label and falls back to base. Rows whose
                // file is in neither folder are left out of the list.
                _cPathEtiquetas = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim() + _cPathPersonalizado + _TipoEtiqueta + @"\";
                if (!File.Exists(_cPathEtiquetas + lcNombre + ".report"))
                { _cPathEtiquetas = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim() + _cPathBase + _TipoEtiqueta + @"\"; }

                if (File.Exists(_cPathEtiquetas + lcNombre + ".report"))
                {
                    EtiquetaCliente loEtiqueta = new EtiquetaCliente();
                    loEtiqueta._TipoEtiqueta = _TipoEtiqueta;
                    loEtiqueta._Nombre = lcNombre;
                    XmlDocument loXmlDoc = new XmlDocument();
                    // The config column must hold XML with a root element. LoadXml throws on
                    // anything else, and the try above does not cover it.
                    loXmlDoc.LoadXml(ldrEtiqueta["config"].ToString());

                    foreach (XmlNode ltXml in loXmlDoc.DocumentElement.SelectNodes("//*"))
                    {
                        switch (ltXml.Name)
                        {
                            case "impresora":
                                loEtiqueta._Impresora = ltXml.InnerText;
                                break;
                            case "impresoraEtiqueta":
                                loEtiqueta._ImpresoraEtiqueta = System.Convert.ToBoolean(ltXml.InnerText);
                                break;
                            case "predeterminada":
                                loEtiqueta._Predeterminada = System.Convert.ToBoolean(ltXml.InnerText);
                                break;
                            default:
                                break;
                        }
                    }
                    _EtiquetasCliente.Add(loEtiqueta);
                }
            }

            //comprobamos si hay etiquetas en la carpeta base que no estan en la base de datos y la cargamos como vacias
            bool existe = false;
            // Base templates with no database row are still listed with default settings, so they
            // can be chosen and saved. The match against _Nombre, which is stored in lower case,
            // ignores case.
            foreach (string file in lcFilesBase)
            {
                existe = false;
                foreach (var item in _EtiquetasCliente)
                {
                    if (string.Equals(item._Nombre, file, StringComparison.OrdinalIgnoreCase))
                    {
                        existe = true;
                        break;
                    }
                }

                if (!existe)
                {
                    EtiquetaCliente loEtiqueta = new EtiquetaCliente();
                    loEtiqueta._TipoEtiqueta = _TipoEtiqueta;
                    loEtiqueta._Nombre = file;
                    _EtiquetasCliente.Add(loEtiqueta);
                }
            }
        }

        /// <summary>
        /// Compares the distinct label names across all terminals with the names found in rows for
        /// the current terminal. For each name the terminal lacks, the first row with that name is
        /// passed to Insert. Example with current terminal t2 and rows (A,t1), (B,t1), (A,t2): the
        /// common names are {A,B} and the terminal names are [A]. The counts 2 and 1 differ, so the
        /// row (B,t1) is inserted.
        /// </summary>
        private void ComprobarEtiquetaTerminalActual(DataTable ldtEtiqueta)
        {
            DataTable ldtEtiquetas = new DataTable();
            if (ldtEtiqueta != null && ldtEtiqueta.Rows.Count > 0)
            {
                List<string> lListEtiquetasCommon = ldtEtiqueta.AsEnumerable().Select(s => s.Field<string>("nombre")).Distinct().ToList();
                if (lListEtiquetasCommon.Count > 0)
                {
                    List<string> lListEtiquetasTerminal = ldtEtiqueta.AsEnumerable().Where(r => r.Field<string>("terminal").ToString().Trim() == _cTerminalActual).Select(g => g.Field<string>("nombre")).ToList();

                    // When the counts are equal, nothing is inserted.
                    if (lListEtiquetasTerminal.Count != lListEtiquetasCommon.Count)
                    {
                        foreach (string lcEtiqueta in lListEtiquetasCommon)
                        {
                            if (!lListEtiquetasTerminal.Contains(lcEtiqueta))
                            {
                                DataRow ldrAbono = ldtEtiqueta.AsEnumerable().Where(r => r.Field<string>("nombre").ToString() == lcEtiqueta).Select(g => g).FirstOrDefault();
                                if (ldrAbono != null)
                                { _etiquetasClienteDA.Insert(ldrAbono, _TipoEtiqueta); }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One label of a type, with its printer settings and the data table used for design and
        /// printing.
        /// </summary>
        public class EtiquetaCliente : brinoria.interficies.IEtiquetasPropiedades
        {
            private IEtiquetasClienteDA _etiquetasClienteDA;

            #region Variables de Inicio

            private string _cPathEtiquetas = string.Empty;
            private string _cNombre = string.Empty;

            private bool _bImpresoraEtiqueta;
            private bool _bPredeterminada;
            private string _cImpresora = string.Empty;

            private string _cTipoEtiqueta = string.Empty;
            private string _cReportBase = "template.template";

            /// <summary>
            /// Default columns of _DataTable. The constructor that takes a list replaces them.
            /// </summary>
            private List<string> _lstFields = new List<string> { "codigo", "definicion", "direccion", "postal", "poblacion", "provincia", "contacto" };
            private DataTable _oDataTable = new DataTable();
            private string _cTableName = "cliente";
            #endregion
            /// <summary>
            /// On first access, a table with no columns gets the field list as columns and the name
            /// "cliente". A table assigned through the setter that already has columns is returned
            /// as it is.
            /// </summary>
            public DataTable _DataTable
            {
                get
                {
                    if (_oDataTable.Columns.Count == 0)
                    {
                        foreach (string lcField in _lstFields)
                        {
                            _oDataTable.Columns.Add(lcField);
                        }
                        _oDataTable.TableName = _cTableName;
                    }
                    return _oDataTable;
                }
                set { _oDataTable = value; }
            }

            public EtiquetaCliente()
            {
                _etiquetasClienteDA = DependencyInjector.Instance.Retrieve<IEtiquetasClienteDA>();
            }
            public EtiquetaCliente(List<string> tlisCampos)
            {
                _etiquetasClienteDA = DependencyInjector.Instance.Retrieve<IEtiquetasClienteDA>();
                _lstFields = tlisCampos;
            }

            #region Procedimientos

            /// <summary>
            /// Stored in lower case. Assigning null throws, because ToLower is called on the value.
            /// </summary>
            public string _TipoEtiqueta { get { return _cTipoEtiqueta; } set { _cTipoEtiqueta = value.ToLower(); } }
            public string _ReportBase { get { return _cReportBase; } set { _cReportBase = value; } }
            /// <summary>
            /// Stored in lower case, like the type; this is why _Load matches base file names
            /// against it ignoring case.
            /// </summary>
            public string _Nombre { get { return _cNombre; } set { _cNombre = value.ToLower(); } }
            public string _Impresora { get { return _cImpresora; } set { _cImpresora = value; } }

            public bool _ImpresoraEtiqueta { get { return _bImpresoraEtiqueta; } set { _bImpresoraEtiqueta = value; } }
            public bool _Predeterminada { get { return _bPredeterminada; } set { _bPredeterminada = value; } }

            /// <summary>
            /// Upserts this label's settings. When it is the default, every label of the same type
            /// is first reloaded and saved as not default, so only this one ends up marked. Those
            /// copies have _Predeterminada false, so their own _Save does not enter this branch
            /// again. The reload also runs the terminal check.
            /// </summary>
            public void _Save()
            {
                string lcPathEtiquetas = string.Empty;
                DataTable ldtEtiqueta = new DataTable();
                string lcConfig = string.Empty;

                if (_Predeterminada)
                {
                    DataTable ldtEtiquetasPredet = new DataTable();
                    EtiquetasCliente loEtiquetas = new EtiquetasCliente();
                    loEtiquetas._TipoEtiqueta = _TipoEtiqueta;
                    loEtiquetas._Load();
                    foreach (EtiquetaCliente loEtiqueta in loEtiquetas._EtiquetasCliente)
                    {
                        loEtiqueta._Predeterminada = false;
                        loEtiqueta._Save();
                    }
                }

                // An existing row for the type and name means Update; otherwise a new row is
                // inserted.
                ldtEtiqueta = _etiquetasClienteDA.Load(_TipoEtiqueta, _Nombre);
                lcConfig = this._EtiquetaConfigToXml();

                if (ldtEtiqueta != null && ldtEtiqueta.Rows.Count > 0)
                { _etiquetasClienteDA.Update(_TipoEtiqueta, _Nombre, lcConfig); }
                else
                { _etiquetasClienteDA.Insert(_TipoEtiqueta, _Nombre, lcConfig); }
            }

            /// <summary>
            /// Opens the report editor on name + ".report" with the label's table. The title is the
            /// table name, which is "cliente" unless another table was assigned.
            /// </summary>
            public void _Design()
            {
                btImprimir loImprimir = new btImprimir();
                loImprimir._TipoReport = Report.TipoReport.Etiqueta;
                loImprimir._TipoEtiqueta = _TipoEtiqueta;
                loImprimir._Report = _Nombre + ".report";
                loImprimir._DataTable = _DataTable;
                loImprimir._Title = loImprimir._DataTable.TableName;
                loImprimir._Filtros.Clear();
                loImprimir._Edit();
            }
            /// <summary>
            /// Prints name + ".report" with the label's table on the printer stored in _Impresora.
            /// </summary>
            public void _Print()
            {
                btImprimir loImprimir = new btImprimir();
                loImprimir._TipoReport = Report.TipoReport.Etiqueta;
                loImprimir._TipoEtiqueta = _TipoEtiqueta;
                loImprimir._Report = _Nombre + ".report";
                loImprimir._Filtros.Clear();
                loImprimir._DataTable = _DataTable;
                loImprimir._Title = "cliente";
                loImprimir._Printer = _Impresora;
                loImprimir._Print("");
            }
            /// <summary>
            /// Si la etiqueta no existe en base de datos, copiamos la plantilla a la carpeta personalizada
            /// </summary>
            /// <returns></returns>
            public bool _Comprobar()
            {
                // An existing database row returns false and leaves the files untouched. Otherwise
                // _ReportBase is looked up in the personalizados folder and then in base, and
                // copied over any personalizados file named name + ".report". True is returned
                // even when no template was found and nothing was copied.
                DataTable ldtEtiqueta = _etiquetasClienteDA.Load(_TipoEtiqueta, _Nombre);
                if (ldtEtiqueta != null && ldtEtiqueta.Rows.Count > 0)
                { return false; }

                string lcPathEtiquetaPersonalizado = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim() + _cPathPersonalizado + _TipoEtiqueta + @"\";
                _cPathEtiquetas = lcPathEtiquetaPersonalizado;
                if (!File.Exists(_cPathEtiquetas + _ReportBase))
                { _cPathEtiquetas = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim() + _cPathBase + _TipoEtiqueta + @"\"; }

                if (File.Exists(_cPathEtiquetas + _ReportBase))
                {
                    if (!Directory.Exists(lcPathEtiquetaPersonalizado))
                    { Directory.CreateDirectory(lcPathEtiquetaPersonalizado); }

                    // Checked again so the copy is only tried once the folder exists.
                    if (Directory.Exists(lcPathEtiquetaPersonalizado))
                    {
                        // The copy takes the source's attributes, so the read-only flag is cleared
                        // afterwards to keep the new file editable.
                        File.Copy(_cPathEtiquetas + _ReportBase, lcPathEtiquetaPersonalizado + _Nombre + ".report", true);
                        _Treure_Solo_Lectura(lcPathEtiquetaPersonalizado + _Nombre + ".report");
                    }
                }
                return true;
            }
            /// <summary>
            /// Only a personalizados file is deleted. When only a base file exists, it stays on
            /// disk and only the database row is removed. _Load then lists it again as a base file
            /// with default settings.
            /// </summary>
            public void _Delete()
            {
                _cPathEtiquetas = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim() + _cPathPersonalizado + _TipoEtiqueta + @"\";
                if (!File.Exists(_cPathEtiquetas + _Nombre + ".report"))
                { _cPathEtiquetas = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim() + _cPathBase + _TipoEtiqueta + @"\"; }
                else if (File.Exists(_cPathEtiquetas + _Nombre + ".report"))
                {
                    // The read-only flag is cleared first, since File.Delete throws on a read-only
                    // file.
                    _Treure_Solo_Lectura(_cPathEtiquetas + _Nombre + ".report");
                    File.Delete(_cPathEtiquetas + _Nombre + ".report");
                }
                _etiquetasClienteDA.Delete(_TipoEtiqueta, _Nombre);
            }
            /// <summary>
            /// Opens the properties dialog bound to this label and returns how it was closed.
            /// </summary>
            public DialogResult _Show()
            {
                frmEtiquetasPropiedades loConfigurar = new frmEtiquetasPropiedades();
                loConfigurar._Etiqueta = this;
                loConfigurar._ShowDialog();
                return loConfigurar.DialogResult;
            }

            #endregion

            #region Métodos

            /// <summary>
            /// Writes an &lt;etiqueta&gt; root holding nombre, tipo, impresora, impresoraEtiqueta
            /// and predeterminada. _Load reads the last three back by element name, so renaming an
            /// element here breaks that parsing. Booleans are written as "True" or "False".
            /// </summary>
            private string _EtiquetaConfigToXml()
            {
                XmlDocument loXmlDoc = new XmlDocument();
                XmlNode loXmlDecl = loXmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                loXmlDoc.AppendChild(loXmlDecl);
                XmlNode ltEtiqueta = loXmlDoc.CreateElement("etiqueta");
                loXmlDoc.AppendChild(ltEtiqueta);

                XmlNode ltNombre = loXmlDoc.CreateElement("nombre");
                ltNombre.InnerText = _Nombre;
                ltEtiqueta.AppendChild(ltNombre);

                XmlNode ltTipo = loXmlDoc.CreateElement("tipo");
                ltTipo.InnerText = _TipoEtiqueta;
                ltEtiqueta.AppendChild(ltTipo);

                XmlNode ltPrinter = loXmlDoc.CreateElement("impresora");
                ltPrinter.InnerText = _Impresora;
                ltEtiqueta.AppendChild(ltPrinter);

                XmlNode ltImpEtiqueta = loXmlDoc.CreateElement("impresoraEtiqueta");
                ltImpEtiqueta.InnerText = _ImpresoraEtiqueta.ToString();
                ltEtiqueta.AppendChild(ltImpEtiqueta);

                XmlNode ltPredet = loXmlDoc.CreateElement("predeterminada");
                ltPredet.InnerText = _Predeterminada.ToString();
                ltEtiqueta.AppendChild(ltPredet);

                return loXmlDoc.OuterXml;
            }

            /// <summary>
            /// Clears only the ReadOnly bit and keeps the other attributes; for example
            /// ReadOnly|Archive becomes Archive. Files without the flag are left alone.
            /// </summary>
            private void _Treure_Solo_Lectura(string tcFile)
            {
                FileAttributes loFa = File.GetAttributes(tcFile);
                if ((loFa & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    loFa = loFa & ~FileAttributes.ReadOnly;
                    File.SetAttributes(tcFile, loFa);
                }
            }

            #endregion
        }

        /// <summary>
        /// One customer row for label printing: selection flag, code, name, address, contact and
        /// number of copies.
        /// </summary>
        public class EtiquetaImprimir
        {
            private IEtiquetasClienteDA _etiquetasClienteDA;

            #region Procedimientos
            brinoria.@global.LotesConfig _oLotesConfig = (brinoria.@global.LotesConfig)brinoria.@global.EW_GLOBAL._GetVariable("wo_lotesconfig");

            //campos visuales
            private string _cCodigo = string.Empty;

            public bool _Sel { get; set; }
            /// <summary>
            /// Runs only when the code changes. It builds a Cliente from the code and copies its
            /// name. Address, contact and a count of 1 are copied only when that name is not blank;
            /// otherwise those fields keep their earlier values.
            /// </summary>
            public string _Codigo
            {
                get { return _cCodigo; }
                set
                {
                    if (_cCodigo != value)
                    {
                        _cCodigo = value;
                        _Cliente = new Cliente(value);
                        _Nombre = _Cliente._Nombre;
                        if (!string.IsNullOrWhiteSpace(_Nombre))
                        {
                            _Direccion = _Cliente._Direccion;
                            _Postal = _Cliente._CodPost;
                            _Poblacion = _Cliente._Poblacion;
                            _Provincia = _Cliente._Provincia;
                            _Contacto = _Cliente._Contacto;
                            _Etiquetas = 1;
                        }
                    }
                }
            }
            public string _Nombre { get; set; } = string.Empty;
            public string _Direccion { get; set; } = string.Empty;
            public string _Postal { get; set; } = string.Empty;
            public string _Poblacion { get; set; } = string.Empty;
            public string _Provincia { get; set; } = string.Empty;
            public string _Contacto { get; set; } = string.Empty;
            /// <summary>
            /// Number of copies to print for this customer.
            /// </summary>
            public int _Etiquetas { get; set; }
            internal Cliente _Cliente { get; set; } = new Cliente();
            #endregion

            #region Constructores
            public EtiquetaImprimir()
            {
                _etiquetasClienteDA = DependencyInjector.Instance.Retrieve<IEtiquetasClienteDA>();
            }
            /// <summary>
            /// Sets _cCodigo directly, so the setter's customer lookup is skipped. A negative count
            /// becomes 0. A positive tnEnv_Cli takes the address from the dictionary returned by
            /// _Direccion_Predeterminada, which must contain the four keys used here. Otherwise the
            /// address comes from the customer record. The contact always comes from the customer
            /// record.
            /// </summary>
            public EtiquetaImprimir(Cliente toCliente, int tnEnv_Cli, int tnEtiquetas)
            {
                _etiquetasClienteDA = DependencyInjector.Instance.Retrieve<IEtiquetasClienteDA>();
                _Sel = true;
                _cCodigo = toCliente._Codigo;
                _Nombre = toCliente._Nombre;
                if (tnEtiquetas < 0)
                { tnEtiquetas = 0; }
                _Etiquetas = tnEtiquetas;
                _Cliente = toCliente;
                if (tnEnv_Cli > 0)
                {
                    Dictionary<string, object> loDic = toCliente._Direccion_Predeterminada(tnEnv_Cli);
                    _Direccion = loDic["direccion"].ToString();
                    _Postal = loDic["codpos"].ToString();
                    _Poblacion = loDic["poblacion"].ToString();
                    _Provincia = loDic["provincia"].ToString();
                }
                else
                {
                    _Direccion = _Cliente._Direccion;
                    _Postal = _Cliente._CodPost;
                    _Poblacion = _Cliente._Poblacion;
                    _Provincia = _Cliente._Provincia;
                }
                _Contacto = _Cliente._Contacto;
            }
            /// <summary>
            /// Reads the SELECCIONADAS, CLIENTE, DEFINICION and ETIQUETAS columns. Setting _Codigo
            /// already fills the fields through its setter. The customer is then built again, the
            /// address and contact are copied again, and the count is overwritten by ETIQUETAS.
            /// </summary>
            public EtiquetaImprimir(DataRow tdrLin)
            {
                _etiquetasClienteDA = DependencyInjector.Instance.Retrieve<IEtiquetasClienteDA>();
                _Sel = System.Convert.ToBoolean(tdrLin["SELECCIONADAS"]);
                _Codigo = System.Convert.ToString(tdrLin["CLIENTE"]).Trim();
                _Nombre = System.Convert.ToString(tdrLin["DEFINICION"]).Trim();
                _Cliente = new Cliente(_Codigo);
                // A blank DEFINICION falls back to the customer's own name.
                if (string.IsNullOrWhiteSpace(_Nombre))
                {
                    _Nombre = _Cliente._Nombre;
                }
                _Direccion = _Cliente._Direccion;
                _Postal = _Cliente._CodPost;
                _Poblacion = _Cliente._Poblacion;
                _Provincia = _Cliente._Provincia;
                _Contacto = _Cliente._Contacto;
                _Etiquetas = System.Convert.ToInt32(tdrLin["ETIQUETAS"]);
            }
            #endregion
        }
    }
}
