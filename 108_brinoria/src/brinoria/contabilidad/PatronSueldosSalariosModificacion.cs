using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Patrón de contabilidad para gestionar el asiento de sueldos y salarios
    /// cuando la línea modificada es de retención y tiene CONTABILIDAD._EsSueldoSalario = true
    /// </summary>
    public class PatronSueldosSalariosModificacion : PatronEntradaLineaAsientoBase
    {
        /// <summary>
        /// Pattern that re-balances a payroll entry when its withholding line changes: it
        /// recalculates the withholding amount, the salary line and the counterpart line from the
        /// data stored in the withholding line.
        /// </summary>
        public PatronSueldosSalariosModificacion()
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

            //Solo estamos interesados en retenciones repercutidas y gastos
            //o ingresos de rendimiento de Sueldos/Salarios
            if (!toLineaAsiento._EsRetencion ||
                toLineaAsiento._TipoLinea != eTipoCuenta.RetencionRepercutida ||
                !((AsientosLinea)toLineaAsiento)._EsSueldosSalarios)
            {
                return false;
            }

            //Buscamos el número de facturas que tenemos en el asiento
            if (!_ObtenerDistintasFacturasDelAsiento(toAsiento, toLineaAsiento, false))
            {
                return false;
            }

            if (!ValidarSiPuedoContinuar(toAsiento, toLineaAsiento))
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
        /// <returns>true si ha realizado modificaciones en el asiento o en la línea</returns>
        public override bool _Execute(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            _InicializarPropiedades();
            bool lContinua = false;

            if (_lstLineasFra != null)
            {
                bool lEsMultidivisa = ((Asientos)toAsiento)._Multidivisa;
                // The counterpart line is the one whose account matches the account held in the
                // withholding data; exactly one such line must exist in the invoice block,
                // otherwise nothing is recalculated.
                List<IAsientosLinea> lstLinGasIng = _lstLineasFra.Where(lin => lin._Cuenta == toLineaAsiento._DatosRetencion._Cuenta).ToList();
                if (lstLinGasIng != null && lstLinGasIng.Count == 1)
                {
                    //Recalculamos el importe del rendimiento de trabajo personal si el importe no es correcto
                    List<string> lstMensajes = new List<string>();
                    // A withholding line is credit-natured, so credit minus debit is compared; in
                    // a multicurrency entry only the currency amounts are checked and set.
                    if (!lEsMultidivisa &&
                        toLineaAsiento._Haber - toLineaAsiento._Debe != toLineaAsiento._DatosRetencion._Retencion)
                    {
                        AsignarImporteLinea(toAsiento, toLineaAsiento, toLineaAsiento._DatosRetencion._Retencion, _lstLineasFra);
                        lstMensajes.Add("IRPF");
                    }
                    else if (lEsMultidivisa &&
                        toLineaAsiento._HaberDiv - toLineaAsiento._DebeDiv != toLineaAsiento._DatosRetencion._RetencionDiv)
                    {
                        AsignarImporteLinea(toAsiento, toLineaAsiento, toLineaAsiento._DatosRetencion._RetencionDiv, _lstLineasFra);
                        lstMensajes.Add("IRPF");
                    }

                    // The salary expense line is only corrected when exactly one salary/wage
                    // account appears in the block; with zero or several, the base cannot be
                    // attributed to a single line.
                    List<IAsientosLinea> lstLinGasIngSalario = _lstLineasFra.Where(lin => _EsSueldoSalarioRetencion(lin._Cuenta)).ToList();
                    if (lstLinGasIngSalario != null && lstLinGasIngSalario.Count == 1)
                    {
                        //Recalculamos la base de retenciones y gastos si el importe no es correcto
                        if (!lEsMultidivisa &&
                            (lstLinGasIngSalario.First()._Debe - lstLinGasIngSalario.First()._Haber) != toLineaAsiento._DatosRetencion._Base)
                        {
                            AsignarImporteLinea(toAsiento, lstLinGasIngSalario.First(), toLineaAsiento._DatosRetencion._Base, _lstLineasFra);
                            lstMensajes.Add("sueldos/salarios");
                        }
                        else if (lEsMultidivisa &&
                            (lstLinGasIngSalario.First()._DebeDiv - lstLinGasIngSalario.First()._HaberDiv) != toLineaAsiento._DatosRetencion._BaseDiv)
                        {
                            AsignarImporteLinea(toAsiento, lstLinGasIngSalario.First(), toLineaAsiento._DatosRetencion._BaseDiv, _lstLineasFra);
                            lstMensajes.Add("sueldos/salarios");
                        }
                    }

                    //Calculamos la base real restante para la línea de contrapartida
                    decimal lnImporteContrapartida = _lstLineasFra
                        .Where(lin => lin._Cuenta != toLineaAsiento._DatosRetencion._Cuenta)
                        .Sum(l => lEsMultidivisa ? l._DebeDiv - l._HaberDiv : l._Debe - l._Haber);

                    //Recalculamos el importe de la línea de contrapartida si el importe no es correcto
                    if (!lEsMultidivisa &&
                        lstLinGasIng.First()._Haber - lstLinGasIng.First()._Debe != lnImporteContrapartida)
                    {
                        AsignarImporteLinea(toAsiento, lstLinGasIng.First(), lnImporteContrapartida, _lstLineasFra);
                        lstMensajes.Add("contrapartida");
                    }
                    else if (lEsMultidivisa &&
                        lstLinGasIng.First()._HaberDiv - lstLinGasIng.First()._DebeDiv != lnImporteContrapartida)
                    {
                        AsignarImporteLinea(toAsiento, lstLinGasIng.First(), lnImporteContrapartida, _lstLineasFra);
                        lstMensajes.Add("contrapartida");
                    }

                    // Builds "a, b y c" from the list: all items but the last joined by commas,
                    // then " y " and the last. With a single item, the first Join takes one
                    // element and the second part is skipped.
                    int lnLongMensaje = lstMensajes.Count;
                    if (lnLongMensaje > 0)
                    {
                        string lcMensaje = "Recálculo automático de ";
                        lcMensaje += string.Join(", ", lstMensajes.ToArray(), 0, lnLongMensaje > 1 ? lnLongMensaje - 1 : 1);
                        lcMensaje += lnLongMensaje > 1 ? " y " + string.Join(", ", lstMensajes.ToArray(), lnLongMensaje - 1, 1) : "";
                        lcMensaje += " completado";
                        _AsignarMensaje(TipoMensaje.Info, lcMensaje);
                        // Focus moves to a new line only when something was actually recalculated;
                        // otherwise the method returns false and the entry is left untouched.
                        _AsignarAccion(toAsiento, eAccionAsientos.FocoCuentaLineaNueva);
                        lContinua = true;
                    }
                }
            }

            return lContinua;
        }
        /// <summary>
        /// Comprueba si el asiento cumple las condiciones para continuar con el patrón
        /// </summary>
        /// <param name="toAsiento">Asiento principal</param>
        /// <param name="toLineaAsiento">Asiento de la línea</param>
        /// <returns>true si puede continuar</returns>
        private bool ValidarSiPuedoContinuar(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            // The invoice line list is filled by _ObtenerDistintasFacturasDelAsiento during
            // _Validar; without it there is nothing to check.
            if (_lstLineasFra == null)
            {
                return false;
            }

            //Si es la última línea de la factura y el resto de líneas ya cuadran, no continuamos
            if (_lstLineasFra[_lstLineasFra.Count() - 1]._Linea == toLineaAsiento._Linea)
            {
                decimal lnImporteContrapartida = _lstLineasFra
                        .Where(l => l._Linea != toLineaAsiento._Linea)
                        .Sum(l => l._Debe);
                decimal lnImporteContrapartida2 = _lstLineasFra
                        .Where(l => l._Linea != toLineaAsiento._Linea)
                        .Sum(l => l._Haber);

                if (lnImporteContrapartida == lnImporteContrapartida2)
                {
                    return false;
                }
            }

            //Obtenemos las previsiones de albarán que pueda tener el asiento
            string lcCuenta = string.Empty;
            string lcNumFac = string.Empty;
            // Only purchase invoice entries give an account and invoice number; for any other
            // entry type both stay empty and the pattern stops.
            if (((Asientos)toAsiento)._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
            {
                IEnumerable<IAsientosLinea> lstAux = _lstLineasFra.Where(l => l._TipoLinea == eTipoCuenta.RetencionRepercutida);
                if (lstAux != null && lstAux.Count() > 0)
                {
                    lcCuenta = lstAux.First()._DatosRetencion._Cuenta;
                    lcNumFac = lstAux.First()._DatosRetencion._Factura;
                }
            }
            if (string.IsNullOrWhiteSpace(lcNumFac) || string.IsNullOrWhiteSpace(lcCuenta))
            {
                return false;
            }
            if (!((Asientos)toAsiento)._ConsultarPrevisionesAlbaranes(lcNumFac, lcCuenta, false, false))
            {
                // The delivery note forecast lookup may leave an error message; it is cleared so
                // that this silent refusal is not shown to the user.
                toAsiento._Mensaje_Error = "";
                return false;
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
            // Unlike the version in the withholding pattern, a zero amount is still written here,
            // so a line can be set to zero.
            bool lEsMultidivisa = ((Asientos)toAsiento)._Multidivisa;
            decimal lnImporte = tnImporte;

            //Si la línea no tiene definición, se le asigna la del patrón.
            //Esto es para evitar incoherencias con la definición y el importe.
            if (string.IsNullOrWhiteSpace(toLineaAsiento._Definicion))
            {
                toLineaAsiento._Definicion = _Definicion;
            }

            string lcLadoApunte;
            //Calculamos el lado que ocupará la línea según la definición y el importe
            _ImporteDebeHaber(toLineaAsiento, tlstCuenComVen, out lcLadoApunte, ref lnImporte);

            // If the side is neither "Debe" nor "Haber", the line keeps its amounts.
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
