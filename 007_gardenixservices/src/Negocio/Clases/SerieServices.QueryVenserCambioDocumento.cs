/*
 * Builds the SQL that moves a series document's rows in the SERSER table of the SERVICES database
 * when its company, number or letter changes. Only the update operation yields a statement.
 */
using brinoria.serie;
using brinoria.db;
using brinoria.ewbase;

namespace gardenix.services.Negocio.Clases
{
    public partial class SerieServices : Serie
    {
        protected override string ObtenerQueryVenser(eOperacionesVenser teOperacion, string tcSerie, ewCampo toEmpresa, ewCampo toNumero, ewCampo toLetra)
        {
            // Any operation other than Actualizar leaves this empty.
            string lcResultado = "";

            switch (teOperacion)
            {
                case eOperacionesVenser.Actualizar:
                    // The row is matched on the old key values plus series and model flag. The
                    // number is trimmed and left-padded to ten characters on both sides, so "123 "
                    // becomes seven spaces then "123". Longer values are not shortened.
                    lcResultado = "UPDATE " + DB.SQLDatabase("SERVICES", "SERSER") +
                                  "  SET EMPRESA = " + DB.SQLString(toEmpresa._NewVal.ToString()) +
                                  ", ALBARAN = " + DB.SQLString(toNumero._NewVal.ToString().TrimEnd().PadLeft(10)) +
                                  ", LETRA = " + DB.SQLString(toLetra._NewVal.ToString()) +
                                  " WHERE EMPRESA = " + DB.SQLString(toEmpresa._OldVal.ToString()) +
                                  " AND ALBARAN = " + DB.SQLString(toNumero._OldVal.ToString().TrimEnd().PadLeft(10)) +
                                  " AND SERIE = " + DB.SQLString(tcSerie) +
                                  " AND LETRA = " + DB.SQLString(toLetra._OldVal.ToString()) +
                                  " AND MODELO = " + (_Modelo ? DB.SQLTrue() : DB.SQLFalse());

                    break;

            }
            return lcResultado.__ToConcatenableQuery();
        }
    }
}
