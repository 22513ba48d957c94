/*
 * Specialises the cash-criterion collections book (cobros RECC) for model 240. A lazily built
 * LibroFactucertBase helper, with state table ESTIVACJRE, handles licence checks, history reads,
 * row creation, buttons and the XML output folder. The _Datos overrides do not run SQL themselves:
 * they append T-SQL to a caller-supplied StringBuilder that keeps per-collection state in the
 * FACTUCERT state table and an audit trail in HISIVACJRE, keyed by the company in wc_empresa, the
 * model and the exercise. ValidarDocumentosNoEnviados deselects chosen collections whose invoice
 * has no accepted history. The XML overrides build the registration (altas) and annulation (bajas)
 * payloads.
 */
using Newtonsoft.Json.Linq;
using gardenix.factucert;
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using gardenix.factucert.Negocio.ModelosFiscalLibros;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using brinoria;
using brinoria.functions;
using brinoria.@global;
using brinoria.db;
using brinoria.usuario;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using IRespuestaFactura = CallaBex.S50.Modelos.Interficies.IRespuestaFactura;

namespace CallaBex.S50.Modelos._240
{
    public class LibroCobrosRECC : CallaBex.S50.Modelos.LibroCobrosRECC
    {
        #region Declaraciones
        /// <summary>
        /// Backing field for _oLibroFactuCert; it stays null until the property is first read, and
        /// _DescargarDatos sets it back to null.
        /// </summary>
        private LibroFactucertBase loLibroFactuCert = null;
        /// <summary>
        /// Creates the helper on first access, passing this book as its owner. Every _Datos method
        /// reads _TablaEstado from this helper as the table it writes to, so that value must be set
        /// here at creation.
        /// </summary>
        protected LibroFactucertBase _oLibroFactuCert
        {
            get
            {
                if (loLibroFactuCert == null)
                {

                    loLibroFactuCert = new LibroFactucertBase(this) { _TablaEstado = "ESTIVACJRE", _ColorPersonalizado = true };
                }
                return loLibroFactuCert;
            }
        }
        #endregion
        #region constructor
        public LibroCobrosRECC() : base()
        {

        }

        public LibroCobrosRECC(IModeloFiscalLibros toModeloFiscalLibros) : base(toModeloFiscalLibros)
        {

        }
        #endregion

        #region Overrides
        /// <summary>
        /// Drops the helper before the base class unloads data. The next access to _oLibroFactuCert
        /// then builds a new one, so no helper state carries over from the previous load.
        /// </summary>
        public override bool _DescargarDatos()
        {
            loLibroFactuCert = null;
            return base._DescargarDatos();
        }

        #region _ValidarXML
        /// <summary>
        /// Returns the licence-check responses first, followed by any responses from the base XML
        /// validation. The licence list is returned even when the base call gives null or an empty
        /// list.
        /// </summary>
        public override List<IRespuestaFactura> _ValidarXML()
        {
            List<IRespuestaFactura> loResp = new List<IRespuestaFactura>();
            List<IRespuestaFactura> loRespuesta = new List<IRespuestaFactura>();
            loRespuesta = _oLibroFactuCert._ValidarLicencia(this);
            loResp = base._ValidarXML();
            if (loResp != null && loResp.Count > 0)
            {
                // Adds each base response to the end of the licence list, keeping the base order.
                loResp.AsEnumerable().ToList().ForEach(resp => loRespuesta.Add(resp));
            }
            return loRespuesta;
        }
        #endregion

        #region _GetHistorial
        public override DataTable _GetHistorial(IDatosIVA toFila)
        {
            return _oLibroFactuCert._GetHistorial(toFila);
        }
        #endregion

        #region _EsRojo
        /// <summary>
        /// Only _SIIEstado equal to 3 sets the row colour to red and returns true. For any other
        /// value, _Color is left unchanged and the method returns false.
        /// </summary>
        public override bool _EsRojo(IDatosIVA toFila)
        {
            if (toFila._SIIEstado == 3)
            {
                toFila._Color = Color.Red;
                return true;
            }
            return false;
        }
        #endregion

        #region _Datos.........
        #region _DatosActualizarEstado
        /// <summary>
        /// Skips everything when the helper has no state table. For each row identified by the
        /// response, appends a delete and then an insert, so every affected state row is replaced
        /// rather than duplicated. The self-join on IVACJREPER selects every guid_id that shares
        /// empresa, periodo, factura, fechacobro and clavepago with the given row. For example, if
        /// guid A and guid B share those five values and A is passed in, state rows are written for
        /// both A and B.
        /// </summary>
        protected override void _DatosActualizarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            if (string.IsNullOrEmpty(_oLibroFactuCert._TablaEstado))
            {
                return;
            }
            string lcWhereFactura = string.Empty;
            List<ILibroFila> laFactura = _FilaIdentificadorFactura(toResp, true);
            if (laFactura != null && laFactura.Count > 0)
            {
                // The foreach casts each ILibroFila to DatosIVAFactucert. A row of any other type
                // throws InvalidCastException while the batch is being built.
                foreach (DatosIVAFactucert loFila in laFactura)
                {
                    // The IF EXISTS checks only the row's own id, but the DELETE it guards removes
                    // state for all sibling ids. The INSERT stores the response state and send
                    // type as integers, together with the row's authorisation, epigraph and
                    // period.
                    tcEstado.Append(@"
                    IF EXISTS(SELECT * FROM " + DB.SQLDatabase("FACTUCERT", _oLibroFactuCert._TablaEstado) + @" 
                              WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " and modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @"                           
                                    and ejercicio = " + DB.SQLString(loFila._Ejercicio) + " and id = " + DB.SQLString(loFila._IdentificacionFactura) + @")
                        DELETE FROM " + DB.SQLDatabase("FACTUCERT", _oLibroFactuCert._TablaEstado) + @"
                        WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " and modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @"                                      
                              and ejercicio = " + DB.SQLString(loFila._Ejercicio) + @" and 
                              id IN (
                                Select f.guid_id
                                FROM " + DB.SQLDatabase("COMUNES", "IVACJREPER") + " i INNER JOIN " + DB.SQLDatabase("COMUNES", "IVACJREPER") + @" f 
                                On i.empresa=f.empresa and i.periodo=f.periodo and i.factura = f.factura and i.fechacobro = f.fechacobro AND i.clavepago = f.clavepago
                                WHERE i.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " and i.guid_id = " + DB.SQLString(loFila._IdentificacionFactura) + @");


                    INSERT INTO " + DB.SQLDatabase("FACTUCERT", _oLibroFactuCert._TablaEstado) + @"
                    (empresa,modelo,ejercicio,id,modestado,modtipenv,modautoriz,modiae,modperiod" + lcWhereFactura + @")  
                    Select " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + "," + DB.SQLString(_oModeloFiscalLibros._Modelo) + "," + DB.SQLString(loFila._Ejercicio) + @",f.guid_id,
                        " + DB.SQLString((int)toResp._Estado) + ", " + DB.SQLString((int)toResp._Envio) + ", " + DB.SQLString(loFila._Autorizacion) + ", " + DB.SQLString(loFila._Epigrafe) + ", " + DB.SQLString(loFila._PeriodoFactura) + @"
                    FROM " + DB.SQLDatabase("COMUNES", "IVACJREPER") + " i INNER JOIN " + DB.SQLDatabase("COMUNES", "IVACJREPER") + @" f 
                    On i.empresa=f.empresa and i.periodo=f.periodo and i.factura = f.factura and i.fechacobro = f.fechacobro AND i.clavepago = f.clavepago
                    WHERE i.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " and i.guid_id = " + DB.SQLString(loFila._IdentificacionFactura) + @"
                    ; ");
                }
            }
        }
        #endregion
        #region _DatosActualizarAdicionales
        /// <summary>
        /// Uses _FilaIdentificadorFactura with false, unlike the state and delete methods. The
        /// history text is computed once for the whole set of rows. It is then written to
        /// guid_hist, with the current time in modified, on the state rows of every sibling of each
        /// row, using the same five-column sibling join as the insert.
        /// </summary>
        protected override void _DatosActualizarAdicionales(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            if (string.IsNullOrEmpty(_oLibroFactuCert._TablaEstado))
            {
                return;
            }
            string lcWhereFactura = string.Empty;
            List<ILibroFila> laFactura = _FilaIdentificadorFactura(toResp, false);
            if (laFactura != null && laFactura.Count > 0)
            {
                string lcTexto = _oLibroFactuCert._IdentificadorFactura_Historial(laFactura, toResp);
                foreach (DatosIVAFactucert loFila in laFactura)
                {
                    tcEstado.Append(@"                   
                    UPDATE " + DB.SQLDatabase("FACTUCERT", _oLibroFactuCert._TablaEstado) + @"
                    SET guid_hist = " + DB.SQLString(lcTexto) + ", modified = " + DB.SQLString(DateTime.Now) + @"
                    WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " and modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @"                                      
                          and ejercicio = " + DB.SQLString(loFila._Ejercicio) + @" and 
                          id IN (
                            Select f.guid_id
                            FROM " + DB.SQLDatabase("COMUNES", "IVACJREPER") + " i INNER JOIN " + DB.SQLDatabase("COMUNES", "IVACJREPER") + @" f 
                            On i.empresa=f.empresa and i.periodo=f.periodo and i.factura = f.factura and i.fechacobro = f.fechacobro AND i.clavepago = f.clavepago
                            WHERE i.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " and i.guid_id = " + DB.SQLString(loFila._IdentificacionFactura) + @")                    
                    ;");
                }
            }
        }
        #endregion
        #region _DatosBorrarEstado
        /// <summary>
        /// Appends one DELETE per identified row that removes state for its siblings. Here siblings
        /// are matched on empresa, periodo, factura, orden, impagado, pendiente and asi. This is a
        /// different set of columns from the fechacobro/clavepago key used in
        /// _DatosActualizarEstado and _DatosActualizarAdicionales.
        /// </summary>
        protected override void _DatosBorrarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            if (string.IsNullOrEmpty(_oLibroFactuCert._TablaEstado))
            {
                return;
            }
            string lcWhereFactura = string.Empty;
            List<ILibroFila> laFactura = _FilaIdentificadorFactura(toResp, true);
            if (laFactura != null && laFactura.Count > 0)
            {
                foreach (DatosIVAFactucert loFila in laFactura)
                {
                    tcEstado.Append(@"                   
                    DELETE FROM " + DB.SQLDatabase("FACTUCERT", _oLibroFactuCert._TablaEstado) + @"                    
                    WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " and modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @"                                      
                          and ejercicio = " + DB.SQLString(loFila._Ejercicio) + @" and 
                          id IN (
                            Select f.guid_id
                            FROM " + DB.SQLDatabase("COMUNES", "IVACJREPER") + " i INNER JOIN " + DB.SQLDatabase("COMUNES", "IVACJREPER") + @" f 
                            On i.empresa=f.empresa and i.periodo=f.periodo and i.factura = f.factura and i.orden = f.orden and i.impagado = f.impagado and i.pendiente = f.pendiente and  i.asi = f.asi 
                            WHERE i.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " and i.GUID_ID = " + DB.SQLString(loFila._IdentificacionFactura) + @")                    
                    ;");
                }
            }
        }
        #endregion 
        #region _DatosActualizarHistorial
        /// <summary>
        /// Only the first row returned for the response is recorded; if there is none, nothing is
        /// appended. llEnviado is true only for an accepted alta. In that case ABONO is stored as
        /// true and FECHAABONO as the current time; otherwise they are false and null.
        /// </summary>
        protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            DatosIVAFactucert loFila = (DatosIVAFactucert)_FilaIdentificadorFactura(toResp, true).FirstOrDefault();
            if (loFila != null)
            {
                Boolean llEnviado = toResp._Estado == EstadoAEATModelos.Aceptada && toResp._Envio == TipoEnvioModelos.Alta;
                DateTime? ldEnviado = null;
                if (llEnviado)
                {
                    ldEnviado = DateTime.Now;
                }
                string lcOrderBy = "(SELECT coalesce( MAX(linea), 0) + 1 as linea FROM " + DB.SQLDatabase("FACTUCERT", "HISIVACJRE") + @" WHERE EMPRESA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) +
                    " and FACTURA = " + DB.SQLString(loFila._Factura) + " AND CUENTA = " + DB.SQLString(loFila._Codigo) + ")";
                // Column mapping worth noting: EJERCICIO and PERIODO both take _EjercicioRECC,
                // MOTIVO takes the response error description, GUID_ID takes the row's _Guid_Hist,
                // and XMLRESP takes the response file. toResp._Error must be non-null, or building
                // the string throws.
                tcEstado.Append(@"                    
                        INSERT INTO " + DB.SQLDatabase("FACTUCERT", "HISIVACJRE") + @"
                        (   MODELO,
                            EJERCICIO,
                            USUARIO,
                            EMPRESA,
                            FACTURA,
                            CUENTA,
                            FECHA,
                            FECHACOBPA,
                            FECHAFRA,
                            ESTADO,
                            TIPOENVIO,
                            MOTIVO,
                            SIIFRAMOD,
                            PERIODO,
                            IMPORTE,
                            ABONO,
                            LINEA,
                            CLAVEPAGO,
                            NOMCLAVEPG,
                            FECHAABONO,
                            GUID_ID,
                            XMLRESP  
                        )  
                        VALUES
                        (
                            " + DB.SQLString(_ModeloFiscalLibros._Modelo) + @",
                            " + DB.SQLString(loFila._EjercicioRECC) + @",
                            " + DB.SQLString(brinoria.usuario.Usuario._This._Nombre) + @",
                            " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @",
                            " + DB.SQLString(loFila._Factura) + @",
                            " + DB.SQLString(loFila._Codigo) + @",
                            " + DB.SQLString(DateTime.Now) + @",
                            " + DB.SQLString(loFila._FechaRECC) + @",
                            " + DB.SQLString(loFila._FechaExpedicion) + @",
                            " + DB.SQLString(Convert.ToInt32(toResp._Estado)) + @",
                            " + DB.SQLString(Convert.ToInt32(toResp._Envio)) + @",
                            " + DB.SQLString(toResp._Error._Descripcion) + @",
                            " + DB.SQLString(loFila._NumeroFacturaExpedicion) + @",
                            " + DB.SQLString(loFila._EjercicioRECC) + @",
                            " + DB.SQLString(loFila._ImporteRECC) + @",
                            " + DB.SQLString(llEnviado) + @",
                            " + lcOrderBy + @",
                            " + DB.SQLString(loFila._MedioRECC) + @",
                            " + DB.SQLString(loFila._CuentaODescripcionMedioRECC) + @",
                            " + DB.SQLString(ldEnviado) + @",
                            " + DB.SQLString(loFila._Guid_Hist) + @",
                            " + DB.SQLString(toResp._Fichero) + @" 
                         );");
                // For alta responses, also overwrites estado and tipoenvio on every history line
                // of this company and model whose guid_id equals the row's _IdentificacionFactura.
                // Those lines then show the latest result.
                if (toResp._Envio == TipoEnvioModelos.Alta)
                {
                    tcEstado.Append(@"                   
                        UPDATE " + DB.SQLDatabase("FACTUCERT", "HISIVACJRE") + @"
                        SET estado = " + DB.SQLString(Convert.ToInt32(toResp._Estado)) + @", tipoenvio = " + DB.SQLString(Convert.ToInt32(toResp._Envio)) + @" , modified = " + DB.SQLString(DateTime.Now) + @"
                        WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " and modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @" 
                            and guid_id = " + DB.SQLString(loFila._IdentificacionFactura) + @"                    
                        ;");
                }

            }
        }
        #endregion 
        #region _AddDatosIVABase
        /// <summary>
        /// Row creation is handled entirely by the helper, so the DataRow-to-row mapping lives
        /// there.
        /// </summary>
        public override IDatosIVA _AddDatosIVABase(InformacionModelos teTipoLista, DataRow tdrIVA)
        {
            return _oLibroFactuCert._AddDatosIVABase(teTipoLista, tdrIVA);
        }
        #endregion
        #region _RutaGeneracionModelo
        protected override string _RutaGeneracionModelo()
        {
            // Builds <helper XML folder>\<book>\respuesta, using "Libro" when _Libro is blank or
            // whitespace. For example, _Libro "  Cobros " gives ...\Cobros\respuesta.
            return Path.Combine(_oLibroFactuCert._RutaFicheroXML, string.IsNullOrWhiteSpace(_Libro) ? "Libro" : _Libro.Trim(), "respuesta");
        }
        #endregion
        #region _ValidarRegistrosNoEnviados
        /// <summary>
        /// Runs only when at least one row is selected, and returns an empty list otherwise. It
        /// loads the latest history line per invoice and account from HISIVAREP for this model and
        /// from HISFACTCER for any model. Each selected collection whose invoice has no such line,
        /// or whose line's state is neither Aceptada nor AceptadaConErrores, gets an error response
        /// and is deselected so it is not sent.
        /// </summary>
        protected override List<IRespuestaFactura> ValidarDocumentosNoEnviados()
        {
            DataTable dt = new DataTable();
            List<IRespuestaFactura> loListaRespuesta = new List<IRespuestaFactura>();
            if (_Filas.Any(f => f._Seleccion))
            {
                DB.SQLExec(@" SELECT hist.EJERCICIO, hist.ESTADO, hist.FACTURA, hist.CUENTA  
                    FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVAREP") + @" hist
                    INNER JOIN(SELECT hist.modelo, hist.empresa, hist.factura, hist.cuenta, max(hist.linea) as linea
                               FROM  " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVAREP") + @" hist
                               WHERE hist.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @"
                               AND hist.modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @"
                               GROUP BY hist.ejercicio, hist.modelo, hist.empresa, hist.factura, hist.cuenta) as hisivamax ON hist.empresa = hisivamax.empresa AND hist.factura = hisivamax.factura AND hist.cuenta = hisivamax.cuenta AND hisivamax.linea =  hist.linea
                    WHERE hist.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " AND hist.modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @" 
                    UNION 
                    SELECT hist.EJERCICIO, hist.MODESTADO as ESTADO, hist.NUMERO as FACTURA, hist.CUENTA  
                    FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISFACTCER") + @" hist
                    INNER JOIN(SELECT hist.empresa, hist.numero, hist.cuenta, max(hist.linea) as linea
                               FROM  " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISFACTCER") + @" hist
                               WHERE hist.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @"
                               GROUP BY hist.ejercicio, hist.empresa, hist.numero, hist.cuenta) as hisivamax ON hist.empresa = hisivamax.empresa AND hist.numero = hisivamax.numero AND hist.cuenta = hisivamax.cuenta AND hisivamax.linea =  hist.linea
                    WHERE hist.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")), ref dt);


                // Left join on invoice number with trailing spaces trimmed, exercise as an integer
                // and account code. Convert.ToInt32 on _Ejercicio throws if the row's exercise is
                // not numeric.
                var query = from loFila in _Filas.Where(f => f._Seleccion)
                            join fact in dt.AsEnumerable() on new { Factura = (loFila._Factura).TrimEnd(), Ejercicio = Convert.ToInt32(loFila._Ejercicio), Cuenta = loFila._Codigo } equals
                                new { Factura = Convert.ToString(fact["FACTURA"]).TrimEnd(), Ejercicio = Convert.ToInt32(fact["EJERCICIO"]), Cuenta = Convert.ToString(fact["CUENTA"]) } into g
                            from fact in g.DefaultIfEmpty()
                            where fact == null || Convert.ToInt32(fact["ESTADO"]) != Convert.ToInt32(EstadoAEATModelos.AceptadaConErrores) &&
                              !(Convert.ToInt32(fact["ESTADO"]) == Convert.ToInt32(EstadoAEATModelos.Aceptada))
                            select loFila;
                if (query.Count() > 0)
                {
                    foreach (ILibroFila loFila in query)
                    {
                        // Each blocked collection produces one response carrying this book, the
                        // current time as presentation date, the invoice number and a fixed
                        // explanatory message.
                        RespuestaFacturaBase respuesta = new RespuestaFacturaBase();
                        respuesta._Libro = this;
                        respuesta._FechaPresentacion = DateTime.Now;
                        respuesta._Factura = loFila._Factura;
                        respuesta._Error._Descripcion = "No se puede enviar el cobro. Para poder enviarlo, la factura debe haber sido enviada y aceptada por la administración tributaria.";
                        loListaRespuesta.Add(respuesta);
                        // Clearing the selection here is what keeps the collection out of the send
                        // that follows this validation.
                        loFila._Seleccion = false;
                    }
                    brinoria.functions.FUNCTIONS._DisposeDatatable(dt);

                }
            }
            return loListaRespuesta;
        }
        #endregion
        #region _AddCobrosRECC
        /// <summary>
        /// Adds the CobrosRECC list only when the model's collections table exists and has rows.
        /// The cast to ModeloFiscalLibrosBase throws if the model is another IModeloFiscalLibros
        /// implementation.
        /// </summary>
        protected override void _AddCobrosRECC()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosCobrosRECC != null && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosCobrosRECC.Rows.Count > 0)
            {
                base._AddLista(InformacionModelos.CobrosRECC, ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosCobrosRECC);
            }
        }
        #endregion
        #region _AddBoton
        /// <summary>
        /// Buttons are configured by the helper rather than by this book.
        /// </summary>
        protected override void _AddBoton(ILibroBoton toBoton)
        {
            _oLibroFactuCert._AddBotonFactuCert(toBoton);
        }
        #endregion
        #region _DefinicionTablasHistorial
        /// <summary>
        /// Registers FACTUCERT.HISIVACJRE as the history table, the same table
        /// _DatosActualizarHistorial inserts into.
        /// </summary>
        protected override void _DefinicionTablasHistorial()
        {
            base._AddTablaHistorial(new LibroTabla()
            {
                _BD = "FACTUCERT",
                _Tabla = "HISIVACJRE"
            });
        }
        #endregion 
        #region _DatosCabecera240
        /// <summary>
        /// Builds the registration header for chapter FacturasRecibidas and subchapter
        /// ConferenciasCriterioCaja. The book operation type is first mapped to the Batuz operation
        /// enum by the helper.
        /// </summary>
        protected override object _DatosXMLCabeceraAltas(enumerados.TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            CallaBex.Batuz.Interfaces.Entities.OperacionEnum lenTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);
            return new Batuz.Entities.ComModel._240.Invoice.CriterioCaja_CobrosCom()
            {
                Cabecera = _oLibroFactuCert._ToXML._DatosCabecera240(_oLibroFactuCert._ModeloLibroXML, Batuz.Interfaces240.Entities.ComModel.Common.CapituloModelo240Enum.FacturasRecibidas,
                    Batuz.Interfaces240.Entities.ComModel.Common.SubcapituloModelo240Enum.ConferenciasCriterioCaja, lenTipoOperacion, tnEjercicio)
            };
        }
        #endregion

        #region _DatosFilasAltas
        /// <summary>
        /// Returns false and leaves the argument untouched unless it implements
        /// ICriterioCaja_CobrosCom. Otherwise it fills Cobros with one entry per row, in list
        /// order, and returns true; an empty list gives an empty array. Dates go through
        /// Convert.ToDateTime, and amounts go to _Importe with 2 as its second argument.
        /// </summary>
        protected override Boolean _DatosXMLFilasAltas(ref object toDatosCriterioCaja_Cobros, List<ILibroFila> tstFilas)
        {
            #region _DatosFilasAltas
            if (!(toDatosCriterioCaja_Cobros is Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_CobrosCom))
            {
                return false;
            }

            Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_CobrosCom loCriterioCaja_Cobros = (Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_CobrosCom)toDatosCriterioCaja_Cobros;
            Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCajaCobroPJCom[] loListCobroPJ = null;
            int lnContar = tstFilas.Count;
            int lnRegistros = 0;
            {
                loListCobroPJ = new Batuz.Entities.ComModel._240.Invoice.CriterioCajaCobroPJCom[lnContar];
                foreach (ILibroFila loFila in tstFilas)
                {
                    // Splits the row's invoice reference into number (returned) and series (out
                    // parameter) for the original-operation identifier.
                    string lcNumFactura = _oLibroFactuCert._ToXML._FacturaVentaSII(loFila, out string lcSerieFactura);
                    Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCajaCobroPJCom loCobroPJ = new Batuz.Entities.ComModel._240.Invoice.CriterioCajaCobroPJCom()
                    {
                        OperacionOriginal = new Batuz.Entities.ComModel._240.Common.IDFacturaCom()
                        {
                            SerieFactura = lcSerieFactura,
                            NumFactura = lcNumFactura,
                            FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(loFila._FechaExpedicion))
                        },
                        FechaCobro = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(loFila._FechaRECC)),
                        ImporteCobrado = _oLibroFactuCert._ToXML._Importe(loFila._ImporteRECC, 2),
                        CuotaIVADevengada = _oLibroFactuCert._ToXML._Importe(loFila._IVA, 2),
                        MedioDeCobro = _oLibroFactuCert._ToXML._MedioCobroPagoRECC(loFila._MedioRECC),
                        DescripcionMedio = loFila._CuentaODescripcionMedioRECC.Trim()
                    };
                    // lnRegistros advances once per row, so it always equals the foreach position
                    // and never exceeds the array length.
                    loListCobroPJ[lnRegistros] = loCobroPJ;
                    
                    lnRegistros++;
                }
            }
            loCriterioCaja_Cobros.Cobros = loListCobroPJ;
            return true;
            #endregion
        }
        #endregion
        #region _DatosXMLCabeceraBajas
        /// <summary>
        /// Annulation header with the same chapter and subchapter as the registration header, so
        /// both refer to the same register.
        /// </summary>
        protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, Int32 tnEjercicio)
        {
            CallaBex.Batuz.Interfaces.Entities.OperacionEnum lenTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);
            return new Batuz.Entities.ComModel._240.Annulation.CriterioCaja_Cobros_AnulCom()
            {
                Cabecera = _oLibroFactuCert._ToXML._DatosCabecera240(_oLibroFactuCert._ModeloLibroXML, Batuz.Interfaces240.Entities.ComModel.Common.CapituloModelo240Enum.FacturasRecibidas,
                    Batuz.Interfaces240.Entities.ComModel.Common.SubcapituloModelo240Enum.ConferenciasCriterioCaja, lenTipoOperacion, tnEjercicio),
            };
        }
        #endregion
        #region _DatosFilasBajas
        /// <summary>
        /// Returns false unless the argument implements ICriterioCaja_Cobros_AnulCom. Each
        /// annulation entry identifies the collection only by original invoice series, number,
        /// issue date and collection date, with no amounts or payment medium.
        /// </summary>
        protected override Boolean _DatosXMLFilasBajas(ref object toDatosCriterioCaja_Cobros, List<ILibroFila> tlstFilas)
        {
            if (!(toDatosCriterioCaja_Cobros is Batuz.Interfaces240.Entities.ComModel.Annulation.ICriterioCaja_Cobros_AnulCom))
            {
                return false;
            }

            Batuz.Interfaces240.Entities.ComModel.Annulation.ICriterioCaja_Cobros_AnulCom loCriterioCaja_Cobros = (Batuz.Interfaces240.Entities.ComModel.Annulation.ICriterioCaja_Cobros_AnulCom)toDatosCriterioCaja_Cobros;
            Batuz.Interfaces240.Entities.ComModel.Annulation.IAnulacionCriterioCajaCobroPJCom[] loListCobroPJ = null;
            int lnContar = tlstFilas.Count;
            int lnRegistros = 0;
            {
                loListCobroPJ = new Batuz.Entities.ComModel._240.Annulation.AnulacionCriterioCajaCobroPJCom[lnContar];
                foreach (ILibroFila loFila in tlstFilas)
                {
                    string lcNumFactura = _oLibroFactuCert._ToXML._FacturaVentaSII(loFila, out string lcSerieFactura);
                    Batuz.Interfaces240.Entities.ComModel.Annulation.IAnulacionCriterioCajaCobroPJCom loCobroPJ = new Batuz.Entities.ComModel._240.Annulation.AnulacionCriterioCajaCobroPJCom()
                    {
                        IDCobro = new Batuz.Entities.ComModel._240.Annulation.IDCriterioCajaCobroPJCom()
                        {
                            OperacionOriginal = new Batuz.Entities.ComModel._240.Common.IDFacturaCom()
                            {
                                SerieFactura = lcSerieFactura,
                                NumFactura = lcNumFactura,
                                FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(loFila._FechaExpedicion))
                            },
                            FechaCobro = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(loFila._FechaRECC))
                        }
                    };
                    loListCobroPJ[lnRegistros] = loCobroPJ;
                    
                    lnRegistros++;
                    
                }
            }
            // Replaces any existing Cobros array with one entry per row, so rows are never merged
            // with earlier content.
            loCriterioCaja_Cobros.Cobros = loListCobroPJ;
            return true;
        }
        #endregion
        #endregion 
        #endregion
    }
}
