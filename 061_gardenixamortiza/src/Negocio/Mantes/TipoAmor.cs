/*
 * Maintains amortization types stored in table tipoamor of the AMORTIZA database, keyed by Codigo.
 * Most properties read and write the current record through _Campo, using the field name that
 * GetFieldName returns for each property. The month count is held locally and is derived from
 * percentage and years. Construction sets the table metadata first and then loads the given code.
 * Saving requires a non-zero year count, and deletion is refused while ExistenRegistrosEnPlanAmor
 * reports records for the code.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

using gardenix.amortiza.DataAccess.Clases;
using gardenix.amortiza.DataAccess.Interfaz;
using gardenix.amortiza.Negocio.Validations;

using brinoria.ewbase;
using brinoria.functions;
using brinoria.ewbase.Attributes;

namespace gardenix.amortiza.Negocio.Mantes
{
    public class TipoAmor: ewMante
    {
        public bool _EnUso;
        private decimal _meses;
        private ITipoAmorDA _tipoAmorDA;

        [FieldName("PORCENTAJE")]
        [DefaultValue(0d)]
        [Range(0, 100, ErrorMessage = "El máximo valor permitido para este campo es 100.")]
        [TipoAmortizacion(TipoAmortizacionAttribute.Attribute.Porcentaje)]
        public decimal _Porcentaje { get => Convert.ToDecimal(this._Campo(this.GetFieldName("_Porcentaje"))); set => _Campo(this.GetFieldName("_Porcentaje"), value); }

        [FieldName("ANYS")]
        [DefaultValue(0)]
        [TipoAmortizacion(TipoAmortizacionAttribute.Attribute.Anyos)]
        public decimal _Anyos { get => Convert.ToDecimal(this._Campo(this.GetFieldName("_Anyos"))); set => _Campo(this.GetFieldName("_Anyos"), value); }

        [Range(0, 11, ErrorMessage = "El valor del campo debe estar en el rango de 0 a 11 meses de amortización.")]
        [TipoAmortizacion(TipoAmortizacionAttribute.Attribute.Meses)]
        public decimal _Meses
        {
            get
            {
                // Months are recomputed only when the call stack text contains _Load_Mante() or
                // _Editar(); any other caller gets the last stored value. Example: percentage 8
                // and 12 years gives ((100 / 8) - 12) * 12 = 6 months; percentage 0 gives 0, which
                // avoids a division by zero.
                string stackTrace = Environment.StackTrace;
                if (stackTrace.Contains("_Load_Mante()") || stackTrace.Contains("_Editar()"))
                {
                        _meses = this._Porcentaje == 0 ? 0 : ((100 / _Porcentaje) - _Anyos) * 12;
                }

                // Negative results are reported as 0; for example, percentage 10 with 12 years
                // gives (10 - 12) * 12 = -24, which is returned as 0.
                return _meses >= 0 ? _meses : 0;
            }
            set
            {
                _meses = value;
            }
        }

        [FieldName("ABREVIACIO")]
        [DefaultValue("")]
        public string _Abreviacio { get => Convert.ToString(this._Campo(this.GetFieldName("_Abreviacio"))); set => _Campo(this.GetFieldName("_Abreviacio"), value); }

        [FieldName("VISTA")]
        [DefaultValue(false)]
        public bool _Vista { get => Convert.ToBoolean(this._Campo(this.GetFieldName("_Vista"))); set => _Campo(this.GetFieldName("_Vista"), value); }

        [FieldName("FISCAL")]
        [DefaultValue(0d)]
        [Range(0, 100, ErrorMessage = "El máximo valor permitido para este campo es 100.")]
        public decimal _Fiscal { get => Convert.ToDecimal(this._Campo(this.GetFieldName("_Fiscal"))); set => _Campo(this.GetFieldName("_Fiscal"), value); }

        public TipoAmor() : this(null, new TipoAmorDA()) { }

        public TipoAmor(string tcCodigo) : this (tcCodigo, new TipoAmorDA()) {}

        public TipoAmor(ITipoAmorDA tipoAmorDA) : this(null, tipoAmorDA) { }

        public TipoAmor(string tcCodigo, ITipoAmorDA tipoAmorDA) : base(false, tipoAmorDA)
        {
            // A null data access object is replaced here, but the base constructor still receives
            // the argument as passed.
            _tipoAmorDA = tipoAmorDA ?? new TipoAmorDA();

            _oValidation = new Validation(this);
            // Inicializar resets _Codigo to empty, so the requested code must be assigned after it
            // and before _Load.
            Inicializar();

            if (!string.IsNullOrEmpty(tcCodigo))
            {
                _Codigo = tcCodigo;
                _Load();
            }
        }

        public override void _Load()
        {
            base._Load();
            // Resets the stored month count after each load, so callers outside the load and edit
            // paths see 0 until the value is recomputed or set.
            _Meses = 0;
        }

        public override bool _Save_Before()
        {
            // Any state other than Nada with 0 years stops the save before the base checks run.
            if (this._Estado != _EstadosMantenimiento.Nada && this._Anyos == 0)
            {
                _Error_Message = "El valor del campo 'Años' ha de ser mayor de 0";
                return false;
            }

            return base._Save_Before();
        }

        public override bool _Delete()
        {

            bool loTodoBien = true;

            if (_tipoAmorDA.ExistenRegistrosEnPlanAmor(this._Codigo))
            {
                // The message is appended to any text already in _Error_Message; the base delete
                // runs only when no reference was found.
                _Error_Message += "El tipo de amortización está asociado a una cuenta contable." + Environment.NewLine;
                loTodoBien = false;
            }

            if (loTodoBien)
            {
                loTodoBien = base._Delete();
            }

            return loTodoBien;
        }

        private void Inicializar()
        {
            this._Clave = "Codigo";
            this._DataBase = "AMORTIZA";
            this._Tabla = "tipoamor";
            this._TituloMantenimiento = "Mantenimiento de tipos de amortizaciones";
            this._Pantalla = "TIPOAMOR";
            this._FormManteBaseType = typeof(Visual.Forms.frmTipoAmor);
            this._Codigo = string.Empty;
        }
    }
}
