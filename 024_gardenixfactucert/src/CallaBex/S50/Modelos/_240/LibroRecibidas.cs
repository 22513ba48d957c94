/*
 * Builds the received-invoice VAT book for model 240. It defines the book's columns, loads and
 * sorts its rows, and turns the selected rows into registration (altas) or annulment (bajas) XML
 * objects. It also produces SQL text for saving rows and recording history. Most
 * Factucert-specific work is handed to a lazily created LibroFactucertBase bound to this book. For
 * registrations, _DatosXMLCabeceraAltas creates the container and _DatosXMLFilasAltas fills it:
 * consecutive rows of the same invoice and account become one invoice with one VAT detail per row.
 * The SQL methods only append statements to the StringBuilder they receive and never run them.
 */
using gardenix.factucert.Negocio.Clases.ModelosFiscalLibros;
using gardenix.factucert.Negocio.ModelosFiscalLibros;
using CallaBex.Batuz.Entities.ComModel._240.Annulation;
using CallaBex.Batuz.Entities.ComModel._240.Common;
using CallaBex.Batuz.Entities.ComModel._240.Invoice;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using brinoria.@global;
using brinoria.db;
using brinoria.empresa;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using IRespuestaFactura = CallaBex.S50.Modelos.Interficies.IRespuestaFactura;

namespace CallaBex.S50.Modelos._240
{
    public class LibroRecibidas : CallaBex.S50.Modelos.LibroRecibidas
    {
        #region Modelo Factucert

        #region Variables Protegidas
        /// <summary>
        /// Model cast to the Factucert base type in the model constructor; it stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private ModeloFiscalLibrosFactucertBase _oModeloFiscalCert;
        private LibroFactucertBase loLibroFactuCert;
        /// <summary>
        /// Created on first access with state table ESTIVASOP and cached in loLibroFactuCert. The
        /// getter never returns null, and clearing the field makes the next access build a fresh
        /// instance bound to this book.
        /// </summary>
        protected LibroFactucertBase _oLibroFactuCert
        {
            get
            {
                if (loLibroFactuCert == null)
                {
                    loLibroFactuCert = new LibroFactucertBase(this) { _TablaEstado = "ESTIVASOP" };
                }
                return loLibroFactuCert;
            }
        }

        /// <summary>
        /// Taken from the Factucert helper, so it follows that helper's lifetime and is rebuilt
        /// after _DescargarDatos clears it.
        /// </summary>
        protected override DataTable _dtAutorizaciones
        {
            get
            {
                return _oLibroFactuCert._dtAutorizacionesFactucert;
            }
        }
        #endregion

        #region ConstantesPrivadas

        /// <summary>
        /// Read once per instance from the global variable and converted to bool; it decides
        /// whether the deductible and non-deductible VAT columns are added.
        /// </summary>
        private bool _lProrrataEmpAplicar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
        /// <summary>
        /// Filled only by the model constructor and empty otherwise; it is passed to
        /// _ClaveRegimenIva when the regime key of each invoice is chosen.
        /// </summary>
        protected List<string> _lstTiposIva = new List<string>();
        #endregion

        #region Constructores

        /// <summary>
        /// Leaves _oModeloFiscalCert null and _lstTiposIva empty, so this instance never gets the
        /// VAT-type list used for regime keys.
        /// </summary>
        public LibroRecibidas() : base() { }

        public LibroRecibidas(IModeloFiscalLibros toModeloFiscalLibros) : base(toModeloFiscalLibros) 
        {
            // Reads _oModeloFiscalLibros after the base constructor has set it. Any model that is
            // not a ModeloFiscalLibrosFactucertBase throws InvalidCastException here.
            _oModeloFiscalCert = (ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros;
            // Asks the model for the VAT types of its model types that match the three listed
            // operation codes, with an empty last argument.
            _lstTiposIva = _oModeloFiscalCert._GetTiposIvaOperacion(_oModeloFiscalCert._TiposModelo, new List<string> { "DED_03", "DED_S3", "DED_B3" }, "");
        }
        #endregion

        #region Funciones Privadas
        #endregion

        #region Funciones Protegidas
        /// <summary>
        /// Buttons are registered through the Factucert helper instead of the base book.
        /// </summary>
        protected override void _AddBoton(ILibroBoton toBoton)
        {
            _oLibroFactuCert._AddBotonFactuCert(toBoton);
        }

        protected override void _DefinicionColumnasLibro()
        {
            _ColumnaSeleccion();
            _ColumnaEstado();
            _ColumnaTipoEnvio();
            _ColumnaEstadoAEAT();
            _ColumnaIncidencia();
            _ColumnaProximoEnvio();
            _ColumnaOrden();
            _ColumnaFactura(TipoFactura.FacturaCompra);
            _ColumnaAutorizacion();
            _ColumnaDescripcionOperacion();
            _ColumnaFechaExpedicion();
            _ColumnaFechaOperacion();
            _ColumnaFechaAsiento();
            _ColumnaCodigo();
            // Relabels the name field as supplier, since every row of this book is a received
            // invoice.
            _CambiarTitulosCampos(CamposModelos.NombreRazonSocial, "Proveedor");
            _ColumnaTipoIdentificacion();
            _ColumnaNIF();
            _ColumnaNombreRazonSocial();
            _ColumnaBase();
            _ColumnaIVA();
            // The deductible and non-deductible VAT columns are shown only when the company
            // applies the pro-rata flag read at construction.
            if (_lProrrataEmpAplicar == true)
            {
                _ColumnaIVADeducible();
                _ColumnaIVANoDeducible();
            }            
            _ColumnaRecargo();
            _ColumnaImporte();
            _ColumnaTipoOperacion();
            // The helper adds the ModClave column that _DatosSave later writes back and
            // rellenarIVA maps to the purchase/expense kind.
            _oLibroFactuCert?._ColumnaModClave();
            _ColumnaTipoFacturaRectificativa();
            _ColumnaRectificativa();
            _ColumnaCamposAdicionales();
        }

        protected override void _DefinicionTablasHistorial()
        {
            // History is read from and written to HISIVASOP in the FACTUCERT database;
            // _DatosActualizarHistorial inserts into the same table.
            _AddTablaHistorial(new LibroTabla() { _BD = "FACTUCERT", _Tabla = "HISIVASOP" });
        }

        protected override void _DescripcionesFila()
        {
            _DescripcionRechazadasFueraPlazo();
            _DescripcionAceptadasConErrores();
            _DescripcionAceptadas();
        }

        /// <summary>
        /// This override and the next two pass the response and the SQL buffer to the helper, which
        /// appends its own statements to tcEstado.
        /// </summary>
        protected override void _DatosActualizarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            _oLibroFactuCert._DatosActualizarEstadoFactucer(toResp, ref tcEstado);
        }

        protected override void _DatosActualizarAdicionales(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            _oLibroFactuCert._DatosActualizarAdicionalesFactucer(toResp, ref tcEstado);            
        }

        protected override void _DatosBorrarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            _oLibroFactuCert._DatosBorrarEstadoFactucer(toResp, ref tcEstado);
        }

        /// <summary>
        /// Example: with an XML path C:\xml and _Libro " REC ", the result is C:\xml\REC\respuesta;
        /// a blank _Libro gives C:\xml\Libro\respuesta.
        /// </summary>
        protected override string _RutaGeneracionModelo()
        {
            return System.IO.Path.Combine(_oLibroFactuCert._RutaFicheroXML,
                                  string.IsNullOrWhiteSpace(_Libro) ? "Libro" : _Libro.Trim(), "respuesta");
        }

        protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            var lcTablaHistorial = $"HISIVASOP";
            string lcLineaHistorial = string.Empty;
            // The user code gets a _NET suffix before it is stored, so these history lines can be
            // told apart by user value.
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // Only rows matched to the response identifier are recorded. Every matched row must be
            // a DatosIVAFactucert, or the foreach cast throws.
            List<ILibroFila> loLstFilas = _FilaIdentificadorFactura(toResp, true);
            if (loLstFilas != null && loLstFilas.Count > 0)
            {
                foreach (DatosIVAFactucert loRow in loLstFilas)
                {
                    lcLineaHistorial = $" \r\n" +
                                  $"                                  (select coalesce(max(linea),0)+1 " +
                                    $"from {DB.SQLDatabase("FACTUCERT", lcTablaHistorial)} \r\n" +
                                    $"                                  where \r\n" +
                                    $"                                  empresa = {DB.SQLString(lcEmpresa)} and\r\n" +
                                    $"                                  ejercicio = {DB.SQLString(loRow._Ejercicio)} and\r\n" +
                                    $"                                  modelo = {DB.SQLString(_oModeloFiscalLibros._Modelo)} and\r\n" +
                                    $"                                  factura = {DB.SQLString(loRow._Factura)} and\r\n" +
                                    $"                                  cuenta = {DB.SQLString(toResp._Cuenta)}) ";
                    // Appends one INSERT per matched row. The invoice number fills factura,
                    // siinumini and siinumfin, and the response file goes into xmlresp.
                    tcEstado.Append($"\r\n" +
                    $"                        INSERT INTO {DB.SQLDatabase("FACTUCERT", lcTablaHistorial)}\r\n" +
                        $"                        (usuario, ejercicio, modelo, empresa, factura, cuenta, linea, fecha, fechafra, estado, tipoenvio, motivo, \r\n" +
                        $"                         siiframod, intracom, siinumini, siinumfin, fechaoper, exento, guid_id, xmlresp)  \r\n" +
                        $"                        Values(\r\n" +
                        $"                        {DB.SQLString(lcUsuario)}, {DB.SQLString(loRow._Ejercicio)},{DB.SQLString(_oModeloFiscalLibros._Modelo)},\r\n" +
                        $"                        {DB.SQLString(lcEmpresa)}, {DB.SQLString(loRow._Factura)},\r\n" +
                        $"                        {DB.SQLString(toResp._Cuenta)}, {lcLineaHistorial}, {DB.SQLString(DateTime.Now)}, \r\n" +
                        $"                        {DB.SQLString(loRow._FechaExpedicion)}, {DB.SQLString((int)toResp._Estado)}, {DB.SQLString((int)toResp._Envio)}, \r\n" +
                        $"                        {DB.SQLString(toResp._Error._Descripcion)}, {DB.SQLString(loRow._NumeroFacturaExpedicion)}, {(loRow._Comunitario ? DB.SQLTrue() : DB.SQLFalse())}, \r\n" +
                        $"                        {DB.SQLString(loRow._Factura)}, {DB.SQLString(loRow._Factura)}, {DB.SQLString(loRow._FechaOperacion)}, {DB.SQLString(loRow._EsIvaExento)}," +
                        $"{DB.SQLString(loRow._Guid_Hist)},\r\n" +
                        $"                        {DB.SQLString(toResp._Fichero)})\r\n                        ");
                }
            }
        }
        #endregion

        #region Funciones Públicas
        public override bool _DescargarDatos()
        {
            // Dropping the cached helper makes the next access create a new one, so authorizations
            // and other helper state are reloaded with the data.
            loLibroFactuCert = null;
            return base._DescargarDatos();
        }

        public override DataTable _GetHistorial(IDatosIVA toFila)
        {
            return _oLibroFactuCert._GetHistorial(toFila);
        }

        public override IDatosIVA _AddDatosIVABase(InformacionModelos teTipoLista, DataRow tdrIVA)
        {
            return _oLibroFactuCert._AddDatosIVABase(teTipoLista, tdrIVA);
        }

        #endregion

        #region Validacion
        /// <summary>
        /// The base load's return value is ignored, and this override reports true.
        /// </summary>
        protected override bool _DatosLoad()
        {
            base._DatosLoad();

            if (_lstFilas?.Count > 0)
            {
                // Rows are re-sorted by invoice, then order, then the text of account code joined
                // with VAT type. Every row must be a DatosIVAFactucert for that cast.
                _lstFilas = new BindingList<ILibroFila>(_lstFilas.OrderBy(e => e._Factura)
                                                                .ThenBy(e => e._Orden)
                                                                .ThenBy(e => e._Codigo + ((DatosIVAFactucert)e)._TipoIVA).ToList());
            }

            return true;
        }

        #region Generar XML
        /// <summary>
        /// Creates the registration container, whose header is built for chapter XIII_FB240 from
        /// the book's XML model and the operation type mapped from the book operation.
        /// </summary>
        protected override object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            FacturasRecibidasCom loXmlFacturasRecibidas = new FacturasRecibidasCom();
            OperacionEnum lcTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

            loXmlFacturasRecibidas.Cabecera = _oLibroFactuCert._ToXML
                                              ._DatosCabecera240(_oLibroFactuCert._ModeloLibroXML, CapituloModelo240Enum.XIII_FB240, null, lcTipoOperacion, tnEjercicio);

            return loXmlFacturasRecibidas;
        }

        /// <summary>
        /// Returns false without changes when the container is not an IFacturasRecibidasCom.
        /// </summary>
        protected override bool _DatosXMLFilasAltas(ref Object toXmlFacturasRecibidas, List<ILibroFila> tstFilas)
        {
            if (!(toXmlFacturasRecibidas is IFacturasRecibidasCom))
            {
                return false;
            }
            IFacturasRecibidasCom loXmlFacturasRecibidas = (IFacturasRecibidasCom)toXmlFacturasRecibidas;
            // Grows by one slot per finished invoice and is assigned to the container at the end.
            FacturaRecibidaCom[] acFacturaRecibida = new FacturaRecibidaCom[0];

            string lcFactura = string.Empty;
            string lcFacturaSerie = string.Empty;
            FacturaRecibidaCom loXmlFactura = null;
            int lnFacturaRecibida = 0;

            // Totals are grouped once over all rows, so each invoice's total can later be looked
            // up by invoice number and account.
            DataTable ldtTotalesFactura = agruparRegistrosPorFactura(tstFilas);

            foreach (ILibroFila loFila in tstFilas)
            {
                // Sets the deductible quota of a row to zero when its VAT type is not deductible.
                // The row itself is changed, and rellenarIVA then leaves CuotaIVADeducible out.
                if (!((DatosIVABase)loFila)._IVATipoDeducible)
                {
                    loFila._IVADeducible = 0;
                }

                // A new invoice starts whenever the invoice number or account differs from the
                // previous row. Rows of one invoice must be adjacent, or the same invoice yields
                // two entries.
                if (loFila._Factura != lcFactura || loFila._Codigo != lcFacturaSerie)
                {
                    if (loXmlFactura != null)
                    {
                        // lnFacturaRecibida counts invoices already started, so after the resize
                        // its value minus one is the new last slot. Example: when a second invoice
                        // begins, the count is 1, the array grows to 1 and the first invoice goes
                        // to index 0, and then the count becomes 2.
                        Array.Resize(ref acFacturaRecibida, acFacturaRecibida.GetLength(0) + 1);
                        acFacturaRecibida[lnFacturaRecibida - 1] = loXmlFactura;
                    }

                    loXmlFactura = new FacturaRecibidaCom();
                    rellenarEmisorFacturaRecibida(loXmlFactura, loFila);
                    rellenarCabeceraFactura(loXmlFactura, loFila);
                    rellenarDatosFactura(loXmlFactura, loFila, ldtTotalesFactura);
                    rellenarOtraInfoTrascenTribut(loXmlFactura, loFila);

                    lcFactura = loFila._Factura;
                    lcFacturaSerie = loFila._Codigo;
                    lnFacturaRecibida++;
                }

                // Each row, including the first of an invoice, adds one VAT detail to the current
                // invoice.
                rellenarIVA(loXmlFactura, loFila);
            }

            // Stores the last invoice, which the loop never closes; with no rows the array stays
            // empty.
            if (loXmlFactura != null)
            {
                Array.Resize(ref acFacturaRecibida, acFacturaRecibida.GetLength(0) + 1);
                acFacturaRecibida[lnFacturaRecibida - 1] = loXmlFactura;
            }

            loXmlFacturasRecibidas.FacturasRecibidas = acFacturaRecibida;

            return true;
        }

        /// <summary>
        /// Same header building as for registrations, but in the annulment container.
        /// </summary>
        protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            FacturasRecibidas_AnulCom loXmlFacturasRecibidasAnuladas = new FacturasRecibidas_AnulCom();           
            OperacionEnum lcTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);            

            loXmlFacturasRecibidasAnuladas.Cabecera = _oLibroFactuCert._ToXML
                                              ._DatosCabecera240(_oLibroFactuCert._ModeloLibroXML,
                                                                 CapituloModelo240Enum.XIII_FB240,
                                                                 null, lcTipoOperacion, tnEjercicio);

            return loXmlFacturasRecibidasAnuladas;
        }

        /// <summary>
        /// Returns false when the container is not an IFacturasRecibidas_AnulCom. Unlike
        /// registrations, each row becomes its own annulment, with no grouping.
        /// </summary>
        protected override bool _DatosXMLFilasBajas(ref Object toXmlFacturasRecibidasAnuladas, List<ILibroFila> tlstFilas)
        {
            if (!(toXmlFacturasRecibidasAnuladas is IFacturasRecibidas_AnulCom))
            {
                return false;
            }
            IFacturasRecibidas_AnulCom loXmlFacturasRecibidasAnuladas = (IFacturasRecibidas_AnulCom)toXmlFacturasRecibidasAnuladas;

            int lnContador = tlstFilas.Count;
            int lnItem = 0;

            // Sized up front to the row count, so lnItem fills it exactly once per row.
            IAnulacionFacturaRecibidaCom[] acFacturas = new AnulacionFacturaRecibidaCom[lnContador];
            foreach (ILibroFila loFila in tlstFilas)
            {
                string lcFactura = "", lcFacturaSerie = "";
                lcFactura = loFila._Factura.Trim();
                // Numbers longer than 20 characters are split: the last 20 become the number and
                // what is left becomes the series, itself trimmed to its last 20. Example: "ABC"
                // followed by 20 digits gives series "ABC" and the 20 digits as number. Shorter
                // numbers keep an empty series.
                if (lcFactura.Length > 20)
                {
                    lcFacturaSerie = lcFactura.Substring(0, lcFactura.Length - 20);
                    lcFactura = lcFactura.Substring(lcFactura.Length - 20, 20);
                    if (lcFacturaSerie.Length > 20)
                        lcFacturaSerie = lcFacturaSerie.Substring(lcFacturaSerie.Length - 20, 20);
                }

                // The issuer document starts empty and is filled by _IdentificadorFiscal.
                IAnulacionFacturaRecibidaCom loAnulacionFactura = new AnulacionFacturaRecibidaCom
                {
                    IDRecibida = new IDFacturaConEmisorCom()
                    {
                        SerieFactura = lcFacturaSerie,
                        NumFactura = lcFactura,
                        FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(loFila._FechaExpedicion)),
                        EmisorFacturaRecibida = new DocumentoTypeCom()
                    }
                };

                // Passed by ref, although only members of the existing object are set.
                _IdentificadorFiscal(ref loAnulacionFactura, loFila);

                acFacturas[lnItem] = loAnulacionFactura;

                lnItem++;
            }

            loXmlFacturasRecibidasAnuladas.FacturasRecibidas = acFacturas;

            return true;
        }

        /// <summary>
        /// Adds the helper's save SQL first, then updates the ERP tables. The returned flag keeps
        /// its initial false value.
        /// </summary>
        protected override bool _DatosSave(IDatosIVA toDatos, ref StringBuilder tcSave)
        {
            bool lbResult = false;

            if (toDatos != null)
            {
                _oLibroFactuCert._DatosSaveFactucer(toDatos, ref tcSave);
                // Exempt rows update IVA_EXEN matched on FACTURA, while other rows update IVASOPOR
                // matched on NUMFRA, always filtered by company and account. ModClave is written
                // as the text of its integer value.
                tcSave.Append($"                    \r\n" +
        $"                        UPDATE {DB.SQLDatabase("GESTION", (toDatos._EsIvaExento ? "IVA_EXEN" : "IVASOPOR"))} SET\r\n" +
          $"                        SIIDESCOPE = {DB.SQLString(toDatos._DescripcionOperacion)}, \r\n" +
          $"                        MODCLAVE = {DB.SQLString(Convert.ToString(Convert.ToInt32(toDatos._ModClave)))}\r\n" +
          $"                        WHERE EMPRESA = {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))}\r\n" +
          $"                        AND CUENTA = {DB.SQLString(toDatos._Codigo)}\r\n" +
          $"                        AND {((toDatos._EsIvaExento) ? "FACTURA" : "NUMFRA")} = {DB.SQLString(toDatos._Factura)};");

                // The fiscal identification type is stored as an integer and keyed only by account
                // code.
                tcSave.Append($"                    \r\n" +
                    $"                        UPDATE {DB.SQLDatabase("GESTION", "MODIDFIS")} SET\r\n" +
                    $"                        ID_FISCAL = {DB.SQLString(Convert.ToInt32(toDatos._TipoIdentificacion))} \r\n" +
                    $"                        WHERE CUENTA = {DB.SQLString(toDatos._Codigo)};");              
            }

            return lbResult;
        }
        #endregion                

        #region Helpers XML
        /// <summary>
        /// If the identifier yields a NIF, the row's own _NIF is written; otherwise another
        /// identification is used when present. If neither exists, the issuer stays empty.
        /// </summary>
        private void _IdentificadorFiscal(ref IAnulacionFacturaRecibidaCom toAnulacionFactura, ILibroFila toLibroFila)
        {
            using (IdentificadorFiscalFactucert loIdentificativoFiscal = new IdentificadorFiscalFactucert(this, toLibroFila))
            {
                if (!string.IsNullOrWhiteSpace(loIdentificativoFiscal._Item_Nif))
                {
                    toAnulacionFactura.IDRecibida.EmisorFacturaRecibida.Item_NIF = toLibroFila._NIF;
                }
                else if (loIdentificativoFiscal._IDOtroCom != null)
                {
                    toAnulacionFactura.IDRecibida.EmisorFacturaRecibida.Item_IDOtro = loIdentificativoFiscal._IDOtroCom;
                }
            }
        }

        private void UpdateFactura(DataRow dtRow)
        {
            if (string.IsNullOrWhiteSpace(Convert.ToString(dtRow["modclave"])))
            {
                dtRow["modclave"] = "0";
            }
        }

        /// <summary>
        /// Sets the issuer name from the trimmed company name, then the identification in the same
        /// NIF-first order as _IdentificadorFiscal.
        /// </summary>
        private void rellenarEmisorFacturaRecibida(IFacturaRecibidaCom toXmlFactura, ILibroFila toLibroFila)
        {
            IDatosIVA loFila = (IDatosIVA)toLibroFila;
            toXmlFactura.EmisorFacturaRecibida = new DocumentoPersonaCom();
            toXmlFactura.EmisorFacturaRecibida.ApellidosNombreRazonSocial = loFila._NombreRazonSocial.Trim();

            using (IdentificadorFiscalFactucert loIdentificativoFiscal = new IdentificadorFiscalFactucert(this, toLibroFila))
            {
                if (!string.IsNullOrWhiteSpace(loIdentificativoFiscal._Item_Nif))
                {
                    toXmlFactura.EmisorFacturaRecibida.Item_NIF = toLibroFila._NIF;
                }
                else if (loIdentificativoFiscal._IDOtroCom != null)
                {
                    toXmlFactura.EmisorFacturaRecibida.Item_IDOtro = loIdentificativoFiscal._IDOtroCom;
                }
            }
        }

        private void rellenarCabeceraFactura(IFacturaRecibidaCom toXmlFactura, ILibroFila toLibroFila)
        {
            string lcFactura = "", lcFacturaSerie = "";

            toXmlFactura.CabeceraFactura = new CabeceraFacturaGastosRecibidasCom();
            lcFactura = toLibroFila._Factura.Trim();
            // Same series/number split at 20 characters as in annulments.
            if (lcFactura.Length > 20)
            {
                lcFacturaSerie = lcFactura.Substring(0, lcFactura.Length - 20);
                lcFactura = lcFactura.Substring(lcFactura.Length - 20, 20);
                if (lcFacturaSerie.Length > 20)
                    lcFacturaSerie = lcFacturaSerie.Substring(lcFacturaSerie.Length - 20, 20);
            }

            toXmlFactura.CabeceraFactura.NumFactura = lcFactura;
            toXmlFactura.CabeceraFactura.NumFacturaFin = "";
            toXmlFactura.CabeceraFactura.SerieFactura = lcFacturaSerie;
            toXmlFactura.CabeceraFactura.FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(toLibroFila._FechaExpedicion));
            toXmlFactura.CabeceraFactura.FechaOperacion = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(toLibroFila._FechaOperacion));
            // Reception date is taken from the posting date of the row.
            toXmlFactura.CabeceraFactura.FechaRecepcion = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(toLibroFila._FechaAsiento));

            // Invoice type comes from the row's _SIIF2 value and its operation.
            toXmlFactura.CabeceraFactura.TipoFactura = _oLibroFactuCert._ToXML._TipoFacturaRecibidas(((IDatosIVA)toLibroFila)._SIIF2, ((IDatosIVA)toLibroFila)._Operacion);

            IDatosIVA lIvaRectificada = ((IDatosIVA)toLibroFila);

            // Rows with neither a rectification type nor a motive are plain invoices and stop
            // here.
            if (string.IsNullOrWhiteSpace(lIvaRectificada._SIIOriTip) && string.IsNullOrWhiteSpace(lIvaRectificada._SIIOriMot)) { return; }

            // A rectifying invoice with no series takes its first character as series and the rest
            // as number. Example: "A123" becomes series "A" and number "123". A one-character
            // number would leave the number empty, which is why _ValidarXML deselects such rows
            // first.
            if (string.IsNullOrEmpty(toXmlFactura.CabeceraFactura.SerieFactura))
            {
                toXmlFactura.CabeceraFactura.SerieFactura = lcFactura.Trim().Substring(0, 1);
                toXmlFactura.CabeceraFactura.NumFactura = lcFactura.Substring(1);
            }

            toXmlFactura.CabeceraFactura.FacturaRectificativa = new FacturaRectificativaImporteCom()
            {
                Codigo = _oLibroFactuCert._ToXML._CodigoRectificativa(lIvaRectificada._SIIOriMot),
                Tipo = _oLibroFactuCert._ToXML._TipoRectificativa(lIvaRectificada._SIIOriTip)
            };
            // Only substitution type "S" also carries the rectified base, VAT quota and surcharge
            // quota.
            if (lIvaRectificada._SIIOriTip == "S")
            {
                toXmlFactura.CabeceraFactura.FacturaRectificativa.ImporteRectificacionSustitutiva = new ImporteRectificacionSustitutivaCom()
                {
                    BaseRectificada = _oLibroFactuCert._ToXML._Importe(lIvaRectificada._SIIOriBas),
                    CuotaRectificada = _oLibroFactuCert._ToXML._Importe(lIvaRectificada._SIIOriIVA),
                    CuotaRecargoRectificada = _oLibroFactuCert._ToXML._Importe(lIvaRectificada._SIIOriRec)
                };
            }

            string lcFacturaRect = "";
            string lcFacturaSerieRect = "";
            DateTime? ldtFacturaRectFechaIni;
            ldtFacturaRectFechaIni = null;

            // The rectified invoice number gets the same 20-character split. A blank number adds
            // no rectified invoice, and a missing date is sent as an empty string.
            lcFacturaRect = lIvaRectificada._SIIOriFra.Trim();
            ldtFacturaRectFechaIni = lIvaRectificada._SIIOriFec;

            if (!string.IsNullOrWhiteSpace(lcFacturaRect))
            {
                if (lcFacturaRect.Length > 20)
                {
                    lcFacturaSerieRect = lcFacturaRect.Substring(0, lcFacturaRect.Length - 20);
                    lcFacturaRect = lcFacturaRect.Substring(lcFacturaRect.Length - 20, 20);
                    if (lcFacturaSerieRect.Length > 20)
                        lcFacturaSerieRect = lcFacturaSerieRect.Substring(lcFacturaSerieRect.Length - 20, 20);
                }

                toXmlFactura.CabeceraFactura.AddFacturasRectificadasSustituidas(new IDFacturaCom()
                {
                    SerieFactura = lcFacturaSerieRect,
                    NumFactura = lcFacturaRect,
                    FechaExpedicionFactura = ldtFacturaRectFechaIni.HasValue ? _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(ldtFacturaRectFechaIni)) : ""
                });
            }
        }

        private void rellenarDatosFactura(IFacturaRecibidaCom toXmlFactura, ILibroFila toLibroFila, DataTable ldtTotalesFactura)
        {
            toXmlFactura.DatosFactura = new DatosFacturaRecibidaCom();
            // Without a description, one is built as "S/FRA. " followed by the invoice number and
            // the company name.
            toXmlFactura.DatosFactura.DescripcionOperacion =
                        !string.IsNullOrWhiteSpace(toLibroFila._DescripcionOperacion) ?
                        toLibroFila._DescripcionOperacion.Trim() : ("S/FRA. " + toLibroFila._Factura.Trim() + " " + toLibroFila._NombreRazonSocial.Trim());

            IDatosIVA loFila = (IDatosIVA)toLibroFila;

            // The regime key depends on operation, intra-community flags of row and supplier, VAT
            // types, cash criterion, _SIIF2 and the VAT-type list loaded by the constructor.
            CallaBex.Batuz.Interfaces.Entities.OperacionTrascendenciaTributariaFacturaRecibidaEnum lcClaveRegimenIvaOpTrascendencia =
                                              _oLibroFactuCert._ToXML._ClaveRegimenIva(loFila._Operacion,
                                                                            loFila._Comunitario,
                                                                            loFila._ComunitarioProveedor,
                                                                            loFila._TipoIVA,
                                                                            loFila._IVATipo,
                                                                            loFila._Critcaja,
                                                                            loFila._SIIF2,
                                                                            _lstTiposIva);
            int lnNumeroSubvenciones = 1;
            // A second key is added only when the first key is
            // BIENES_USADOS_OBJETOS_ARTE_ANTIGUEDAD_O_COLECCIONES and the operation is one of the
            // three checked here.
            if (lcClaveRegimenIvaOpTrascendencia == CallaBex.Batuz.Interfaces.Entities.OperacionTrascendenciaTributariaFacturaRecibidaEnum.BIENES_USADOS_OBJETOS_ARTE_ANTIGUEDAD_O_COLECCIONES && (loFila._Operacion == DatosIVABase.Operacion.OperacionIVA.BienesInversionREAGYP
                                                                        || loFila._Operacion == DatosIVABase.Operacion.OperacionIVA.Importacion || loFila._Operacion == DatosIVABase.Operacion.OperacionIVA.OperacionInterior))
            {
                lnNumeroSubvenciones = 2;
            }

            if (lnNumeroSubvenciones == 1)
            {
                toXmlFactura.DatosFactura.Claves = new IDClaveFacturaRecibidaCom[] { new IDClaveFacturaRecibidaCom() { ClaveRegimenIvaOpTrascendencia = lcClaveRegimenIvaOpTrascendencia } };
            }
            else
            {
                CallaBex.Batuz.Interfaces.Entities.OperacionTrascendenciaTributariaFacturaRecibidaEnum lcClaveRegimenIvaOpTrascendencia2 = CallaBex.Batuz.Interfaces.Entities.OperacionTrascendenciaTributariaFacturaRecibidaEnum.REGIMEN_GENERAL;

                // Investment goods under REAGYP and imports get BIENES_EN_ZONA_CONCERTADA as
                // second key, and interior operations get DERECHOS_TANTEO_RETRACTO.
                if (loFila._Operacion == DatosIVABase.Operacion.OperacionIVA.BienesInversionREAGYP || loFila._Operacion == DatosIVABase.Operacion.OperacionIVA.Importacion)
                {
                    lcClaveRegimenIvaOpTrascendencia2 = CallaBex.Batuz.Interfaces.Entities.OperacionTrascendenciaTributariaFacturaRecibidaEnum.BIENES_EN_ZONA_CONCERTADA;
                }
                if (loFila._Operacion == DatosIVABase.Operacion.OperacionIVA.OperacionInterior)
                {
                    lcClaveRegimenIvaOpTrascendencia2 = CallaBex.Batuz.Interfaces.Entities.OperacionTrascendenciaTributariaFacturaRecibidaEnum.DERECHOS_TANTEO_RETRACTO;
                }

                toXmlFactura.DatosFactura.Claves = new IDClaveFacturaRecibidaCom[] { new IDClaveFacturaRecibidaCom() { ClaveRegimenIvaOpTrascendencia = lcClaveRegimenIvaOpTrascendencia },
                                                                      new IDClaveFacturaRecibidaCom() { ClaveRegimenIvaOpTrascendencia = lcClaveRegimenIvaOpTrascendencia2 } };
            }

            // The total comes from the table grouped in _DatosXMLFilasAltas, looked up by the
            // invoice number and account of the first row of the invoice.
            toXmlFactura.DatosFactura.ImporteTotalFactura = _oLibroFactuCert._ToXML._Importe(obtenerTotalFactura(toLibroFila._Factura, toLibroFila._Codigo, ldtTotalesFactura));
        }

        private void rellenarIVA(IFacturaRecibidaCom toXmlFactura, ILibroFila toLibroFila)
        {
            IDatosIVA loFila = (IDatosIVA)toLibroFila;            
            // Every detail carries the purchase/expense kind from ModClave, the reverse-charge
            // flag and the base; exempt rows carry nothing else.
            DetalleIVAFacturaRecibidaCom loDetalleIVA = new DetalleIVAFacturaRecibidaCom
            {
                CompraBienesCorrientesGastosBienesInversion = _oLibroFactuCert._ToXML._TipoCompraGastoBien(toLibroFila._ModClave),
                InversionSujetoPasivo = _oLibroFactuCert._ToXML._InversionSujetoPasivo(loFila._Comunitario, loFila._ComunitarioProveedor, loFila._IVAServ),
                BaseImponible = _oLibroFactuCert._ToXML._Importe(toLibroFila._Base)
            };

            if (!loFila._EsIvaExento)
            {
                // REAGYP compensation rows send the percentage and amount as compensation fields
                // instead of tax rate and supported quota.
                if (loFila._Operacion != DatosIVABase.Operacion.OperacionIVA.CompensacionREAGYP)
                {
                    loDetalleIVA.TipoImpositivo = _oLibroFactuCert._ToXML._Importe(loFila._PorcenIVA);
                    loDetalleIVA.CuotaIVASoportada = _oLibroFactuCert._ToXML._Importe(toLibroFila._IVA);

                    // The deductible quota is omitted when it is zero, including rows zeroed
                    // earlier for non-deductible VAT types.
                    if (toLibroFila._IVADeducible != 0)
                    {
                        loDetalleIVA.CuotaIVADeducible = _oLibroFactuCert._ToXML._Importe(toLibroFila._IVADeducible);
                    }
                }
                else
                {
                    loDetalleIVA.PorcentajeCompensacionREAGYP = _oLibroFactuCert._ToXML._Importe(loFila._PorcenIVA);
                    loDetalleIVA.ImporteCompensacionREAGYP = _oLibroFactuCert._ToXML._Importe(toLibroFila._IVA);
                }
            }

            toXmlFactura.AddIVA(loDetalleIVA);
        }

        private void rellenarOtraInfoTrascenTribut(IFacturaRecibidaCom toXmlFactura, ILibroFila toLibroFila)
        {
            IDatosIVA loFila = (IDatosIVA)toLibroFila;
            toXmlFactura.OtraInformacionTrascendenciaTributaria = new OtraInformacionTrascendenciaTributariaRecibidaCom();

            Empresa.TipoFechaRegistro lcFechaRegistroEnvio =
                EW_GLOBAL._Empresa._TipoFechaRegistro;
            // Converting an empty nullable gives DateTime.MinValue, which the next check treats
            // like no registry date.
            DateTime lnFechaRegistro = Convert.ToDateTime(loFila._SIIFRegis);
            DateTime lnFechaRegistroEnvio;

            // Without a stored registry date, the company setting decides: FechaGrabacion uses the
            // creation date, and any other setting uses the posting date.
            if (!loFila._SIIFRegis.HasValue || lnFechaRegistro == DateTime.MinValue)
            {
                if (lcFechaRegistroEnvio == Empresa.TipoFechaRegistro.FechaGrabacion)
                    lnFechaRegistroEnvio = Convert.ToDateTime(loFila._FechaCreacion);
                else
                    lnFechaRegistroEnvio = Convert.ToDateTime(loFila._FechaAsiento);
            }
            else
            {
                lnFechaRegistroEnvio = lnFechaRegistro;
            }

            toXmlFactura.OtraInformacionTrascendenciaTributaria.FechaRegistroContable = _oLibroFactuCert._ToXML._Fecha(lnFechaRegistroEnvio);
            // The agreement registry number is filled from the row's authorization.
            toXmlFactura.OtraInformacionTrascendenciaTributaria.NumRegistroAcuerdoFacturacion = loFila._Autorizacion;

            // The succeeded entity is sent when either its name or its NIF is filled.
            if (!string.IsNullOrWhiteSpace(loFila._SIIRazSuc) || !string.IsNullOrWhiteSpace(loFila._SIINifSuc))
            {
                toXmlFactura.OtraInformacionTrascendenciaTributaria.EntidadSucedida = new EntidadSucedidaCom()
                {
                    NombreRazon = loFila._SIIRazSuc,
                    NIF = loFila._SIINifSuc
                };
            }
        }
        #endregion

        #region Validacion
        public override List<IRespuestaFactura> _ValidarXML()
        {
            List<IRespuestaFactura> tcEnvio, tcResult = new List<IRespuestaFactura>();
            // Checks run only when at least one row is selected; the base validation runs in every
            // case.
            if (_Filas.Any(f => f._Seleccion))
            {
                // The list starts with the license validation result, and later errors are added
                // after it.
                tcResult = _oLibroFactuCert._ValidarLicencia(this);

                // Selected rectifying rows whose trimmed number has one character get an error
                // response, because the series split in rellenarCabeceraFactura would leave no
                // number.
                foreach (IDatosIVA loIvaRect in _Filas.Where(f => f._Seleccion).Cast<IDatosIVA>()
                                           .Where(loFila => loFila._Factura.Trim().Length == 1 &&
                                                (!string.IsNullOrWhiteSpace(loFila._SIIOriTip) || !string.IsNullOrWhiteSpace(loFila._SIIOriMot)))
                                            .ToList())
                {
                    RespuestaFacturaBase loResp = new RespuestaFacturaBase();

                    loResp._Libro = this;
                    loResp._FechaExpedicion = loIvaRect._FechaExpedicion is DateTime ? Convert.ToDateTime(loIvaRect._FechaExpedicion) : DateTime.Now;
                    loResp._Factura = loIvaRect._Factura;
                    loResp._Error._Descripcion = $"No se puede enviar la factura rectificativa. El número de factura debe tener una longitud mínima de dos dígitos.";

                    tcResult.Add(loResp);
                    // Deselecting the row keeps it out of the base validation and the XML that
                    // follows.
                    loIvaRect._Seleccion = false;
                }
            }

            tcEnvio = base._ValidarXML();

            // A null base result adds nothing, so the list still holds the license and length
            // errors.
            if (tcEnvio != null)
                tcResult.AddRange(tcEnvio);

            return tcResult;
        }
        #endregion

        #endregion
        #endregion
    }
}
