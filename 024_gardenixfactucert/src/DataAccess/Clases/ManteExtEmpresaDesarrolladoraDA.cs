using gardenix.factucert.DataAccess.Interfaz;
using brinoria.db;
using brinoria.functions;
using System.Collections.Generic;
using System.Data;

namespace gardenix.factucert.DataAccess.Clases
{
    public class ManteExtEmpresaDesarrolladoraDA : IManteExtEmpresaDesarrolladoraDA
    {
        /// <summary>
        /// True when any company has sistema 1 with both activar and enc_disp true. A failed query
        /// returns false.
        /// </summary>
        public bool HayAlgunaEmpresaActivaConEncadenamientoDispositivoActivo()
        {
            string sqlCfgEmpresa = string.Format("SELECT 1\r\n                              FROM {0}\r\n                              WHERE sistema = {1} AND activar =  {2} AND enc_disp = {3}",
                   DB.SQLDatabase("FACTUCERT", "CFG_ADDON"), 1, DB.SQLTrue(), DB.SQLTrue());
            DataTable dt = new DataTable();
            bool query = DB.SQLExec(sqlCfgEmpresa, ref dt) && dt != null && dt.Rows.Count > 0;
            FUNCTIONS._DisposeDatatable(dt);
            return query;
        }

        /// <summary>
        /// Consulta al sistema de datos si en alguna de las empresas disponibles, la tabla de configuración de factucert tiene activar = true para el sistema indicado
        /// </summary>
        /// <param name="sistema">Número de sistema a comprobar (0: Ventas / 1: Compras)</param>
        /// <returns>true si encuentra al menos una fila con la configuración solicitada o false en caso contrario</returns>
        public bool HayAlgunaEmpresaActivada(int sistema)
        {
            List<DB.QueryParams> lstParams = new List<DB.QueryParams>();
            lstParams.Add(new DB.QueryParams("@sistema", sistema.ToString(), SqlDbType.Int));
            string sqlCfgEmpresa = $@"SELECT 1
                              FROM {DB.SQLDatabase("FACTUCERT", "CFG_ADDON")}
                              WHERE sistema = @sistema AND activar = {DB.SQLTrue()}";
            DataTable dt = new DataTable();
            bool query = DB.SQLExecParams(sqlCfgEmpresa, ref dt, lstParams) && dt != null && dt.Rows.Count > 0;
            FUNCTIONS._DisposeDatatable(dt);
            return query;
        }
    }
}
