/*
 * Builds the fiscal book of cash-criterion (RECC) collections by overriding hooks of LibroBase:
 * texts, columns, buttons, history table, row loading, validation and the SQL that records each
 * response. Before collections are added, every row flagged in siinofact gets a negated copy
 * inserted right after it, and its guid_id goes into _oListBajas. _DatosActualizarHistorial later
 * reads that list, so the history it writes depends on _AddCobrosRECC having run first on the same
 * instance. The update methods only append SQL text to the caller's StringBuilder and do not run
 * it. Most of them update every IVACJREPER row that shares empresa, periodo, factura, fechacobro
 * and clavepago with the identified row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using brinoria;
using brinoria.db;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.reports;
using brinoria.usuario;

namespace CallaBex.S50.Modelos
{
    public class LibroCobrosRECC : LibroBase
    {
        #region Constructor
        /// <summary>
        /// Holds the guid_id of each row that _AddCobrosRECC turned into a removal pair, and
        /// _DatosActualizarHistorial checks it by membership. It is private and nothing in this
        /// class clears it, so entries build up across calls on one instance.
        /// </summary>
        private List<string> _oListBajas = new List<string>();
        public LibroCobrosRECC() : base() { }
        public LibroCobrosRECC(IModeloFiscalLibros toModeloFiscalLibros)
            : base(toModeloFiscalLibros)
        { }
        #endregion

        #region Privadas
        /// <summary>
        /// Read once per instance from the global WL_RECC. Field initializers run before the base
        /// constructor, so the value is already set if that constructor calls the overrides below.
        /// Convert.ToBoolean turns a null value into false.
        /// </summary>
        private bool _bRecc = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("WL_RECC"));
        #endregion

        #region Metodos
        protected override void _DefinicionLiteralesLibro()
        {
            // The base texts are set first, so the three assignments below replace them.
            base._DefinicionLiteralesLibro();

            _Titulo = "Cobros RECC";
            _Capitulo = "Información adicional de cobros régimen especial del criterio de caja";
            _Subcapitulo = "Información adicional de cobros régimen especial del criterio de caja";
            // The titles are still set when the company is outside the regime; only an Info
            // message is added.
            if (!_bRecc)
            {
                _Mensaje = new brinoria.ewbase.Mensaje();
                _Mensaje._Descripcion = "La empresa no esta acogida al Régimen Especial de Criterio de Caja.";
                _Mensaje._Tipo = brinoria.enumerations.TipoMensaje.Info;

            }
        }
        /// <summary>
        /// SE AÑADEN LAS MODIFICACIONES DE LOS COBROS RECC
        /// </summary>
        protected override void _AddCobrosRECC()
        {

            // When RECC is off, the whole step is skipped, including the base call.
            if (_bRecc)
            {
                // The next line reads dba directly, so the model given to the constructor must be
                // a ModeloFiscalLibrosBase.
                ModeloFiscalLibrosBase dba = _oModeloFiscalLibros as ModeloFiscalLibrosBase;
                if(dba._DatosCobrosRECC!=null && dba._DatosCobrosRECC.Rows.Count > 0)
                {
                    // ToList takes the flagged rows before the loop inserts into the same table.
                    // The table is then not changed while it is being enumerated, and the inserted
                    // copies, which have siinofact false, are not visited.
                    dba._DatosCobrosRECC.AsEnumerable().Where(f=>Convert.ToBoolean(f["siinofact"])).ToList().ForEach(f =>
                    {
                        // A row in state 99 becomes state 1 with send type 4, and any other state
                        // becomes 0 with send type 0.
                        if (Convert.ToInt32(f["siiestado"]) == 99)
                        {
                            f["siiestado"] = 1;
                            f["siitipenv"] = 4;
                        }
                        else
                        {
                            f["siiestado"] = 0;
                            f["siitipenv"] = 0;
                        }
                        // These changes are made on the original before its values are copied, so
                        // the copy gets the same state, send type, empty incidence and cleared
                        // flag.
                        f["incidencia"] = "";
                        f["siinofact"] = false;
                        DataRow newrw = dba._DatosCobrosRECC.NewRow();
                        newrw.ItemArray = f.ItemArray;
                        // Only the copy's amount is negated; for example, 150.00 becomes -150.00.
                        // Convert.ToDecimal throws if the column holds DBNull.
                        newrw["importeRECC"] =Convert.ToDecimal(newrw["importeRECC"])*(-1);
                        // IndexOf is looked up on each pass because earlier inserts move the rows
                        // that follow. This keeps every copy directly under its original.
                        dba._DatosCobrosRECC.Rows.InsertAt(newrw,dba._DatosCobrosRECC.Rows.IndexOf(f)+1);
                        // The copy also carries this guid_id because ItemArray copied every value.
                        _oListBajas.Add(Convert.ToString(f["guid_id"]));
                    });
                }
               // The base runs after the inserts, so it sees the original rows together with their
               // negated copies.
               base._AddCobrosRECC();
            }
        }
        protected override void _DefinicionColumnasLibro()
        {
            _ColumnaSeleccion();
            _ColumnaTerritorio();
            _ColumnaEstado();
            _ColumnaTipoEnvio();
            _ColumnaEstadoAEAT();
            _ColumnaIncidencia();
            _ColumnaProximoEnvio();
            _ColumnaFactura(TipoFactura.FacturaVenta);
            _ColumnaNumeroFacturaExpedicion();
            _ColumnaFechaExpedicion();
            _ColumnaFechaOperacion();
            _ColumnaCodigo();
            _ColumnaTipoIdentificacion();
            _ColumnaNIF();
            _ColumnaNombreRazonSocial();
            _ColumnaBase();
            _ColumnaIVA();
            _ColumnaRecargo();
            _ColumnaImporteCobroRECC();
            _ColumnaFechaCobroRECC();
            _ColumnaEjercicioRECC();
            _ColumnaMedioRECC();
            _ColumnaCuentaODescripcionMedioRECC();
        }
        protected override void _DescripcionesFila()
        {        
            _DescripcionRechazadasFueraPlazo();
            _DescripcionAceptadasConErrores();
            _DescripcionAceptadas();
        }
        protected override void _DefinicionBotones()
        {
            _BotonAsiento();
            _BotonFacturaVenta();
            _BotonCliente();
        }
        protected override void _DefinicionTablasHistorial()
        {
            // _DatosActualizarHistorial writes to _lstTablasHistorial[0], so this entry for
            // IVACJRESII is the one it inserts into.
            _AddTablaHistorial(new LibroTabla() { _BD = "COMUNES", _Tabla = "IVACJRESII" });
        }
        protected override bool _DatosLoad()
        {
            // Rows are kept only if _FiltrarRegistros accepts them and are added by territory in
            // descending order. The method returns true even when no rows are loaded.
            if (_CobrosRECC != null &&  _CobrosRECC.Count() > 0)
            {
                _CobrosRECC.Where(iva => _FiltrarRegistros(iva)).AsEnumerable()
                      .OrderByDescending(e => e._Territorio).ToList().ForEach(cobro =>
                  {
                      _Filas.Add(cobro);
                  });
            }

            return true;
        }
        protected override bool _DatosSave(IDatosIVA tcDatos, ref StringBuilder tcSave)
        {


            return base._DatosSave(tcDatos, ref tcSave);

        }

        /// <summary>
        /// The collection year is used only when wl_Parti is true. A payment dated in year N gives
        /// N. With no payment date, or a year of 0, the row's _Ejercicio is used.
        /// </summary>
        protected override int _EjercicioFactura(ILibroFila toILibroFila)
        {
            if(!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti")))
            {
                return base._EjercicioFactura(toILibroFila);
            }

            int tnEjercicio = 0;
            if (toILibroFila._FechaCobro != null)
            {
                tnEjercicio = toILibroFila._FechaCobro.Value.Year;
            }
            if (tnEjercicio == 0)
            {
                tnEjercicio = toILibroFila._Ejercicio;
            }
            return tnEjercicio;
          
        }
        protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            bool lbBaja;
            string lcsiilik;
            DateTime? ldFBaja = null;
            // Only the first matching row is recorded, even if the lookup returns several.
            DatosIVABase _loDato = _FilaIdentificadorFactura(toResp, true).FirstOrDefault() as DatosIVABase;
            if (_loDato != null)
            {
                // A row counts as a removal only if its identification was added to _oListBajas by
                // _AddCobrosRECC on this same instance.
                lbBaja = _oListBajas.Contains(_loDato._IdentificacionFactura);
                if (lbBaja)
                {
                    ldFBaja = DateTime.Now;
                }
                // This subquery gives the next LINEA for the key empresa, factura and cuenta: the
                // highest existing line plus 1, or 1 when there is none. The factura is trimmed
                // and left-padded to 75 characters, in the same form as the FACTURA value inserted
                // below.
                lcsiilik = "(SELECT coalesce( MAX(linea), 0) + 1 as linea FROM " + DB.SQLDatabase(_lstTablasHistorial[0]._BD,_lstTablasHistorial[0]._Tabla)
                               + " WHERE EMPRESA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0, ' ', false)
                               + " and FACTURA =  " + DB.SQLString(_loDato._Factura.Trim().PadLeft(75), 0, ' ', false)
                               + " AND CUENTA = " + DB.SQLString(_loDato._Codigo, 0, ' ', false)
                               + ")";

                // For a removal, ESTADO and TIPOENVIO are forced to 99, ABONO is true and
                // FECHAABONO is now. Otherwise the response's state and send type are stored, and
                // the removal date stays null.
                tcEstado.Append(@"                    
                        INSERT INTO " + DB.SQLDatabase(_lstTablasHistorial[0]._BD,_lstTablasHistorial[0]._Tabla) + @"
                        (   USUARIO,
                            EMPRESA,
                            FACTURA,
                            CUENTA,
                            FECHA,
                            FECHACOBPA,
                            FECHAFRA,
                            ESTADO,
                            TIPOENVIO,
                            MOTIVO,
                            FICHERO,
                            SIIFRAMOD,
                            PERIODO,
                            IMPORTE,
                            ABONO,
                            LINEA,
                            CLAVEPAGO,
                            NOMCLAVEPG,
                            FECHAABONO,
                            GUID_ID,
                            MAYUS)  
                        VALUES
                        (
                            " + DB.SQLString(Usuario._This._Nombre, 0, ' ', false) + @",
                            " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0, ' ', false) + @",
                            " + DB.SQLString(_loDato._Factura.Trim().PadLeft(75), 0, ' ', false) + @",
                            " + DB.SQLString(_loDato._Codigo, 0, ' ', false) + @",
                            " + DB.SQLString(DateTime.Now, 0, ' ', false) + @",
                            " + DB.SQLString(_loDato._FechaRECC, 0, ' ', false) + @",
                            " + DB.SQLString(_loDato._FechaExpedicion, 0, ' ', false) + @",
                            " + DB.SQLString(lbBaja ? 99 : Convert.ToInt32(toResp._Estado), 0, ' ', false) + @",
                            " + DB.SQLString(lbBaja ? 99 : Convert.ToInt32(toResp._Envio), 0, ' ', false) + @",
                            " + DB.SQLString(toResp._Error._Descripcion, 0, ' ', false) + @",
                            " + DB.SQLString(toResp._Fichero, 0, ' ', false) + @",
                            " + DB.SQLString(_loDato._NumeroFacturaExpedicion, 0, ' ', false) + @",
                            " + DB.SQLString(_loDato._EjercicioRECC, 0, ' ', false) + @",
                            " + DB.SQLString(_loDato._ImporteRECC, 0, ' ', false) + @",
                            " + DB.SQLString(lbBaja, 0, ' ', false) + @",
                            " + lcsiilik + @",
                            " + DB.SQLString(_loDato._MedioRECC, 0, ' ', false) + @",
                            " + DB.SQLString(_loDato._CuentaODescripcionMedioRECC, 0, ' ', false) + @",
                            " + DB.SQLString(ldFBaja, 0, ' ', false) + @",
                            " + DB.SQLString(_loDato._Guid_Hist, 0, ' ', false) + @",
                            " + DB.SQLString(_loDato._SIIHistMayus, 0, ' ', false) + @" 
                         );");

                // When the response is itself a removal, history rows whose guid_id equals the
                // row's identification also get the response state, send type and a modified
                // stamp.
                if (toResp._Envio == TipoEnvioModelos.Baja)
                {
                    tcEstado.Append(@"                   
                        UPDATE " + DB.SQLDatabase(_lstTablasHistorial[0]._BD,_lstTablasHistorial[0]._Tabla) + @"
                        SET estado = " + DB.SQLString(Convert.ToInt32(toResp._Estado), 0, ' ', false) +
                                        @", tipoenvio = " + DB.SQLString(Convert.ToInt32(toResp._Envio), 0, ' ', false) +
                                        @" , modified = " + DB.SQLString(DateTime.Now, 0, ' ', false) + @"
                        WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0, ' ', false) + @" and guid_id = " + DB.SQLString(_loDato._IdentificacionFactura, 0, ' ', false) + @"                    
                        ;");
                }
            }
        }
        protected override void _DatosActualizarAdicionales(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            List<ILibroFila> _loDatos = _FilaIdentificadorFactura(toResp, false);
            if (_loDatos != null && _loDatos.Count > 0)
            {
                // One history guid is worked out for the whole set of rows, and every UPDATE below
                // writes that same guid.
                string _Guid = _IdentificadorFactura_Historial(_loDatos, toResp);
                foreach (DatosIVABase _loDato in _loDatos)
                {
                    // The self-join widens the update from the identified row to every row with
                    // the same empresa, periodo, factura, fechacobro and clavepago. This means a
                    // collection stored as several rows is tagged together.
                    tcEstado.Append(@"                   
                    UPDATE " + DB.SQLDatabase("COMUNES", "IVACJREPER") + @" 
                    SET guid_hist = " + DB.SQLString(_Guid, 0, ' ', false) +
                    @", modified = " + DB.SQLString(DateTime.Now, 0, ' ', false) + @"
                    WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0, ' ', false) + @" and 
                    guid_id IN (
                    Select f.guid_id
                    FROM " + DB.SQLDatabase("COMUNES", "IVACJREPER") + @" i INNER JOIN " + DB.SQLDatabase("COMUNES", "IVACJREPER") + @" f 
                    On i.empresa=f.empresa and i.periodo=f.periodo and i.factura = f.factura and i.fechacobro = f.fechacobro AND i.clavepago = f.clavepago
                    WHERE i.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0, ' ', false) + " and i.guid_id = " + DB.SQLString(_loDato._IdentificacionFactura, 0, ' ', false) + @")                    
                    ;");

                }
            }
        }
        protected override void _DatosActualizarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {

            List<ILibroFila> _loDatos = _FilaIdentificadorFactura(toResp, true);
            if (_loDatos != null && _loDatos.Count > 0)
            {
                foreach (DatosIVABase _loDato in _loDatos)
                {
                    // This uses the same grouping as the history-guid update, but it writes the
                    // response's state and send type and does not touch modified.
                    tcEstado.Append(@"                   
                    UPDATE " + DB.SQLDatabase("COMUNES", "IVACJREPER") + @" 
                    SET siiestado = " + DB.SQLString((int)toResp._Estado, 0, ' ', false) +
                    @", 
                    siitipenv = " + DB.SQLString((int)toResp._Envio, 0, ' ', false) +
                    @" 
                    WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0, ' ', false) + @" and 
                    guid_id IN (
                    Select f.guid_id
                    FROM " + DB.SQLDatabase("COMUNES", "IVACJREPER") + @" i INNER JOIN " + DB.SQLDatabase("COMUNES", "IVACJREPER") + @" f 
                    On i.empresa=f.empresa and i.periodo=f.periodo and i.factura = f.factura and i.fechacobro = f.fechacobro AND i.clavepago = f.clavepago
                    WHERE i.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0, ' ', false) + " and i.guid_id = " + DB.SQLString(_loDato._IdentificacionFactura, 0, ' ', false) + @")                    
                    ;");

                }
            }
        }
        protected override void _DatosBorrarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            List<ILibroFila> _loDatos = _FilaIdentificadorFactura(toResp, true);
            if (_loDatos != null && _loDatos.Count > 0)
            {
                foreach (DatosIVABase _loDato in _loDatos)
                {
                    // This resets the whole group to state 0 and send type 0 and stamps modified.
                    tcEstado.Append(@"                   
                    UPDATE " + DB.SQLDatabase("COMUNES", "IVACJREPER") + @" 
                    SET siiestado=0, siitipenv=0, modified = " + DB.SQLString(DateTime.Now, 0, ' ', false) + @" 
                    WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0, ' ', false) + @" and 
                    guid_id IN (
                    Select f.guid_id
                    FROM " + DB.SQLDatabase("COMUNES", "IVACJREPER") + @" i INNER JOIN " + DB.SQLDatabase("COMUNES", "IVACJREPER") + @" f 
                    On i.empresa=f.empresa and i.periodo=f.periodo and i.factura = f.factura and i.fechacobro = f.fechacobro AND i.clavepago = f.clavepago
                    WHERE i.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0, ' ', false) + " and i.guid_id = " + DB.SQLString(_loDato._IdentificacionFactura, 0, ' ', false) + @")                    
                    ;");
                }
            }
        }


        /// <summary>
        /// Only state 3 turns a row red, and the color is set on the row as a side effect. Other
        /// states return false and leave the color as it was.
        /// </summary>
        public override bool _EsRojo(IDatosIVA toFila)
        {
            if (toFila._SIIEstado == 3)//Re-Usar Rojo
            {
                toFila._Color = Color.Red;
                return true;
            }
            return false;
        }
        /// <summary>
        /// With nothing selected, an empty list comes back and base validation does not run. The
        /// check here runs first and may deselect rows before the base sees them.
        /// </summary>
        public override List<IRespuestaFactura> _ValidarXML()
        {
            List<IRespuestaFactura> _oRespFiscal, ltRespuestas = new List<IRespuestaFactura>();
            if (_Filas.Any(f => f._Seleccion))
            {
                ltRespuestas = ValidarDocumentosNoEnviados();

                _oRespFiscal = base._ValidarXML();
                // Base results are added after the messages for blocked collections.
                if (_oRespFiscal != null && _oRespFiscal.Count > 0)
                ltRespuestas.AddRange(_oRespFiscal);
            }

            return ltRespuestas;
        }

        protected virtual List<IRespuestaFactura> ValidarDocumentosNoEnviados()
        {
            PeriodoItem loPer;

            RespuestaFacturaBase _loResp;

            //Obtenemos las facturas
            DataTable _loFactRegistradas = new DataTable();
            List<IRespuestaFactura> _ltRespuestas = new List<IRespuestaFactura>();

            if (_Filas.Any(f => f._Seleccion))
            {
                // The period comes from the global wc_any. Its Ejercicio and Anterior values are
                // passed to SQLExecEjer with the query.
                loPer = Periodos.Instancia.GetPeriodo(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));

                // Only invoices whose state is neither Aceptada nor AceptadaConErrores are
                // returned. A selected collection that matches one of them is blocked.
                DB.SQLExecEjer(string.Format(@"SELECT siiestado, UPPER(NUMFRA) as factura, cuenta FROM [multiples_ejercicios].dbo.IVAREPER WHERE EMPRESA ={0} AND siiestado <> {1} AND siiestado <> {2} ",
                    DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0, ' ', false), Convert.ToInt32(EstadoAEATModelos.Aceptada), Convert.ToInt32(EstadoAEATModelos.AceptadaConErrores)), ref _loFactRegistradas, new string[] { loPer.Ejercicio, loPer.Anterior });

                //Comprobamos cobros sin Enviar

                foreach (ILibroFila loFila in (from f in _Filas.Where(f => f._Seleccion)
                                               join g in _loFactRegistradas.AsEnumerable() on new { factura = f._Factura.TrimEnd(), ejercicio = Convert.ToString(f._Ejercicio), cuenta = f._Codigo }
                                                        equals new { factura = Convert.ToString(g["FACTURA"]).TrimEnd(), ejercicio = Convert.ToString(g["EJERCICIO"]), cuenta = Convert.ToString(g["CUENTA"]) } into g
                                               from fact in g.DefaultIfEmpty()
                                               where fact != null
                                               select f))
                {
                    _loResp = new RespuestaFacturaBase();
                    _loResp._Libro = this;
                    // When there is no expedition date, the current time is used.
                    _loResp._FechaExpedicion = loFila._FechaExpedicion is DateTime ? Convert.ToDateTime(loFila._FechaExpedicion) : DateTime.Now;
                    _loResp._Factura = loFila._Factura;
                    _loResp._Cuenta = loFila._Codigo;
                    _loResp._Error._Descripcion = @"No se puede enviar el cobro. Para poder enviarlo, la factura debe haber sido enviada y aceptada por la administración tributaria.";
                    _ltRespuestas.Add(_loResp);
                    // Deselecting the row keeps it out of any later step that works on selected
                    // rows, including the base validation called after this method.
                    loFila._Seleccion = false;
                }
                // The lookup table is released here because it is only needed for the join.
                FUNCTIONS._DisposeDatatable(_loFactRegistradas);
            }
            return _ltRespuestas;
        }
        public override bool _DescargarDatos()
        {
            return base._DescargarDatos();
        }
        /// <summary>
        /// OMITE LAS COLUMNAS DEL INFORME
        /// </summary>
        public override DataTable _ToDataTable(Report.ReportAction toAction)
        {
            // Recargo and MedioRECC are marked not printable before the base builds the table. The
            // flag stays on those column objects after this call.
            _Columnas.Where(f=> f._Propiedad == CamposModelos.Recargo || f._Propiedad == CamposModelos.MedioRECC).ToList().ForEach(f =>
            {
              f._ColumnaImprimible = false;
            });
            return base._ToDataTable(toAction);
        }

        #endregion
    }
}
