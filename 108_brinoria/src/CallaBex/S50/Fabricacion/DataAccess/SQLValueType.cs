// Written from its callers: AlbaranProduccion passes SQLValueType.varchar as the length argument of
// IBaseDA.SQLString when it builds the INSERT of an accumulated note.
namespace CallaBex.S50.Fabricacion.DataAccess
{
    /// <summary>
    /// Longitudes que se pasan a SQLString según el tipo del campo.
    /// </summary>
    public static class SQLValueType
    {
        /// <summary>
        /// Campo de longitud variable: el valor se escribe tal cual, sin rellenar.
        /// </summary>
        public const int varchar = 0;
    }
}
