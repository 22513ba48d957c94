using gardenix.factucert;
using brinoria.db;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        #region AUXILIARES

        /// <summary>
        /// Modifica en ESTVERICER el campo indicado del documento actual con el valor nuevo
        /// </summary>
        /// <param name="tcCampo">Campo a modificar</param>
        /// <param name="tnValor">Valor nuevo</param>
        private void ModificarEstevericer(string tcCampo, int tnValor)
        {
            // Without a loaded document there is no row to select, so nothing is updated.
            if (_Documento == null)
                return;

            // The WHERE clause comes from CondicionSql(), so every ESTVERICER row matching the
            // current document gets the new value.
            DB.SQLExec("UPDATE " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + " " +
                "SET " + tcCampo + " = " + DB.SQLString(tnValor) + " " + CondicionSql());
        }

        /// <summary>
        /// Modifica ESTVERICER con el valor nuevo
        /// </summary>
        /// <param name="tcCampo">Campo a modificar</param>
        /// <param name="tnValor">Valor nuevo</param>
        /// <param name="idFc">Identificador del registro</param>
        private void ModificarEstevericer(string tcCampo, int tnValor, string idFc)
        {
            // A null, empty or blank identifier leaves the table untouched.
            if (string.IsNullOrWhiteSpace(idFc))
                return;

            // Every row whose ID_FC equals idFc is updated, not only the current document's.
            DB.SQLExec("UPDATE " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + " " +
                "SET " + tcCampo + " = " + DB.SQLString(tnValor) +
                " WHERE ID_FC = " + DB.SQLString(idFc));
        }

        #endregion
    }
}
