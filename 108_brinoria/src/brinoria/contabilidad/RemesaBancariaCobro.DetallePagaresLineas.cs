/*
 * Manages the detail grid of a collection remittance of promissory notes. Its rows come from the
 * GESTION PAGARE_C table, filtered by company and remittance number and ordered by due date.
 * Saving a line runs an UPDATE on the existing PAGARE_C row, writing the remittance number,
 * remittance date and concept into it. Removing a line sets that number back to 0 and clears the
 * linked COMUNES PREVI_CL rows. Before loading or saving, the company and number keys are copied
 * from the owning RemesaBancariaCobro. For a Previsiones remittance, save, delete and delete-all
 * return true at once without touching either table, and so does load when the number is set and
 * the remittance is not being entered new.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using System.Linq;
using brinoria.reports;
using static brinoria.ewbase.DocumentoBase;
using brinoria.db;
using brinoria.cliente;
using System.Windows.Forms.VisualStyles;
using System.Data.Common;
using System.Diagnostics.Eventing;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public partial class RemesaBancariaCobro : RemesaBancaria
    {
        #region RemesaBancariaDetallePagares

        public partial class RemesaBancariaDetallePagares : brinoria.ewbase.ewManteTRel<RemesaBancariaDetallePagares.Linea, RemesaBancariaDetallePagares.Clave>
        {
            #region Clases Internas Remesa

            #region Clase interna Lineas de RemesaBancariaEfecto

            /// <summary>
            /// Clase interna que define las LINEAS de la remesa de pagarés
            /// </summary>
            public partial class Linea : ILinTRel, IRemesaBancariaLineaPagare, IRemesaBancariaLinea
            {
                #region Variables de la clase interna Lineas de RemesaBancariaDetallePagares
                /// <summary>
                /// Remittance number of the line as an int, read and written through _Numero; the
                /// owning remittance keeps its number as a string.
                /// </summary>
                private int _cNumero;
                private decimal _nImporte;
                /// <summary>
                /// Owning detail grid of the line; it is protected, so derived line types can reach
                /// it too.
                /// </summary>
                protected RemesaBancariaDetallePagares _oParent;

                #endregion Variables de la clase interna Lineas de RemesaBancariaEfecto

                #region Propiedades de la clase interna Lineas de RemesaBancariaDetallePagares

                [ReportProperty("Empresa", "", "Empresa:")]
                public string _Empresa
                {
                    // Reads and writes the backing field _cEmpresa directly, with no trimming or
                    // validation in either direction.
                    get { return _cEmpresa; }
                    set { _cEmpresa = value; }
                }

                /// <summary>
                /// Gets or sets the _Numero
                /// </summary>
                [ReportProperty("Numero", "", "Nº Remesa:")]
                public int _Numero
                {
                    // Plain pass-through to _cNumero. _SaveItem writes this value into the remesa
                    // column of PAGARE_C, so it must match the owning remittance number for the
                    // note to stay attached to it.
                    get { return _cNumero; }
                    set { _cNumero = value; }
                }

                #endregion Propiedades de la clase interna Lineas de RemesaBancariaDetallePagares
            }

            #endregion Clase interna Lineas de RemesaBancariaEfecto

            #region Clase interna Claves de RemesaBancariaDetallePagares

            /// <summary>
            /// Clase interna que define las CLAVES de la remesa de pagarés
            /// </summary>
            public class Clave : IClaves
            {
                #region Propiedades de la clase interna Claves de RemesaBancariaDetallePagares

                /// <summary>
                /// Key parts of the grid. _Load, _Save and _BorrarTodosRegistros read or write only
                /// _Empresa and _Numero; _Cuenta and _Pagare are never assigned a value here.
                /// </summary>
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Numero { get; set; }
                public ClaveTRel _Cuenta { get; set; }
                public ClaveTRel _Pagare { get; set; }

                #endregion Propiedades de la clase interna Claves de RemesaBancariaDetallePagares

                #region Métodos de la clase interna Línea de RemesaBancaria


                /// <summary>
                /// <para>This class inherits from the Claves interface</para>
                /// <para>Inits the Claves variables.</para>
                /// </summary>
                public Clave()
                {
                    // Each part gets its own ClaveTRel instance so its flags can be set apart.
                    // Company is one of the two parts flagged as a filter, and none of the four is
                    // flagged as a line field.
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Empresa._EsCampoLinea = false;

                    // Remittance number is the second filter part; _Load and _Save put the
                    // converted remittance number into its _Valor before calling the base class.
                    _Numero = new ClaveTRel();
                    _Numero._EsFiltro = true;
                    _Numero._EsCampoLinea = false;

                    // Client account is not flagged as a filter.
                    _Cuenta = new ClaveTRel();
                    _Cuenta._EsFiltro = false;
                    _Cuenta._EsCampoLinea = false;

                    // Note code is not flagged as a filter either, so only company and number
                    // carry the _EsFiltro flag.
                    _Pagare = new ClaveTRel();
                    _Pagare._EsFiltro = false;
                    _Pagare._EsCampoLinea = false;
                }

                #endregion Claves
            }

            #endregion Clase interna Claves de RemesaBancariaDetallePagares
            #endregion Clases Internas Remesa

            #region Métodos
            #region Métodos Propios
            /// <summary>
            /// Opens the PagareCobro form on the note of the given line. The code it receives joins
            /// company, account and note with "|" in that order; for company "01", account "AB123"
            /// and note "P7" it becomes "01|AB123|P7".
            /// </summary>
            public void _ShowPagare(RemesaBancariaDetallePagares.Linea toItem)
            {
                PagareCobro oForm = new PagareCobro();
                oForm._Empresa = toItem._Empresa;
                oForm._Pagare = toItem._Pagare;
                oForm._Cliente = toItem._Cuenta;
                oForm._Codigo = toItem._Empresa + "|" + toItem._Cuenta + "|" + toItem._Pagare;
                // Called last, after company, note, client and composed code are all set on the
                // form.
                oForm._Show();
            }

            #endregion Métodos Propios

            #region Creación Estructura

            /// <summary>
            /// Declares the grid's source table and its 15 columns. The first argument of each
            /// _AddCampoTRel call is the line property and the second matches a PAGARE_C column
            /// name used in the SQL below, such as Remesa or Cliente. The properties set after each
            /// call then adjust that column. Six columns are visible and nine are hidden.
            /// </summary>
            private void crearEstructura()
            {

                #region MASCARAS
                // Builds a Divisa from the company currency to get its amount mask. It is stored
                // in mascaraGranTotal before any column is created, because the Importe column
                // reads it further down.
                var divisaEmpresa = new brinoria.ewbase.Divisa(this._lcMonedaEmpresa);
                this.mascaraGranTotal = divisaEmpresa._MascaraImporte;
                #endregion MASCARAS
                // Reads the global variable wc_cliente as text. Only its first two characters are
                // used, in the Cliente lookup condition. Substring(0,2) throws
                // ArgumentOutOfRangeException when the text is shorter than two characters, so the
                // variable must be set before this method runs.
                var auxiliarClienteGlobal = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_cliente"));
                //Mandatorio
                _DataBase = "GESTION";
                // Same table that _SaveItem, _DeleteItem and the delete methods update directly by
                // company, client and note.
                _Tabla = "PAGARE_C";
                // Rows are sorted by due date, the same f_vto column shown as Vencimiento.
                _OrdenarPor = "F_VTO";
                // No fixed condition is added here; rows are narrowed only through the key parts
                // flagged as filters.
                _Condicion = "";
                _Titulo_Browser = "";
                //Grid
                brinoria.ewbase.ewCampoTRel campotrelEmpresa = this._AddCampoTRel("_Empresa", "Empresa", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
                // Company column: fixed width, hidden and read-only, since every row shares the
                // company taken from the remittance.
                campotrelEmpresa._AnchoColumna = 7;
                campotrelEmpresa._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                campotrelEmpresa._Editable = false;
                campotrelEmpresa._Error_Duplicados = "";
                campotrelEmpresa._Error_Validar_Dato = "";
                campotrelEmpresa._ExpandirPunto = false;
                campotrelEmpresa._FormatString = "";
                campotrelEmpresa._PermiteDuplicados = true;
                campotrelEmpresa._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
                campotrelEmpresa._Titulo = "Empresa";
                campotrelEmpresa._Updatable = true;
                campotrelEmpresa._Validar_Asignar_Cargando = false;
                campotrelEmpresa._Validar_Dato_BaseDatos = "";
                campotrelEmpresa._Validar_Dato_Campos = "";
                campotrelEmpresa._Validar_Dato_CampoTRel_Asignar = "";
                campotrelEmpresa._Validar_Dato_Clave = "";
                campotrelEmpresa._Validar_Dato_Tabla = "";
                campotrelEmpresa._Visible = false;

                // Remittance number column, hidden and typed as a number. Duplicates are allowed
                // because every row of one remittance carries the same number.
                brinoria.ewbase.ewCampoTRel campotrelNumero = this._AddCampoTRel("_Numero", "Remesa", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
                campotrelNumero._AnchoColumna = 7;
                campotrelNumero._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                campotrelNumero._Editable = false;
                campotrelNumero._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                campotrelNumero._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                campotrelNumero._ExpandirPunto = false;
                campotrelNumero._FormatString = "";
                campotrelNumero._PermiteDuplicados = true;
                campotrelNumero._TipoColumna = brinoria.ewbase.gridColumnsTypes.Número;
                campotrelNumero._Titulo = "Número";
                campotrelNumero._Updatable = true;
                campotrelNumero._Validar_Asignar_Cargando = false;
                campotrelNumero._Validar_Dato_BaseDatos = "";
                campotrelNumero._Validar_Dato_Campos = "";
                campotrelNumero._Validar_Dato_CampoTRel_Asignar = "";
                campotrelNumero._Validar_Dato_Clave = "";
                campotrelNumero._Validar_Dato_Tabla = "";
                campotrelNumero._Visible = false;

                // Note column, one of the three editable ones alongside Cliente and Concepto. It
                // has a maintenance button that opens RECEP_PA and a lookup over gestion pagare_c.
                brinoria.ewbase.ewCampoTRel campotrelPagare = this._AddCampoTRel("_Pagare", "Pagare", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
                campotrelPagare._AnchoColumna = 6;
                campotrelPagare._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                campotrelPagare._Editable = true;
                campotrelPagare._Error_Duplicados = "";
                campotrelPagare._Error_Validar_Dato = "";
                campotrelPagare._ExpandirPunto = false;
                campotrelPagare._FormatString = "";
                campotrelPagare._PermiteDuplicados = true;
                campotrelPagare._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
                campotrelPagare._Titulo = "Pagaré";
                campotrelPagare._Updatable = true;
                campotrelPagare._Validar_Asignar_Cargando = false;
                campotrelPagare._Validar_Dato_BaseDatos = "";
                campotrelPagare._Validar_Dato_Campos = "";
                campotrelPagare._Validar_Dato_CampoTRel_Asignar = "";
                campotrelPagare._Validar_Dato_Clave = "";
                campotrelPagare._Validar_Dato_Tabla = "";
                campotrelPagare._Visible = true;
                campotrelPagare._Mante = new brinoria.botones.btMante();
                campotrelPagare._Mante._NombreManteNet = "RECEP_PA";
                campotrelPagare._Mante._Tooltip = "Acceder al mantenimiento del pagaré seleccionado";
                campotrelPagare._Browser = new brinoria.botones.btBrowser();
                // _Campos and _Titulos_Campos pair up by position: Pagare shows as "Pagaré" and
                // Cliente as "Cliente"; Pagare is both the key and the default search field.
                campotrelPagare._Browser._Campos = "Pagare, Cliente";
                campotrelPagare._Browser._Campo_Predet = "Pagare";
                campotrelPagare._Browser._Clave = "Pagare";
                campotrelPagare._Browser._DataBase = "gestion";
                campotrelPagare._Browser._Tabla = "pagare_c";
                campotrelPagare._Browser._Titulo = "Listado de pagarés de cobro pendientes.";
                campotrelPagare._Browser._Titulos_Campos = "Pagaré, Cliente";
                campotrelPagare._Browser.NombreMantenimiento = "PAGARE_C";
                campotrelPagare._Browser._Tooltip = "Buscar y añadir pagarés de cobro a la remesa";
                // Client account column, held in a variable named campotrelCategoria. Input is
                // checked against GESTION cuentas by CODIGO and fetches NOMBRE. Because
                // _Validar_Asignar_Cargando is true, the check also runs while rows are being
                // loaded.
                brinoria.ewbase.ewCampoTRel campotrelCategoria = this._AddCampoTRel("_Cuenta", "Cliente", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
                campotrelCategoria._AnchoColumna = 6;
                campotrelCategoria._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                campotrelCategoria._Editable = true;
                campotrelCategoria._Error_Duplicados = "";
                campotrelCategoria._Error_Validar_Dato = "La cuenta contable declarada no existe.";
                campotrelCategoria._ExpandirPunto = true;
                campotrelCategoria._FormatString = "";
                campotrelCategoria._PermiteDuplicados = true;
                campotrelCategoria._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
                campotrelCategoria._Titulo = "Cliente";
                campotrelCategoria._Updatable = true;
                campotrelCategoria._Validar_Asignar_Cargando = true;
                campotrelCategoria._Validar_Dato_BaseDatos = "GESTION";
                campotrelCategoria._Validar_Dato_Campos = "NOMBRE";
                campotrelCategoria._Validar_Dato_CampoTRel_Asignar = "_NombreCuenta";
                campotrelCategoria._Validar_Dato_Clave = "CODIGO";
                campotrelCategoria._Validar_Dato_Tabla = "cuentas";
                campotrelCategoria._Visible = true;
                campotrelCategoria._Browser = new brinoria.botones.btBrowser();
                campotrelCategoria._Browser._Campos = "Codigo,Nombre";
                campotrelCategoria._Browser._Campo_Predet = "Nombre";
                campotrelCategoria._Browser._Clave = "CODIGO";
                campotrelCategoria._Browser._DataBase = "GESTION";
                campotrelCategoria._Browser._Tabla = "cuentas";
                campotrelCategoria._Browser._Titulo = "Buscar Cuenta";
                campotrelCategoria._Browser._Titulos_Campos = "Código,Nombre";
                // Limits the account lookup to codes that start with the same two characters as
                // wc_cliente; for a value "AB123" the condition is left(codigo,2)='AB'.
                campotrelCategoria._Browser._Condicion = "left(codigo,2)='" + auxiliarClienteGlobal.Substring(0,2) + "'";
                campotrelCategoria._Browser._Tooltip = "Acceder a la consulta de cuentas";
                // Second button on this column, which opens the CUENTAS maintenance for the
                // account of the selected line.
                campotrelCategoria._Mante = new brinoria.botones.btMante();
                campotrelCategoria._Mante._NombreManteNet = "CUENTAS";
                campotrelCategoria._Mante._Tooltip = "Acceder al mantenimiento de la cuenta del pagaré seleccionado";

                // Account name column, read-only and validated against CUENTAS by CODIGO to bring
                // NOMBRE, so the name is filled from the account rather than typed.
                brinoria.ewbase.ewCampoTRel campotrelNombrecuenta = this._AddCampoTRel("_Nombrecuenta", "", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
                campotrelNombrecuenta._AnchoColumna = 20;
                campotrelNombrecuenta._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                campotrelNombrecuenta._Editable = false;
                campotrelNombrecuenta._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                campotrelNombrecuenta._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                campotrelNombrecuenta._ExpandirPunto = false;
                campotrelNombrecuenta._FormatString = "";
                campotrelNombrecuenta._PermiteDuplicados = true;
                campotrelNombrecuenta._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
                campotrelNombrecuenta._Titulo = "Nombre";
                // This is the only column with _Updatable false, so the account name is displayed
                // but never written back to PAGARE_C.
                campotrelNombrecuenta._Updatable = false;
                campotrelNombrecuenta._Validar_Asignar_Cargando = true;
                campotrelNombrecuenta._Validar_Dato_BaseDatos = "GESTION";
                campotrelNombrecuenta._Validar_Dato_Campos = "NOMBRE";
                campotrelNombrecuenta._Validar_Dato_CampoTRel_Asignar = "_Nombrecuenta";
                campotrelNombrecuenta._Validar_Dato_Clave = "CODIGO";
                campotrelNombrecuenta._Validar_Dato_Tabla = "CUENTAS";
                campotrelNombrecuenta._Visible = true;

                // Due date, mapped to f_vto. It is added as Texto and then set to Fecha just
                // below; it is visible and read-only.
                brinoria.ewbase.ewCampoTRel campotrelFecha = this._AddCampoTRel("_Vencim", "f_vto", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
                campotrelFecha._AnchoColumna = 6;
                campotrelFecha._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                campotrelFecha._Editable = false;
                campotrelFecha._Error_Duplicados = "";
                campotrelFecha._Error_Validar_Dato = "";
                campotrelFecha._ExpandirPunto = false;
                campotrelFecha._FormatString = "";
                campotrelFecha._PermiteDuplicados = true;
                campotrelFecha._TipoColumna = brinoria.ewbase.gridColumnsTypes.Fecha;
                campotrelFecha._Titulo = "Vencimiento";
                campotrelFecha._Updatable = true;
                campotrelFecha._Validar_Asignar_Cargando = false;
                campotrelFecha._Validar_Dato_BaseDatos = "";
                campotrelFecha._Validar_Dato_Campos = "";
                campotrelFecha._Validar_Dato_CampoTRel_Asignar = "";
                campotrelFecha._Validar_Dato_Clave = "";
                campotrelFecha._Validar_Dato_Tabla = "";
                campotrelFecha._Visible = true;

                // Amount column, read-only and typed as a number, shown with the company currency
                // mask.
                brinoria.ewbase.ewCampoTRel campotrelImporte = this._AddCampoTRel("_Importe", "Importe", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
                campotrelImporte._AnchoColumna = 7;
                campotrelImporte._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                campotrelImporte._Editable = false;
                campotrelImporte._Error_Duplicados = "";
                campotrelImporte._Error_Validar_Dato = "";
                campotrelImporte._ExpandirPunto = false;
                campotrelImporte._FormatString = "";
                campotrelImporte._PermiteDuplicados = true;
                campotrelImporte._TipoColumna = brinoria.ewbase.gridColumnsTypes.Número;
                campotrelImporte._Titulo = "Importe";
                campotrelImporte._Updatable = true;
                campotrelImporte._Validar_Asignar_Cargando = false;
                campotrelImporte._Validar_Dato_BaseDatos = "";
                campotrelImporte._Validar_Dato_Campos = "";
                campotrelImporte._Validar_Dato_CampoTRel_Asignar = "";
                campotrelImporte._Validar_Dato_Clave = "";
                campotrelImporte._Validar_Dato_Tabla = "";
                campotrelImporte._Visible = true;
                // Uses the mask computed at the top of the method, so that assignment must stay
                // before this line.
                campotrelImporte._Mascara = this.mascaraGranTotal;

                // Concept column, with width 0 and Fill, so it takes the width left by the fixed
                // columns. It is editable, and _SaveItem writes its value into PAGARE_C.
                brinoria.ewbase.ewCampoTRel campotrelConcepto = this._AddCampoTRel("_Concepto", "Concepto", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
                campotrelConcepto._AnchoColumna = 0;
                campotrelConcepto._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                campotrelConcepto._Editable = true;
                campotrelConcepto._Error_Duplicados = "";
                campotrelConcepto._Error_Validar_Dato = "";
                campotrelConcepto._ExpandirPunto = false;
                campotrelConcepto._FormatString = "";
                campotrelConcepto._PermiteDuplicados = true;
                campotrelConcepto._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
                campotrelConcepto._Titulo = "Concepto";
                campotrelConcepto._Updatable = true;
                campotrelConcepto._Validar_Asignar_Cargando = false;
                campotrelConcepto._Validar_Dato_BaseDatos = "";
                campotrelConcepto._Validar_Dato_Campos = "";
                campotrelConcepto._Validar_Dato_CampoTRel_Asignar = "";
                campotrelConcepto._Validar_Dato_Clave = "";
                campotrelConcepto._Validar_Dato_Tabla = "";
                campotrelConcepto._Visible = true;

                // Remittance date, hidden. _SaveItem sets fecreme from the remittance date and
                // _DeleteItem sets it to null.
                brinoria.ewbase.ewCampoTRel campotrelFecrem = this._AddCampoTRel("_FecReme", "Fecreme", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
                campotrelFecrem._AnchoColumna = 6;
                campotrelFecrem._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                campotrelFecrem._Editable = false;
                campotrelFecrem._Error_Duplicados = "";
                campotrelFecrem._Error_Validar_Dato = "";
                campotrelFecrem._ExpandirPunto = false;
                campotrelFecrem._FormatString = "";
                campotrelFecrem._PermiteDuplicados = true;
                campotrelFecrem._TipoColumna = brinoria.ewbase.gridColumnsTypes.Fecha;
                campotrelFecrem._Titulo = "Fecha remesa";
                campotrelFecrem._Updatable = true;
                campotrelFecrem._Validar_Asignar_Cargando = false;
                campotrelFecrem._Validar_Dato_BaseDatos = "";
                campotrelFecrem._Validar_Dato_Campos = "";
                campotrelFecrem._Validar_Dato_CampoTRel_Asignar = "";
                campotrelFecrem._Validar_Dato_Clave = "";
                campotrelFecrem._Validar_Dato_Tabla = "";
                campotrelFecrem._Visible = false;

                // Bank column: hidden and read-only, loaded with each row but never shown.
                brinoria.ewbase.ewCampoTRel campotrelBanco = this._AddCampoTRel("_Banco", "Banco", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
                campotrelBanco._AnchoColumna = 18;
                campotrelBanco._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                campotrelBanco._Editable = false;
                campotrelBanco._Error_Duplicados = "";
                campotrelBanco._Error_Validar_Dato = "";
                campotrelBanco._ExpandirPunto = false;
                campotrelBanco._FormatString = "";
                campotrelBanco._PermiteDuplicados = true;
                campotrelBanco._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
                campotrelBanco._Titulo = "Banco";
                campotrelBanco._Updatable = true;
                campotrelBanco._Validar_Asignar_Cargando = false;
                campotrelBanco._Validar_Dato_BaseDatos = "";
                campotrelBanco._Validar_Dato_Campos = "";
                campotrelBanco._Validar_Dato_CampoTRel_Asignar = "";
                campotrelBanco._Validar_Dato_Clave = "";
                campotrelBanco._Validar_Dato_Tabla = "";
                campotrelBanco._Visible = false;

                // Accounting entry column: hidden and read-only like the bank column.
                brinoria.ewbase.ewCampoTRel campotrelAsientoCobro = this._AddCampoTRel("_Asiento", "Asiento", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
                campotrelAsientoCobro._AnchoColumna = 18;
                campotrelAsientoCobro._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                campotrelAsientoCobro._Editable = false;
                campotrelAsientoCobro._Error_Duplicados = "";
                campotrelAsientoCobro._Error_Validar_Dato = "";
                campotrelAsientoCobro._ExpandirPunto = false;
                campotrelAsientoCobro._FormatString = "";
                campotrelAsientoCobro._PermiteDuplicados = true;
                campotrelAsientoCobro._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
                campotrelAsientoCobro._Titulo = "Asiento";
                campotrelAsientoCobro._Updatable = true;
                campotrelAsientoCobro._Validar_Asignar_Cargando = false;
                campotrelAsientoCobro._Validar_Dato_BaseDatos = "";
                campotrelAsientoCobro._Validar_Dato_Campos = "";
                campotrelAsientoCobro._Validar_Dato_CampoTRel_Asignar = "";
                campotrelAsientoCobro._Validar_Dato_Clave = "";
                campotrelAsientoCobro._Validar_Dato_Tabla = "";
                campotrelAsientoCobro._Visible = false;

                // Hidden entry column mapped to Asiefecob.
                brinoria.ewbase.ewCampoTRel campotrelAsienEfecto = this._AddCampoTRel("_AsiEfeCob", "Asiefecob", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
                campotrelAsienEfecto._AnchoColumna = 18;
                campotrelAsienEfecto._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                campotrelAsienEfecto._Editable = false;
                campotrelAsienEfecto._Error_Duplicados = "";
                campotrelAsienEfecto._Error_Validar_Dato = "";
                campotrelAsienEfecto._ExpandirPunto = false;
                campotrelAsienEfecto._FormatString = "";
                campotrelAsienEfecto._PermiteDuplicados = true;
                campotrelAsienEfecto._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
                campotrelAsienEfecto._Titulo = "AsiEfeCob";
                campotrelAsienEfecto._Updatable = true;
                campotrelAsienEfecto._Validar_Asignar_Cargando = false;
                campotrelAsienEfecto._Validar_Dato_BaseDatos = "";
                campotrelAsienEfecto._Validar_Dato_Campos = "";
                campotrelAsienEfecto._Validar_Dato_CampoTRel_Asignar = "";
                campotrelAsienEfecto._Validar_Dato_Clave = "";
                campotrelAsienEfecto._Validar_Dato_Tabla = "";
                campotrelAsienEfecto._Visible = false;

                // Hidden entry column mapped to Asiefedesc; its title is set to the same text as
                // the previous one.
                brinoria.ewbase.ewCampoTRel campotrelAsienEfectoDescuento = this._AddCampoTRel("_AsiEfeDes", "Asiefedesc", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
                campotrelAsienEfectoDescuento._AnchoColumna = 18;
                campotrelAsienEfectoDescuento._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                campotrelAsienEfectoDescuento._Editable = false;
                campotrelAsienEfectoDescuento._Error_Duplicados = "";
                campotrelAsienEfectoDescuento._Error_Validar_Dato = "";
                campotrelAsienEfectoDescuento._ExpandirPunto = false;
                campotrelAsienEfectoDescuento._FormatString = "";
                campotrelAsienEfectoDescuento._PermiteDuplicados = true;
                campotrelAsienEfectoDescuento._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
                campotrelAsienEfectoDescuento._Titulo = "AsiEfeCob";
                campotrelAsienEfectoDescuento._Updatable = true;
                campotrelAsienEfectoDescuento._Validar_Asignar_Cargando = false;
                campotrelAsienEfectoDescuento._Validar_Dato_BaseDatos = "";
                campotrelAsienEfectoDescuento._Validar_Dato_Campos = "";
                campotrelAsienEfectoDescuento._Validar_Dato_CampoTRel_Asignar = "";
                campotrelAsienEfectoDescuento._Validar_Dato_Clave = "";
                campotrelAsienEfectoDescuento._Validar_Dato_Tabla = "";
                campotrelAsienEfectoDescuento._Visible = false;


                // Hidden reception date, mapped to f_recep and typed as Fecha.
                brinoria.ewbase.ewCampoTRel campotrelFRecep = this._AddCampoTRel("_FecRecepcion", "f_recep", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
                campotrelFRecep._AnchoColumna = 6;
                campotrelFRecep._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                campotrelFRecep._Editable = false;
                campotrelFRecep._Error_Duplicados = "";
                campotrelFRecep._Error_Validar_Dato = "";
                campotrelFRecep._ExpandirPunto = false;
                campotrelFRecep._FormatString = "";
                campotrelFRecep._PermiteDuplicados = true;
                campotrelFRecep._TipoColumna = brinoria.ewbase.gridColumnsTypes.Fecha;
                campotrelFRecep._Titulo = "Fecha recepción";
                campotrelFRecep._Updatable = true;
                campotrelFRecep._Validar_Asignar_Cargando = false;
                campotrelFRecep._Validar_Dato_BaseDatos = "";
                campotrelFRecep._Validar_Dato_Campos = "";
                campotrelFRecep._Validar_Dato_CampoTRel_Asignar = "";
                campotrelFRecep._Validar_Dato_Clave = "";
                campotrelFRecep._Validar_Dato_Tabla = "";
                campotrelFRecep._Visible = false;

                // Hidden deposit date, mapped to f_ingreso, the last column declared.
                brinoria.ewbase.ewCampoTRel campotrelFIngreso = this._AddCampoTRel("_FecIngreso", "f_ingreso", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
                campotrelFIngreso._AnchoColumna = 6;
                campotrelFIngreso._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                campotrelFIngreso._Editable = false;
                campotrelFIngreso._Error_Duplicados = "";
                campotrelFIngreso._Error_Validar_Dato = "";
                campotrelFIngreso._ExpandirPunto = false;
                campotrelFIngreso._FormatString = "";
                campotrelFIngreso._PermiteDuplicados = true;
                campotrelFIngreso._TipoColumna = brinoria.ewbase.gridColumnsTypes.Fecha;
                campotrelFIngreso._Titulo = "Fecha ingreso";
                campotrelFIngreso._Updatable = true;
                campotrelFIngreso._Validar_Asignar_Cargando = false;
                campotrelFIngreso._Validar_Dato_BaseDatos = "";
                campotrelFIngreso._Validar_Dato_Campos = "";
                campotrelFIngreso._Validar_Dato_CampoTRel_Asignar = "";
                campotrelFIngreso._Validar_Dato_Clave = "";
                campotrelFIngreso._Validar_Dato_Tabla = "";
                campotrelFIngreso._Visible = false;
            }

            #endregion Creación Estructura

            #region Métodos sobreescritos para manejo de datos

            /// <summary>
            /// Loads the grid rows for the owning remittance. The load is skipped only when all
            /// three tests hold: the number is not blank, the state is not EntrandoNuevo and the
            /// type is Previsiones. An existing Previsiones remittance "12" opened for editing
            /// shows no rows, while the same one being entered new is loaded.
            /// </summary>
            public override void _Load()
            {
                RemesaBancariaCobro oRemesa = (RemesaBancariaCobro)_ewMantePrincipal;

                if (!String.IsNullOrWhiteSpace(oRemesa._Numero) && oRemesa._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo && oRemesa._TipoDocumentoRemesa== TipoDocumentoRemesa.Previsiones)
                {
                    return;
                }
                // _isLoading stays true only for the duration of base._Load and is reset right
                // after it returns.
                _isLoading = true;
                this._Claves._Empresa._Valor = oRemesa._Empresa;
                // The string number is converted to int for the key. "125" gives 125 and null
                // gives 0, while blank or non-numeric text makes Convert.ToInt32 throw
                // FormatException.
                this._Claves._Numero._Valor = Convert.ToInt32(oRemesa._Numero);
                // Keys are set first so the base load filters on this company and remittance
                // number.
                base._Load();
                _isLoading = false;
            }

            /// <summary>
            /// Saves the grid. For Previsiones it returns true without writing anything. Otherwise
            /// it refreshes the keys, runs the base save and then, if the remittance date changed,
            /// pushes the new date to PREVI_CL through the remittance.
            /// </summary>
            public override bool _Save()
            {

                RemesaBancariaCobro oRemesa = (RemesaBancariaCobro)_ewMantePrincipal;

                if (oRemesa._TipoDocumentoRemesa == TipoDocumentoRemesa.Previsiones)
                {
                    return true;
                }

                // Keys are copied again here so the base save uses the remittance's current
                // company and number, not the values from the last load.
                this._Claves._Empresa._Valor = oRemesa._Empresa;
                this._Claves._Numero._Valor = Convert.ToInt32(oRemesa._Numero);
                bool saveResult = base._Save();

                // The date step runs whatever base._Save returned, and its outcome does not change
                // the value returned.
                if (_oRemesa._lFechaCambiada)
                {
                    _oRemesa.updateFechaRemesaEnPreviClPagares();
                }
                return saveResult;
            }


            /// <summary>
            /// For Previsiones it reports success without deleting; otherwise the base class
            /// deletes.
            /// </summary>
            public override bool _Delete()
            {
                if (_oRemesa._TipoDocumentoRemesa == TipoDocumentoRemesa.Previsiones)
                {
                    return true;
                }
                return base._Delete();
            }

            /// <summary>
            /// Sobreescribo este método porque cuando desde la tabla del mantenimiento se presiona el botón
            /// de eliminar una linea, la fecha remesa correspondiente al pagare a eliminar de la remesa
            /// no se pone a null
            /// </summary>
            public override bool _DeleteItem(Linea toItem)
            {
                // The base delete runs first; PAGARE_C and the totals are touched only when it
                // succeeds.
                bool DeleteItemResult = false;
                DeleteItemResult = base._DeleteItem(toItem);

                if (DeleteItemResult)
                {
                    // Lines for which Fila_Plena returns false skip the table update but still
                    // cause the remittance to be retotalled.
                    if (toItem.Fila_Plena())
                    {
                        // Releases the note from the remittance by setting remesa to 0 and fecreme
                        // to null, keyed by company, client and note of the deleted line.
                        DB.SQLExec("Update " + DB.SQLDatabase("gestion", "pagare_c") + " set remesa=0, fecreme=null"
                            + " Where empresa=" + DB.SQLString(toItem._Empresa) + " and cliente=" + DB.SQLString(toItem._Cuenta) + " and pagare=" + DB.SQLString(toItem._Pagare));
                    }
                    // Retotals the remittance after each successful delete so its totals drop the
                    // removed line.
                    _oRemesa._Totalizar();
                }

                return DeleteItemResult;
            }

            /// <summary>
            /// Attaches a note to the remittance by an UPDATE on its existing PAGARE_C row, keyed
            /// by company, client and note. It sets remesa to the line number, fecreme to the
            /// remittance date and concepto to the line concept. If no row matches, nothing is
            /// inserted.
            /// </summary>
            public override bool _SaveItem(Linea toItem)
            {

                bool retorno = DB.SQLExec("Update " +
                    DB.SQLDatabase("gestion", "pagare_c") + " set remesa=" + DB.SQLString(toItem._Numero)
                    + ",  fecreme=" + DB.SQLString(_oRemesa._Fecha)
                    + ", concepto=" + DB.SQLString(toItem._Concepto)
                    + " Where empresa=" + DB.SQLString(toItem._Empresa) + " and cliente=" + DB.SQLString(toItem._Cuenta) + " and pagare=" + DB.SQLString(toItem._Pagare));

                // Also refreshes the remittance fields on the note's PREVI_CL rows through the
                // remittance, passing false. It runs whatever the PAGARE_C update returned, and
                // only that update's result is returned.
                _oRemesa.updateCamposRemesaEnPreviClPagare(toItem._Empresa, toItem._Cuenta, toItem._Pagare, false);

                return retorno;
            }

            /// <summary>
            /// Removes a note given as a DataRow, which must contain the empresa, cliente and
            /// pagare columns. It first sets remesa to 0 on the note in PAGARE_C. It then finds
            /// every PREVI_CL row linked to the same note and resets each one.
            /// </summary>
            protected override bool _BorrarRegistro(DataRow dataroweliminar)
            {
                string xSqlQuery = "";
                xSqlQuery = "Update " + DB.SQLDatabase("gestion", "pagare_c") + " set remesa=0 " +
                         "Where empresa=" + DB.SQLString(Convert.ToString(dataroweliminar["empresa"])) + " and cliente=" + DB.SQLString(Convert.ToString(dataroweliminar["cliente"])) +
                            " and pagare=" + DB.SQLString(Convert.ToString(dataroweliminar["pagare"]));

                DB.SQLExec(xSqlQuery);

                DataTable oDt = new DataTable();
                // Reads the full key of every PREVI_CL row linked to the note, so each can then be
                // updated on its own key.
                xSqlQuery = "select empresa, periodo, factura, orden,  impagado, pendiente from " + DB.SQLDatabase("comunes", "previ_cl") +
                         " where empresa=" + DB.SQLString(Convert.ToString(dataroweliminar["empresa"])) + " and cliente=" + DB.SQLString(Convert.ToString(dataroweliminar["cliente"])) +
                            " and pagare=" + DB.SQLString(Convert.ToString(dataroweliminar["pagare"]));
                // If the select fails, no PREVI_CL row is changed.
                if (DB.SQLExec(xSqlQuery, ref oDt))
                {
                    foreach (DataRow oDr in oDt.Rows)
                    {
                        // Clears remesa and fecreme on one PREVI_CL row by its six key columns.
                        // Periodo, orden, impagado and pendiente are converted to int and factura
                        // to text; a row with periodo 5, factura "F10", orden 1, impagado 0 and
                        // pendiente 2 is matched on exactly those values.
                        xSqlQuery = "Update " + DB.SQLDatabase("comunes", "previ_cl") + " set remesa=0, fecreme=null " +
                                 "Where empresa=" + DB.SQLString(Convert.ToString(oDr["empresa"])) + " and periodo=" + DB.SQLString(Convert.ToInt32(oDr["periodo"])) +
                                    " and factura=" + DB.SQLString(Convert.ToString(oDr["factura"])) + " and orden=" + DB.SQLString(Convert.ToInt32(oDr["orden"])) + " and impagado=" + DB.SQLString(Convert.ToInt32(oDr["impagado"])) + " and pendiente=" + DB.SQLString(Convert.ToInt32(oDr["pendiente"]));
                        DB.SQLExec(xSqlQuery);

                    }
                }


                return DB.SQLExec(xSqlQuery);
            }


            #endregion Métodos sobreescritos para manejo de datos

            #region Métodos sobreescrito de la clase base

            /// <summary>
            /// Same release sequence as the DataRow version, but it takes company, client and note
            /// from the line's properties.
            /// </summary>
            protected override bool _BorrarRegistro(Linea loItem)
            {
                string xSqlQuery = "";
                // The note update text built here is run before the next statement replaces it.
                xSqlQuery = "Update " + DB.SQLDatabase("gestion", "pagare_c") + " set remesa=0 Where empresa=" + DB.SQLString(loItem._Empresa) + " and cliente=" + DB.SQLString(loItem._Cuenta) + " and pagare=" + DB.SQLString(loItem._Pagare);
                DB.SQLExec(xSqlQuery);

                DataTable oDt = new DataTable();
                // Collects the keys of the PREVI_CL rows linked to this note for the loop below.
                xSqlQuery = "select empresa, periodo, factura, orden,  impagado, pendiente from " + DB.SQLDatabase("comunes", "previ_cl") + " where empresa=" + DB.SQLString(loItem._Empresa) + " and cliente=" + DB.SQLString(loItem._Cuenta) + " and pagare=" + DB.SQLString(loItem._Pagare);
                if (DB.SQLExec(xSqlQuery, ref oDt))
                {
                    foreach (DataRow oDr in oDt.Rows)
                    {
                        // Clears remesa and fecreme on each linked PREVI_CL row, matched on its
                        // six key columns.
                        xSqlQuery = "Update " + DB.SQLDatabase("comunes", "previ_cl") + " set remesa=0, fecreme=null " +
                                 "Where empresa=" + DB.SQLString(Convert.ToString(oDr["empresa"])) + " and periodo=" + DB.SQLString(Convert.ToInt32(oDr["periodo"])) +
                                    " and factura=" + DB.SQLString(Convert.ToString(oDr["factura"])) + " and orden=" + DB.SQLString(Convert.ToInt32(oDr["orden"])) + " and impagado=" + DB.SQLString(Convert.ToInt32(oDr["impagado"])) + " and pendiente=" + DB.SQLString(Convert.ToInt32(oDr["pendiente"]));
                        DB.SQLExec(xSqlQuery);

                    }
                }

                return DB.SQLExec(xSqlQuery);
            }

            /// <summary>
            /// Detaches every note of the remittance at once with two set-based updates by company
            /// and remittance number, rather than line by line. For Previsiones it returns true
            /// without touching either table.
            /// </summary>
            protected override bool _BorrarTodosRegistros()
            {
                if (((RemesaBancariaCobro)_ewMantePrincipal)._TipoDocumentoRemesa == TipoDocumentoRemesa.Previsiones)
                {
                    return true;
                }

                bool vSqlResult = true;
                try
                {
                    // The number key is written unquoted after Trim, so remittance 125 gives
                    // "REMESA=125"; the company is passed through DB.SQLString.
                    vSqlResult = DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "PAGARE_C") + " SET REMESA=0 WHERE EMPRESA=" + DB.SQLString(_Claves._Empresa._Valor) + " AND REMESA=" + Convert.ToString(_Claves._Numero._Valor).Trim());
                    // Same filter on COMUNES PREVI_CL, which also sets fecreme to null.
                    vSqlResult = DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " SET REMESA=0, FECREME=null WHERE EMPRESA=" + DB.SQLString(_Claves._Empresa._Valor) + " AND REMESA=" + Convert.ToString(_Claves._Numero._Valor).Trim());
                }
                catch (Exception ex)
                {
                    // On an exception the error is logged, its message is stored on the remittance
                    // for the caller to show, and false is returned.
                    DB.Registrar_Error(ex);
                    _oRemesa._Error_Message = ex.Message;
                    vSqlResult = false;
                }
                return vSqlResult;
            }
            #endregion Métodos sobreescrito de la clase base

            #endregion Métodos
        }

        #endregion RemesaBancariaDetallePagares
    }
}
