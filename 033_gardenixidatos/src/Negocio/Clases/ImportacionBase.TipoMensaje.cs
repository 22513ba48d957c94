/*
 * Defines a private nested enum of three message kinds, numbered explicitly from one.
 */
using System.Data.SqlClient;
using brinoria.db;

namespace gardenix.idatos.Negocio.Clases
{
    public partial class ImportacionBase
    {
        //TIPO MENSAJE WINDOWS
        #region Metodos Generales
        enum TipoMensaje
        {
            /// <summary>
            /// Starting at 1 leaves the default value 0 without a named member.
            /// </summary>
            Error = 1,
            Aviso = 2,
            AvisoEspecial = 3
        }
        #endregion Metodos Generales
    }
}
