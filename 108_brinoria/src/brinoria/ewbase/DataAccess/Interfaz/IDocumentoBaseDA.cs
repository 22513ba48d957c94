using brinoria.interficies;
using System.Collections.Generic;

namespace brinoria.ewbase.DataAccess.Interfaz
{
    public interface IDocumentoBaseDA : IBaseDA
    {
        /// <summary>
        /// Update de la cabecera del documento con los parametros pasados
        /// </summary>
        bool _Update_Cabecera(DocumentoBase toDocumentoBase, Dictionary<string, ewCampo> toLisCampos, string tcCadenaWhere);
        /// <summary>
        /// Steps back the counter stored in table tcTabla under tcClave in database tcDataBase,
        /// using the current number given.
        /// </summary>
        bool _Resta_Numero(string tcDataBase, string tcTabla, string tcClave, string tcNumeroActual);
        /// <summary>
        /// Steps the document counter forward by key and returns the new number as a string.
        /// </summary>
        string _Suma_Numero(DocumentoBase toDocumentoBase, string clave);
    }
}
