/*
 * Declares the contract for one secondary-plan split of an entry line. It pairs NA1 and NA2 codes
 * and names with their amounts, Div amounts and a percentage. Company, account, date, line, entry
 * and currency are read-only, so a split can change only its codes, names, amounts and plan.
 */
using brinoria.ewbase;
using System;
using System.Windows.Forms;

namespace brinoria.interficies
{
    public interface IAsientosDatosSecundarias
    {
        string _Empresa { get; }

        string _CuentaNA1 { get; set; }
        string _NombreNA1 { get; set; }
        string _Cuenta { get; }

        DateTime _Fecha { get; }

        /// <summary>
        /// Line of the entry the split belongs to.
        /// </summary>
        int _Linea { get; }

        decimal _ImporteNA2 { get; set; }
        decimal _ImporteDivNA2 { get; set; }
        decimal _Porcentaje { get; set; }

        string _Asi { get; }
        string _Divisa { get; }

        string _CuentaNA2 { get; set; }
        string _NombreNA2 { get; set; }
        decimal _ImporteNA1 { get; set; }
        decimal _ImporteDivNA1 { get; set; }
        string _PlanContable { get; set; }

        bool _PrimeraSecundaria { get; }
        string _CuentaNA1NA2 { get; set; }
        /// <summary>
        /// _CuentaNA1NA2 is settable, but its name has only a getter.
        /// </summary>
        string _NombreNA1NA2 { get; }

        bool _Save();
        void _Clonar(IAsientosDatosSecundarias toSecundarias);
        /// <summary>
        /// _Delete() with no argument passes tlRemove as true.
        /// </summary>
        bool _Delete(bool tlRemove = true);

    }
}
