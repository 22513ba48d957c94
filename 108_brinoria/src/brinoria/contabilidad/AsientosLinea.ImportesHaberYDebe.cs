using brinoria.db;
using brinoria.@global;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public partial class AsientosLinea: IAsientosLinea, IDivisaOperable
    {
        /// <summary>
        /// Sets the working-currency credit from a foreign-currency credit and keeps the line from
        /// holding debit and credit together.
        /// </summary>
        private void CalcularImporteHaber(decimal tnHaberDiv, decimal tnOldHaber)
        {
            // Si no hay moneda extranjera o es la misma que la de trabajo en el asiento
            // no hay nada que calcular. Además, no se puede introducir moneda D y H a la vez
            if (_Divisa == EW_GLOBAL._Moneda._Codigo || string.IsNullOrWhiteSpace(_Divisa))
            {
                // With no foreign currency, the foreign amount is the working amount, so it is
                // copied unchanged.
                _Haber = tnHaberDiv;
                return;
            }
            // Viene del interfaz de asientos multidivisa
            if (_llConversion)
            {
                // Both old and new values are set, so the change does not register as a pending
                // edit.
                _nHaber._OldVal = _nHaber._NewVal =
                ewbase.Divisa._Convertir_Importe_Moneda(tnHaberDiv, _Divisa, EW_GLOBAL._Moneda._Codigo, _Cambio);
            }
            // Viene del interfaz de asientos "manual"
            else
            {
                // De paso actualizamos el cambio en la otra línea (debe o haber)
                ActualizarCambioLineal(_Haber, _HaberDiv);
            }

            // The foreign debit is captured before it may be zeroed, so the income and expense
            // pattern receives the value the line had before this change.
            decimal nDebeRespaldo = _DebeDiv;
            // Si existía el Debe... lo ponemos a cero
            bool llDebeConHaber = tnHaberDiv != decimal.Zero && _DebeDiv != decimal.Zero;
            // A nonzero credit with a different debit counts as a real change of side, which is
            // passed on to the related documents separately from a plain overwrite.
            bool llDebeConHaberDistintos = llDebeConHaber && tnHaberDiv != _DebeDiv;
            // Copiado del TRIGGER Validación_Asientos_LIneas
            if (llDebeConHaber)
            {
                _DebeDiv = 0M; // Una línea no puede tener el debe y el haber a la vez
            }
            // Llamar a Actualizar_Cambios_Documentos_Relacionados() si no estás cambiando el golpe de debe a haber a posta
            if(_DebeDiv == 0)
            {
                ActualizarCambiosDocumentosRelacionados(llDebeConHaber, llDebeConHaberDistintos);
            }

            // Copiado del patrón patLTRIG5500_60
            // Si cambia el cambio, la divisa o el importe, hay que recalcular los conceptos que asientan contra gastos e ingresos
            if (_lEsTipoEntradaAsientos && _DebeDiv == 0 && _llConversion)
            {
                // This runs only after the debit has been cleared, so the pattern sees a line that
                // is purely a credit.
                _oAsiento._oPatrones._EjecutarPatron(eTipoPatron.PatronModificacionGastoIngreso, _oAsiento, this, eAccionAsientos.Nada, nDebeRespaldo, tnOldHaber);
                RevisarContrapartidaAsiento();
            }
        }
        /// <summary>
        /// Computes the foreign-currency debit from a working-currency debit. Unlike
        /// CalcularImporteHaber, the same-currency check applies only on the conversion path, and
        /// the manual path skips the rate update when the currency equals the working one.
        /// </summary>
        private void CalcularImporteDebeDiv(decimal tnDebe, decimal tnOldDebe)
        {
            // Si no hay moneda extranjera o es la misma que la de trabajo en el asiento
            // no hay nada que calcular. Además, no se puede introducir moneda D y H a la vez
            if (_llConversion)
            {
                if (_Divisa == EW_GLOBAL._Moneda._Codigo || string.IsNullOrWhiteSpace(_Divisa))
                {
                    _nDebeDiv._OldVal = _nDebeDiv._NewVal = tnDebe;
                }
                else
                {
                    _nDebeDiv._OldVal = _nDebeDiv._NewVal =
                    ewbase.Divisa._Convertir_Importe_Moneda(tnDebe, EW_GLOBAL._Moneda._Codigo, _Divisa, _Cambio);
                }
            }
            else
            {
                // De paso actualizamos el cambio en la otra línea (debe o haber)
                if (_Divisa != EW_GLOBAL._Moneda._Codigo)
                {
                    ActualizarCambioLineal(_Debe, _DebeDiv);
                }
            }

            // The credit is captured before being cleared so the pattern receives the prior value,
            // taken in foreign currency for multi-currency entries and in working currency
            // otherwise.
            decimal nHaberRespaldo = (_Multidivisa ? this._HaberDiv : this._Haber);
            // Si existía el Haber... lo ponemos a cero
            bool llDebeConHaber = tnDebe != decimal.Zero && _Haber != decimal.Zero;
            bool llDebeConHaberDistintos = llDebeConHaber && tnDebe != _Haber;
            // Copiado del TRIGGER Validación_Asientos_LIneas
            if (llDebeConHaber)
            {
                _Haber = 0M; // Una línea no puede tener el debe y el haber a la vez
            }
            // Llamar a Actualizar_Cambios_Documentos_Relacionados() si no estás cambiando el golpe de debe a haber a posta
            if (_Haber == 0)
            {
                ActualizarCambiosDocumentosRelacionados(llDebeConHaber, llDebeConHaberDistintos);
            }

            // Copiado del patrón patLTRIG5500_60
            // Si cambia el cambio, la divisa o el importe, hay que recalcular los conceptos que asientan contra gastos e ingresos
            if (_lEsTipoEntradaAsientos && _Haber == 0)
            {
                // Unlike the credit path, this also runs without conversion, whenever the line is
                // an entry-type posting left with no credit.
                _oAsiento._oPatrones._EjecutarPatron(eTipoPatron.PatronModificacionGastoIngreso, _oAsiento, this, eAccionAsientos.Nada, tnOldDebe, nHaberRespaldo);
                RevisarContrapartidaAsiento();
            }
        }
    }
}
