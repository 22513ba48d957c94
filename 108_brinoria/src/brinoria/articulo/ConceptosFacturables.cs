using System;
using System.Data;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.articulo
{
    /// <summary>
    /// Billable concepts are items stored with _Tipo 2. Their sale price is read from and written
    /// to the PVP table for the company's configured price list.
    /// </summary>
    public class ConceptosFacturables : Articulo
    {

        #region Propiedades
        private decimal preciocf;

        public decimal _PrecioCF
        {
            get { return preciocf; }
            set
            {
                preciocf = value;
            }
        }
        public System.String _TarifaCF
        {
            get
            {
                return EW_GLOBAL._Empresa._TarifaCF;
            }
        }
        #endregion

        #region Metodos publicos
        /// <summary>
        /// Constructor de artículos
        /// </summary>
        public ConceptosFacturables()
        {
            // The parameterless constructor calls no explicit base constructor, so this call is
            // what limits browsing and navigation to type 2 items.
            ConfigurarConceptosFacturables();
        }

        /// <summary>
        /// Constructor de artículos
        /// </summary>
        /// <param name="tcCodigo">Código del artículo</param>
        public ConceptosFacturables(string tcCodigo, string tcTalla = "", string tcColor = "")
            : base(tcCodigo, tcTalla, tcColor)
        {
            //Desde textbox en el que puedes teclear el código, con el botón de la lupa, se puede abrir el mantenimiento de artículos,
            //y se ejecuta este constructor con el nuevo código introducido en el textbox, por eso llamamos a ConfigurarConceptosFacturables(),
            //porque es un nuevo objeto, aunque el constructor real es el de Articulo, tenemos que configurar el nuevo objeto ConceptosFacturables.     
            ConfigurarConceptosFacturables();
        }

        /// <summary>
        /// Constructor de artículos con auto link
        /// </summary>
        public ConceptosFacturables(IGestionTipoIVA toTipoIVA, IObra toObra = null)
            : base(toTipoIVA, toObra)
        {
            this.ConfigurarConceptosFacturables();
        }

        /// <summary>
        /// Constructor de artículos con auto link
        /// </summary>
        public ConceptosFacturables(Boolean tlLinkadoFormulario)
            : base(tlLinkadoFormulario)
        {
            this.ConfigurarConceptosFacturables();
        }

        /// <summary>
        /// Constructor de artículos con auto link
        /// </summary>
        public ConceptosFacturables(Boolean tlLinkadoFormulario, IGestionTipoIVA toTipoIVA, IObra toObra = null)
            : base(tlLinkadoFormulario, toTipoIVA, toObra)
        {
            this.ConfigurarConceptosFacturables();
        }

        /// <summary>
        /// Constructor de artículos con auto link
        /// </summary>
        /// <param name="tlLinkadoFormulario"></param>
        /// <param name="tcCodigo"></param>
        public ConceptosFacturables(Boolean tlLinkadoFormulario, string tcCodigo, string tcTalla = "", string tcColor = "")
            : base(tlLinkadoFormulario, tcCodigo, tcTalla, tcColor)
        {
            this.ConfigurarConceptosFacturables();
        }

        /// <summary>
        /// Carga espceficica de informacion del articulo
        /// </summary>
        public override void _Load()
        {
            base._Load();
            // The type is forced to 2 after the base load, so a loaded record always reports
            // itself as a billable concept.
            this._Tipo = 2;
            // Recogemos el último precio del concepto facturable.
            _PrecioCF = ObtenerPrecio();
        }

        /// <summary>
        /// Guardado especifico para conceptos facturables
        /// </summary>
        /// <returns></returns>
        public override bool _Save()
        {
            // Billable concepts do not track stock. The flag and the type are set before
            // base._Save so that the base save sees them.
            this._NoTenerEnCuentaStock = true; //no trata el stock
            this._Tipo = 2;
            bool lResidual = base._Save();

            // The price is written only after a successful base save, so a failed save leaves the
            // PVP row unchanged. The return value of GuardarPrecio is discarded.
            if (lResidual)
                GuardarPrecio();

            return lResidual;
        }

        public override void _New(string tcCodigo = "")
        {
            base._New(tcCodigo);

            this._Tipo = 2;

            // Only in the accounting advisor edition is a default counterpart account assigned. It
            // is built from "6.1" padded with zeros to the configured digit length.
            if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable)
            {
                this._Contrapco = FUNCTIONS._Punto_Por_Ceros("6.1", EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            }
        }

        public override bool _Save_Before()
        {
            return base._Save_Before();
        }
        #endregion

        #region Metodos privados

        private void ConfigurarConceptosFacturables()
        {
            this._Pantalla = "CONCEPTOSFACTURABLES";
            this._FormManteBaseType = typeof(brinoria.articulo.Forms.frmConceptosFacturables);
            this._TituloMantenimiento = "Mantenimiento de conceptos facturables";
            // The same "Tipo = 2" filter is applied to both the browser and the navigation, so
            // each one only moves across billable concepts.
            this._Browser_Condicion = "Tipo = 2";
            this._BrowserButtonType = null;
            this.Navegacion._Condicion = "Tipo = 2";
        }

        /// <summary>
        /// Obtenemos el último precio de articulo
        /// </summary>
        private decimal ObtenerPrecio()
        {
            decimal pcPrecio = 0;

            // With no configured price list or no code there is nothing to query, and the price
            // stays 0.
            if (!string.IsNullOrWhiteSpace(this._TarifaCF) && !string.IsNullOrWhiteSpace(_Codigo))
            {
                DataTable dtLocalizacion = new DataTable();

                if (DB.SQLExec("Select PVP From " + DB.SQLDatabase("PVP") + " Where ARTICULO = " + DB.SQLString(this._Codigo) + " And TARIFA = " + DB.SQLString(this._TarifaCF),
                   ref dtLocalizacion) && dtLocalizacion.Rows.Count > 0)
                {
                    // Only the first matching row is read. A code with no row for the price list
                    // gives 0.
                    pcPrecio = Convert.ToDecimal(dtLocalizacion.Rows[0]["PVP"]);
                }
            }

            return pcPrecio;
        }

        /// <summary>
        /// Guardar el precio del articulo
        /// </summary>
        private bool GuardarPrecio()
        {
            bool lCorrecto = true;

            // This is an UPDATE only. If no PVP row exists for the item and price list, nothing is
            // inserted, yet the method still reports success.
            if (!string.IsNullOrWhiteSpace(this._TarifaCF) && !string.IsNullOrWhiteSpace(_Codigo))
            {
                lCorrecto = DB.SQLExec("Update " + DB.SQLDatabase("PVP") + " Set PVP = " + DB.SQLString(this._PrecioCF) +
                                      " Where ARTICULO = " + DB.SQLString(this._Codigo) + " And TARIFA = " + DB.SQLString(this._TarifaCF));
            }

            return lCorrecto;
        }

        #endregion
    }
}
