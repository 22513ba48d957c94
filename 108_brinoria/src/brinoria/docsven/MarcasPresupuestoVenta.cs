/*
 * Defines the state marks of a sales quote (accepted, cancelled, printed) and the checks run
 * before one of them changes; the accepted and cancelled branches share one prior-transfer check
 * that takes the accepted value first and the cancelled value second.
 */
using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.docsven
{
    public class MarcasPresupuestoVenta : MarcasDocumentosBase
    {
        #region Public Methods

        /// <summary>
        /// Each mark is built around the same quote held in _Documento.
        /// </summary>
        protected override List<IDocumentoMarca> _GetMarcasDocumento()
        {
            List<IDocumentoMarca> lstMarcas = new List<IDocumentoMarca>();

            lstMarcas.Add(new DocumentoMarcaAceptado(_Documento));
            lstMarcas.Add(new DocumentoMarcaCancelado(_Documento));
            lstMarcas.Add(new DocumentoMarcaImpreso(_Documento));

            return lstMarcas;
        }

        public override List<IValidacionesCambioMarca> _GetValidaciones(IDocumentoMarca toDocumentoMarca)
        {
            // Base checks come first; a change to the printed mark gets only these.
            List<IValidacionesCambioMarca> validaciones = base._GetValidaciones(toDocumentoMarca);

            if (toDocumentoMarca is DocumentoMarcaAceptado)
            {
                validaciones.Add(new ValidacionesPermisoUsuarioAceptarPresupuestos());
                // The new accepted value is paired with the current cancelled value, so both
                // states are checked together.
                var loMarca = _Marcas.Where(loMarca1 => loMarca1 is DocumentoMarcaCancelado).FirstOrDefault();
                validaciones.Add(new ValidacionesPresupuestosTraspasoValidacionesPrevias(toDocumentoMarca._Valor, loMarca._Valor, _Documento));
            }
            else if (toDocumentoMarca is DocumentoMarcaCancelado)
            {
                var loMarca = _Marcas.Where(loMarca1 => loMarca1 is DocumentoMarcaAceptado).FirstOrDefault();
                // The current accepted value is paired with the new cancelled value, in the same
                // argument order as the accepted branch.
                validaciones.Add(new ValidacionesPresupuestosTraspasoValidacionesPrevias(loMarca._Valor, toDocumentoMarca._Valor, _Documento));
            }

            return validaciones;
        }


        /// <summary>
        /// The quote document is passed straight to the base class.
        /// </summary>
        public MarcasPresupuestoVenta(obveVanPRESUP toDoc) : base(toDoc)
        {
        }

        #endregion




    }
}
