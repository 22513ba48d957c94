using brinoria.db;
using brinoria.enumerations;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Patrón de contabilidad para gestionar el asiento de sueldos y salarios
    /// cuando la línea modificada/añadida es un trabajador (empleado)
    /// </summary>
    public class PatronSueldosSalariosTrabajador : PatronEntradaLineaAsientoBase
    {
        /// <summary>
        /// Pattern for a worker account in a payroll entry: it adds the withholding line that comes
        /// from the worker's withholding setup.
        /// </summary>
        public PatronSueldosSalariosTrabajador()
        {
            //Se marca como true para que se pueda consultar durante el grabado, cuando se recalculen líneas,
            //y en ese recálculo se quiera controlar algún comportamiento concreto.
            _lEsPatronModificacion = true;
        }
        /// <summary>
        /// Validación del patrón de contabilidad, cuando se modifica la línea
        /// </summary>
        /// <param name="toAsiento">Asiento principal</param>
        /// <param name="toLineaAsiento">Asiento de la línea</param>
        /// <returns>true si debe ejecutar el patrón</returns>
        public override bool _Validar(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            _InicializarPropiedades();

            //Solo estamos interesados en los trabajadores
            if (!CONTABILIDAD._EsTrabajador(toLineaAsiento._Cuenta))
            {
                return false;
            }

            return base._Validar(toAsiento, toLineaAsiento);
        }
        /// <summary>
        /// Ejecución del patrón de contabilidad, cuando se modifica la línea
        /// </summary>
        /// <param name="toAsiento">Asiento principal</param>
        /// <param name="toLineaAsiento">Asiento de la línea</param>
        /// <returns>true si ha realizado cambios en el asiento</returns>
        public override bool _Execute(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            _InicializarPropiedades();

            bool lContinua = false;
            List<IAsientosLinea> lstLinGasIng;
            
            //Cuando es un documento vacío no aplica el patrón de trabajador, 
            //ya que los datos del trabajador se obtienen de forma automática.
            if (!toAsiento._Documento_Vacio() &&
                _BuscarCuentaGastosIngresos(toAsiento, toLineaAsiento, out lstLinGasIng, true, false))
            {
                IEnumerable<IAsientosLinea> lGIRM = lstLinGasIng.Where(l => _EsSueldoSalarioRetencion(l._Cuenta));
                if (lGIRM != null && lGIRM.Count() > 0)
                {
                    int lnMinLin = lstLinGasIng.Min(lin => lin._Linea);
                    //Si ya tiene una retención de tipo sueldo/salario, no añadimos la retención. Se considera
                    //que es que el usuario ha añadido la línea de trabajador sabiendo que existe esa retención.
                    if (toAsiento._Lineas.Where(lin => lin._Linea >= lnMinLin && lin._Linea < toLineaAsiento._Linea && lin._EsRetencion).Count() <= 0)
                    {
                        DataTable ltbTipoRet = new DataTable();
                        // The first setup row for the worker in this company decides the
                        // withholding posting account; further rows are ignored.
                        if (DB.SQLExec("Select re.tipo_ret as codigo, " + DB.SQLNvl("tr.retencion", 0) + " as PorcenRetencion, " +
                            DB.SQLNvl("tr.cta_re_rep", DB.SQLString("")) + " as cta_re_rep," +
                            " c.porcen_ret " +
                            " from " + DB.SQLDatabase("GESTION", "CUENTAS") + " c Inner Join " + DB.SQLDatabase("GESTION", "RET_EMP") + " re on c.codigo = re.cuenta " +
                            " Left Join " + DB.SQLDatabase("GESTION", "TIPO_RET") + " tr On tr.codigo = re.tipo_ret" +
                            " Where re.empresa = " + DB.SQLString(toLineaAsiento._Empresa) + " and re.cuenta = " + DB.SQLString(toLineaAsiento._Cuenta)
                            , ref ltbTipoRet))
                        {
                            if (ltbTipoRet.Rows.Count > 0)
                            {
                                string lcCuenta = Convert.ToString(ltbTipoRet.Rows[0]["cta_re_rep"]);
                                //Solo hacemos lo indicado si no hay ninguna línea con la misma cuenta que ya esté utilizando esa cuenta.
                                if (!string.IsNullOrWhiteSpace(lcCuenta) && lstLinGasIng.Where(l => l._Cuenta == lcCuenta).Count() == 0)
                                {
                                    // Only the account is set on the new line; its amounts are
                                    // filled in when PatronSueldosSalariosRetencion runs on that
                                    // line.
                                    IAsientosLinea lLin = toAsiento._AddLinea();
                                    if (lLin != null)
                                    {
                                        lContinua = true;
                                        lLin._Cuenta = lcCuenta;
                                        _AsignarAccion(toAsiento, eAccionAsientos.FocoCuentaLineaNueva);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return lContinua;
        }
    }
}
