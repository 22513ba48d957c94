/*
 * Exposes a document's accepted flag as a mark. The constructor reads the header's current value
 * into _Valor, which fixes the initial value, and rejects headers lacking IMarcaAceptado.
 * _EstableceValor applies the stamp through the header.
 */
using System;
using brinoria.@global;
using brinoria.interficies;


namespace brinoria.ewbase
{
    /// <summary>
    /// Accepted mark of a document
    /// </summary>
    public class DocumentoMarcaAceptado : DocumentoMarcaBase
    {
        private dynamic _oDocumento;

        /// <summary>
        /// Accepted mark of the document
        /// </summary>
        public DocumentoMarcaAceptado(dynamic toDocumento)
        {
            _oDocumento = toDocumento;
            _cDescripcion = "Documento aceptado";
            if (toDocumento._Cabecera is IMarcaAceptado)
            {
                _Valor = toDocumento._Cabecera._Aceptado;
            }
            else
            {
                throw new Exception("Es necesario implementar IMarcaAceptado");
            }
        }

        public override void _EstableceValor()
        {
            try
            {
                _oDocumento._Solo_Lectura_disabled = true;
                _oDocumento._Cabecera._Activar_Sello(_TipoSello.Aceptado, _Valor);
                // Re-reads the header so _Valor holds what the header actually stored.
                _Valor = _oDocumento._Cabecera._Aceptado;
            }
            finally
            {
                // Runs even if the stamp call throws, so the override is always cleared.
                _oDocumento._Solo_Lectura_disabled = false;
            }
        }

    }
}
