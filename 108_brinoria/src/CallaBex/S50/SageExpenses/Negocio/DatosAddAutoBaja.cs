// Written from its callers: SageExpensesEmpresaBU marks and reads the AUTOBAJA flag of SN_EMPRESA
// (SageExpensesEmpresaDA.ActualizarAutobaja / EmpresasConectadas), a 0/1 column.
namespace CallaBex.S50.SageExpenses.Negocio
{
    /// <summary>Valor de AUTOBAJA: la empresa se dio de baja sola al perder la suscripción o no.</summary>
    public enum DatosAddAutoBaja
    {
        SinAutobaja = 0,
        Autobaja = 1
    }
}
