/*
 * Declares the data-access contract for offline configuration. It covers reading and writing
 * variables keyed by EnumVariables, querying and maintaining control tables, and recording
 * deletenet entries. It also lists per-branch codes and builds filter strings from them, and
 * stores SMTP and connection-type settings as strings. It extends IBaseDA and IDisposable, so
 * implementations are expected to be disposed after use.
 */
#region USING

using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.Negocio.Clases;
using static gardenix.offline.Negocio.Clases.OfflineConfig;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;

#endregion USING

namespace gardenix.offline.DataAccess
{
    public interface IOfflineConfigDA : IBaseDA, IDisposable
    {
        /// <summary>
        /// Same signature as IVariablesRepository.GetValorVariable. idConf defaults to 0, so every
        /// call that omits it addresses configuration 0.
        /// </summary>
        string GetValorVariable(EnumVariables variable, int idConf = 0);

        void InsertOrUpdateVariable(EnumVariables variable, string valor, string tipo, int idconf = 0);

        bool ComprobarConfigCentralSucursal();

        bool ComprobarSiCentralSucursal(string lcCentralSucursal);

        DataTable GetVariablesPorCodigoONombre();

        bool CondicionControlDocumentos(List<string> lisTabrels);

        bool CondicionPrioridadDocumentos(List<string> lisTabrels);

        /// <summary>
        /// Keys on a fixed set of positional values: tcEmpresa, tcNumero and one extra field/value
        /// pair. The next overload takes any keys as a dictionary. seleccionarIdTabrel defaults to
        /// false in both.
        /// </summary>
        DataTable GetRegistrosTablaControl(string tcTabla, string tcEmpresa, string tcNumero, string tcCampo3, string tcValor3, bool seleccionarIdTabrel = false);

        DataTable GetRegistrosTablaControl(string tcTabla, Dictionary<string, string> toDiccionarioClaves, bool seleccionarIdTabrel = false);

        /// <summary>
        /// The two overloads differ only in the dictionary's value type. Generic dictionaries are
        /// invariant, so a Dictionary&lt;string, string&gt; argument binds here and a
        /// Dictionary&lt;string, object&gt; binds to the next, with no conversion between them.
        /// </summary>
        bool RevisarTablaControl(string tcTablaCtrl, Dictionary<string, string> toDiccionarioClaves);
        bool RevisarTablaControl(string tcTablaCtrl, Dictionary<string, object> toDiccionarioClaves);

        DataTable Find(string tcTablaCtrl, Dictionary<string, object> toDiccionarioClaves);

        bool InsertTablaControl(string tcTablaCtrl, Dictionary<string, object> toDiccionarioDatos);

        /// <summary>
        /// Calls that pass only tabla and valorCodigo match on campoCodigo = "codigo", with
        /// ejercicio, campo3 and valor3 left at their empty-string defaults.
        /// </summary>
        bool DeleteTablaControlManten(string tabla, string valorCodigo, string campoCodigo = "codigo", string ejercicio = "", string campo3 = "", string valor3 = "");

        bool DeleteTablaControlManten(string tabla, List<CamposFiltro> listaCamposFiltro);

        bool DeleteTablaControlManten(string tabla, Dictionary<string, object> toDiccionarioClaves);

        DataTable GetOriginals(string bd, string table, string keys, string cWhere);

        List<string> ObtenerAlmacenesSucursal(string tcSucursal);

        List<string> ObtenerSeriesSucursal(string tcSucursal);

        List<string> ObtenerCajasSucursal(string tcSucursal);

        /// <summary>
        /// The list parameter has the List&lt;string&gt; type that ObtenerAlmacenesSucursal
        /// returns. ConstruirFiltroLetra and ConstruirFiltroCaja take lists of the same type.
        /// </summary>
        string ConstruirFiltroAlmacen(string tcFiltrePrincipal, string lcSucursal, List<string> listAlmacenesSucursal, string lcTabla);

        string ConstruirFiltroLetra(string tcFiltrePrincipal, string lcSucursal, List<string> listLetrasSucursal);

        string ConstruirFiltroCaja(string tcFiltrePrincipal, string lcSucursal, List<string> listCajasSucursal);

        bool CondicionControlMantenimiento(int idTabRel);

        Model.deletenet InsertDeleteNet(string id, string claveTab, string baseDatos, string tabla, int tipo, int orden, string ejercicio, string where, string checksun);

        /// <summary>
        /// Returns an int order for a claveTab, the same shape as IDeletenetRepository.NextOrder.
        /// InsertDeleteNet takes an int orden argument.
        /// </summary>
        int GetNewOrdenDeleteNet(string claveTab);

        void ActualizarTablaActRiesgo(string tcEmpresa, string tcCliente);

        void GuardarConfigSMTP(string tcConfig);

        string ObtenerConfigSMTP();

        void GuardarTipoConexion(string tipoConexion);

        string ObtenerTipoConexion();
    }
}
