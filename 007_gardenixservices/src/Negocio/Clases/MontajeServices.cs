/*
 * Builds and runs the SQL that ties an assembly's serial number (model) to service documents. The
 * public `_ServiceCabecera_Serie` and `_Cancelar_ServiceCabecera_Serie` methods get a fragment
 * from `ObtenerQueryHisserie`, which in turn calls `QueryInsertarHisserieServices` to build one
 * HISSERIE history insert; the fragment runs only when it is not blank. `ObtenerQueryCompras`
 * writes the sale or release onto the MODELO row, and the SERSER methods read and renumber the
 * serial rows of a service document line. The query builders share two pieces of state: the
 * `cliente` field and the inherited `_oDocLin` line, which both fill in values the caller leaves
 * blank.
 */
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.serie;
using System;
using brinoria.@global;
using brinoria.db;
using System.Data;
using brinoria.cliente;


namespace gardenix.services.Negocio.Clases
{
    /// <summary>
    /// Service-document version of `Montaje`: it overrides the base query builders for service
    /// header operations and passes every other operation to the base class.
    /// </summary>
    public class MontajeServices : Montaje
    {        // Codigo del cliente del documento
        /// <summary>
        /// Once this field is not blank, it is kept. The query builders only fill it from the
        /// line's `_Cliente` while it is blank, so a value set by one call carries into later
        /// queries on the same object.
        /// </summary>
        public string cliente = "";


        public MontajeServices() : base() {  }
        public MontajeServices(string tcMontaje, IDocumentLinea toDocumentoLinea = null) : base(tcMontaje, toDocumentoLinea) { }

        public virtual bool _Service_Serie(IDocumentLinea toLinea = null)
        {
            string myQuery = "";
            return !string.IsNullOrWhiteSpace(myQuery) && DB.SQLExec(myQuery);
        }
        /// <summary>
        /// Records a model entering a service header, taking company and number from the current
        /// line (the empty defaults make `QueryInsertarHisserieServices` fall back to `_oDocLin`).
        /// Returns false without touching the database if no query text was produced.
        /// </summary>
        public virtual bool _ServiceCabecera_Serie()
        {
            string myQuery = ObtenerQuery_ServiceCabecera_Serie();
            return !string.IsNullOrWhiteSpace(myQuery) && DB.SQLExec(myQuery);
        }
        public bool _ServiceCabecera_Serie(string tcEmpresa, string tcNumero, string tcLetra)
        {
            string myQuery = ObtenerQuery_ServiceCabecera_Serie(tcEmpresa, tcNumero, tcLetra);
            return !string.IsNullOrWhiteSpace(myQuery) && DB.SQLExec(myQuery);
        }
        /// <summary>
        /// The letter is concatenated onto the number here, before padding, so "123" and "A" reach
        /// the history insert as "123A". The cost flag is false, so the cost always comes from
        /// `_Coste()` and the 0 passed is ignored.
        /// </summary>
        protected string ObtenerQuery_ServiceCabecera_Serie(string tcEmpresa = "", string tcNumero = "", string tcLetra = "")
        {
            string myQuery = "";
            myQuery += ObtenerQueryHisserie(eOperacionesHisserie.SERVICE_cabecera_AltaModelo, tcEmpresa, tcNumero + tcLetra, 0, "", "", false);
            return myQuery;
        }


        public bool _Cancelar_Service_Serie(IDocumentLinea toLinea = null)
        {
            string myQuery = "";
            return !string.IsNullOrWhiteSpace(myQuery) && DB.SQLExec(myQuery);
        }
        /// <summary>
        /// Mirror of `_ServiceCabecera_Serie` for removing the model from a service header; it
        /// writes a "B" history row instead of an "A" row.
        /// </summary>
        public virtual bool _Cancelar_ServiceCabecera_Serie()
        {
            string myQuery = ObtenerQuery_Cancelar_ServiceCabecera_Serie();
            return !string.IsNullOrWhiteSpace(myQuery) && DB.SQLExec(myQuery);
        }
        public bool _Cancelar_ServiceCabecera_Serie(string tcEmpresa, string tcNumero, string tcLetra)
        {
            string myQuery = ObtenerQuery_Cancelar_ServiceCabecera_Serie(tcEmpresa, tcNumero, tcLetra);
            return !string.IsNullOrWhiteSpace(myQuery) && DB.SQLExec(myQuery);
        }
        /// <summary>
        /// Virtual so that a subclass can change the removal fragment; the alta counterpart is not
        /// virtual.
        /// </summary>
        protected virtual string ObtenerQuery_Cancelar_ServiceCabecera_Serie(string tcEmpresa = "", string tcNumero = "", string tcLetra = "")
        {
            string myQuery = "";
            myQuery += ObtenerQueryHisserie(eOperacionesHisserie.SERVICE_cabecera_BajaModelo, tcEmpresa, tcNumero + tcLetra, 0, "", "", false);
            return myQuery;
        }

        /// <summary>
        /// Builds the MODELO update for service header alta and baja, and delegates every other
        /// operation to the base class. The sale price and customer are read from the line only
        /// when its runtime type exposes `_Precio` or `_Cliente`; otherwise they are 0 and "".
        /// </summary>
        protected override string ObtenerQueryCompras(eOperacionesCompras teOperacion, string tcSerie = "", string tcEmpresa = "", string tcNumero = "", string tcLetra = "", string tcLinea = "")
        {
            string lcQuery = "";
            decimal lnVenta = _oDocLin != null && _oDocLin.GetType().GetProperty("_Precio") != null ? _oDocLin._Precio : 0;
            cliente = !string.IsNullOrWhiteSpace(cliente) ? cliente : (_oDocLin != null && _oDocLin.GetType().GetProperty("_Cliente") != null ? _oDocLin._Cliente : "");
            // The customer is loaded so that its `_Nombre` can be copied into the MODELO row
            // during alta.
            Cliente loCliente = new Cliente(cliente);
            loCliente._Load();

            switch (teOperacion)
            {
                case eOperacionesCompras.SERVICE_cabecera_Alta:
                    // Marks the model as sold on this service: estado 6 and acceso "N". NUM_VENT
                    // pads the trimmed number to 10 characters and then appends the letter, for
                    // example "123" and "A" give seven spaces followed by "123A". The row is
                    // matched by `base._Serie`.
                    lcQuery = "UPDATE " + DB.SQLDatabase("COMUNES", "MODELO")
                            + " SET VENTA = " + DB.SQLString(lnVenta)
                            + ", NUM_VENT = " + DB.SQLString(tcNumero.ToString().TrimEnd().PadLeft(10) + tcLetra.ToString().Trim())
                            + " , CODEMP = " + DB.SQLString(tcEmpresa.ToString().Trim())
                            + ", CLIENTE= " + DB.SQLString(cliente.ToString().Trim())
                            + ", NOMBRE= " + DB.SQLString(loCliente._Nombre.ToString().Trim())
                            + ", ESTADO= " + DB.SQLString(6)
                            + ", ACCESO= " + DB.SQLString("N")
                            + "WHERE CODIGO = " + DB.SQLString(base._Serie);
                    break;

                case eOperacionesCompras.SERVICE_cabecera_Baja:
                    // Releases the model: the name is cleared, estado is set back to 1 and acceso
                    // to "S". Only CLIENTE is rewritten with the current customer, so the sale
                    // price and the document number written during alta are left unchanged.
                    lcQuery = "UPDATE " + DB.SQLDatabase("COMUNES", "MODELO")
                           + " SET CLIENTE= " + DB.SQLString(cliente.ToString().Trim())
                           + ", NOMBRE = '', ESTADO=" + DB.SQLString(1)
                           + ", ACCESO= " + DB.SQLString("S")
                           + " WHERE CODIGO = " + DB.SQLString(base._Serie);

                    break;
                default:
                    lcQuery = base.ObtenerQueryCompras(teOperacion, tcSerie, tcEmpresa, tcNumero, tcLetra, tcLinea);
                    break;
            }

                // Every branch, including the base result, is passed through
                // `__ToConcatenableQuery` so that callers can append the fragment to other
                // statements.
                return lcQuery.__ToConcatenableQuery();
        }
        /// <summary>
        /// Maps a history operation to a document type, movement code, cost, price and remark, then
        /// builds the insert. Unlike the base overload, `tcEmpresa` and `lcNumero` are passed
        /// through here, so the service rows can name a company and number other than those of the
        /// current line.
        /// </summary>
        protected string ObtenerQueryHisserie(eOperacionesHisserie teOperacion, string tcEmpresa = "", string lcNumero = "", decimal tnCoste = 0, string tcObserva = "", string tcDocumento = "", bool tlUsarParametroCoste = false)
        {
            string lcHisserie = "";
            string lcDocumento = "";
            string lcMovimiento = "";
            string lcObserva = "";
            decimal lnCoste = 0;
            decimal lnVenta = 0;
            switch (teOperacion)
            {
                case eOperacionesHisserie.SERVICE_cabecera_AltaModelo:
                    lcDocumento = "SERVICEMODELO";
                    lcMovimiento = "A";
                    // Only alta honours `tlUsarParametroCoste`; baja always calls `_Coste()`, and
                    // a transfer always records a cost of 0.
                    if (tlUsarParametroCoste)
                        lnCoste = tnCoste;
                    else
                        lnCoste = _Coste();
                    lnVenta = _Venta();
                    lcObserva = "Modelo entrada en un servicio";
                    lcHisserie = QueryInsertarHisserieServices(lcDocumento, lcMovimiento, lnCoste, lnVenta, lcObserva, false, tcEmpresa, lcNumero);                    
                    break;

                case eOperacionesHisserie.SERVICE_cabecera_BajaModelo:
                    lcDocumento = "SERVICEMODELO";
                    lcMovimiento = "B";
                    lnCoste = _Coste();
                    lnVenta = 0;
                    lcObserva = "Modelo borrado del servicio";                    
                    lcHisserie = QueryInsertarHisserieServices(lcDocumento, lcMovimiento, lnCoste, lnVenta, lcObserva, false, tcEmpresa, lcNumero);
                    break;

                // A company transfer is recorded only for the header marker "*CABECERA*". Any
                // other document value leaves `lcHisserie` empty, so no row is written.
                case eOperacionesHisserie.Traspaso_Empresa:
                    if (tcDocumento == "*CABECERA*")
                    {
                        lcDocumento = "SERVICEMODELO";
                        lcMovimiento = "M";
                        lnCoste = 0;
                        lnVenta = 0;
                        lcObserva = "Traspaso entre empresas";
                        lcHisserie = QueryInsertarHisserieServices(lcDocumento, lcMovimiento, lnCoste, lnVenta, lcObserva, false, tcEmpresa, lcNumero);                        
                    }                    
                    break;                
                default:
                    // The base overload has no company or number parameters, so those two
                    // arguments are dropped for operations this class does not handle.
                    lcHisserie = base.ObtenerQueryHisserie(teOperacion, tnCoste, tcObserva, tcDocumento, tlUsarParametroCoste);
                    break;
                
            }                        
            return lcHisserie.__ToConcatenableQuery();

        }        
        /// <summary>
        /// Builds one INSERT into HISSERIE. Number, customer, company and letter are resolved from
        /// the parameters first and from `_oDocLin` second, so the line must be set whenever the
        /// caller passes blanks.
        /// </summary>
        protected string QueryInsertarHisserieServices(string tcDocumento, string tcMovimiento, decimal tnCoste, decimal tnPrecio, string tcObserva, bool ignorarRegistro = false, string tcEmpresa = "", string lcNumero = "")
        {
            string lcQuery = "";
            string lcCliente = "";
            string lcEmpresa = "";                    
            string lcLetra = _oDocLin != null && _oDocLin.GetType().GetProperty("_Letra") != null && _oDocLin._Letra != null ? _oDocLin._Letra : "";
            cliente = !string.IsNullOrWhiteSpace(cliente) ? cliente : (_oDocLin != null && _oDocLin.GetType().GetProperty("_Cliente") != null ? _oDocLin._Cliente : "");
            // This global company value is replaced in both branches below, so the company that
            // ends up in the row is `tcEmpresa`, or else the line's `_Empresa`.
            lcEmpresa = string.IsNullOrWhiteSpace(tcEmpresa) ? EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim() : tcEmpresa;
            DateTime? lcFechaDocumento;            
            lcFechaDocumento = null;
            if (tcDocumento == "SERVICEMODELO")
            {
                // When a number is supplied, it is only trimmed and left-padded to 10, with no
                // letter added, because callers in this class have already joined the letter onto
                // it ("123A" becomes six spaces followed by "123A"). Only the fallback from the
                // line appends `lcLetra`.
                lcNumero = !string.IsNullOrWhiteSpace(lcNumero) ? lcNumero.TrimEnd().PadLeft(10) : (_oDocLin != null ? _oDocLin._Numero.ToString() : "").TrimEnd().PadLeft(10) + lcLetra.ToString().Trim();
                lcCliente = cliente.ToString().Trim();
                lcEmpresa = !string.IsNullOrWhiteSpace(tcEmpresa) ? tcEmpresa : (_oDocLin != null ? _oDocLin._Empresa : "");
            }
            else
            {
                // For other document types, the letter is appended in both cases and the sale
                // document date is captured if the line has one.
                lcNumero = (!string.IsNullOrWhiteSpace(lcNumero) ? lcNumero : (_oDocLin != null ? _oDocLin._Numero.ToString() : "")).TrimEnd().PadLeft(10) + lcLetra.ToString().Trim();
                lcCliente = cliente.ToString().Trim();
                lcEmpresa = !string.IsNullOrWhiteSpace(tcEmpresa) ? tcEmpresa : (_oDocLin != null ? _oDocLin._Empresa : "");

                try
                {
                    if (_oDocLin != null && _oDocLin.GetType().GetProperty("DocVenta") != null && _oDocLin.DocVenta != null)
                    {
                        lcFechaDocumento = _oDocLin.DocVenta._Fecha;
                    }
                }
                catch(Exception ex)
                {
                    // A failure while reading the sale document is logged and the insert still
                    // goes ahead, with FECHADOC left null.
                    DB.Registrar_Error(ex);
                }

            }
            // When `_Modelo` is set, the code goes into the MODELO column and SERIE is written
            // empty; otherwise it is the other way round. Date and time are stored as
            // current-culture "d" and "T" strings. The user comes from the uppercased global
            // `wc_usuario`, and the machine from the uppercased machine name.
            lcQuery += "INSERT INTO " + DB.SQLDatabase("COMUNES", "HISSERIE") + "  (SERIE,FECHA,HORA,DOCUMENTO,NUMERO,CUENTA,MOVIMIENTO,USUARIO,COSTE,PRECIO,OBSERVA,ORDENADOR,EMPRESA,ALMACEN,MODELO, IGNORAR, FECHADOC)" +
                        " Values(" + (_Modelo ? DB.SQLString("") : DB.SQLString(_Serie)) + ", " + DB.SQLString(DateTime.Now.ToString("d")) + ", " + DB.SQLString(DateTime.Now.ToString("T")) + ", " + DB.SQLString(tcDocumento) +
                        ", " + DB.SQLString(lcNumero) + " , " + DB.SQLString(lcCliente) + ", " + DB.SQLString(tcMovimiento) + ", " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper()) +
                        ", " + DB.SQLString(tnCoste) + ", " + DB.SQLString(tnPrecio) + ", " + DB.SQLString(tcObserva) + ", " + DB.SQLString(Environment.MachineName.Trim().ToUpper()) + ", " + DB.SQLString(lcEmpresa)
                        + ", " + DB.SQLString(GetAlmacen()) + ", " + (_Modelo ? DB.SQLString(_Serie) : DB.SQLString(""))
                        + ", " + (ignorarRegistro ? " CAST(1 as BIT) " : " CAST(0 as BIT) ") + ", " + DB.SQLString(lcFechaDocumento) + ")";
         

            return lcQuery.__ToConcatenableQuery();
        }

        /// <summary>
        /// A line passed in replaces `_oDocLin` for this object, and the replacement persists after
        /// the call. With no line or a blank serial, the result is false, and the `&amp;&amp;`
        /// short-circuit keeps the Venser query from being executed even though it has already been
        /// built.
        /// </summary>
        protected virtual bool _ActualizarPosicionTabla_Serser(string tcNumero, IDocumentLinea toLinea = null)
        {
            string myQuery = "";
            bool lbReturn = true;
            if (toLinea != null) _oDocLin = toLinea;

            if (_oDocLin == null || string.IsNullOrWhiteSpace(_Serie))
            {
                lbReturn = false;
            }

            myQuery += ObtenerQueryVenser(eOperacionesVenser.Actualizar, tcNumero);
            lbReturn = lbReturn && DB.SQLExec(myQuery);
            return lbReturn;



        }
        /// <summary>
        /// Reads the SERSER rows of one service line, keyed by company, number, letter and line.
        /// The left join brings the purchase cost through a case-sensitive match on the serial, so
        /// COSTE is null for serials that have no COMPRAS row.
        /// </summary>
        public override bool _ConsultarVenser(string tcEmpresa, string tcNumero, string tcLetra, int tnLinea, ref DataTable toVenser)
        {
            string myQuery = string.Empty;
            return DB.SQLExec("SELECT SERSER.EMPRESA, SERSER.ALBARAN, SERSER.ARTICULO, SERSER.LINEA, SERSER.SERIE, SERSER.NUMERO, SERSER.MODELO, SERSER.LETRA, SERSER.UBICA, SERSER.LOTE, SERSER.FECHALOG, COMPRAS.COSTE FROM " + DB.SQLDatabase("SERVICES", "SERSER") + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS ON SERSER.SERIE = COMPRAS.SERIE COLLATE Modern_Spanish_CS_AS WHERE SERSER.EMPRESA = " + DB.SQLString(tcEmpresa) + " AND SERSER.ALBARAN  = " + DB.SQLString(tcNumero) + " AND SERSER.LETRA   = " + DB.SQLString(tcLetra) + " AND SERSER.LINEA   = " + DB.SQLString(tnLinea), ref toVenser);
        }                
        /// <summary>
        /// Moves the serial rows of a line to a new line number. It matches them on the line's
        /// current `_LineaReal`, so it has to run before the line object itself takes the new
        /// number.
        /// </summary>
        public override bool _Actualizar_Numero_Linia(IDocumentLinea toDocVentaLin, int tnNewLinia)
        {
            string myQuery = string.Empty;

            myQuery = " Update " + DB.SQLDatabase("SERVICES", "SERSER") +
                                " Set LINEA = " + DB.SQLString(tnNewLinia) +
                            " WHERE EMPRESA = " + DB.SQLString(toDocVentaLin._Empresa) +
                            " AND ALBARAN = " + DB.SQLString(toDocVentaLin._Numero) +
                            " AND LETRA = " + DB.SQLString(toDocVentaLin._Letra) +
                            " AND LINEA = " + DB.SQLString(toDocVentaLin._LineaReal);

            return DB.SQLExec(myQuery);
        }

        /// <summary>
        /// A null line returns false and leaves `toVenser` as it was.
        /// </summary>
        public override bool _ConsultarVenser(IDocumentoLineaExtensiones toLinea, ref DataTable toVenser, bool tlFiltrarLineas = true, string tcSerie = "")
        {
            string myQuery = string.Empty;
            bool llReturn = false;
            if (toLinea == null) return llReturn;

             // If the line has an article with a code, the article's `_EsMontaje` decides whether
             // model rows or serial rows are read; otherwise this object's `_Modelo` decides.
             var llEsModelo = toLinea._oArticulo != null && !string.IsNullOrWhiteSpace(toLinea._oArticulo._Codigo) ? toLinea._oArticulo._EsMontaje : _Modelo;

                myQuery = "SELECT SERSER.EMPRESA, SERSER.ALBARAN, SERSER.ARTICULO, SERSER.LINEA, SERSER.SERIE, SERSER.NUMERO, SERSER.MODELO, SERSER.LETRA, SERSER.UBICA, SERSER.LOTE, SERSER.FECHALOG, COMPRAS.COSTE " +
                            "FROM " + DB.SQLDatabase("SERVICES", "SERSER") + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS ON SERSER.SERIE = COMPRAS.SERIE COLLATE Modern_Spanish_CS_AS " +
                            " WHERE SERSER.EMPRESA = " + DB.SQLString(toLinea._Empresa) + " AND SERSER.ALBARAN  = " +
                            DB.SQLString(toLinea._Numero) + " AND SERSER.LETRA   = " + DB.SQLString(toLinea._Letra) +
                            " AND SERSER.MODELO = " + (llEsModelo ? DB.SQLTrue() : DB.SQLFalse());


                // Filtering by line is the default. Passing false returns the matching rows of
                // every line in the document, and a nonblank `tcSerie` narrows the result to a
                // single serial.
                if (tlFiltrarLineas)
                {
                    myQuery += " AND SERSER.LINEA   = " + DB.SQLString(toLinea._LineaReal);                    
                }
                if (!string.IsNullOrWhiteSpace(tcSerie))
                {
                    myQuery += " AND SERSER.SERIE   = " + DB.SQLString(tcSerie);
                }
                

                llReturn = DB.SQLExec(myQuery, ref toVenser);            
            return llReturn;

        }
    }
}
