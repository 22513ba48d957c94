/*
 * Builds the model 140 book of certain intra-community operations. It declares the grid columns
 * and turns book rows into Batuz XML entities for registrations and for annulments. For each kind,
 * a header method creates the root entity and fills only its Cabecera, with chapter Item6 and
 * subchapter Cap1tem3. A rows method then fills that same entity's transfer array, one element per
 * row in list order. Rows whose account is a customer use the company as invoice issuer, and other
 * rows use the row's own NIF and name. Rows whose identification type is not 0, 1 or 7 also get a
 * foreign identifier built from the row's country letters and NIF.
 */
using brinoria.contabilidad;
using brinoria.empresa;
using brinoria.functions;
using brinoria.@global;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace CallaBex.S50.Modelos._140
{
    /// <summary>
    /// Model 140 variant of the model 240 book. It uses the base's _oLibroFactuCert helper and
    /// _lstColumnas list, and overrides the column layout and the four XML-building steps.
    /// </summary>
    public class LibroDetOperIntracomunitarias : CallaBex.S50.Modelos._240.LibroDetOperIntracomunitarias
    {

        #region "Constructores"

        public LibroDetOperIntracomunitarias()
        {
        }

        /// <summary>
        /// Hands the model to the base constructor, which keeps whatever state the inherited
        /// members below rely on.
        /// </summary>
        public LibroDetOperIntracomunitarias(IModeloFiscalLibros toModeloFiscalLibros)
            : base(toModeloFiscalLibros)
        {
        }

        #endregion

        #region "Metodos publicos herencia"

        /// <summary>
        /// The order of calls here is the order of columns in the grid. Two lines adjust the column
        /// just added by indexing the last list element, so each must stay directly after the call
        /// it modifies.
        /// </summary>
        protected override void _DefinicionColumnasLibro()
        {
            _ColumnaSeleccion();
            _ColumnaEstado();
            _ColumnaTipoEnvio();
            _ColumnaEstadoAEAT();
            _ColumnaIncidencia();
            _ColumnaProximoEnvio();
            _ColumnaFactura(TipoFactura.Rectificativa);
            _ColumnaNumeroFacturaExpedicion();
            // Makes the invoice-number column editable. This relies on
            // _ColumnaNumeroFacturaExpedicion having just appended that column as the last
            // element.
            _lstColumnas[_lstColumnas.Count - 1]._Readonly = false;
            _ColumnaFechaExpedicion();
            _ColumnaCodigo();
            // Retitles the code column as Cuenta. Moving this line away from _ColumnaCodigo would
            // rename a different column.
            _lstColumnas[_lstColumnas.Count - 1]._Titulo = "Cuenta";
            _ColumnaTipoIdentificacion();
            _ColumnaNIF();
            _ColumnaNombreRazonSocial();
            _ColumnaDireccionOperador();
            _ColumnaImporte();
            _ColumnaTipoOperacionIntracomunitaria();
            _ColumnaClaveDeclarado();
            _ColumnaPlazoOperacion();
            _ColumnaDescripcionBien();
            _ColumnaOtrasFacturasDocumentacion();
            _ColumnaCamposAdicionales();
        }

        /// <summary>
        /// Creates an empty registration root and fills only its header. The book operation type is
        /// first translated into the Batuz operation enum, and the exercise year is passed through.
        /// The transfers are added afterwards by _DatosXMLFilasAltas.
        /// </summary>
        protected override object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            CallaBex.Batuz.Entities.ComModel._140.Invoice.DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom
                DetOpInt_TransfPericialesOtros = new Batuz.Entities.ComModel._140.Invoice.DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom();

            CallaBex.Batuz.Interfaces.Entities.OperacionEnum TipoOperacion =
                _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

            ((CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)DetOpInt_TransfPericialesOtros).Cabecera =
                _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML,
                    CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum.Item6,
                    CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum.Cap1tem3,
                    TipoOperacion, tnEjercicio);

            return DetOpInt_TransfPericialesOtros;
        }

        /// <summary>
        /// Fills the TransferenciasPericialesOtros array of a registration root. If the object does
        /// not implement the expected interface, it is left untouched and false is returned.
        /// Otherwise the result is true, even for an empty row list, which yields an empty array.
        /// </summary>
        protected override bool _DatosXMLFilasAltas(ref Object toDetOpInt_TransfPericialesOtros,
            List<ILibroFila> tstFilas)
        {
            bool lCorrecto = false;

            if (toDetOpInt_TransfPericialesOtros is CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)
            {
                CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom DetOpInt_TransfPericialesOtros =
                toDetOpInt_TransfPericialesOtros as CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom;

                CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.ITransferenciaPericialOtroPFCom[] TransferenciasPericialesOtros = null;

                int nFilas = tstFilas.Count;
                int i = 0;
                string lcSerieConLiteral;
                // The array has exactly one slot per row. Because i advances once per loop pass,
                // the slots are filled in list order with no gaps.
                TransferenciasPericialesOtros = new Batuz.Entities.ComModel._140.Invoice.TransferenciaPericialOtroPFCom[nFilas];

                CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.ITransferenciaPericialOtroPFCom
                    TransferenciaPericialOtro;

                // This literal is the separator placed between address, town and postal code in
                // DireccionOperador. It is inserted only when all three values are non-blank;
                // otherwise the trimmed parts are joined with nothing between them.
                lcSerieConLiteral = @"""""";

                foreach (ILibroFila oFila in tstFilas)
                {
                    // Customer accounts take their series and number from the sales-invoice
                    // helper, and all other accounts from the purchase-invoice helper. lcSerie
                    // receives the series through the out parameter.
                    string lcSerie = "",
                        lcNumFactura =
                            brinoria.contabilidad.CONTABILIDAD._EsCliente(oFila._Codigo)
                                ? _oLibroFactuCert._ToXML._FacturaVentaSII(oFila, out lcSerie)
                                : _oLibroFactuCert._ToXML._FacturaCompraSII(oFila, out lcSerie);

                    // Identification types 0, 1 and 7 count as having a declared number, so type 7
                    // gives true and type 2 gives false. Rows that give true get country ES as the
                    // member state of origin or destination. The others have _LetraPais parsed
                    // case-insensitively into CountryMiembroEnum, which throws if the letters
                    // match no member.
                    List<int> TipoDocIdentificativo = new List<int> { 0, 1, 7 };

                    int
                        lnTipoIdentificacion = Convert.ToInt32(oFila._TipoIdentificacion);

                    bool
                        lHayNumIdentificacionDeclarado = TipoDocIdentificativo.Contains(lnTipoIdentificacion);
                        CallaBex.Batuz.Interfaces.Entities.TipoDocumentoIdentificativoEnum Codigo07 = _oLibroFactuCert._TipoDocumentoIdentificativo(lnTipoIdentificacion);

                    // For customer accounts the issuer is the company, using its CifTC and its
                    // surnames plus trimmed name. Otherwise the issuer is the row's NIF and name.
                    // Declarado gets the row NIF only for identified types, and an empty NIF
                    // otherwise. TipoOperacion and ClaveDeclarado are stored one-based and shifted
                    // down by one, so a stored 1 becomes enum value 0. PlazoOperacionSpecified is
                    // set to true on every row, so the term is always marked as present.
                    TransferenciaPericialOtro =
                        new Batuz.Entities.ComModel._140.Invoice.TransferenciaPericialOtroPFCom()
                        {
                            EmisorFactura =
                                new Batuz.Entities.ComModel._140.Invoice.NIFNIFIVAPersonaCom()
                                {
                                    Item_NIF =
                                        brinoria.contabilidad.CONTABILIDAD._EsCliente(oFila._Codigo)
                                            ? FUNCTIONS.NormalizarCaracteresNif(EW_GLOBAL._Empresa._CifTC)
                                            : FUNCTIONS.NormalizarCaracteresNif(oFila._NIF),
                                    ApellidosNombreRazonSocial =
                                        brinoria.contabilidad.CONTABILIDAD._EsCliente(oFila._Codigo)
                                            ? EW_GLOBAL._Empresa._ApellidosTC + " " + EW_GLOBAL._Empresa._NombreTC.Trim()
                                            : oFila._NombreRazonSocial
                                },
                            SerieFactura = lcSerie,
                            NumFactura = lcNumFactura,
                            FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(oFila._FechaExpedicion)),
                            FechaOperacion =  _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(oFila._FechaOperacion)),
                            Declarado =
                                new Batuz.Entities.ComModel._140.Invoice.NIFNIFIVAPersonaCom()
                                {
                                    Item_NIF = ((lHayNumIdentificacionDeclarado))
                                            ? FUNCTIONS.NormalizarCaracteresNif(oFila._NIF)
                                            : "",
                                    ApellidosNombreRazonSocial = oFila._NombreRazonSocial
                                },
                            DetalleOperacion =
                                new Batuz.Entities.ComModel._140.Invoice.DetalleOpIntracomunitariaTransfPericialesOtrosPFCom()
                                {
                                    TipoOperacion = (Batuz.Interfaces.Entities.
                                                TipoOperacionIntracomunitariaEnum)(oFila._TipoOperacionIntra - 1),
                                    ClaveDeclarado = (Batuz.Interfaces.Entities.TipoDeclaradoEnum)(oFila._ClaveDeclarado - 1),
                                    CodigoEstadoMiembroOrigenODestino =
                                        (lHayNumIdentificacionDeclarado) ?
                                            (Batuz.Interfaces.Entities.CountryMiembroEnum)System.Enum.Parse(typeof(Batuz.Interfaces.Entities.CountryMiembroEnum),
                                                "ES", true) :
                                                    (Batuz.Interfaces.Entities.CountryMiembroEnum)System.Enum.Parse(typeof(Batuz.Interfaces.Entities.CountryMiembroEnum),
                                                                                     ((IDatosIVA)oFila)._LetraPais, true),
                                    PlazoOperacion = oFila._PlazoOperacion,
                                    PlazoOperacionSpecified = true,
                                    DescripcionBienes = oFila._DescripcionBien,
                                    DireccionOperador =
                                        oFila._DireccionOperador.Trim() +
                                        (!(string.IsNullOrWhiteSpace(oFila._Poblacion) ||
                                         string.IsNullOrWhiteSpace(oFila._DireccionOperador) ||
                                         string.IsNullOrWhiteSpace(oFila._CodPostal))
                                            ? lcSerieConLiteral
                                            : "")
                                            .ToString().Trim()
                                        + oFila._Poblacion.Trim() +
                                        (!(string.IsNullOrWhiteSpace(oFila._Poblacion) ||
                                           string.IsNullOrWhiteSpace(oFila._DireccionOperador) ||
                                           string.IsNullOrWhiteSpace(oFila._CodPostal))
                                            ? lcSerieConLiteral
                                            : "")
                                            .ToString().Trim() +
                                        oFila._CodPostal.Trim(),
                                    OtrasFacturasDocumentacion = oFila._OtrasFacturasDocumentacion
                                }
                        };

                    // Rows without an identified type also get the foreign identifier. On the
                    // issuer it is added only for non-customer accounts, because customers keep
                    // the company NIF. On Declarado it is always added, since Declarado otherwise
                    // holds only an empty NIF.
                    if (!(lHayNumIdentificacionDeclarado))
                    {
                        if (!brinoria.contabilidad.CONTABILIDAD._EsCliente(oFila._Codigo))
                        {
                            TransferenciaPericialOtro.EmisorFactura.Item_IDOtro =
                                _nIFIVATCom(lHayNumIdentificacionDeclarado, oFila);
                        }
                        TransferenciaPericialOtro.Declarado.Item_IDOtro =
                            _nIFIVATCom(lHayNumIdentificacionDeclarado, oFila);
                    }

                    TransferenciasPericialesOtros[i] = TransferenciaPericialOtro;

                    i++;
                }

                // The completed array is assigned to the root, replacing whatever array it held
                // before.
                DetOpInt_TransfPericialesOtros.TransferenciasPericialesOtros = TransferenciasPericialesOtros;

                lCorrecto = true;
            }

            return lCorrecto;
        }

        /// <summary>
        /// Builds the foreign identifier for a registration row. It takes the country from the
        /// row's _LetraPais, sets the type to Item02_NIFIVAOtro and uses the normalised row NIF.
        /// When the flag is true, it returns an object with none of these set; both callers in this
        /// class pass false.
        /// </summary>
        private Batuz.Entities.ComModel._140.Invoice.NIFIVATCom _nIFIVATCom
        (
            bool lTipoIdentificacion,
            ILibroFila loLibroFila
        )
        {

            CallaBex.Batuz.Entities.ComModel._140.Invoice.NIFIVATCom
                IDOtro = new Batuz.Entities.ComModel._140.Invoice.NIFIVATCom();

            if (!(lTipoIdentificacion))
            {
                // Parsing is case-insensitive and throws when the letters name no
                // CountryMiembroEnum member.
                IDOtro.CodigoPais =
                    (CallaBex.Batuz.Interfaces.Entities.CountryMiembroEnum)
                    System.Enum.Parse(typeof(CallaBex.Batuz.Interfaces.Entities.CountryMiembroEnum), ((IDatosIVA)loLibroFila)._LetraPais, true);
                // Marks the optional country code as present, so it is emitted together with the
                // code.
                IDOtro.CodigoPaisSpecified = true;
                IDOtro.IDType = CallaBex.Batuz.Interfaces.Entities.NIF_IVAEnum.Item02_NIFIVAOtro;
                IDOtro.ID = FUNCTIONS.NormalizarCaracteresNif(loLibroFila._NIF);
            }

            return IDOtro;
        }

        /// <summary>
        /// Builds the same header as the registration root, with chapter Item6 and subchapter
        /// Cap1tem3. It is placed on the annulment entity type, which is the type
        /// _DatosXMLFilasBajas checks for.
        /// </summary>
        protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            CallaBex.Batuz.Entities.ComModel._140.Annulation.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom
                DetOpInt_TransfPericialesOtros = new Batuz.Entities.ComModel._140.Annulation.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom();

            CallaBex.Batuz.Interfaces.Entities.OperacionEnum TipoOperacion =
                _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

            ((CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)DetOpInt_TransfPericialesOtros).Cabecera =
                _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML,
                CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum.Item6,
                CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum.Cap1tem3,
                TipoOperacion, tnEjercicio);

            return DetOpInt_TransfPericialesOtros;
        }
        /// <summary>
        /// Fills the annulment array. Each element carries only the identification of the original
        /// transfer: issuer, series, number, issue date and operation date, with no operation
        /// detail. The type check and the return rules are the same as in _DatosXMLFilasAltas.
        /// </summary>
        protected override bool _DatosXMLFilasBajas(ref Object toDetOpInt_TransfPericialesOtrosBaja,
            List<ILibroFila> tstFilas)
        {
            bool lCorrecto = false;

            if (toDetOpInt_TransfPericialesOtrosBaja is CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)
            {
                CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom DetOpInt_TransfPericialesOtrosBaja =
                toDetOpInt_TransfPericialesOtrosBaja as CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom;

                CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAnulacionTransferenciaPericialOtroCom[] TransferenciasPericialesOtros = null;

                int nFilas = tstFilas.Count;
                int i = 0;
                // As with registrations, there is one slot per row, filled in list order through
                // i.
                TransferenciasPericialesOtros = new Batuz.Entities.ComModel._140.Annulation.AnulacionTransferenciaPericialOtroCom[nFilas];

                CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAnulacionTransferenciaPericialOtroCom
                    TransferenciaPericialOtro;

                foreach (ILibroFila oFila in tstFilas)
                {
                    // Series and number come from the same sales or purchase helper as at
                    // registration, so an annulment points at the invoice that was registered.
                    string lcSerie = "",
                        lcNumFactura =
                            brinoria.contabilidad.CONTABILIDAD._EsCliente(oFila._Codigo)
                                ? _oLibroFactuCert._ToXML._FacturaVentaSII(oFila, out lcSerie)
                                : _oLibroFactuCert._ToXML._FacturaCompraSII(oFila, out lcSerie);

                    // Applies the same rule as for registrations: types 0, 1 and 7 count as having
                    // a declared identification number.
                    List<int> TipoDocIdentificativo = new List<int> { 0, 1, 7 };

                    int
                        lnTipoIdentificacion = Convert.ToInt32(oFila._TipoIdentificacion);

                    bool
                        lHayNumIdentificacionDeclarado = TipoDocIdentificativo.Contains(lnTipoIdentificacion);

                    // The issuer NIF is chosen in three steps: the company CifTC for customers,
                    // the row NIF for identified types, and an empty string otherwise. There is no
                    // Declarado or detail block on an annulment.
                    TransferenciaPericialOtro =
                        new Batuz.Entities.ComModel._140.Annulation.AnulacionTransferenciaPericialOtroCom()
                        {
                            IDTransferenciaPericialOtro =
                                new Batuz.Entities.ComModel._140.Annulation.IDTransferenciaPericialOtroCom()
                                {
                                    EmisorFactura =
                                        new Batuz.Entities.ComModel._140.Annulation.NIFNIFIVACom()
                                        {
                                            Item_NIF =
                                                brinoria.contabilidad.CONTABILIDAD._EsCliente(oFila._Codigo)
                                                    ? FUNCTIONS.NormalizarCaracteresNif(EW_GLOBAL._Empresa._CifTC)
                                                    : lHayNumIdentificacionDeclarado
                                                        ? FUNCTIONS.NormalizarCaracteresNif(oFila._NIF)
                                                        : ""
                                        },
                                    SerieFactura = lcSerie,
                                    NumFactura = lcNumFactura,
                                    FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(oFila._FechaExpedicion)),
                                    FechaOperacion =  _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(oFila._FechaOperacion))
                                }
                        };


                    // Only non-customer rows without an identified type get the foreign
                    // identifier. An unidentified customer row keeps the company NIF as issuer.
                    if (!(lHayNumIdentificacionDeclarado))
                    {
                        if (!brinoria.contabilidad.CONTABILIDAD._EsCliente(oFila._Codigo))
                        {
                            TransferenciaPericialOtro.IDTransferenciaPericialOtro.EmisorFactura.Item_IDOtro =
                                _nIFIVATypeCom(lHayNumIdentificacionDeclarado, oFila);
                        }
                    }

                    TransferenciasPericialesOtros[i] = TransferenciaPericialOtro;

                    i++;
                }

                // The completed annulment array is assigned to the root, replacing any array it
                // held before.
                DetOpInt_TransfPericialesOtrosBaja.TransferenciasPericialesOtros = TransferenciasPericialesOtros;

                lCorrecto = true;
            }

            return lCorrecto;
        }

        /// <summary>
        /// Annulment counterpart of _nIFIVATCom, returning the annulment NIFIVATypeCom type. It
        /// follows the same rules for country, identifier type and normalised NIF, and returns an
        /// empty object when the flag is true.
        /// </summary>
        private Batuz.Entities.ComModel._140.Annulation.NIFIVATypeCom _nIFIVATypeCom
        (
            bool lTipoIdentificacion,
            ILibroFila loLibroFila
        )
        {
            CallaBex.Batuz.Entities.ComModel._140.Annulation.NIFIVATypeCom
                IDOtro = new Batuz.Entities.ComModel._140.Annulation.NIFIVATypeCom();

            if (!(lTipoIdentificacion))
            {
                IDOtro.CodigoPais =
                    (CallaBex.Batuz.Interfaces.Entities.CountryMiembroEnum)
                    System.Enum.Parse(typeof(CallaBex.Batuz.Interfaces.Entities.CountryMiembroEnum), ((IDatosIVA)loLibroFila)._LetraPais, true);
                IDOtro.CodigoPaisSpecified = true;
                IDOtro.IDType = CallaBex.Batuz.Interfaces.Entities.NIF_IVAEnum.Item02_NIFIVAOtro;
                IDOtro.ID = FUNCTIONS.NormalizarCaracteresNif(loLibroFila._NIF);
            }

            return IDOtro;
        }

        #endregion
    }
}
