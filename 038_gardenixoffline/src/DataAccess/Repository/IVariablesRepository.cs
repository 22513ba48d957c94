/*
 * Defines the EnumVariables keys and the variable repository that reads and writes them per
 * configuration. Every member except InicializaVariables takes an idConf or idconf that defaults
 * to 0.
 */
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess.Repository
{
    /// <summary>
    /// Values are assigned explicitly from 0 to 22, so adding or reordering members does not shift
    /// the numbers of existing ones.
    /// </summary>
    public enum EnumVariables
    {
        CODIGOSUCURSAL = 0, NOMBRESUCURSAL = 1, COMUNICAOFFLINE = 2, TIPOOFFLINE = 3, SERIECENTRAL = 4,
        ENVIOARTICULOS = 5, DELETE_CEN_MANT = 6, DELETE_SUC_MANT = 7, DELETE_CEN_DOC = 8, DELETE_SUC_DOC = 9,
        BACKUP_RECEP = 10, ENVIARIMAGENES = 11, HORA_CARGAINI = 12, HORA_RECEPCION = 13, HORA_ENVIO = 14,
        NORECALCULOSTOCKIMP = 15, TERMINALSEGURIDAD = 16, FILTROPORALMACEN = 17, FTP_USER = 18,
		TIPOCOMUNICACION = 19, ENVIARSECUNDARIAS = 20, ULTIMOLOG = 21, OFFLINEMIGRADO = 22

    }

    public interface IVariablesRepository : IRepository<variable>
    {
        bool EsSucursal(int idConf = 0);
        bool EsCentral(int idConf = 0);
        string GetCodigoSucursal(int idConf = 0);
		bool EsComunicaOflineNet(int idConf = 0);
        string GetSerieCentral(int idConf = 0);
        bool GetEnvioArticulos(int idConf = 0);
        bool GetDeleteCenMant(int idConf = 0);
        bool GetDeleteCenDoc(int idConf = 0);
        string GetBackupRecep(int idConf = 0);
        string GetValorVariable(EnumVariables variable, int idConf = 0);
        void InsertOrUpdateVariable(EnumVariables EVariable, string valor, string tipo, int idconf = 0);
        void InicializaVariables();
        /// <summary>
        /// Returns bool, whereas InsertOrUpdateVariable returns nothing and also takes a tipo
        /// string.
        /// </summary>
        bool Update(EnumVariables eVariable, string valor, int idConf = 0);
    }
}
