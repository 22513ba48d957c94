/*
 * Builds the annual capital-goods book on top of LibroBase. It fills in the book's literals,
 * columns, row descriptions, buttons and one history table. It loads rows from _BienesInversion
 * through _FiltrarRegistros and sorts them. Edits are saved as UPDATE statements against the
 * inventory-item table, PARTINVE. Send results are appended as INSERTs into the history table
 * registered first, which _GetHistorial also reads back. History rows are keyed by company,
 * period, type 'BIE', account and item reference.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;


using brinoria.db;
using brinoria.global;
using CallaBex.S50.Modelos.Clases;
using System;
using CallaBex.S50.Modelos.Interficies;
using brinoria.functions;
using log4net;
using CallaBex.FaceB2B.Interfaces;

namespace CallaBex.S50.Modelos
{
    public class LibroBienesInversion : LibroBase
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Constructor
        /// </summary>
        public LibroBienesInversion()
            : base()
        {
            // The annual presentation is set after the base constructor has run, so it replaces
            // whatever the base assigned; the parameterised constructor below does the same.
            _PresentacionLibro = TipoPresentacionLibro.Anual;
        }
        /// <summary>
        /// Constructor con parámetro
        /// </summary>
        /// <param name="toModeloFiscalLibros">Datos del modelo fiscal y los datos de comunicación con la AEAT</param>
        public LibroBienesInversion(IModeloFiscalLibros toModeloFiscalLibros) :
            base(toModeloFiscalLibros)
        {
            _PresentacionLibro = TipoPresentacionLibro.Anual;
        }


        #endregion

        /// <summary>
        /// Método encargado de cargar los valores literales del libro
        /// </summary>
        protected override void _DefinicionLiteralesLibro()
        {
            // The base literals are loaded first, so the title, chapter and subchapter assigned
            // afterwards overwrite any base values.
            base._DefinicionLiteralesLibro();
            this._Titulo = "Bienes de inversión";
            this._Capitulo = "Capítulo de bienes de inversión";
            this._Subcapitulo = "Capítulo de bienes de inversión";
        }

        /// <summary>
        /// Método encargado de cargar la definición de columnas del libro
        /// </summary>
        protected override void _DefinicionColumnasLibro()
        {
            // Columns are defined in this order, one call each; the invoice column is built for
            // TipoFactura.FacturaVenta.
            this._ColumnaSeleccion();
            this._ColumnaTerritorio();
            this._ColumnaEstado();
            this._ColumnaTipoEnvio();
            this._ColumnaEstadoAEAT();
            this._ColumnaIncidencia();
            this._ColumnaProximoEnvio();
            this._ColumnaFactura(TipoFactura.FacturaVenta);
            this._ColumnaAutorizacion();
            this._ColumnaFechaPartidaInventario();
            this._ColumnaCodigo();
            this._ColumnaNIF();
            this._ColumnaNombreRazonSocial();
            this._ColumnaIdentificacionBien();
            this._ColumnaFechaInicio();
            this._ColumnaProrrataAnualDefinitiva();
            this._ColumnaRegularizacionAnualDeduccion();
            this._ColumnaIdentificacionEntrega();
            this._ColumnaRegularizacionDeduccionEfectuada();
            this._ColumnaEjercicio();
            this._ColumnaCamposAdicionales();
                
        }

        /// <summary>
        /// Método encargado de definir las descripciones de fila
        /// </summary>
        protected override void _DescripcionesFila()
        {
            // Three row descriptions are registered: rejected out of time, accepted with errors,
            // and accepted.
            this._DescripcionRechazadasFueraPlazo();
            this._DescripcionAceptadasConErrores();
            this._DescripcionAceptadas();
        }

        protected override void _DefinicionBotones()
        {
            this._BotonPartidaInventario();
            this._BotonAsiento();
            this._BotonFactura();
            this._BotonProveedor();
        }

        protected override void _DefinicionTablasHistorial()
        {
            // This is the only history table registered. _GetHistorial and
            // _DatosActualizarHistorial read index 0 of _lstTablasHistorial, so this entry must be
            // registered before they run and must stay first.
            this._AddTablaHistorial(new LibroTabla { _BD = "COMUNES", _Tabla = "SIIANUAL" });
        }

        /// <summary>
        /// Método de carga de datos propios del libro
        /// </summary>
        protected override bool _DatosLoad()
        {
            List<IDatosIVA> lcBienes = new List<IDatosIVA>();

            // If _BienesInversion is null or empty, lcBienes stays an empty list, no rows are
            // added and the method still returns true.
            if (_BienesInversion != null && _BienesInversion.Count() > 0)
            {
                lcBienes = (from lin in _BienesInversion
                            where _FiltrarRegistros(lin)
                            select lin).ToList();
            }


            if (lcBienes != null && lcBienes.Count() > 0)
            {
                // Rows are sorted by _Territorio descending, then by _Codigo + _Factura ascending.
                // They are appended to _Filas, which is not cleared here.
                lcBienes.OrderByDescending(e => e._Territorio).ThenBy(e => e._Codigo + e._Factura).ToList().ForEach(lin =>
                {
                    this._Filas.Add(lin);
                });
            }

            // Clearing the local list does not touch _Filas, which already holds its own
            // references to the rows.
            lcBienes.Clear();
            lcBienes = null;
            return true;
        }

        /// <summary>
        /// Evento que se dispara al pulsar el botón Detalle asociado a la columna de Campos adicionales
        /// </summary>
        /// <param name="toLibroFila">La fila del libro</param>
        protected override void OnClickNavegarCamposAdicionales(ILibroFila toLibroFila)
        {
            CamposAdiBienes loCampoBienes = new CamposAdiBienes { _LibroFila = toLibroFila };
            loCampoBienes._ShowDialog();
        }

        /// <summary>
        /// Método para descargar los datos del libro
        /// </summary>
        public override bool _DescargarDatos()
        {
            return base._DescargarDatos();
        }

        /// <summary>
        /// Appends one UPDATE to the shared builder instead of executing it, and appends nothing
        /// when toDatos is null. It always returns true and does not call the base save. It writes
        /// the authorization and the successor NIF and name to the PARTINVE row of the current
        /// wc_empresa whose guid_id equals _IdentificacionFactura.
        /// </summary>
        protected override bool _DatosSave(Interficies.IDatosIVA toDatos, ref System.Text.StringBuilder tcSave)
        {
            if (toDatos != null)
            {
                tcSave.Append($@"                    
                        UPDATE {DB.SQLDatabase("AMORTIZA", "PARTINVE")}          
                        SET siiautoriz = {DB.SQLString(toDatos._Autorizacion)},
                            siinifsuc = {DB.SQLString(toDatos._SIINifSuc)},
                            siirazsuc = {DB.SQLString(toDatos._SIIRazSuc)}
                        WHERE EMPRESA = {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))}
                            AND guid_id = {DB.SQLString(toDatos._IdentificacionFactura)};");
            }
            return true;
        }

        /// <summary>
        /// Método para la actualización del libro en base al estado
        /// </summary>
        /// <param name="toResp">La respuesta de AEAT</param>
        /// <param name="tcEstado">Las sentencias de actualización</param>
        protected override void _DatosActualizarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
        }

        /// <summary>
        /// Método para la gestión del historial del libro
        /// </summary>
        public override DataTable _GetHistorial(IDatosIVA toFila)
        {
            // Reads this item's history newest first. idbien is the row's _IdentificacionBien
            // repeated on every line, and tipoenvdesc and estadodesc start as single-space
            // columns. The company filter comes from toFila._Empresa, not from the global
            // wc_empresa.
            DataTable dt = new DataTable();
            StringBuilder lcSql = new StringBuilder();

            lcSql.Append($@"
                    SELECT {DB.SQLString(toFila._IdentificacionBien)} as idbien, fecha, tipoenv as tipoenvio, estado, ' ' as tipoenvdesc, ' ' as estadodesc, fichero
                    FROM {DB.SQLDatabase(this._lstTablasHistorial[0]._BD, this._lstTablasHistorial[0]._Tabla)}                            
                    WHERE empresa = {DB.SQLString(toFila._Empresa)}  
                        and periodo = {DB.SQLString(toFila._Ejercicio)}
                        and tipo = 'BIE'                            
                        and cuenta = {DB.SQLString(toFila._CuentaPartinve)} 
                        and refbien = {DB.SQLString(toFila._ReferenciaPartinve)} 
                    ORDER BY fecha DESC
                    ");

            // dt is passed by reference, so the result table is whatever DB.SQLExec leaves in it.
            DB.SQLExec(lcSql.ToString(), ref dt, 0, false);

            // _ConvertirEnumerablesHistorial runs on each row while the raw tipoenvio and estado
            // columns still exist. Those columns are removed only afterwards, so just the
            // description columns reach the caller. An empty result is returned with no captions
            // set and no columns removed.
            if (dt != null && dt.Rows.Count > 0)
            {
                dt.AsEnumerable().ToList().ForEach(l =>
                {
                    this._ConvertirEnumerablesHistorial(l);
                });

                dt.Columns["idbien"].Caption = "Identificación bien";
                dt.Columns["fecha"].Caption = "Fecha";
                dt.Columns["tipoenvdesc"].Caption = "Tipo envío";
                dt.Columns["estadodesc"].Caption = "Estado";
                dt.Columns.Remove("tipoenvio");
                dt.Columns.Remove("estado");
            }

            return dt;
        }

        /// <summary>
        /// Método para la actualización del libro en base al estado
        /// </summary>
        /// <param name="toResp">La respuesta de AEAT</param>
        /// <param name="tcEstado">Las sentencias de actualización</param>
        protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            string lcLinea = string.Empty;
            // The history user is the global wc_usuario with "_NET" appended.
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // Only the first row that _FilaIdentificadorFactura matches for the response is used.
            // If none matches, nothing is appended to tcEstado.
            DatosIVABase lDatosIVAPropios = (DatosIVABase)_FilaIdentificadorFactura(toResp, true).FirstOrDefault();
            if (lDatosIVAPropios != null)
            {
                lcLinea = $@" 
                                (select coalesce(max(linea),0)+1 from {DB.SQLDatabase(this._lstTablasHistorial[0]._BD, this._lstTablasHistorial[0]._Tabla)} 
                                where 
                                empresa = {DB.SQLString(lcEmpresa)} and
                                periodo = {DB.SQLString(lDatosIVAPropios._Ejercicio)} and                                
                                refbien = {DB.SQLString(lDatosIVAPropios._ReferenciaPartinve)} and
                                cuenta = {DB.SQLString(lDatosIVAPropios._CuentaPartinve)})";

                // Appends one INSERT with type 'BIE' and the current time. The response state and
                // send type are stored as integers, the error description goes into motivo, and
                // _Guid_Hist goes into guid_id.
                tcEstado.Append($@"
                    INSERT INTO {DB.SQLDatabase(this._lstTablasHistorial[0]._BD, this._lstTablasHistorial[0]._Tabla)}
                    (usuario, empresa, tipo, cuenta, claveop, linea, fecha, estado, tipoenv, periodo, fichero, motivo, guid_id, refbien)  
                    Values(
                    {DB.SQLString(lcUsuario)}, {DB.SQLString(lcEmpresa)}, {DB.SQLString("BIE")}, {DB.SQLString(lDatosIVAPropios._CuentaPartinve)},
                    {DB.SQLString(lDatosIVAPropios._ClaveOperacion)}, {lcLinea}, {DB.SQLString(DateTime.Now)}, {DB.SQLString((int)toResp._Estado)},
                    {DB.SQLString((int)toResp._Envio)}, {DB.SQLString(lDatosIVAPropios._Ejercicio)}, {DB.SQLString(toResp._Fichero)},
                    {DB.SQLString(toResp._Error._Descripcion)}, {DB.SQLString(lDatosIVAPropios._Guid_Hist)},{DB.SQLString(lDatosIVAPropios._ReferenciaPartinve)})
                    ");
            }
            lDatosIVAPropios = null;
        }

        /// <summary>
        /// Appends an UPDATE that copies the row's _ReferenciaPartinve into refbien of the given
        /// table. It targets the row of the current wc_empresa whose guid_id equals _Guid_Hist.
        /// </summary>
        protected override void _DatosActualizarHistorialAdicional(ILibroTabla toTabla, DatosIVABase toDatosIva, ref StringBuilder tcEstado)
        {
            tcEstado.Append($@"                    
                            UPDATE {DB.SQLDatabase(toTabla._BD, toTabla._Tabla)}
                            SET refbien = {DB.SQLString(toDatosIva._ReferenciaPartinve)}                                
                            WHERE empresa = {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))} and guid_id = {DB.SQLString(toDatosIva._Guid_Hist)};           
                ;");
        }
    }
}
