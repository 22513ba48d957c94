/*
 * Builds the XML payload objects for registering and annulling the cash-receipts book of model
 * 140, on top of the `_240` book class. Each operation runs in two steps. A header method creates
 * the root object with only its Cabecera filled, using chapter Item7 and subchapter
 * NROperacionesSuperiores6000Euros. The matching rows method then receives that object by ref,
 * checks its interface type and stores one entry per book row. Registration entries carry the
 * row's four quarterly amounts and the declared party's identity, while annulment entries carry
 * only the identity.
 */
using System.Collections.Generic;

using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Entities.ComModel._140.Invoice;

namespace CallaBex.S50.Modelos._140
{
    /// <summary>
    /// Overrides only the column setup and the XML-building hooks of the `_240` book, and keeps its
    /// constructors.
    /// </summary>
    public class LibroCobrosEnMetalico : CallaBex.S50.Modelos._240.LibroCobrosEnMetalico
    {
        public LibroCobrosEnMetalico() : base()
        {
        }

        public LibroCobrosEnMetalico(IModeloFiscalLibros toModeloFiscalLibros) : base(toModeloFiscalLibros)
        {

        }

        /// <summary>
        /// Registers the four quarterly amount columns in quarter order; the null-conditional calls
        /// make this a no-op when _oLibroFactuCert is null.
        /// </summary>
        protected override void _DefinicionColumnasImporteLibro()
        {
            _oLibroFactuCert?._ColumnaTrimestre1();
            _oLibroFactuCert?._ColumnaTrimestre2();
            _oLibroFactuCert?._ColumnaTrimestre3();
            _oLibroFactuCert?._ColumnaTrimestre4();
        }

        /// <summary>
        /// The returned object has only Cabecera set; _DatosXMLFilasAltas fills its
        /// ImportesPercibidosMetalico if it implements the expected interface.
        /// </summary>
        protected override object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            var loResultado = new OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom();
            var lOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

            loResultado.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML
                                                                            , CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum.Item7
                                                                            , CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum.NROperacionesSuperiores6000Euros
                                                                            , lOperacion
                                                                            , tnEjercicio);

            return loResultado;
        }

        protected override bool _DatosXMLFilasAltas(ref object toDatosMetalico, List<ILibroFila> tstFilas)
        {
            // Any other object, such as an annulment header, makes the step return false and
            // leaves it untouched.
            if (!(toDatosMetalico is CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)) { return false; }

            var loResultado = (CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)toDatosMetalico;

            IImportePercibidoMetalicoPFCom[] laDatosMetalico = null;

            var lnTamaño = tstFilas.Count;
            var nContador = 0;

            // The array is sized to the row count and filled by position, so three rows land at
            // indexes 0, 1 and 2. An empty list yields an empty array and still returns true.
            laDatosMetalico = new  CallaBex.Batuz.Entities.ComModel._140.Invoice.ImportePercibidoMetalicoPFCom[lnTamaño];

            // Each row is cast to IDatosIVA and then to DatosIVAFactucert, so a row of another
            // type throws InvalidCastException. Each quarter's value goes through _ToXML._Importe
            // with 2 as its second argument.
            foreach (var loFila in tstFilas) 
            {

                //********* Datos IVA de la fila
                var loDatosIVA = (IDatosIVA)loFila;
                //********* Datos IVA de la fila

                IImportePercibidoMetalicoPFCom ImporteMetalico = new ImportePercibidoMetalicoPFCom()
                {
                    Declarado = new DocumentoPersonaCom(),
                    Importes = new ImportesTrimestresCom()
                    {

                        ImporteTrimestre1 = _oLibroFactuCert._ToXML._Importe(((DatosIVAFactucert)loDatosIVA)._Trimestre1, 2),
                        ImporteTrimestre2 = _oLibroFactuCert._ToXML._Importe(((DatosIVAFactucert)loDatosIVA)._Trimestre2, 2),
                        ImporteTrimestre3 = _oLibroFactuCert._ToXML._Importe(((DatosIVAFactucert)loDatosIVA)._Trimestre3, 2),
                        ImporteTrimestre4 = _oLibroFactuCert._ToXML._Importe(((DatosIVAFactucert)loDatosIVA)._Trimestre4, 2)
                    }
                };

               // Declarado was created in the initializer above, so the helper can assign its
               // fields directly.
               _IdentificadorFiscal(ref ImporteMetalico, loFila);
              
                laDatosMetalico[nContador] = ImporteMetalico;
                nContador++;
             
            }
         
            // Replaces any array already on the result with the freshly built one.
            loResultado.ImportesPercibidosMetalico = laDatosMetalico;

            return true;
        }

        /// <summary>
        /// Sets either the NIF or the IDOtro of Declarado, never both, and always copies the row's
        /// name. The NIF branch is chosen when the helper's _Item_Nif is non-blank, and the value
        /// written is the row's own _NIF, not _Item_Nif. Otherwise the IDOtro filled through the
        /// ref argument is used if it is not null. If neither applies, Declarado is left without an
        /// identifier.
        /// </summary>
        protected void _IdentificadorFiscal(ref IImportePercibidoMetalicoPFCom toDatosMetalico, ILibroFila toLibroFila)
        {
            var loDatosIVA = (IDatosIVA)toLibroFila;
            IIDOtroCom loIDOtro = new IDOtroCom();

            // The helper receives loIDOtro by ref and may fill or replace it; it is disposed when
            // the block ends.
            using (var loIdentificadorFiscalFactucert = new gardenix.factucert.Negocio.Clases.ModelosFiscalLibros.IdentificadorFiscalFactucert(this, toLibroFila, ref loIDOtro))
            {
                if(!string.IsNullOrWhiteSpace(loIdentificadorFiscalFactucert._Item_Nif))
                    toDatosMetalico.Declarado.Item_NIF = toLibroFila._NIF;
                else if (loIDOtro != null)
                    toDatosMetalico.Declarado.Item_IDOtro = loIDOtro;

                toDatosMetalico.Declarado.ApellidosNombreRazonSocial = toLibroFila._NombreRazonSocial;
            }
        }

        /// <summary>
        /// Applies the same identity choice as _IdentificadorFiscal, but returns right after
        /// setting the NIF and never sets the name. It writes through
        /// IDImportePercibidoMetalico.Declarado, which the caller must create beforehand.
        /// </summary>
        protected void _IdentificadorFiscalBaja(ref CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAnulacionImportePercibidoMetalicoPFCom toDatosMetalico, ILibroFila toLibroFila)
        {
            var loDatosIVA = (IDatosIVA)toLibroFila;
            IIDOtroCom loIDOtro = new IDOtroCom();

            using (var loIdentificadorFiscalFactucert = new gardenix.factucert.Negocio.Clases.ModelosFiscalLibros.IdentificadorFiscalFactucert(this, toLibroFila, ref loIDOtro))
            {
                if (!string.IsNullOrWhiteSpace(loIdentificadorFiscalFactucert._Item_Nif))
                {
                    toDatosMetalico.IDImportePercibidoMetalico.Declarado.Item_NIF = toLibroFila._NIF;
                    return;
                }

                if (loIDOtro != null)
                    toDatosMetalico.IDImportePercibidoMetalico.Declarado.Item_IDOtro = loIDOtro;
            }
        }

        /// <summary>
        /// Uses the same chapter, subchapter and header call as the registration header, but builds
        /// the annulment root type instead.
        /// </summary>
        protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            var loResultado = new CallaBex.Batuz.Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom();
            var lOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

            loResultado.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML
                                                                            , CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum.Item7
                                                                            , CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum.NROperacionesSuperiores6000Euros
                                                                            , lOperacion
                                                                            , tnEjercicio);

            return loResultado;
        }

        protected override bool _DatosXMLFilasBajas(ref object toDatosMetalico, List<ILibroFila> tstFilas)
        {
            // Rejects a registration header or any other object by returning false without
            // changes.
            if (!(toDatosMetalico is CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)) { return false; }

            var loResultado = (CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)toDatosMetalico;

            CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAnulacionImportePercibidoMetalicoPFCom[] laDatosMetalico = null;

            var lnTamaño = tstFilas.Count;
            var nContador = 0;

            // One annulment entry is created per row in list order; an empty list gives an empty
            // array.
            laDatosMetalico = new CallaBex.Batuz.Entities.ComModel._140.Annulation.AnulacionImportePercibidoMetalicoPFCom[lnTamaño];

            foreach (var loFila in tstFilas)
            {

                //********* Datos IVA de la fila
                var loDatosIVA = (IDatosIVA)loFila;
                //********* Datos IVA de la fila

                CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAnulacionImportePercibidoMetalicoPFCom ImporteMetalico = new CallaBex.Batuz.Entities.ComModel._140.Annulation.AnulacionImportePercibidoMetalicoPFCom()
                {
                    IDImportePercibidoMetalico = new CallaBex.Batuz.Entities.ComModel._140.Annulation.IDImportePercibidoMetalicoPFCom()
                    {
                        Declarado = new CallaBex.Batuz.Entities.ComModel._140.Common.DocumentoCom()
                    }
                };

                _IdentificadorFiscalBaja(ref ImporteMetalico, loFila);

                laDatosMetalico[nContador] = ImporteMetalico;
                nContador++;

            }

            // Overwrites whatever entries the result already held.
            loResultado.ImportesPercibidosMetalico = laDatosMetalico;

            return true;
        }
    }
}
