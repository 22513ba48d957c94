using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace brinoria.docsven
{
    /// <summary>
    /// Flags offered by a sales invoice: only printed.
    /// </summary>
    public class MarcasFacturaVenta : MarcasDocumentosBase
    {
        #region Sobreescritura
        /// <summary>
        /// Método que se utiliza para cargar las marcas que están disponibles en el objeto de negocio.
        /// </summary>
        protected override List<IDocumentoMarca> _GetMarcasDocumento()
        {
            // No validations override, so a change to the printed flag is checked only by the base
            // validations.
            List<IDocumentoMarca> marcas = new List<IDocumentoMarca>();

            marcas.Add(new DocumentoMarcaImpreso(_Documento));

            return marcas;
        }
        #endregion Sobreescritura

        #region Constructores
        public MarcasFacturaVenta(obveVanFRA toDoc)
            : base(toDoc)
        {
        }
        #endregion Constructores
    }
}
