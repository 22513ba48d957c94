/*
 * Builds the withholding records for model 115 by reusing the loading, NIF warnings and grouping
 * inherited from Modelo111. It limits the query to the single contributor group configured for
 * urban property rentals. That group is read from its own lazily created ConfigModelo115. The same
 * group drives tagging, validation and the SQL filter.
 */
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using System;
using System.Collections.Generic;


namespace CallaBex.S50.Modelos
{
    /// <summary>
    /// The base class's configuration field is private, so this class keeps a separate
    /// ConfigModelo115. It overrides every method that reads the configuration so that those
    /// methods use this one.
    /// </summary>
    public class Modelo115:Modelo111
    {
        #region Fields 

        private ConfigModelo115 _oConfiguracion;

        private ConfigModelo115 _oConfiguracionModelo
        {
            get
            {
                if (_oConfiguracion == null)
                {
                    _oConfiguracion = new ConfigModelo115();
                }
                return _oConfiguracion;
            }
            set { _oConfiguracion = value; }
        }

        #endregion

        #region Constructors 

        /// <summary>
        /// The base default constructor runs first, registering "111" and turning on complementary
        /// and direct filing. This call then re-registers the model as "115", while those two flags
        /// stay on.
        /// </summary>
        public Modelo115()
        {
            _ConstructorPrivadoModelo("115", "IT");
        }

        #endregion

        #region Methods 

        /// <summary>
        /// Only records in the rentals group are tagged, so other records keep whatever operation
        /// type they already had.
        /// </summary>
        protected override void _ConfiguracionTipoModelo()
        {
            ConfigModelo115 loConfigModelo115 = this._oConfiguracionModelo;

            _ConfiguracionTipoModeloGrupoContribuyentes(loConfigModelo115._ArrendamientoInmueblesUrbanos, brinoria.contabilidad.eOperacionRetencion.ArrendamientoInmueblesUrbanos);
        }
        
        /// <summary>
        /// A blank rentals group appends an error to tcErrores, but the method still returns true.
        /// Callers must therefore check the text rather than the return value.
        /// </summary>
        protected override bool _PreValidateModelConfiguracion(bool tlExecute, ref string tcErrores, List<string> tstErrores)
        {
            if (_oConfiguracionModelo != null &&
                string.IsNullOrWhiteSpace(_oConfiguracionModelo._ArrendamientoInmueblesUrbanos))
            {
                if (!string.IsNullOrWhiteSpace(tcErrores))
                {
                    tcErrores += System.Environment.NewLine;
                }
                tcErrores += "Es necesario especificar el grupo de contribuyente en el apartado de arrendamiento o subarrendamiento de inmuebles urbanos de la configuración del modelo 115/180";
            }

            return true;
        }

        /// <summary>
        /// Replaces the base OR list with a single equality test on tr.g_contri. When no group is
        /// set it returns an empty string, so the query is left unfiltered by group.
        /// </summary>
        protected override string _WhereGrupoContribuyentes()
        {
            string lcRetorno = string.Empty;

            if (_oConfiguracionModelo != null && 
                !string.IsNullOrWhiteSpace(_oConfiguracionModelo._ArrendamientoInmueblesUrbanos))
            {
                lcRetorno = " AND tr.g_contri = " + brinoria.db.DB.SQLString(_oConfiguracionModelo._ArrendamientoInmueblesUrbanos);
            }

            return lcRetorno;
        }

        protected override string _BoxResultado()
        {
            return "box05";
        }

        /// <summary>
        /// Only the rentals operation type gets an identifier; every other type yields an empty
        /// string.
        /// </summary>
        protected override string _TaxUID(Interficies.IRegistroFiscal toRegistroFiscal)
        {
            string lcRetorno = string.Empty;
            switch (toRegistroFiscal._DatosRetencion._OperacionRetencion)
            {
                case brinoria.contabilidad.eOperacionRetencion.ArrendamientoInmueblesUrbanos:
                    lcRetorno = "ES.WithholdingRentals_ES.IRPFInKindES";
                    // The suffix depends on the year of _dFechaIni. For example, 2024 gives
                    // "ES.WithholdingRentals_ES.IRPFInKindES.IRPFDed", and 2023 gives the same
                    // string ending in ".IRPFDev".
                    if(_dFechaIni.Year >= 2024)
                    {
                        lcRetorno += ".IRPFDed";
                    }
                    else
                    {
                        lcRetorno += ".IRPFDev";
                    }
                    break;

            }

            return lcRetorno;
        }

        #endregion
    }
}
