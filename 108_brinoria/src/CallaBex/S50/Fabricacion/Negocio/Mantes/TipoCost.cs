/*
 * Maintains cost types in the GESTION TIPO_COST table, each with a section, a calculation mode and
 * a value. Saving requires a section unless the record is being deleted. The parts form reads
 * CALCULO from this table to decide whether a part is entered by hours or by units.
 */
using System;
using brinoria.formul;
using brinoria.functions;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using CallaBex.S50.Fabricacion.Visual.Forms;
using brinoria.db;

namespace CallaBex.S50.Fabricacion.Negocio.Mantes
{
    public class TipoCost : ewMante
    {
        public bool _EnUso = false;

        public TipoCost()
        {
            this._CargaPropiedades();           
            base._Load();
        }

        public TipoCost(string tcCodigo)
        {
            this._CargaPropiedades();    
            this._Codigo = tcCodigo;
            // The code is set after _CargaPropiedades clears it, so the load fetches this code's
            // record.
            base._Load();//protegida
        }

        

        private void _CargaPropiedades()
        {
            _Clave = "Codigo";
            _DataBase = "GESTION";
            _Tabla = "TIPO_COST";
            _TituloCabecera = "Tipos de costes";
            _TituloMantenimiento = "Mantenimiento de Tipos de costes";
            _Pantalla = "TIPO_COST";
            _Codigo = string.Empty;
            _FormManteBaseType = typeof(FormTipoCost);
        }

        
        /// <summary>
        /// Skipped when the record is being deleted; any other state needs a non-blank section before base
        /// validation runs.
        /// </summary>
        public override bool _Save_Before()
        {
            Boolean llOk = true;

            if (this._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.Borrado)
            {
                if (this._Seccion.Trim() == "")
                {
                    this._Error_Message = "Debe informar la sección";
                    llOk = false;
                }

                // Short-circuits: when the section is blank the base check is not run and the
                // section message remains the error shown.
                llOk = llOk && base._Save_Before();
                
            }

            return llOk;
        }

        /// <summary>
        /// The values match the ints stored in CALCULO through _TipoCalculo: 0 for cost per hour, 1
        /// for cost per unit.
        /// </summary>
        public enum TipoCalculo
        {
            [Description("CosteHora")]
            CosteHora = 0,
            [Description("CosteUnidad")]
            CosteUnidad = 1
        }

        [FieldName("SECCION")]
        [DisplayName("Sección para el coste")]
        public string _Seccion
        {
            get { return Convert.ToString(this._Campo(this.GetFieldName("_Seccion"))); }
            set
            {
                // Empty values are ignored and leading spaces trimmed, so "  MEC" is stored as
                // "MEC".
                if (!string.IsNullOrEmpty(value))
                {
                    this._Campo(this.GetFieldName("_Seccion"), value.TrimStart());
                }
            }
        }

        [FieldName("CALCULO")]
        [DisplayName("Tipo de cálculo para el coste")]
        [DefaultValue(0)]
        public int _TipoCalculo
        {
            // The DefaultValue of 0 corresponds to CosteHora.
            get { return Convert.ToInt32(this._Campo(this.GetFieldName("_TipoCalculo"))); }
            set 
            {
                this._Campo(this.GetFieldName("_TipoCalculo"), value);
            }
        }
                
        // representa el valor del coste de cada sección
        [FieldName("VALOR")]
        [DisplayName("Valor del coste")]
        public decimal _Valor
        {
            get { return Convert.ToDecimal(this._Campo(this.GetFieldName("_Valor"))); }
            set { this._Campo(this.GetFieldName("_Valor"), value); }
        }
    }
    
}
