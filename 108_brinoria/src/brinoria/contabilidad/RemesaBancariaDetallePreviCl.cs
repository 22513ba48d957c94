/*
 * Drives the detail grid of a bank collection remittance, whose lines are existing rows of the
 * comunes previ_cl table rather than records of their own. crearEstructura points the general
 * browser at PREVI_CL and defines the grid columns, with amount columns masked in the company
 * currency. _Load and _Save copy the company and remittance number from the header form into the
 * keys before calling the base class, and skip their work for remittances of type Pagares. Saving
 * a line writes the remittance number, header date and concept onto its previ_cl row. Removing a
 * line resets those columns instead of deleting the row, and the _BorrarRegistro overloads also
 * decrement the mandate counter when the row carries both a mandate and a tipade19 value.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.db;
using brinoria.botones;

namespace brinoria.contabilidad
{
    public partial class RemesaBancariaCobro : RemesaBancaria
    {
        public partial class RemesaBancariaDetallePreviCl : ewManteTRel<RemesaBancariaDetallePreviCl.Linea, RemesaBancariaDetallePreviCl.Clave>
        {
            /// <summary>
            /// Defines every grid column through _AddCampoTRel. Each call passes
            /// gridColumnsTypes.Texto and the later _TipoColumna assignment overrides it for
            /// numeric, integer and date columns. Only Factura, Orden and Concepto are editable,
            /// and only Factura, Orden, Cuenta, Nombrecuenta, Vencim, Importe and Concepto are
            /// visible. The second argument of each call matches the previ_cl column names used by
            /// the UPDATE statements further down, for example Fecreme and Tipade19.
            /// </summary>
            private void crearEstructura()
            {
                /// En esta variable almacenamos la moneda de la empresa
                Divisa loMonedaEmpresa = new Divisa(_lcMonedaEmpresa);

                /// Asignamos la mascara para las columnas de importes de padres (General) y para los importes de detalle (lineas)
                mascaraGranTotal = loMonedaEmpresa._MascaraImporte; 

                /// Asignamos los datos al browser general para que cuando pinche en el icono se abra el browser con los datos correctos.
                _DataBase = "COMUNES";
                // The general browser lists PREVI_CL from COMUNES, sorted by the VENCIM column,
                // with an empty condition and an empty title.
                _Tabla = "PREVI_CL";
                _OrdenarPor = "VENCIM";
                _Condicion = "";
                _Titulo_Browser = "";

                ///  Aqui se añaden las columnas propias de la tabla al grid
                ewCampoTRel loCampo;
                // Empresa is hidden and read-only. Together with Periodo, Factura, Orden, Impagado
                // and Pendiente it forms the six-column key that every UPDATE below uses in its
                // WHERE clause to find the previ_cl row.
                loCampo = _AddCampoTRel("_Empresa", "Empresa", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 7;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Texto;
                loCampo._Titulo = "Empresa";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;
                // Holds the remittance number. The second argument "Remesa" matches the remesa
                // column that _SaveItem fills with this value and that the removal paths reset to
                // 0.
                loCampo = _AddCampoTRel("_Numero", "Remesa", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 7;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loCampo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                // Typed as Número, overriding the Texto passed to _AddCampoTRel just above. The
                // same override pattern repeats for the other non-text columns.
                loCampo._TipoColumna = gridColumnsTypes.Número;
                loCampo._Titulo = "Número";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;
                // Periodo is a hidden key part. The DataRow overload of _BorrarRegistro converts
                // it with Convert.ToInt32 before building its WHERE clause.
                loCampo = _AddCampoTRel("_Periodo", "Periodo", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 7;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loCampo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Número;
                loCampo._Titulo = "Periodo";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;
                // Emision is a hidden date column, kept in the line but not shown to the user.
                loCampo = _AddCampoTRel("_Emision", "Emision", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 6;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Fecha;
                loCampo._Titulo = "Emision";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;
                // Factura is the main entry column. It has a maintenance button that opens
                // PREV_COB for the selected line, and a browser over comunes.previ_cl that shows
                // Factura and Cliente and returns Factura as its key.
                loCampo = _AddCampoTRel("_Factura", "Factura", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 6;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = true;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Texto;
                loCampo._Titulo = "Factura";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = true;
                loCampo._Mante = new btMante();
                loCampo._Mante._NombreManteNet = "PREV_COB";
                loCampo._Mante._Tooltip = "Acceder al mantenimiento de la previsión de cobro seleccionada";
                loCampo._Browser = new btBrowser();
                loCampo._Browser._Campos = "Factura, Cliente";
                loCampo._Browser._Campo_Predet = "Factura";
                loCampo._Browser._Clave = "Factura";
                loCampo._Browser._DataBase = "comunes";
                loCampo._Browser._Tabla = "previ_cl";
                loCampo._Browser._Titulo = "Listado de previsiones de cobro pendientes.";
                loCampo._Browser._Titulos_Campos = "Factura, Cliente";
                loCampo._Browser.NombreMantenimiento = "PREV_COB";
                loCampo._Browser._Tooltip = "Buscar y añadir previsiones de cobro a la remesa";
                // Orden repeats Factura's PREV_COB button and previ_cl browser, so both cells open
                // the same form and list. It is the second editable key part, typed Entero, with a
                // "9999" mask.
                loCampo = _AddCampoTRel("_Orden", "Orden", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 4;
                loCampo._Mascara = new ewMascara("9999");
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = true;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Entero;
                loCampo._Titulo = "Orden";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = true;
                loCampo._Mante = new btMante();
                loCampo._Mante._NombreManteNet = "PREV_COB";
                loCampo._Mante._Tooltip = "Acceder al mantenimiento de la previsión de cobro seleccionada";
                loCampo._Browser = new btBrowser();
                loCampo._Browser._Campos = "Factura, Cliente";
                loCampo._Browser._Campo_Predet = "Factura";
                loCampo._Browser._Clave = "Factura";
                loCampo._Browser._DataBase = "comunes";
                loCampo._Browser._Tabla = "previ_cl";
                loCampo._Browser._Titulo = "Listado de previsiones de cobro pendientes.";
                loCampo._Browser._Titulos_Campos = "Factura, Cliente";
                loCampo._Browser.NombreMantenimiento = "PREV_COB";
                loCampo._Browser._Tooltip = "Buscar y añadir previsiones de cobro a la remesa";
                // Impagado is hidden and not editable, yet it appears in every WHERE clause below.
                // Two forecasts that differ only in this value therefore stay distinct rows.
                loCampo = _AddCampoTRel("_Impagado", "Impagado", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 4;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Entero;
                loCampo._Titulo = "Impagado";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;
                // Pendiente is, like Impagado, a hidden integer key part that the removal and save
                // statements include in their match.
                loCampo = _AddCampoTRel("_Pendiente", "Pendiente", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 4;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Entero;
                loCampo._Titulo = "Pendiente";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;
                // Cuenta shows the Cliente column and is the only column with _ExpandirPunto set.
                // With _Validar_Asignar_Cargando true, it is configured to look up its code in the
                // cuentas table of GESTION by CODIGO and fetch NOMBRE.
                loCampo = _AddCampoTRel("_Cuenta", "Cliente", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 6;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = true;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Texto;
                loCampo._Titulo = "Cliente";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = true;
                loCampo._Validar_Dato_BaseDatos = "GESTION";
                loCampo._Validar_Dato_Campos = "NOMBRE";
                loCampo._Validar_Dato_CampoTRel_Asignar = "_NombreCuenta";
                loCampo._Validar_Dato_Clave = "CODIGO";
                loCampo._Validar_Dato_Tabla = "cuentas";
                loCampo._Visible = true;
                loCampo._Mante = new btMante();
                loCampo._Mante._NombreManteNet = "CUENTAS";
                loCampo._Mante._Tooltip = "Acceder al mantenimiento de la cuenta de la previsión seleccionada";
                // Nombrecuenta has an empty second argument, and it is the only column with
                // _Updatable false. It uses the same cuentas lookup as Cuenta, with itself as the
                // target field, so the customer name appears beside the code.
                loCampo = _AddCampoTRel("_Nombrecuenta", "", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 20;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Texto;
                loCampo._Titulo = "Nombre";
                loCampo._Updatable = false;
                loCampo._Validar_Asignar_Cargando = true;
                loCampo._Validar_Dato_BaseDatos = "GESTION";
                loCampo._Validar_Dato_Campos = "NOMBRE";
                loCampo._Validar_Dato_CampoTRel_Asignar = "_Nombrecuenta";
                loCampo._Validar_Dato_Clave = "CODIGO";
                loCampo._Validar_Dato_Tabla = "CUENTAS";
                loCampo._Visible = true;
                // Vencim is the due-date column shown to the user. It is also the column the
                // general browser sorts by.
                loCampo = _AddCampoTRel("_Vencim", "Vencim", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 6;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Fecha;
                loCampo._Titulo = "Vencimiento";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = true;
                // Importe, ImporteDiv and Cambio all reuse mascaraGranTotal, the company-currency
                // mask set at the top of this method. A different company currency therefore
                // changes how all three display, including the two hidden ones.
                loCampo = _AddCampoTRel("_Importe", "Importe", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 7;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Número;
                loCampo._Titulo = "Importe";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = true;
                loCampo._Mascara = mascaraGranTotal;
                // ImporteDiv is hidden and numeric, and it shares the company-currency mask with
                // Importe.
                loCampo = _AddCampoTRel("_ImporteDiv", "Importediv", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 7;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Número;
                loCampo._Titulo = "ImporteDiv";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;
                loCampo._Mascara = mascaraGranTotal;
                // Cambio is hidden and numeric, and it carries the same mask as the amount
                // columns.
                loCampo = _AddCampoTRel("_Cambio", "Cambio", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 7;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Número;
                loCampo._Titulo = "Cambio";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;
                loCampo._Mascara = mascaraGranTotal;
                // Divisa and the columns after it use width 0 with Fill autosize. Concepto is the
                // only one of these that is visible, so it takes the grid's remaining width.
                loCampo = _AddCampoTRel("_Divisa", "Divisa", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 0;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Texto;
                loCampo._Titulo = "Divisa";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;
                // Concepto is the one free-text editable column. _SaveItem copies its value into
                // previ_cl concepto.
                loCampo = _AddCampoTRel("_Concepto", "Concepto", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 0;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                loCampo._Editable = true;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Texto;
                loCampo._Titulo = "Concepto";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = true;
                // FecReme is hidden. _SaveItem sets it to the header date, and every removal path
                // sets it to null.
                loCampo = _AddCampoTRel("_FecReme", "Fecreme", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 6;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Fecha;
                loCampo._Titulo = "Fecha remesa";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;
                // Mandato and TipaDe19 are hidden. The _BorrarRegistro overloads read them to
                // decide whether the mandate's numefpro counter must be decremented.
                loCampo = _AddCampoTRel("_Mandato", "Mandato", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 0;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Texto;
                loCampo._Titulo = "Mandato";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;
                loCampo = _AddCampoTRel("_TipaDe19", "Tipade19", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 0;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Texto;
                loCampo._Titulo = "Tipade19";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;
                // NumBanco is the last column added. It is hidden and numeric and is not
                // referenced by any statement in this class.
                loCampo = _AddCampoTRel("_NumBanco", "Num_Banco", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo._AnchoColumna = 0;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                loCampo._Editable = false;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                loCampo._PermiteDuplicados = true;
                loCampo._TipoColumna = gridColumnsTypes.Número;
                loCampo._Titulo = "Num_Banco";
                loCampo._Updatable = true;
                loCampo._Validar_Asignar_Cargando = false;
                loCampo._Validar_Dato_BaseDatos = "";
                loCampo._Validar_Dato_Campos = "";
                loCampo._Validar_Dato_CampoTRel_Asignar = "";
                loCampo._Validar_Dato_Clave = "";
                loCampo._Validar_Dato_Tabla = "";
                loCampo._Visible = false;
            }
            /// <summary>
            /// Loads the lines of the current header unless that header is an existing Pagares
            /// remittance, in which case the grid is left as it is.
            /// </summary>
            public override void _Load()
            {
                // The cast throws InvalidCastException if the owning form is not a
                // RemesaBancariaCobro, so this grid only works inside that form.
                RemesaBancariaCobro loRemesa = (RemesaBancariaCobro)_ewMantePrincipal;

                //controlamos que cuando estamos mostrando las remesas de remesa de pagare
                //no se haga el load de este registro***************************
                if (!string.IsNullOrWhiteSpace(loRemesa._Numero)
                    && loRemesa._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo
                    && loRemesa._TipoDocumentoRemesa == TipoDocumentoRemesa.Pagares)
                {
                    return;
                }

                // _isLoading is raised only for the duration of base._Load and lowered right after
                // it.
                _isLoading = true;
                _Claves._Empresa._Valor = loRemesa._Empresa;
                // The keys are set before base._Load so that the lines read belong to this
                // header's company and number, for example "15" becomes 15.
                _Claves._Numero._Valor = Convert.ToInt32(loRemesa._Numero);
                
                base._Load();
                _isLoading = false;
            }

            /// <summary>
            /// Saves the lines, and for Pagares remittances reports success without writing
            /// anything to previ_cl.
            /// </summary>
            public override bool _Save()
            {
                RemesaBancariaCobro loRemesa = (RemesaBancariaCobro)_ewMantePrincipal;

                if(loRemesa._TipoDocumentoRemesa == TipoDocumentoRemesa.Pagares) return true;

                // The keys are copied from the header again rather than reused from the last
                // _Load, so base._Save works with the header's current company and number.
                _Claves._Empresa._Valor = loRemesa._Empresa;
                _Claves._Numero._Valor = Convert.ToInt32(loRemesa._Numero);
                return base._Save();
            }

            /// <summary>
            /// Reads the type from the _oRemesa field rather than casting _ewMantePrincipal as
            /// _Load and _Save do. For Pagares it returns true with nothing deleted.
            /// </summary>
            public override bool _Delete()
            {
                if (_oRemesa._TipoDocumentoRemesa == TipoDocumentoRemesa.Pagares) return true;

                return base._Delete();
            }

            public override bool _DeleteItem(Linea toItem)
            {
                bool lbdeleted = false;
                // The base removal runs first. The previ_cl reset and the new totals happen only
                // if it succeeds.
                lbdeleted = base._DeleteItem(toItem);
                if (lbdeleted)
                {
                    if (toItem.Fila_Plena()) /// Si la fila llega a estar "Fila_Plena" es porque no se estaba creando nuevo registro.
                    {
                        // Detaches the forecast by setting remesa to 0 and fecreme to null for the
                        // six-column key. Unlike _BorrarRegistro, this statement leaves tipade19
                        // and the mandates table unchanged. The method's return value comes only
                        // from the base removal.
                        DB.SQLExec("Update " + DB.SQLDatabase("comunes", "previ_cl") + " set remesa=0, fecreme=null Where empresa=" + DB.SQLString(toItem._Empresa) + " and periodo=" + DB.SQLString(toItem._Periodo) + " and factura=" + DB.SQLString(toItem._Factura) + " and orden=" + DB.SQLString(toItem._Orden) + " and impagado=" + DB.SQLString(toItem._Impagado) + " and pendiente=" + DB.SQLString(toItem._Pendiente));
                    }
                    // The header totals are recomputed after every successful removal, including
                    // removal of a row that was never complete.
                    _oRemesa._Totalizar();
                }
                return lbdeleted;
            }

            /// <summary>
            /// Saving a line inserts nothing: it updates the matching previ_cl row, linking it to
            /// the remittance. For example, a line of remittance 15 gets remesa=15, fecreme set to
            /// the header's _Fecha, and concepto set to the line's text. The result of SQLExec is
            /// returned directly, and base._SaveItem is not called.
            /// </summary>
            public override bool _SaveItem(Linea toItem)
            {
                return DB.SQLExec("Update " + DB.SQLDatabase("comunes", "previ_cl") + " set remesa=" + DB.SQLString(toItem._Numero) + ", fecreme=" +  DB.SQLString(_oRemesa._Fecha) +", concepto="+ DB.SQLString(toItem._Concepto) + " Where empresa=" + DB.SQLString(toItem._Empresa) + " and periodo=" + DB.SQLString(toItem._Periodo) + " and factura=" + DB.SQLString(toItem._Factura) + " and orden=" + DB.SQLString(toItem._Orden) + " and impagado=" + DB.SQLString(toItem._Impagado) + " and pendiente=" + DB.SQLString(toItem._Pendiente));
            }

            /// <summary>
            /// Detaches a line given as a DataRow. It reads the key columns by name and converts
            /// periodo, orden, impagado and pendiente to int before quoting them.
            /// </summary>
            protected override bool _BorrarRegistro(DataRow dataroweliminar)
            {
                bool lbrslt = true;

                // Besides remesa and fecreme, this statement also clears tipade19 to an empty
                // string.
                lbrslt = DB.SQLExec("Update " + DB.SQLDatabase("comunes", "previ_cl") + " set remesa=0, fecreme=null,  tipade19='' Where empresa=" + DB.SQLString(Convert.ToString(dataroweliminar["empresa"])) + " and periodo=" + DB.SQLString(Convert.ToInt32(dataroweliminar["periodo"])) + " and factura=" + DB.SQLString(Convert.ToString(dataroweliminar["factura"])) + " and orden=" + DB.SQLString(Convert.ToInt32(dataroweliminar["orden"])) + " and impagado=" + DB.SQLString(Convert.ToInt32(dataroweliminar["impagado"])) + " and pendiente=" + DB.SQLString(Convert.ToInt32(dataroweliminar["pendiente"])));

                // Mandato and tipade19 are read from the in-memory DataRow, so the UPDATE just
                // above that cleared tipade19 in the database does not affect this check.
                string lsMandatoFormatoPrepago = Convert.ToString(dataroweliminar["mandato"]);
                string lsTipDe19FormatoPrepago = Convert.ToString(dataroweliminar["tipade19"]);
                if (!string.IsNullOrWhiteSpace(lsMandatoFormatoPrepago) && !string.IsNullOrWhiteSpace(lsTipDe19FormatoPrepago))
                {
                    // The numefpro>0 guard keeps the counter from going below zero: 3 becomes 2,
                    // and 0 is left unchanged. estpro is reset to 0 in the same statement. Because
                    // of the && short-circuit, this update runs only if the previ_cl update
                    // succeeded, and the method returns false if either one fails.
                    lbrslt = lbrslt && DB.SQLExec("update " + DB.SQLDatabase("comunes", "mandatos") + " set numefpro=numefpro-1, estpro=0 where mandato=" + DB.SQLString(lsMandatoFormatoPrepago) + " and numefpro>0");
                }

                return lbrslt;
            }

            /// <summary>
            /// Same detachment as the DataRow overload, but it takes the key, mandate and tipade19
            /// values from the Linea properties.
            /// </summary>
            protected override bool _BorrarRegistro(Linea loItem)
            {
                bool lbrslt = true;

                lbrslt = DB.SQLExec("Update " + DB.SQLDatabase("comunes", "previ_cl") + " set remesa=0, fecreme=null, tipade19='' Where empresa=" + DB.SQLString(loItem._Empresa) + " and periodo=" + DB.SQLString(loItem._Periodo) + " and factura=" + DB.SQLString(loItem._Factura) + " and orden=" + DB.SQLString(loItem._Orden) + " and impagado=" + DB.SQLString(loItem._Impagado) + " and pendiente=" + DB.SQLString(loItem._Pendiente));
                // As in the other overload, the check uses the Linea's in-memory values, which are
                // unaffected by the UPDATE above.
                if (!string.IsNullOrWhiteSpace(loItem._Mandato) && !string.IsNullOrWhiteSpace(loItem._Tipade19))
                {
                    // Here the result is assigned rather than combined with &&. The mandate update
                    // runs even when the previ_cl update failed, and when it runs, the return
                    // value reflects only this statement.
                    lbrslt = DB.SQLExec("update " + DB.SQLDatabase("comunes", "mandatos") + " set numefpro=numefpro-1, estpro=0 where mandato=" + DB.SQLString(loItem._Mandato) + " and numefpro>0");
                }

                return lbrslt;
            }
        }
    }
}
