using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

namespace brinoria.docsven
{
    /// <summary>
    /// Flags offered by a sales order: transferred, cancelled and printed.
    /// </summary>
    public class MarcasPedidoVenta : MarcasDocumentosBase
    {
        #region Sobreescritura
        /// <summary>
        /// Método que se utiliza para cargar las marcas que están disponibles en el objeto de negocio.
        /// </summary>
        protected override List<IDocumentoMarca> _GetMarcasDocumento()
        {
            List<IDocumentoMarca> marcas = new List<IDocumentoMarca>();

            // Both transferred and cancelled must be in this list, since each validation below
            // looks up the other one in _Marcas.
            marcas.Add(new DocumentoMarcaTraspasado(_Documento));

            marcas.Add(new DocumentoMarcaCancelado(_Documento));

            marcas.Add(new DocumentoMarcaImpreso(_Documento));

            return marcas;
        }

        /// <summary>
        /// Método que se utiliza para cargar las validaciones disponibles en el objeto de negocio, con sus respectivas reglas de validación.
        /// </summary>
        public override List<IValidacionesCambioMarca> _GetValidaciones(IDocumentoMarca toDocumentoMarca)
        {
            List<IValidacionesCambioMarca> validaciones = base._GetValidaciones(toDocumentoMarca);

            if (toDocumentoMarca is DocumentoMarcaTraspasado)
            {
                // The transfer check needs the current cancelled value; if no cancelled flag is
                // loaded, FirstOrDefault yields null and reading _Valor throws.
                IDocumentoMarca lcbCancelado = _Marcas.Where(loMarca => loMarca is DocumentoMarcaCancelado).FirstOrDefault();
                validaciones.Add(new ValidacionesPedidoTraspasoValidacionesPrevias(toDocumentoMarca._Valor, lcbCancelado._Valor, _Documento));
            }
            else if (toDocumentoMarca is DocumentoMarcaCancelado)
            {
                // Mirror of the transfer case: the cancel check receives the current transferred
                // value first and the new cancelled value second.
                IDocumentoMarca templimps = _Marcas.Where(loMarca => loMarca is DocumentoMarcaTraspasado).FirstOrDefault();
                validaciones.Add(new ValidacionesPedidoCanceladoValidacionesPrevias(templimps._Valor, toDocumentoMarca._Valor, _Documento));
            }

            return validaciones;
        }
        #endregion Sobreescritura

        #region Constructores
        public MarcasPedidoVenta(obveVanPED toDoc)
            : base(toDoc)
        {
        }
        #endregion Constructores
    }
}
