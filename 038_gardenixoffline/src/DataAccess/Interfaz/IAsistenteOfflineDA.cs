/*
 * Declares the data access behind the offline configuration assistant. It reads and saves
 * multconf, variables, branch and sucurconf data, answers yes/no checks about the current setup,
 * writes communication log rows, and empties or refills configuration tables. Configuration ids
 * are typed string in some members, such as GetVariables, GetCodigoConfiguracion and the first
 * GetSucursal. Others, such as GetSucursales, GetUltimaFechaEnvio and ActualizarVariable, take an
 * int, so callers convert between the two.
 */
#region USING

using System;
using System.Collections.Generic;
using System.Data;

using brinoria.interficies;

#endregion USING

namespace gardenix.offline.DataAccess.Interfaz
{
    public interface IAsistenteOfflineDA : IBaseDA
    {
        Dictionary<string, object> GetMulticonf(string codigo);

        DataTable GetVariables(string idConf);

        string GetCodigoConfiguracion(string idConf);

        string GetCodigoConfiguracion(string idConf, string usuario);
        
        /// <summary>
        /// This overload scopes the branch lookup by idConf, while the later overload takes only
        /// the branch code. GetSucursales is overloaded the same way.
        /// </summary>
        DataRow GetSucursal(string idConf, string codigoSucursal);

        DataTable GetSucursales(int idConf);

        bool IsConfigSoloTipoRecepcion();

        bool IsConfigSoloTipoEnvio();

        string CodigoSucursalActual();

        bool IsUsuarioConfiguracion(string usuario);

        string GetEjercicioPredeterminado();

        DataTable GetEjerciciosOffline();

        DataTable GetClaves(string claves, string where);

        DataTable GetPrioridades();

        DateTime GetFechaIni();

        bool SeHaCreadoConfiguracion(bool lbAsistConf);

        string GetSerieDefectoCurrentSucursal(string codigoSucursal);

        string GetAlmacenDefectoCurrentSucursal(string codigoSucursal);

        DateTime GetUltimaFechaEnvio(int idConf);

        DataTable GetSucurConf(string codigoConfiguracion);

        bool Configuracion_TabConf(int id, string lcTabla, string codigoConfiguracion);

        DataTable GetSucursales();

        DataRow GetSucursal(string codigoSucursal);

        /// <summary>
        /// Takes the value as object and returns bool, unlike
        /// IOfflineConfigDA.InsertOrUpdateVariable, which takes a string plus a tipo.
        /// </summary>
        bool ActualizarVariable(Repository.EnumVariables nombre, object valor, int IdConf);

        DataTable Datos_TabNetConf(string codigoConfiguracion);

        /// <summary>
        /// table is passed by ref so the implementation can replace it, and resultado defaults to 1
        /// when omitted. The _Error and _IdLog variants also take the table by ref, and _IdLog
        /// returns a string-to-int dictionary.
        /// </summary>
        bool Result_LogComunicaciones(ref DataTable table, DateTime startProces, int resultado = 1);

        bool Result_LogComunicaciones_Error(ref DataTable table, DateTime startProces);

        bool ComprobarConfiguracionPrincipal();

        void AddComunicaciones_MultConf(string newcodigo, int newidconf, int conexion, string cadenaEncriptada);

        void AddComunicaciones_SucurConf(string newcodigo, int newidconf);

        string Nombre_SerieDocumento(string lcSerie);

        string Nombre_SucursalAsignada(string lcSucursal);

        List<string> ObtenerRegistrosExistentes(string lcTabla, string lcBBDD, string lcCampo);

        void Cancel_MultConf();

        void Save_TablasSucursales(List<DataTable> lstDatatable);

        Dictionary<string, int> Result_LogComunicaciones_IdLog(ref System.Data.DataTable table, string idLog);

        void Save_TablasConfComunica(List<DataTable> lstDatatable, string codigoSucursal);

        void VaciarTablas(List<string> lstTablas);

        void DeleteRegistroConfComunica(string lcCodigo);

        void EditComunicaciones_MultConf(string newcodigo, int newidconf);

        void AddOneDrive_MultConf(int idconf, Dictionary<string, object> tablaMultconf);

        void CrearEjercicio(bool esCentral);
    }
}
