using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace brinoria.docsven
{
    /// <summary>
    /// Flags offered by a sales delivery note: invoiceable, read from the header, and printed, read
    /// from the whole document.
    /// </summary>
    public class MarcasAlbaranVenta : MarcasDocumentosBase
    {
        #region Sobreescritura
        /// <summary>
        /// Método que se utiliza para cargar las marcas que están disponibles en el objeto de negocio.
        /// </summary>
        protected override List<IDocumentoMarca> _GetMarcasDocumento()
        {
            List<IDocumentoMarca> marcas = new List<IDocumentoMarca>();

            // The invoiceable flag is built from the header, so it reflects the header's state
            // when the list is loaded.
            marcas.Add(new DocumentoMarcaFacturable(_Documento._Cabecera));

            marcas.Add(new DocumentoMarcaImpreso(_Documento));

            return marcas;
        }

        /// <summary>
        /// Método que se utiliza para cargar las validaciones disponibles en el objeto de negocio, con sus respectivas reglas de validación.
        /// </summary>
        public override List<IValidacionesCambioMarca> _GetValidaciones(IDocumentoMarca toDocumentoMarca)
        {
            List<IValidacionesCambioMarca> validaciones = base._GetValidaciones(toDocumentoMarca);

            // Only the invoiceable flag gets the extra check; any other flag keeps just the base
            // validations.
            if (toDocumentoMarca is DocumentoMarcaFacturable)
                validaciones.Add(new ValidacionesFacturable(toDocumentoMarca._Valor, _Documento));

            return validaciones;
        }
        #endregion Sobreescritura

        #region Constructoress
        public MarcasAlbaranVenta(brinoria.docventatpv.obveVanTPV toDoc)
            : base(toDoc)
        {
        }
        #endregion Constructoress
    }
}
