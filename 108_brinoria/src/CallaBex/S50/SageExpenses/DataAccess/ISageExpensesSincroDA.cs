// Written from its callers: SageExpensesImportacionGastos and SageExpensesSincroMethodManager reach
// SageExpensesSincroDA through this interface (registered in the DependencyInjector by TallasyColores).
using System;
using System.Collections.Generic;
using brinoria.interficies;
using CallaBex.S50.SageNetwork.Negocio;

namespace CallaBex.S50.SageExpenses.DataAccess
{
    public interface ISageExpensesSincroDA : IBaseDA
    {
        SincroCompanyDTO GetEmpresa(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada);
        IEnumerable<SincroCuentasDTO> GetCuentasContablesEnvioConexionInicial(string codigoEmpresa);
        IEnumerable<SincroCuentasDTO> GetCuentasContables(string codigoEmpresa, bool envioInicial = false);
        void ActualizarSincroDate(string codigoEmpresa, SincroCompanyDTO registro, DateTime fechaSincro, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada);
        void ActualizarSincroDate(string codigoEmpresa, IEnumerable<SincroCompanyDTO> registros, DateTime fechaSincro);
        string CrearRegistroSinclog(TipoSincronizacion tipo, string codigoEmpresa, string descripcion, int resultado);
        string GetFindCompanyId(string codigoEmpresa);
        bool ActualizarCuentaConIdSageExpenses(string codigoEmpresa, string cuenta, string findityId, DateTime fechaSync);
        int ActualizarFechaSincCuentasContables(string codigoEmpresa, IEnumerable<SincroCuentasDTO> cuentas, DateTime fechaSync);
    }
}
