using brinoria.db;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Patrón de contabilidad para gestionar el asiento de sueldos y salarios
    /// cuando la línea modificada/añadida es de retención y tiene CONTABILIDAD._EsSueldoSalario = true
    /// </summary>
    public class PatronSueldosSalariosRetencion : PatronFacturaBaseRetencion
    {
        /// <summary>
        /// Pattern for a withholding-type line being added or edited in a payroll entry; it fills
        /// in the account, code, rate, base and withholding amount.
        /// </summary>
        public PatronSueldosSalariosRetencion()
        {
        }
        /// <summary>
        /// Validación del patrón de contabilidad, cuando se modifica la línea
        /// </summary>
        /// <param name="toAsiento">Asiento principal</param>
        /// <param name="toLineaAsiento">Asiento de la línea</param>
        /// <returns>True si continua con la ejecución del patrón</returns>
        public override bool _Validar(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            _InicializarPropiedades();
            //Solo estamos interesados en las repercutidas
            //Las líneas repercutidas son las que deben analizarse, la de retención puede cambiar.
            if (toLineaAsiento._EsRetencion ||
                toLineaAsiento._TipoLinea != eTipoCuenta.RetencionRepercutida)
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
        /// <returns>True si ha realizado cambios en el asiento</returns>
        public override bool _Execute(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            bool lContinua = false;
            _InicializarPropiedades();

            //Debe existir en el asiento una cuenta de ingreso/gasto de rendimientos de trabajo personal
            List<IAsientosLinea> lstLinGasIng;
            if (_BuscarCuentaGastosIngresos(toAsiento, toLineaAsiento, out lstLinGasIng, false, false))
            {
                lContinua = lstLinGasIng.Where(l => _EsSueldoSalarioRetencion(l._Cuenta)).Count() != 0;
                //OBJETIVO: Asociar la cuenta de retención a la línea (Cuenta)
                if (lContinua)
                {
                    bool lEsMultidivisa = ((Asientos)toAsiento)._Multidivisa;

                    // Workers are searched for only between the first expense/income line and the
                    // current line, so a worker from an earlier invoice in the same entry is never
                    // picked.
                    int lnMinLin = lstLinGasIng.Min(lin => lin._Linea);
                    //Buscamos los trabajadores que estén en el asiento antes de la línea actual
                    List<IAsientosLinea> lstTrabajadoresEnAsiento = toAsiento._Lineas.Where(lin => lin._Linea >= lnMinLin && lin._Linea < toLineaAsiento._Linea
                                && CONTABILIDAD._EsTrabajador(lin._Cuenta)).ToList();
                    //Si se ha encontrado por lo menos una cuenta de trabajador en el asiento, se utiliza
                    if (lstTrabajadoresEnAsiento != null && lstTrabajadoresEnAsiento.Count != 0)
                    {
                        _Cuenta = lstTrabajadoresEnAsiento.First()._Cuenta;
                    }
                    //En otro caso, se continua con el comportamiento habitual del patrón, con excepción de las cuentas
                    //de retención que no deben asignarse automáticamente a la línea
                    else
                    {
                        // With no worker line, the supplier account for the line is used, but it
                        // is cleared if it is already the withholding account of some withholding
                        // line, so that an account is never linked to itself.
                        _Cuenta = toAsiento._Cuenta_Proveedor(toLineaAsiento._Linea);
                        //Se controla si la cuenta calculada es de tipo retención. En caso de ser las cuentas de ventas (retención repercutida),
                        //estas no deben ser asignadas a la línea.
                        IEnumerable<IAsientosLinea> lDatosRetenciones = toAsiento._Lineas.Where(l => l._EsRetencion && l._DatosRetencion._Cuenta == _Cuenta);
                        if (lDatosRetenciones != null && lDatosRetenciones.Count() > 0)
                        {
                            _Cuenta = string.Empty;
                        }
                    }

                    //Recalculamos los datos de la retención en función de la cuenta
                    CalcularRetencionNomina(toLineaAsiento, lstLinGasIng);
                    
                    //Asignamos los valores en la línea que estamos modificando
                    toLineaAsiento._DatosRetencion._Cuenta = _Cuenta;
                    // Without an account, the invoice reference is cleared so that the line is not
                    // tied to a document.
                    if (string.IsNullOrWhiteSpace(_Cuenta))
                    {
                        toLineaAsiento._Factura = string.Empty;
                    }
                    if (lEsMultidivisa)
                    {
                        toLineaAsiento._DatosRetencion._BaseDiv = _Importe;
                    }
                    else
                    {
                        toLineaAsiento._DatosRetencion._Base = _Importe;
                    }
                    toLineaAsiento._DatosRetencion._CodigoRetencion = _CodigoRetencion;
                    toLineaAsiento._DatosRetencion._PorcenRetencion = _PorcenRetencion;
                    if (lEsMultidivisa)
                    {
                        toLineaAsiento._DatosRetencion._RetencionDiv = FUNCTIONS._Round(_Retencion, toAsiento._oDivisa._Decimales);
                    }
                    else
                    {
                        toLineaAsiento._DatosRetencion._Retencion = FUNCTIONS._Round(_Retencion, toAsiento._oDivisa._Decimales);
                    }

                    // The currency _RetencionDiv is passed in multicurrency entries, otherwise _Retencion;
                    // a zero amount makes AsignarImporteLinea return without changing the amounts.
                    AsignarImporteLinea(toAsiento, toLineaAsiento, lEsMultidivisa ? toLineaAsiento._DatosRetencion._RetencionDiv : toLineaAsiento._DatosRetencion._Retencion, lstLinGasIng);

                    //Asignamos la acción según el tipo de retención de la línea
                    if (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionRepercutida)
                    {
                        _AsignarAccion(toAsiento, eAccionAsientos.RetencionRepercutida);
                    }
                    else if (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionSoportada)
                    {
                        _AsignarAccion(toAsiento, eAccionAsientos.RetencionSoportada);
                    }
                }
            }

            return lContinua;
        }
        /// <summary>
        /// Calcula el código de retención y su porcentaje según la cuenta, y asigna los valores de la retención
        /// </summary>
        /// <param name="toLineaAsiento">Asiento de la línea</param>
        /// <param name="tstLinCalculo">Líneas que se calcularán</param>
        /// <returns>True si ha obtenido los datos calculados</returns>
        private bool CalcularRetencionNomina(IAsientosLinea toLineaAsiento, List<IAsientosLinea> tstLinCalculo)
        {
            //Buscamos la retención según la cuenta
            if (!string.IsNullOrWhiteSpace(_Cuenta))
            {
                DataTable ltbRetenciones = new DataTable();
                // The employee's withholding setup is matched either by its own account or by the
                // advance account that points to it, and is used only when the withholding type's
                // posting account equals this line's account.
                if (DB.SQLExec("Select re.tipo_ret as codigo, " + DB.SQLNvl("tr.retencion", 0) + " as PorcenRetencion, c.porcen_ret, " +
                    DB.SQLNvl("tr.cta_re_rep", DB.SQLString("")) + " as cta_re_rep " +
                    " from " + DB.SQLDatabase("GESTION", "CUENTAS") + " c " +
                    " Inner Join " + DB.SQLDatabase("GESTION", "RET_EMP") + " re on c.codigo = re.cuenta " +
                    " Left Join " + DB.SQLDatabase("GESTION", "TIPO_RET") + " tr On tr.codigo = re.tipo_ret " +
                    " Where re.empresa = " + DB.SQLString(toLineaAsiento._Empresa) +
                    " and (re.cuenta = " + DB.SQLString(_Cuenta) +
                    " or c.anticiprem = " + DB.SQLString(_Cuenta) + ")", ref ltbRetenciones) &&
                    ltbRetenciones.Rows.Count > 0 &&
                    Convert.ToString(ltbRetenciones.Rows[0]["cta_re_rep"]) == toLineaAsiento._Cuenta)
                {
                    _CodigoRetencion = Convert.ToString(ltbRetenciones.Rows[0]["codigo"]);
                    // A rate stored on the account takes precedence over the withholding type's
                    // default rate; a zero on the account means it is not set.
                    _PorcenRetencion = Convert.ToDecimal(ltbRetenciones.Rows[0]["porcen_ret"]) != 0 ?
                        Convert.ToDecimal(ltbRetenciones.Rows[0]["porcen_ret"]) :
                        Convert.ToDecimal(ltbRetenciones.Rows[0]["PorcenRetencion"]);
                }
            }

            // Fallback: without an employee-specific code, the first withholding type whose
            // posting account is this line's account is used.
            if (string.IsNullOrWhiteSpace(_CodigoRetencion))
            {
                DataTable ltbTipoRet = new DataTable();
                if (DB.SQLExec("Select codigo, retencion as PorcenRetencion from " + DB.SQLDatabase("GESTION", "TIPO_RET") + 
                    " Where " + " cta_re_rep = " + DB.SQLString(toLineaAsiento._Cuenta), ref ltbTipoRet) && ltbTipoRet.Rows.Count > 0)
                {
                    //Solo ponemos la primera cuenta de retención con la misma cuenta de repercutida
                    if (string.IsNullOrWhiteSpace(_CodigoRetencion) ||
                        !string.IsNullOrWhiteSpace(_CodigoRetencion) && 
                        (from l in ltbTipoRet.AsEnumerable() 
                         where l.Field<string>("codigo") == _CodigoRetencion
                         select l).Count() == 0)
                    {
                        _CodigoRetencion = Convert.ToString(ltbTipoRet.Rows[0]["codigo"]);
                        _PorcenRetencion = Convert.ToDecimal(ltbTipoRet.Rows[0]["PorcenRetencion"]);
                    }
                }
            }

            return AsignarValores(toLineaAsiento, tstLinCalculo);
        }
        /// <summary>
        /// Asigna los valores a propiedades y da la opción a actualizar o recalcular líneas del asiento
        /// </summary>
        /// <param name="toLineaAsiento">Asiento de la línea</param>
        /// <param name="tstLinCalculo">Líneas que se calcularán</param>
        private bool AsignarValores(IAsientosLinea toLineaAsiento, List<IAsientosLinea> tstLinCalculo)
        {
            if (string.IsNullOrWhiteSpace(_CodigoRetencion))
            {
                return false;
            }

            bool lEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;

            // Base = net salary debits minus the bases already taken by other withholding lines.
            // Example: salary 2000 with an existing withholding base of 500 gives a base of 1500,
            // and at 15% a withholding of 225.
            decimal lnImpDeGyI = (from l in tstLinCalculo
                                  where _EsSueldoSalarioRetencion(l._Cuenta)
                                  select lEsMultidivisa ? l._DebeDiv - l._HaberDiv : l._Debe - l._Haber).Sum();
            decimal lnImpRetenciones = (from l in tstLinCalculo
                                        where l._EsRetencion
                                        select lEsMultidivisa ? l._DatosRetencion._BaseDiv : l._DatosRetencion._Base).Sum();

            _Importe = lnImpDeGyI - lnImpRetenciones;
            // A zero base returns false but still keeps the code and rate found, so the caller
            // writes a zero base and withholding.
            if (_Importe == 0)
            {
                return false;
            }

            _Retencion = ((_PorcenRetencion / 100) * _Importe);

            string lcLadoApunte;
            //Calculamos el lado que ocupará la línea según la definición y el importe
            _ImporteDebeHaber(toLineaAsiento, tstLinCalculo, out lcLadoApunte, ref _Retencion);

            if (lcLadoApunte == "Debe")
            {
                _EsDebe = true;
                _EsHaber = false;
            }
            else if (lcLadoApunte == "Haber")
            {
                _EsDebe = false;
                _EsHaber = true;
            }

            return true;
        }
        /// <summary>
        /// Asigna el importe pasado por parámetro a la línea del asiento entregada
        /// </summary>
        /// <param name="toAsiento">Objeto asiento</param>
        /// <param name="toLineaAsiento">Línea del asiento</param>
        /// <param name="tnImporte">Importe a asignar a la línea</param>
        /// <param name="tlstCuenComVen">Lista de cuentas para calcular su lado en el asiento</param>
        private void AsignarImporteLinea(IAsientos toAsiento, IAsientosLinea toLineaAsiento, decimal tnImporte, List<IAsientosLinea> tlstCuenComVen)
        {
            if (string.IsNullOrWhiteSpace(toLineaAsiento._Definicion))
            {
                toLineaAsiento._Definicion = _Definicion;
            }
            //No se puede modificar el importe que es cero
            if (tnImporte == 0)
            {
                return;
            }
            bool lEsMultidivisa = ((Asientos)toAsiento)._Multidivisa;
            decimal lnImporte = tnImporte;
            string lcLadoApunte;
            //Calculamos el lado que ocupará la línea según la definición y el importe
            _ImporteDebeHaber(toLineaAsiento, tlstCuenComVen, out lcLadoApunte, ref lnImporte);

            if (lcLadoApunte == "Debe")
            {
                if (lEsMultidivisa)
                {
                    toLineaAsiento._DebeDiv = FUNCTIONS._Round(lnImporte, toAsiento._oDivisa._Decimales);
                }
                else
                {
                    toLineaAsiento._Debe = FUNCTIONS._Round(lnImporte, toAsiento._oDivisa._Decimales);
                }
            }
            else if (lcLadoApunte == "Haber")
            {
                if (lEsMultidivisa)
                {
                    toLineaAsiento._HaberDiv = FUNCTIONS._Round(lnImporte, toAsiento._oDivisa._Decimales);
                }
                else
                {
                    toLineaAsiento._Haber = FUNCTIONS._Round(lnImporte, toAsiento._oDivisa._Decimales);
                }
            }
        }
    }
}
