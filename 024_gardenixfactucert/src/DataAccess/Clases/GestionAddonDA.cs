using gardenix.factucert.DataAccess.Interfaz;
using brinoria.db;

namespace gardenix.factucert.DataAccess.Clases
{
    internal class GestionAddonDA : IGestionAddonDA
    {

        public GestionAddonDA() { }

        public void Dispose() { }

        /// <summary>
        /// Elimina todos los registros de la tabla de configuración de Factucert, filtrándolos por el sistema indicado.
        /// </summary>
        /// <param name="filtroSistema">Cadena que contiene la condición SQL para filtrar la configuración a eliminar
        /// (por ejemplo: "sistema = 1" o "sistema = 0 and territorio = 1").</param>
        public void LimpiarTablaCfgAddon(string filtroSistema)
        {
            const string TABLA_ADDON = "CFG_ADDON";
            string sqlCfgAddon = $@"DELETE FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, TABLA_ADDON)}
                                  WHERE {filtroSistema}";
            DB.SQLExec(sqlCfgAddon);
        }
    }
}
