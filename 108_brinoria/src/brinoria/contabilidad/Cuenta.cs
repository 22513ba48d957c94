// Written from its callers: the account maintenance frmCuentasContables and every file that loads
// an account of the chart (CUENTAS) by its code.
using System;
using brinoria.ewbase;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Cuenta contable del plan de cuentas (CUENTAS), con clave EMPRESA y CODIGO.
    /// </summary>
    public partial class Cuenta : ewMante
    {
        public Cuenta()
        {
        }

        public Cuenta(string tcCodigo)
        {
            _Codigo = tcCodigo;
        }
    }
}
