/*
 * Wraps a document's cancelled mark: the constructor reads it from the header, and _EstableceValor
 * pushes _Valor back through the header's seal call, then reads it again.
 */
using brinoria.interficies;
using System;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using brinoria.@global;

namespace brinoria.ewbase
{
    public class DocumentoMarcaCancelado : DocumentoMarcaBase
    {
        dynamic _oDocumento;

        public DocumentoMarcaCancelado(dynamic toDocumento)
        {
            _oDocumento = toDocumento;
            _cDescripcion = "Documento cancelado";

            // Headers that lack IMarcaCancelado fail here at construction rather than later in
            // _EstableceValor.
            if (toDocumento._Cabecera is IMarcaCancelado)
                _Valor = toDocumento._Cabecera._Cancelado;
            else
                throw new Exception("Es necesario implementar IMarcaCancelado");
        }

        public override void _EstableceValor()
        {
            try
            {
                _oDocumento._Solo_Lectura_disabled = true;
                // Permitimos la posibilidad de desmarcar el cancelado.
                _oDocumento._Cabecera._Activar_Sello(_TipoSello.Cancelado, _Valor);
                // Read again so _Valor matches what the header actually stored.
                _Valor = _oDocumento._Cabecera._Cancelado;
            }
            finally
            {
                // Reset in finally so the flag drops even if the seal call throws.
                _oDocumento._Solo_Lectura_disabled = false;
            }
        }
    }
}
