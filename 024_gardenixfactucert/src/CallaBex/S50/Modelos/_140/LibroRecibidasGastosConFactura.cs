/*
 * Builds the model 140 book of received expense invoices. It sets the book's titles and grid
 * columns, fills each row's epigraph, and turns book rows into the XML objects for registrations
 * and annulations. For registrations, a header object is created first and _DatosXMLFilasAltas
 * then fills it. Consecutive rows of the same invoice and code become one expense, whose issuer,
 * header and invoice data come from the first row, plus one VAT detail for every row. For
 * annulations, each row becomes its own entry, identified by series, number, issue date and
 * issuer. Expense concepts come from matching account code prefixes against the descriptions
 * stored on the ConceptoGastos values.
 */
using gardenix.factucert.Negocio.Enums;
using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.ComModel._140.Invoice;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;
using brinoria.contabilidad;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace CallaBex.S50.Modelos._140
{
    public class LibroRecibidasGastosConFactura : _240.LibroRecibidas
    {
        /// <summary>
        /// Cache for the description-to-concept map; it stays null until _DescripcionesConcepto is
        /// first read, and is then reused for the life of the instance.
        /// </summary>
        private Dictionary<string, ConceptoGastos> _oDescripcionesConcepto;
        /// <summary>
        /// Builds the map once, keyed by the text of each ConceptoGastos member's DefaultValue
        /// attribute, so GetConcepto can look up an account prefix directly. Dictionary.Add is
        /// used, so two members with the same text would throw ArgumentException on first access.
        /// </summary>
        private Dictionary<string, ConceptoGastos> _DescripcionesConcepto
        {
            get
            {
                if (_oDescripcionesConcepto == null)
                {
                    _oDescripcionesConcepto = new Dictionary<string, ConceptoGastos>();

                    // recorrer en todos los valores de la enumeración y leer el defaultvalue que es donde guardamos la descripción
                    foreach (ConceptoGastos oValue in Enum.GetValues(typeof(ConceptoGastos)))
                    {
                        DefaultValueAttribute oDefaultValue = oValue.__GetAttribute<DefaultValueAttribute>();

                        // Members without the attribute, or whose value converts to null or empty
                        // text, are left out and can never be returned as a concept.
                        if (oDefaultValue != null && !string.IsNullOrEmpty(Convert.ToString(oDefaultValue.Value)))
                            _oDescripcionesConcepto.Add(Convert.ToString(oDefaultValue.Value), oValue);
                    }
                }

                return _oDescripcionesConcepto;
            }
        }
        /// <summary>
        /// Read once per instance from the global variable at construction. Convert.ToBoolean
        /// returns false when it gets null, so a missing variable hides the deductible and
        /// non-deductible VAT columns.
        /// </summary>
        private bool _lProrrataEmpAplicar = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_prorrata_aplicar") as object);
        public LibroRecibidasGastosConFactura() : base() { }

        public LibroRecibidasGastosConFactura(IModeloFiscalLibros toModeloFiscalLibros) : base(toModeloFiscalLibros) { }

        protected override void _DefinicionLiteralesLibro()
        {
            // The base call runs first, so the three literals below replace any values it set for
            // them.
            base._DefinicionLiteralesLibro();

            _Titulo = "Gastos con factura";
            _Capitulo = "Capítulo de gastos con factura";
            _Subcapitulo = "Gastos con factura";
        }

        protected override void _DefinicionColumnasLibro()
        {
            _ColumnaSeleccion();
            _ColumnaEstado();
            _ColumnaTipoEnvio();
            _ColumnaEstadoAEAT();
            _ColumnaIncidencia();
            _ColumnaProximoEnvio();
            _ColumnaFactura(TipoFactura.FacturaCompra);
            _ColumnaOrden();
            // The epigraph column is defined by _oLibroFactuCert rather than by this class;
            // _AsignarValores fills its value.
            _oLibroFactuCert._ColumnaEpigrafe();
            _ColumnaDescripcionOperacion();
            _ColumnaFechaExpedicion();
            _ColumnaFechaOperacion();
            _ColumnaFechaAsiento();
            _ColumnaCodigo();
            _ColumnaTipoIdentificacion();
            _ColumnaNIF();
            _ColumnaNombreRazonSocial();
            _ColumnaBase();
            _ColumnaIVA();
            
            // The deductible and non-deductible VAT columns are added only when the prorrata
            // setting read at construction is true; the other columns are always defined, in this
            // order.
            if(_lProrrataEmpAplicar)
            {
                _ColumnaIVADeducible();
                _ColumnaIVANoDeducible();
            }
            _ColumnaRecargo();
            _ColumnaImporte();
            _ColumnaTipoOperacion();
            _ColumnaTipoFacturaRectificativa();
            _ColumnaRectificativa();
        }

        protected override void _DescripcionesFila()
        {
            // Row descriptions are defined in this order: rejected out of time, accepted with
            // errors, accepted.
            _DescripcionRechazadasFueraPlazo();
            _DescripcionAceptadasConErrores();
            _DescripcionAceptadas();
        }

        protected override void _AsignarValores(DatosIVABase toFila, DataRow tdrFila)
        {
            base._AsignarValores(toFila, tdrFila);
            // Rows still not sent take the IAE epigraph from the current configuration, so a
            // configuration change reaches them. Rows in any other state keep the value stored in
            // the row's "epigrafe" column. The cast through object requires the row to be a
            // DatosIVAFactucert, or it throws InvalidCastException.
            if (toFila._SIIEstado == enumerados.SIIEstado.NOENVIADA)
                ((DatosIVAFactucert)(object)toFila)._Epigrafe = Convert.ToString(gardenix.factucert.FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._IAE);
            else
                ((DatosIVAFactucert)(object)toFila)._Epigrafe = Convert.ToString(tdrFila["epigrafe"]);
        }

        protected override object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            // The object created here is the only type _DatosXMLFilasAltas fills; it returns false
            // for anything else.
            IGastos_ConfacturaCom oXMLGastosConFacturasCom = new CallaBex.Batuz.Entities.ComModel._140.Invoice.Gastos_ConfacturaCom();
            var oTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);
            // The header uses chapter Item2 and the RecibidasConFactura subchapter, the same
            // values the annulation header uses, with the operation type mapped from the book's
            // operation type.
            oXMLGastosConFacturasCom.Cabecera = this._oLibroFactuCert._ToXML._DatosCabecera140(this._oLibroFactuCert._ModeloLibroXML, CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum.Item2, CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum.RecibidasConFactura, oTipoOperacion, tnEjercicio);
            return oXMLGastosConFacturasCom;
        }

        protected override bool _DatosXMLFilasAltas(ref object toXmlFacturasRecibidas, List<ILibroFila> tstFilas)
        {
            if (toXmlFacturasRecibidas is IGastos_ConfacturaCom oXmlFacturasRecibidas)
            {
                // Starts empty and grows by one each time an invoice is closed, so its length
                // always equals the number of invoices finished so far.
                IGastoConFacturaCom[] aoGastos = new GastoConFacturaCom[0];
                string lcFactura = string.Empty;
                string lcCodigo = string.Empty;
                IGastoConFacturaCom oXmlFactura = null;
                // Counts the invoices opened. At each flush it equals the new array length, so
                // lnPosicion - 1 is the slot just added.
                int lnPosicion = 0;

                // Built from the whole row list before the loop; rellenarDatosFactura reads it to
                // set each invoice's total.
                DataTable ldtTotalesFactura = agruparRegistrosPorFactura(tstFilas);
                // recorrer todas las filas la misma info que en los libro para que el libro y XML sean consistentes
                foreach (var oLibroFila in tstFilas)
                {
                    // Zeroing the deductible amount of rows whose VAT type is not deductible makes
                    // rellenarIVA leave CuotaIVADeducible out for them. This changes the row
                    // object itself, not a copy.
                    if (!((DatosIVABase)(object)oLibroFila)._IVATipoDeducible)
                        oLibroFila._IVADeducible = 0;

                    // Rows are grouped only while they are consecutive. A new invoice starts
                    // whenever Factura or Codigo differs from the previous row, so an invoice's
                    // rows must be adjacent or it is emitted twice. Rows F1/A, F1/A, F2/A give two
                    // expenses, the first with two VAT details.
                    if (oLibroFila._Factura != lcFactura || oLibroFila._Codigo != lcCodigo)
                    {
                        // Closes the previous invoice before starting the next; on the first
                        // opened invoice there is nothing to close.
                        if (oXmlFactura != null)
                        {
                            Array.Resize(ref aoGastos, aoGastos.GetLength(0) + 1);
                            aoGastos[lnPosicion - 1] = oXmlFactura;
                        }

                        //Datos cabecera factura
                        oXmlFactura = new GastoConFacturaCom();
                        // Issuer, header and invoice data are taken only from the first row of
                        // each invoice; later rows of the same invoice only add VAT details.
                        rellenarEmisorFacturaRecibida(oXmlFactura, oLibroFila);
                        rellenarCabeceraFactura(oXmlFactura, oLibroFila);
                        rellenarDatosFactura(oXmlFactura, oLibroFila, ldtTotalesFactura);
                        lcFactura = oLibroFila._Factura;
                        lcCodigo = oLibroFila._Codigo;
                        lnPosicion++;
                    }

                    // Every row, including the one that opened the invoice, adds exactly one VAT
                    // detail to the current invoice.
                    rellenarIVA(oXmlFactura, oLibroFila);
                }

                // Closes the last invoice, which the loop itself never stores. With an empty list,
                // nothing is added, an empty array is assigned, and true is still returned.
                if (oXmlFactura != null)
                {
                    Array.Resize(ref aoGastos, aoGastos.GetLength(0) + 1);
                    aoGastos[lnPosicion - 1] = oXmlFactura;
                }

                oXmlFacturasRecibidas.Gastos = aoGastos;
                return true;
            }

            // Returned when the object is not a registration container of this model; the object
            // is left untouched.
            return false;
        }

        protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            // creo registro bajas gastos con facturas
            IGastos_Confactura_AnulCom oXMLGastosConFacturasAnuladasCom = new CallaBex.Batuz.Entities.ComModel._140.Annulation.Gastos_Confactura_AnulCom();
            // Same chapter, subchapter and operation type mapping as the registration header, but
            // on the annulation container that _DatosXMLFilasBajas expects.
            var oTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);
            oXMLGastosConFacturasAnuladasCom.Cabecera = this._oLibroFactuCert._ToXML._DatosCabecera140(this._oLibroFactuCert._ModeloLibroXML, CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum.Item2, CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum.RecibidasConFactura, oTipoOperacion, tnEjercicio);
            return oXMLGastosConFacturasAnuladasCom;
        }

        protected override bool _DatosXMLFilasBajas(ref object toXmlFacturasRecibidasAnuladas, List<ILibroFila> tlstFilas)
        {
            if (toXmlFacturasRecibidasAnuladas is IGastos_Confactura_AnulCom oXmlFacturasRecibidasAnuladas)
            {
                // Unlike registrations, rows are not grouped here. Each row yields one annulation
                // entry, so the array is sized to the row count up front.
                int lnTotalFactura = tlstFilas.Count;
                int lnPosicion = 0;
                IAnulacionGastoConFacturaCom[] aoGastos = new AnulacionGastoConFacturaCom[lnTotalFactura];

                foreach (var libroFila in tlstFilas)
                {
                    string lcFactura = "";
                    string lcSerie = "";

                    lcFactura = libroFila._Factura.Trim();
                    // A trimmed number longer than 20 characters is split: the last 20 characters
                    // become the number and the rest the series. For example, "ABCDE" followed by
                    // 20 digits gives series "ABCDE". A series over 20 characters keeps only its
                    // last 20, so text before the last 40 characters is dropped.
                    // rellenarCabeceraFactura splits numbers the same way.
                    if (lcFactura.Length > 20)
                    {
                        lcSerie = lcFactura.Substring(0, lcFactura.Length - 20);
                        lcFactura = lcFactura.Substring(lcFactura.Length - 20, 20);
                        if (lcSerie.Length > 20)
                            lcSerie = lcSerie.Substring(lcSerie.Length - 20, 20);
                    }

                    //Detalle Factura Bajas
                    IAnulacionGastoConFacturaCom oXMLGastosConFactura = new AnulacionGastoConFacturaCom()
                    {
                        IDGasto = new IDFacturaConEmisorCom()
                        {
                            SerieFactura = lcSerie,
                            NumFactura = lcFactura,
                            FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(libroFila._FechaExpedicion)),
                            EmisorFacturaRecibida = new DocumentoCom()
                        }
                    };
                    // EmisorFacturaRecibida was created empty above; _IdentificadorFiscal sets
                    // either its NIF or its other-ID part.
                    this._IdentificadorFiscal(ref oXMLGastosConFactura, libroFila);

                    aoGastos[lnPosicion] = oXMLGastosConFactura;
                    lnPosicion++;
                }

                oXmlFacturasRecibidasAnuladas.Gastos = aoGastos;
                return true;
            }

            return false;
        }

        public override IDatosIVA _AddDatosIVABase(InformacionModelos teTipoLista, DataRow tdrIVA)
        {
            // Row creation is delegated to _oLibroFactuCert. _AsignarValores and rellenarIVA then
            // cast these rows to DatosIVAFactucert to read and write the epigraph.
            return this._oLibroFactuCert._AddDatosIVABase(teTipoLista, tdrIVA);
        }

        private void rellenarEmisorFacturaRecibida(IGastoConFacturaCom toXmlFactura, ILibroFila toLibroFila)
        {
            IDatosIVA datosIVA = (IDatosIVA)toLibroFila;
            toXmlFactura.EmisorFacturaRecibida = new DocumentoPersonaCom();
            // The name is trimmed.
            toXmlFactura.EmisorFacturaRecibida.ApellidosNombreRazonSocial = toLibroFila._NombreRazonSocial.Trim();
            IIDOtroCom item = new IDOtroCom();
            // The identifier object receives item by reference and is disposed when the block
            // ends. At most one of NIF or other ID is set, and neither when there is no NIF and
            // item is null.
            using (var oIdentificadorFiscal = new gardenix.factucert.Negocio.Clases.ModelosFiscalLibros.IdentificadorFiscalFactucert(this, toLibroFila, ref item))
            {
                if (!string.IsNullOrWhiteSpace(oIdentificadorFiscal._Item_Nif))
                {
                    // When the identifier reports a NIF, it is the row's own _NIF that is written,
                    // not _Item_Nif.
                    toXmlFactura.EmisorFacturaRecibida.Item_NIF = toLibroFila._NIF;
                }
                else if (item != null)
                {
                    toXmlFactura.EmisorFacturaRecibida.Item_IDOtro = item;
                }
            }
        }

        private void rellenarCabeceraFactura(IGastoConFacturaCom toXmlFactura, ILibroFila toLibroFila)
        {
            string n_fact = "";
            string n_serie = "";
            toXmlFactura.CabeceraFactura = new CabeceraFacturaGastosRecibidasCom();
            n_fact = toLibroFila._Factura.Trim();
            // Same 20-character split of series and number as for annulations; numbers of 20
            // characters or fewer get an empty series here.
            if (n_fact.Length > 20)
            {
                n_serie = n_fact.Substring(0, n_fact.Length - 20);
                n_fact = n_fact.Substring(n_fact.Length - 20, 20);
                if (n_serie.Length > 20)
                    n_serie = n_serie.Substring(n_serie.Length - 20, 20);
            }
            toXmlFactura.CabeceraFactura.NumFactura = n_fact;
            toXmlFactura.CabeceraFactura.NumFacturaFin = "";
			toXmlFactura.CabeceraFactura.SerieFactura = n_serie;
            // Expedition, operation and reception dates come from the row's issue, operation and
            // posting dates.
            toXmlFactura.CabeceraFactura.FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(toLibroFila._FechaExpedicion));
            toXmlFactura.CabeceraFactura.FechaOperacion = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(toLibroFila._FechaOperacion));
            toXmlFactura.CabeceraFactura.FechaRecepcion = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(toLibroFila._FechaAsiento));
            // The invoice type depends on the row's _SIIF2 value and its operation code.
            toXmlFactura.CabeceraFactura.TipoFactura = _oLibroFactuCert._ToXML._TipoFacturaRecibidas(((IDatosIVA)toLibroFila)._SIIF2, ((IDatosIVA)toLibroFila)._Operacion);

            IDatosIVA datosIVA = (IDatosIVA)toLibroFila;
            // When both the original type and the reason are blank, the invoice is treated as not
            // rectifying and the header ends here, with no FacturaRectificativa and no original
            // invoice reference.
            if (string.IsNullOrWhiteSpace(datosIVA._SIIOriTip) && string.IsNullOrWhiteSpace(datosIVA._SIIOriMot))
                return;

            // For rectifying invoices without a series, the first character of the number becomes
            // the series. For example, "R0045" gives series "R" and number "0045". Numbers already
            // split by length keep their series.
            if (string.IsNullOrEmpty(toXmlFactura.CabeceraFactura.SerieFactura))
            {
                toXmlFactura.CabeceraFactura.SerieFactura = n_fact.Trim().Substring(0, 1);
                toXmlFactura.CabeceraFactura.NumFactura = n_fact.Substring(1);
            }
            toXmlFactura.CabeceraFactura.FacturaRectificativa = new FacturaRectificativaImporteCom()
            {
                Codigo = _oLibroFactuCert._ToXML._CodigoRectificativa(datosIVA._SIIOriMot),
                Tipo = _oLibroFactuCert._ToXML._TipoRectificativa(datosIVA._SIIOriTip)
            };
            // Only type "S" adds the rectified base, VAT quota and surcharge quota, each formatted
            // to two decimals. Other types send just the code and type.
            if (datosIVA._SIIOriTip == "S")
            {
                toXmlFactura.CabeceraFactura.FacturaRectificativa.ImporteRectificacionSustitutiva = new ImporteRectificacionSustitutivaCom()
                {
                    BaseRectificada = _oLibroFactuCert._ToXML._Importe(datosIVA._SIIOriBas, 2),
                    CuotaRectificada = _oLibroFactuCert._ToXML._Importe(datosIVA._SIIOriIVA, 2),
                    CuotaRecargoRectificada = _oLibroFactuCert._ToXML._Importe(datosIVA._SIIOriRec, 2)
                };
            }

            string n_facOriTasa = "";
            string n_serieOriTasa = "";
            DateTime? f_facOriTasa = null;
            // The original invoice number is trimmed and split with the same 20-character rule.
            // Its date is sent as an empty string when the row has none.
            n_facOriTasa = datosIVA._SIIOriFra.Trim();
            f_facOriTasa = datosIVA._SIIOriFec;

            if (!string.IsNullOrWhiteSpace(n_facOriTasa))
            {
                if (n_facOriTasa.Length > 20)
                {
                    n_serieOriTasa = n_facOriTasa.Substring(0, n_facOriTasa.Length - 20);
                    n_facOriTasa = n_facOriTasa.Substring(n_facOriTasa.Length - 20, 20);
                    if (n_serieOriTasa.Length > 20)
                        n_serieOriTasa = n_serieOriTasa.Substring(n_serieOriTasa.Length - 20, 20);
                }

                // Added only when the original invoice number is not blank, so a rectifying
                // invoice may carry code and type without a reference.
                toXmlFactura.CabeceraFactura.AddIngresos(new IDFacturaCom()
                {
                    SerieFactura = n_serieOriTasa,
                    NumFactura = n_facOriTasa,
                    FechaExpedicionFactura = f_facOriTasa.HasValue ? _oLibroFactuCert._ToXML._Fecha((DateTime)f_facOriTasa) : "",
                });
            }
        }

        private void rellenarDatosFactura(IGastoConFacturaCom toXmlFactura, ILibroFila toLibroFila, DataTable ldtTotalesFactura)
        {
            toXmlFactura.DatosFactura = new DatosFacturaGastoCom();
            // When the row has no description, one is built from the number and name. Factura "
            // F001 " with name "Proveedor" gives "S/FRA. F001 Proveedor".
            toXmlFactura.DatosFactura.DescripcionOperacion = !string.IsNullOrWhiteSpace(toLibroFila._DescripcionOperacion) ? toLibroFila._DescripcionOperacion.Trim() : "S/FRA. " + toLibroFila._Factura.Trim() + " " + toLibroFila._NombreRazonSocial.Trim();
            var loDatosIva = (IDatosIVA)toLibroFila;

            // The main key is derived from the operation code, the two intra-community flags, the
            // VAT type fields, the cash criterion, _SIIF2 and the book's VAT type list.
            var lnOperacion = _oLibroFactuCert._ToXML._ClaveRegimenIvaGasto(loDatosIva._Operacion,
                                                                        loDatosIva._Comunitario,
                                                                        loDatosIva._ComunitarioProveedor,
                                                                        loDatosIva._TipoIVA,
                                                                        loDatosIva._IVATipo,
                                                                        loDatosIva._Critcaja,
                                                                        loDatosIva._SIIF2,
                                                                        this._lstTiposIva);

            // A second key is added only when the first is RectificacionConCuotaTributaria and the
            // operation code is 15, 18 or 2. Every other combination gets just the main key.
            int lnNumClaves = lnOperacion == CallaBex.Batuz.Interfaces.Entities.OperacionTrascendenciaTributariaGastoEnum.RectificacionConCuotaTributaria && (loDatosIva._Operacion == 15 || loDatosIva._Operacion == 18 || loDatosIva._Operacion == 2) ? 2 : 1;
            if (lnNumClaves == 1)
            {
                toXmlFactura.DatosFactura.Claves = new IIDClaveGastoCom[]{
                    new IDClaveGastoCom()
                    {
                        ClaveRegimenIvaOpTrascendencia = lnOperacion
                    }};
            }
            else
            {
                // The second key is RectificacionConDiferencias for codes 15 and 18, and
                // DevoluciónCompensaciónREAGYP for code 2.
                var lnOperacion2 = CallaBex.Batuz.Interfaces.Entities.OperacionTrascendenciaTributariaGastoEnum.RectificacionConDiferencias;
                if(loDatosIva._Operacion == 15 || loDatosIva._Operacion == 18)
                    lnOperacion2 = CallaBex.Batuz.Interfaces.Entities.OperacionTrascendenciaTributariaGastoEnum.RectificacionConDiferencias;
                if (loDatosIva._Operacion == 2)
                    lnOperacion2 = CallaBex.Batuz.Interfaces.Entities.OperacionTrascendenciaTributariaGastoEnum.DevoluciónCompensaciónREAGYP;
                toXmlFactura.DatosFactura.Claves = new IIDClaveGastoCom[]{
                    new IDClaveGastoCom()
                    {
                        ClaveRegimenIvaOpTrascendencia = lnOperacion
                    },
                    new IDClaveGastoCom()
                    {
                        ClaveRegimenIvaOpTrascendencia = lnOperacion2
                    }};
            }
            // The invoice total is looked up in the totals table with the invoice number and code,
            // not taken from the current row, and formatted to two decimals.
            toXmlFactura.DatosFactura.ImporteTotalFactura = _oLibroFactuCert._ToXML._Importe(obtenerTotalFactura(toLibroFila._Factura, toLibroFila._Codigo, ldtTotalesFactura), 2);
        }

        private void rellenarIVA(IGastoConFacturaCom toXmlFactura, ILibroFila toLibroFila)
        {
            IDatosIVA loDatosIva = (IDatosIVA)toLibroFila;

            // With this flag set, the surcharge block below is filled even when the surcharge
            // amount is zero.
            bool recargoSujetoCero = loDatosIva._RecargoCliPro && loDatosIva._IVASujetoCero;
            // The cash criterion is always sent as No. The surcharge, asset and concept flags
            // start unspecified and are switched on below only when their values are filled.
            DetalleRentaIVAGastoCom oDetalleRentaIva = new DetalleRentaIVAGastoCom()
            {
                Epigrafe = ((DatosIVAFactucert)(object)loDatosIva)._Epigrafe,
                InversionSujetoPasivo = _oLibroFactuCert._ToXML._InversionSujetoPasivo(loDatosIva._Comunitario, loDatosIva._ComunitarioProveedor, loDatosIva._IVAServ),
                OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified = false,
                BaseImponible = _oLibroFactuCert._ToXML._Importe(toLibroFila._Base, 2),
                CriterioCobrosYPagos = CallaBex.Batuz.Interfaces.Entities.SiNoEnum.No,
                CriterioCobrosYPagosSpecified = true,
                BienAfectoIRPFYOIVASpecified = false,
                ConceptoSpecified = false
            };

            // buscamos si hemos informado datos adicionales para gastos en la grid

            IDatosIVA gastoAdicional = null;
            // Additional grid data is matched by type 0, the same code, and the same trimmed
            // invoice number and VAT type. Only the first match sets the asset reference, the
            // asset flag and the concept.
            if (_EOS != null && _EOS.Count() > 0)
                gastoAdicional = _EOS.Where((iva) => iva._Tipo == 0 && iva._Codigo == loDatosIva._Codigo && iva._Factura.Trim() == loDatosIva._Factura.Trim() && iva._TipoIVA.Trim() == loDatosIva._TipoIVA.Trim()).FirstOrDefault();

            if(gastoAdicional != null)
            {
                if (!string.IsNullOrWhiteSpace(gastoAdicional._ClaveIdBiePartinve))
                    oDetalleRentaIva.ReferenciaBien = gastoAdicional._ClaveIdBiePartinve;

                // los casos de gastos que se contabilizan en una misma cuenta salen por EOS sin decuctiblePartinve, sin ideBien ni cuenta
                // son gastos con retencion que llevan la marca de 180/191
                if(gastoAdicional._TipoGrupoEOS == 2)
                {
                    // Group type 2 sets the asset flag, Yes-proportional when the entry is
                    // deductible and No otherwise; no concept is set in this branch.
                    oDetalleRentaIva.BienAfectoIRPFYOIVASpecified = true;
                    if(gastoAdicional._DeducibleEOS)
                        oDetalleRentaIva.BienAfectoIRPFYOIVA = CallaBex.Batuz.Interfaces.Entities.BienAfectoIRPFYOIVAEnum.SiProporcionioenteRevisable;
                    else
                        oDetalleRentaIva.BienAfectoIRPFYOIVA = CallaBex.Batuz.Interfaces.Entities.BienAfectoIRPFYOIVAEnum.No;
                }
                else if (!string.IsNullOrWhiteSpace(gastoAdicional._CuentaEOS))
                {
                    // The concept is derived from the prefix of the entry's account; see
                    // _GetConceptoBatuz.
                    oDetalleRentaIva.Concepto = _GetConceptoBatuz(gastoAdicional._CuentaEOS);
                    oDetalleRentaIva.ConceptoSpecified = true;
                }

                // obtenemos el importe de la retencion por la que se contabiliza gasto, sino usuario deberá informarla en la grid
                var lnImporteIRPF = _EOS.Where((iva) => iva._Tipo == 0 && iva._Codigo == loDatosIva._Codigo && iva._Factura.Trim() == loDatosIva._Factura.Trim() && iva._TipoIVA.Trim() == loDatosIva._TipoIVA.Trim()).Sum(iva => iva._Base);
                // A zero sum leaves ImporteGastoIRPF unset.
                if (lnImporteIRPF != 0)
                    oDetalleRentaIva.ImporteGastoIRPF = _oLibroFactuCert._ToXML._Importe(lnImporteIRPF, 2);
            }


            // Exempt rows carry only the base and the additional grid data, with no rate or quota.
            if (!loDatosIva._EsIvaExento)
            {
                // For operation code 8, the rate and the row's VAT go into the REAGYP compensation
                // fields instead of TipoImpositivo and CuotaIVASoportada.
                if (loDatosIva._Operacion != 8)
                {
                    oDetalleRentaIva.TipoImpositivo = _oLibroFactuCert._ToXML._Importe(loDatosIva._PorcenIVA, 2);
                    oDetalleRentaIva.CuotaIVASoportada = _oLibroFactuCert._ToXML._Importe(toLibroFila._IVA, 2);

                    // The deductible quota is sent only when it is non-zero and there is no
                    // surcharge. Rows with a non-deductible VAT type were already zeroed in
                    // _DatosXMLFilasAltas.
                    if (toLibroFila._IVADeducible != 0 && loDatosIva._Recargo == 0)
                        oDetalleRentaIva.CuotaIVADeducible = _oLibroFactuCert._ToXML._Importe(toLibroFila._IVADeducible, 2);

                    // Marks the operation as under the equivalence surcharge and sends its rate
                    // and amount when there is a surcharge or the zero-rated surcharge case
                    // applies.
                    if (loDatosIva._Recargo != 0 || recargoSujetoCero)
                    {
                        oDetalleRentaIva.OperacionEnRecargoDeEquivalenciaORegimenSimplificado = CallaBex.Batuz.Interfaces.Entities.OperacionRecargoEquivalenciaORegimenSimplificadoEnum.Si;
                        oDetalleRentaIva.OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified = true;
                        oDetalleRentaIva.TipoRecargoEquivalencia = _oLibroFactuCert._ToXML._Importe(loDatosIva._PorcenRec, 2);
                        oDetalleRentaIva.CuotaRecargoEquivalencia = _oLibroFactuCert._ToXML._Importe(loDatosIva._Recargo, 2);

                    }
                }
                else
                {
                    oDetalleRentaIva.PorcentajeCompensacionREAGYP = _oLibroFactuCert._ToXML._Importe(loDatosIva._PorcenIVA, 2);
                    oDetalleRentaIva.ImporteCompensacionREAGYP = _oLibroFactuCert._ToXML._Importe(toLibroFila._IVA, 2);

                    if (toLibroFila._IVADeducible != 0 && loDatosIva._Recargo == 0)
                        oDetalleRentaIva.CuotaIVADeducible = _oLibroFactuCert._ToXML._Importe(toLibroFila._IVADeducible, 2);

                }

            }
            // Appended to the current invoice, so details follow the order of the rows.
            toXmlFactura.AddIngresos(oDetalleRentaIva);
        }

        /// <summary>
        /// Fills the annulation's issuer by the same rule as rellenarEmisorFacturaRecibida: the
        /// row's _NIF when a NIF is reported, otherwise the other-ID item when it is not null.
        /// </summary>
        private void _IdentificadorFiscal(ref IAnulacionGastoConFacturaCom toAnulacionFactura, ILibroFila toLibroFila)
        {
            IIDOtroCom oIDOtroCom = new IDOtroCom();
            using (var oIdentificadorFiscal = new gardenix.factucert.Negocio.Clases.ModelosFiscalLibros.IdentificadorFiscalFactucert(this, toLibroFila, ref oIDOtroCom))
            {
                if (!string.IsNullOrWhiteSpace(oIdentificadorFiscal._Item_Nif))
                {
                    toAnulacionFactura.IDGasto.EmisorFacturaRecibida.Item_NIF = toLibroFila._NIF;
                }
                else if (oIDOtroCom != null)
                {
                    toAnulacionFactura.IDGasto.EmisorFacturaRecibida.Item_IDOtro = oIDOtroCom;
                }
            }
        }

        /// <summary>
        /// Tries the prefix lengths in list order and returns the first prefix found in the concept
        /// map. Lengths longer than the code are skipped, and null is returned when nothing
        /// matches.
        /// </summary>
        private ConceptoGastos? GetConcepto(string tcCodigo, List<int> toLongitudes)
        {
            // recorrer los códigos de la longitud de las subcuentas de la relación diario de gastos
            // para determinar cuál establecer en el xml
            foreach (var lnLongitud in toLongitudes)
            {
                if (tcCodigo.Length >= lnLongitud)
                {
                    string lcCodigo = tcCodigo.Substring(0, lnLongitud);
                    if (_DescripcionesConcepto.ContainsKey(lcCodigo))
                        return _DescripcionesConcepto[lcCodigo];
                }
            }

            return null;
        }

        private CallaBex.Batuz.Interfaces.Entities.ConceptoEnum _GetConceptoBatuz(string tcCodigo)
        {
            // Lengths 2, 3 and 5 are tried in that order, so the shortest matching prefix wins:
            // for "62300001", "62" is checked before "623" and "62300". The concept is mapped by
            // its numeric value. When nothing matches, Convert.ToInt32 turns the null result into
            // 0, so ConceptoEnum value 0 is returned.
            return (CallaBex.Batuz.Interfaces.Entities.ConceptoEnum)Convert.ToInt32(GetConcepto(tcCodigo, new List<int> { 2, 3, 5 }));
        }
    }
}
