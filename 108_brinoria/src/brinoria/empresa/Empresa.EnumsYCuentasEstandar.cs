/*
 * Defines setting enums for the partial Empresa class, counters stored in the CODCOM table, the
 * editor for its standard accounting accounts, and a print helper for model documents. The two
 * string extensions add or take away one from a CODCOM counter column inside a begin/commit pair.
 * CuentasEstandar builds its column-to-title map in the constructor, which _Load needs, since
 * _Load creates one CuentaContable per map entry from the first CODCOM row. _Show hands the
 * instance to a dialog, and _Save writes every account back in one UPDATE. DocPrintTipoModelo runs
 * a report-action dialog, prints, and then offers to open the file that an export event reported.
 */
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.db;
using brinoria.empresa.Forms;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Web.Script.Serialization;
namespace brinoria.empresa
{
    public partial class Empresa : ewManteExtended, IEmpresa, ISageReportsFilterProvider
    {
        /// <summary>
        /// Labels come from the Description attributes, and the stored values start at 1: General
        /// is 1 and Especial is 2.
        /// </summary>
        public enum ProrrataTipoRegimen
        {
            [Description("General")] General = 1,
            [Description("Especial")] Especial = 2
        }
        /// <summary>
        /// Unlike the other enums here, no values are given, so Normal is 0 and Consolidada is 1.
        /// </summary>
        public enum TipoEmpresa
        {
            Normal,
            Consolidada
        }

        /// <summary>
        /// Chooses which date a record is tracked by: the entry date (1) or the save date (2).
        /// </summary>
        public enum TipoFechaRegistro
        {
            [Description("Fecha asiento")] FechaAsiento = 1,
            [Description("Fecha grabación")] FechaGrabacion = 2
        }
        /// <summary>
        /// Sort orders for generating invoices from delivery notes, numbered 1 to 4 in the order
        /// listed.
        /// </summary>
        public enum TipoOrdenGenerarFactura
        {
            [Description("Fecha de albarán")] FechaAlbaran = 1,
            [Description("Número de albarán")] NumeroAlbaran = 2,
            [Description("Código de cliente")] CodigoCliente = 3,
            [Description("Nombre de cliente")] NombreCliente = 4,
        }

        /// <summary>
        /// Sort orders for printing invoices, numbered 1 to 3.
        /// </summary>
        public enum TipoOrdenImpresionFactura
        {
            [Description("Número de factura")] NumeroFactura = 1,
            [Description("Código de cliente")] CodigoCliente = 2,
            [Description("Nombre de cliente")] NombreCliente = 3,
        }

        /// <summary>
        /// Chart-of-accounts variants, numbered 1 to 3, with their display labels in Description.
        /// </summary>
        public enum TipoPlanContable
        {
            [Description("Normal")] Normal = 1,
            [Description("Abreviado")] Abreviado = 2,
            [Description("PYME")] PYME = 3,
        }


    }

    public static class ExtensionesCuentasEstandar
    {
        /// <summary>
        /// The string this is called on is the CODCOM column name, and it is put straight into the
        /// SQL. The counter is increased first and then read, so the caller gets the value after
        /// the increment. For example, a stored 41 becomes 42, and with a width of 6 the result is
        /// "    42", padded on the left with spaces.
        /// </summary>
        public static string __ObtenerNumeroCodCom(this string tcField, int tnMaxLongContador = -1)
        {
            bool lError = false;
            string lcRetorno = string.Empty;
            DataTable loRetorno = new DataTable();
            int nMaxLongCodigo = tnMaxLongContador;

            // The default of -1 means the pad width is taken from the CODIGO column of C_PLAPR in
            // GESTION.
            if (tnMaxLongContador == -1)
            {
                nMaxLongCodigo = DB.SQLAnchuraCampo("GESTION", "C_PLAPR", "CODIGO");
            }

            // The UPDATE and the SELECT share one begin/commit pair, so the value read is the one
            // this call just wrote.
            DB.SQLBegin();
            // Lee el contador de la tabla codcom 
            bool lUpdateOK = DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "CODCOM") + " SET " + tcField + " = " + tcField + " + 1 ");
            lError = DB.SQLExec("SELECT " + tcField +
                                   " FROM " + DB.SQLDatabase("COMUNES", "CODCOM")
                                , ref loRetorno);
            DB.SQLCommit();

            // An empty string comes back unless both statements returned true and at least one row
            // was read. The commit has already run by this point, so the increment is kept either
            // way.
            if (lUpdateOK && lError && loRetorno.Rows.Count > 0)
            {
                lcRetorno = loRetorno.Rows[0][tcField].ToString().PadLeft(nMaxLongCodigo);
            }

            return lcRetorno;
        }

        /// <summary>
        /// Takes one away from the same counter column and returns the result of the UPDATE, which
        /// undoes one __ObtenerNumeroCodCom step.
        /// </summary>
        public static bool __RetrocederNumeroCodCom(this string tcField)
        {
            DB.SQLBegin();
            bool lError = DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "CODCOM") + " SET " + tcField + " = " + tcField + " - 1 ");
            DB.SQLCommit();

            return lError;
        }
    }

    /// <summary>
    /// Clase que se encarga de guardar y recuperar los campos de la tabla CODCOM cuando se para Grupo/Cuenta contable estandar
    /// </summary>
    [Serializable]
    public class CuentasEstandar
    {
        /// <summary>
        /// Declared dynamic so that _Show can set _CuentasEstandar and call _ShowDialog on whatever
        /// form type _FormManteBaseType names, with the members resolved at run time.
        /// </summary>
        dynamic _FormMante;
        public Type _FormManteBaseType = typeof(brinoria.empresa.Forms.frmCuentasContablesEstandar);

        /// <summary>
        /// Maps each CODCOM column name to the title shown to the user. Which keys are present
        /// depends on the global flags read when the instance is built.
        /// </summary>
        private Dictionary<string, string> _oCamposTituloCuentas;

        /// <summary>
        /// Filled by _Load in the map's enumeration order and written back by _Save.
        /// </summary>
        public List<CuentaContable> _Cuentas = new List<CuentaContable>();

        public CuentasEstandar()
        {
            this._InicializarDiccionarioCuentas();
        }

        /// <summary>
        /// Carga los datos en la clase a partir de lo que hay en la tabla CODCOM
        /// </summary>
        public void _Load()
        {
            string lcQueryCuentas = string.Empty;
            DataTable loDataTableCuentas = new DataTable();

            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "CODCOM"), ref loDataTableCuentas);

            // Only row 0 is read, and every key in the map must exist as a column there, or the
            // indexer throws. With no rows, _Cuentas is left as it was.
            if (loDataTableCuentas != null && loDataTableCuentas.Rows.Count > 0)
            {
                foreach (KeyValuePair<string, string> iFila in _oCamposTituloCuentas)
                {
                    // The constructor with three arguments stores the database value directly, so
                    // loading does not go through the validation in the _Cuenta setter.
                    CuentaContable oCuenta = new CuentaContable(iFila.Key,
                                                                iFila.Value,
                                                                loDataTableCuentas.Rows[0][iFila.Key].ToString());
                    _Cuentas.Add(oCuenta);
                }
            }
        }

        /// <summary>
        /// Guarda las cuentas de la clase en la tabla codcom
        /// </summary>
        public void _Save()
        {
            string lcQuery = string.Empty;
            bool isFirst = true;
            // The UPDATE has no WHERE clause, so every row of CODCOM gets the values.
            lcQuery = "UPDATE " + DB.SQLDatabase("COMUNES", "CODCOM") + " SET ";

            foreach (CuentaContable oCuenta in _Cuentas)
            {
                // isFirst keeps the comma out before the first assignment, which gives, for
                // example, "SET  compra = '...',  venta = '...'".
                if (isFirst)
                {
                    isFirst = false;
                }
                else
                {
                    lcQuery += ", ";
                }
                // A null account is written as an empty string, so clearing an account blanks its
                // column.
                lcQuery += " " + oCuenta._CodigoCodcom + " = " + DB.SQLString(oCuenta._Cuenta ?? string.Empty);
            }

            DB.SQLExec(lcQuery);
        }

        /// <summary>
        /// Muestra el formulario de salida de _FormManteBaseType, pasándole ésta instancía de cuentas estándar
        /// </summary>
        public void _Show()
        {
            // A new form instance is made on each call. The form gets this object itself, so
            // changes it makes to _Cuentas are seen by a later _Save.
            this._FormMante = Activator.CreateInstance(_FormManteBaseType);
            this._FormMante._CuentasEstandar   = this;
            this._FormMante._ShowDialog();
        }

        /// <summary>
        /// Comprueba las cuentas que no tengan valor tras cargarse de la base de datos
        /// </summary>
        /// <param name="tcCuentas">Si hay alguna cuenta vacia devolverá un string con los campos a rellenar separados por un salto de línea</param>
        /// <returns>true si existen cuentas vacias</returns>
        public bool _ExistenCuentasVacias(ref string tcCuentas)
        {
            // Blank and whitespace-only values both count as empty.
            var lEmptyCuentas = _Cuentas.Where(x => string.IsNullOrWhiteSpace(x._Cuenta)).ToList();

            // When nothing is empty, tcCuentas is left exactly as the caller passed it.
            if (lEmptyCuentas.Count == 0)
            {
                return false;
            }
            else
            {
                tcCuentas = "";
                foreach (var cuenta in lEmptyCuentas)
                {
                    // For example, if the Bancos and Efectivo caja accounts are empty, the result
                    // is " - Bancos" and " - Efectivo caja", each ending with a line break.
                    tcCuentas = tcCuentas + " - " + cuenta._TituloCuenta + Environment.NewLine;
                }
            }

            return true;
        }

        private void _InicializarDiccionarioCuentas()
        {
            // The tax label read from the global wc_iva is put in front of every tax-related title
            // below.
            string lcTipoIVA = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            _oCamposTituloCuentas = new Dictionary<string, string>
            {
                ["compra"] = "Compras",
                ["venta"] = "Ventas",
                ["ivasop"] = lcTipoIVA + " Soportado",
                ["ivarep"] = lcTipoIVA + " Repercutido",
                ["cliente"] = "Clientes",
                ["proveed"] = "Proveedores",
                ["acreed"] = "Acreedores",
                ["banco"] = "Bancos",
                ["perdida"] = "Pérdidas y ganancias",
                ["existen"] = "Existencias",
                ["deudor"] = "Deudores",
                ["varia"] = "Variaciones existencias",
                ["cdtos"] = "Descuentos compras",
                ["vdtos"] = "Descuentos ventas",
                ["retsopor"] = "Retención soportada",
                ["retreper"] = "Retención repercutida",
                ["gtosbanc"] = "Gastos bancarios",
                ["difposext"] = "Diferencias positivas moneda extranjera",
                ["difnegcam"] = "Diferencias negativas de cambio",
                ["difposcam"] = "Diferencias positivas de cambio",
                ["ctaivadec"] = lcTipoIVA + " no deducible",
                ["gtoimp"] = "Gastos impago",
                ["ctaent"] = "Anticipos cliente",
                ["ctaentp"] = "Anticipos proveedor",
                ["efec_dto"] = "Efectos descontados",
                ["recsop"] = "Recargo soportado",
                ["recrep"] = "Recargo repercutido ",
                ["recsopcdev"] = "Recargo Sop. criterio de caja",
                ["recrepcdev"] = "Recargo Rep. criterio de caja",
                ["pendedsop"] = lcTipoIVA + " Soportado criterio de caja",
                ["pendevrep"] = lcTipoIVA + " Repercutido criterio de caja",
                ["caja"] = "Efectivo caja",
                ["portes"] = "Portes venta",
                ["portesc"] = "Portes compra",
                ["comppen"] = "Compras pendientes",
                ["ventapen"] = "Ventas pendientes",
                ["recfinan"] = "Recargo financiero",
                ["clivarios"] = "Clientes varios",
                ["hpubacre"] = "HP acreedora",
                ["hpubdeud"] = "HP deudora",
                ["remupenpag"] = "Remuneraciones pendientes de pago",
                ["ctapuente"] = "Cuenta puente",
                ["grupo8"] = "Gastos imputados a patrimonio neto",
                ["grupo9"] = "Ingresos imputados a patrimonio neto",
                ["ctasueldo"] = "Sueldos y salarios",
                ["ctadevoluc"] = "Devoluciones de compras",
                ["ctadevoluv"] = "Devoluciones de ventas",
                ["ctarappelc"] = "Rappels por compras",
                ["ctarappelv"] = "Rappels por ventas",
                ["anticiprem"] = "Anticipos de remuneraciones"
            };


            // Each optional group below is added only when its global flag converts to true. None
            // of these keys is in the initializer, so Add does not throw a duplicate-key error.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_suplidos")))
                _oCamposTituloCuentas.Add("suplidos", "Suplidos");

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar")))
            {
                _oCamposTituloCuentas.Add("prtivsnode", lcTipoIVA + " soportado no deducible (Prorrata)");
                _oCamposTituloCuentas.Add("prtivsndpd", lcTipoIVA + " soportado no deducible pendiente devengo (Prorrata)");
                _oCamposTituloCuentas.Add("prtrgapiac", "Ajustes positivos en el " + lcTipoIVA + " de activo corriente (Prorrata)");
                _oCamposTituloCuentas.Add("prtrganiac", "Ajustes negativos en el " + lcTipoIVA + " de activo corriente (Prorrata)");
                _oCamposTituloCuentas.Add("prtrgapii", "Ajustes positivos en el " + lcTipoIVA + " de inversiones (Prorrata)");
                _oCamposTituloCuentas.Add("prtrganii", "Ajustes negativos en el " + lcTipoIVA + " de inversiones (Prorrata)");
            }

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_EfectoPag")))
            {
                _oCamposTituloCuentas.Add("efec_pro", "Efectos a pagar proveedores");
                _oCamposTituloCuentas.Add("efec_acre", "Efectos a pagar acreedores");
            }

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Efec_RemC")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ctaefectos")))
            {
                _oCamposTituloCuentas.Add("efec_remc", "Efectos a cobrar clientes reme. vencim.");
                _oCamposTituloCuentas.Add("efec_remcd", "Efectos a cobrar deudores reme. vencim.");
            }

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Efec_RemP")))
            {
                _oCamposTituloCuentas.Add("efec_remp", "Efectos a cobrar proveedores reme. vencim.");
                _oCamposTituloCuentas.Add("efec_rempa", "Efectos a cobrar acreedores. reme. vencim.");
            }



            // The three exchange-difference accounts are kept only if foreign currency is enabled
            // for purchases or for sales. Remove does nothing for a missing key.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra")) && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa")))
            {
                _oCamposTituloCuentas.Remove("difnegcam");
                _oCamposTituloCuentas.Remove("difposcam");
                _oCamposTituloCuentas.Remove("difposext");
            }

            // When both of these global flags are true, these nine accounts are dropped from the
            // editor.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) &&
                Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ContaPlusIntegrado")))
            {
                _oCamposTituloCuentas.Remove("gtosbanc");
                _oCamposTituloCuentas.Remove("varia");
                _oCamposTituloCuentas.Remove("existen");
                _oCamposTituloCuentas.Remove("perdida");
                _oCamposTituloCuentas.Remove("comppen");
                _oCamposTituloCuentas.Remove("ventapen");
                _oCamposTituloCuentas.Remove("hpubacre");
                _oCamposTituloCuentas.Remove("hpubdeud");
                _oCamposTituloCuentas.Remove("ctaivadec");
            }

            // These two accounts are added in every configuration, after the conditional removals.
            _oCamposTituloCuentas.Add("repgasdev", "Ingresos por repercusión de gastos de devolución");
            _oCamposTituloCuentas.Add("clidudco", "Clientes de dudoso cobro");
            // The map is rebuilt from entries sorted by ascending title, and that order is the
            // order _Load walks when it builds _Cuentas.
            _oCamposTituloCuentas = _oCamposTituloCuentas.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);
        }

        [Serializable]
        public class CuentaContable
        {
            string _cCodigoCodCom;
            string _cTituloCuenta;
            string _cCuenta;


            /// <summary>
            /// Set by the _Cuenta setter when a code is rejected. Nothing in this class clears it.
            /// </summary>
            public string _Error_Message;

            public string _TituloCuenta
            {
                get { return _cTituloCuenta; }
            }

            public string _Cuenta
            {
                get
                {

                    return _cCuenta;
                }

                // A non-blank value is first passed through FUNCTIONS._Punto_Por_Ceros with 0 and
                // then looked up in the GESTION CUENTAS table by CODIGO. If the code is not found,
                // the old value is kept and only _Error_Message changes. Blank values are stored
                // without any check.
                set
                {
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        value = FUNCTIONS._Punto_Por_Ceros(value, 0);

                        if (_Existen_Registros("GESTION",
                            new List<string> { "CUENTAS" },
                            "CODIGO",
                            value))
                        {
                            _cCuenta = value;
                        }
                        else
                        {
                            _Error_Message = "No existe el codigo de cuenta contable";
                        }
                    }
                    else
                    {
                        _cCuenta = value;
                    }
                }
            }

            public string _CodigoCodcom
            {
                get { return _cCodigoCodCom; }
            }

            /// <summary>
            /// The empty constructor leaves all fields null.
            /// </summary>
            public CuentaContable()
            {
            }

            public CuentaContable(string tcCodigoCodCom, string tcTituloCuenta, string tcCuenta)
            {
                _cCodigoCodCom = tcCodigoCodCom;
                _cTituloCuenta = tcTituloCuenta;
                _cCuenta = tcCuenta;
            }

            /// <summary>
            /// One SELECT is built per table, and the SELECTs are joined with UNION. For a list of
            /// "CUENTAS" and value "430", the query is SELECT CODIGO FROM &lt;CUENTAS&gt; WHERE
            /// CODIGO = '430'. The result is true if any table returns a row.
            /// </summary>
            protected virtual bool _Existen_Registros(string tcDB, List<string> toList, string tcCampo, string tcValor)
            {
                DataTable loDataTable = new DataTable();
                string lcSQL = "";
                foreach (string lcTabla in toList)
                {
                    if (!string.IsNullOrEmpty(lcSQL))
                    {
                        lcSQL += " UNION ";
                    }

                    lcSQL += string.Format("SELECT {0} FROM {1} WHERE {2} = {3}", tcCampo, DB.SQLDatabase(tcDB, lcTabla),
                        tcCampo, DB.SQLString(tcValor));
                }

                DB.SQLExec(lcSQL, ref loDataTable);

                return loDataTable.Rows.Count > 0;
            }
        }
    }

    [Serializable]
    public class DocPrintTipoModelo : DocPrint
    {
       
        /// <summary>
        /// Path of the exported file, set by EventoDocPrint_Exportacion_Finalizada and read by
        /// _PresentarFichero.
        /// </summary>
        public string _cPDF_File;

        public override bool _Print()
        {

            // Printing happens only after the dialog is accepted. Cancelling returns true without
            // printing, while a failed _PrintNET returns false.
            if (this._Show_Print())
            {
                if (_PrintNET())
                {
                    _PresentarFichero();
                    return true;
                }
                return false;
            }
            return true;
        }

        public override Report _CrearReport()
        {
            Report loReport = base._CrearReport();

            // Names the "nombre" field in the base report's autosize setting.
            loReport._FieldNameOnAutosizeForze = "nombre";

            return loReport;
        }

        /// <summary>
        /// Copies the current document and print settings into a frmReportAction, hides the CSV and
        /// colour options, and allows edit mode. Only on OK are the user's choices copied back into
        /// this object.
        /// </summary>
        public override bool _Show_Print(int tnAbrirEn = 1)
        {
            brinoria.formul.Forms.frmReportAction foReportAction = new brinoria.formul.Forms.frmReportAction();
            foReportAction._ReportBase = this._Documento._ReportBase;
            foReportAction._Nombre = _Documento._Nombre;
            foReportAction._Printer = this._Printer;
            foReportAction._ImpresionNormalMultiple = _ImpresionNormalMultiple;
            foReportAction._UserControlAdicional = _UserControlAdicional;
            foReportAction._PrinterCopies = Convert.ToInt16(this._Numero_Copias);
            foReportAction._MostrarExportacionCSV = false;
            foReportAction._MostrarOpcionColores = false;
            foReportAction._ShowEditMode = true;
            foReportAction._ShowDialog();

            if (foReportAction.DialogResult == DialogResult.OK)
            {
                _Vista_Preliminar = foReportAction._VistaPreliminar;
                _Ruta_Fichero = foReportAction._FilePath;
                _Printer = foReportAction._Printer;
                _Exportar = foReportAction._Exportar;
                _EditMode = foReportAction._EditMode;
                _FieldRandomBackColor = foReportAction._FieldRandomBackColor;
                _Formato_exportacion = foReportAction._FormatoExportacion;

                // Taking the handler off before the conditional add means repeated calls never
                // attach it twice, and a run without export leaves it off. Removing a handler that
                // was not attached has no effect.
                _Evento_Exportacion_Finalizada -= EventoDocPrint_Exportacion_Finalizada;

                if (_Exportar)
                {
                    _Evento_Exportacion_Finalizada += EventoDocPrint_Exportacion_Finalizada;
                }

                return true;

            }

            return false;

        }

        /// <summary>
        /// Does nothing when no file path was recorded. A missing file only gives a warning.
        /// Otherwise the user is asked, and answering Yes opens the file through the system shell
        /// with its associated program.
        /// </summary>
        protected virtual void _PresentarFichero()
        {
            if (!string.IsNullOrEmpty(_cPDF_File))
            {
                if (!brinoria.functions.FUNCTIONS._Existe_Fichero(_cPDF_File))
                {
                    brinoria.functions.FUNCTIONS._MessageBox("No se ha encontrado el documento " + _cPDF_File,
                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (brinoria.functions.FUNCTIONS._MessageBox("¿ Desea ver el documento " + _cPDF_File + " generado ?",
                         MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start(_cPDF_File);
                }
            }
        }

        /// <summary>
        /// Records the path from the export event, but only when a sender is supplied.
        /// </summary>
        private void EventoDocPrint_Exportacion_Finalizada(object sender, ExportEventArgs e)
        {
            if (sender != null)
            {
                _cPDF_File = e._Path;
            }
        }

        /// <summary>
        /// Marks the clave_operacion column, if the report data has it, with a Visible=false
        /// extended property before handing the table to ExportExcel. The result is whatever
        /// CreateFile returns.
        /// </summary>
        protected override bool _ExportarOpenXml(string tcPath)
        {
            DataTable loDataTable = _Report._ReportData;

            if (loDataTable.Columns.Contains("clave_operacion"))
                loDataTable.Columns["clave_operacion"].ExtendedProperties.Add("Visible", false);

            ExportExcel loExportExcel = new ExportExcel(tcPath);
            return loExportExcel.CreateFile(_Report._ReportTitle, loDataTable);
        }

        /// <summary>
        /// Keeps the document to print and turns on the base class's _ImprimirExelOpenXml flag.
        /// </summary>
        public DocPrintTipoModelo(IDocumentoImprimible toTipoModelo)
        {
            _Documento = toTipoModelo;
            _ImprimirExelOpenXml = true;
        }
    }
}
