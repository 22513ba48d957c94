using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace brinoria.listados.Clases
{
    /// <summary>
    /// Configuración del listado en base a la divisa
    /// </summary>
    public class DivisaConfiguracion
    {

        /// <summary>
        /// Indica si se quiere mostrar el listado mostrando una divisa en concreto
        /// </summary>
        public string _DivisaCodigo { get => _cDivisaCodigo; set { bool loDiferentes = _cDivisaCodigo != value; _cDivisaCodigo = value; if (loDiferentes) obtenerMascarasMaximas(); } }

        /// <summary>
        /// Indica si se quiere mostrar todos los importes del listado en la misma divisa (Impuestos excluidos)
        /// </summary>
        public bool _DivisaEspecifica { get => _lDivisaEspecifica; set { bool loDiferentes = _lDivisaEspecifica != value; _lDivisaEspecifica = value; if (loDiferentes) obtenerMascarasMaximas(); } }

        /// <summary>
        /// Indica si se quiere mostrar todos los importes del listado en la misma divisa (Impuestos excluidos)
        /// </summary>
        public bool _DivisaTodas { get => _lDivisaTodas; set { bool loDiferentes = _lDivisaTodas != value; _lDivisaTodas = value; if (loDiferentes) obtenerMascarasMaximas(); } }

        /// <summary>
        /// Mascara de divisa a mostrar con precio
        /// </summary>
        public string _DivisaMascaraPrecio { get => _cDivisaMascaraPrecio; set => _cDivisaMascaraPrecio = value; }

        /// <summary>
        /// Mascara de divisa a mostrar con importe
        /// </summary>
        public string _DivisaMascaraImporte { get => _cDivisaMascaraImporte; set => _cDivisaMascaraImporte = value; }

        private bool _lDivisaTodas;

        private bool _lDivisaEspecifica;

        /// <summary>
        /// The initial values come from the global currency setting and the global price and total
        /// masks at construction time. The property setters are not involved, so no mask
        /// recalculation runs here.
        /// </summary>
        private string _cDivisaCodigo = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("WC_MONEDA"));

        private string _cDivisaMascaraPrecio = Convert.ToString(brinoria.global.EW_GLOBAL._GetMascaraNet(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_precioven));

        private string _cDivisaMascaraImporte = Convert.ToString(brinoria.global.EW_GLOBAL._GetMascaraNet(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_grantotal));

        /// <summary>
        /// Constructor
        /// </summary>
        public DivisaConfiguracion() {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="toListado"></param>
        public DivisaConfiguracion(IListados toListado)
        {
            // Fields are copied directly instead of through the setters, so the masks are taken as
            // they are and not recalculated. toListado._DivisaConfig must not be null.
            this._lDivisaEspecifica = toListado._DivisaConfig._DivisaEspecifica;
            this._lDivisaTodas = toListado._DivisaConfig._DivisaTodas;
            this._cDivisaCodigo = toListado._DivisaConfig._DivisaCodigo;
            this._cDivisaMascaraPrecio = toListado._DivisaConfig._DivisaMascaraPrecio;
            this._cDivisaMascaraImporte = toListado._DivisaConfig._DivisaMascaraImporte;
        }

        /// <summary>
        /// Obtener el símbolo de la divisa
        /// </summary>
        /// <returns></returns>
        public string ObtenerSimboloDivisa()
        {
            // "All currencies" overrides any code and returns the fixed label. An empty or blank
            // code gives an empty symbol.
            if (this._DivisaTodas)
                return "Divisa";

            if (string.IsNullOrWhiteSpace(this._DivisaCodigo))
                return string.Empty;

            return brinoria.ewbase.Divisa._ObtenerSimboloDivisa(this._DivisaCodigo);
        }      

        /// <summary>
        /// Obtener el filtro en base a la divisa
        /// </summary>
        /// <param name="tcCampo"></param>
        /// <param name="tcAlias"></param>
        /// <returns></returns>
        public string ObtenerFiltroDivisa(string tcCampo, string tcAlias = "")
        {
            string lcTextoWhere = string.Empty;            

            // The filter is added only in the specific-currency mode with "all" off. It starts
            // with " AND " so it can be appended to an existing WHERE. In all other cases it is
            // empty.
            if (this._DivisaEspecifica || this._DivisaTodas)
            {
                if (!this._DivisaTodas)
                    lcTextoWhere = " AND " + (string.IsNullOrWhiteSpace(tcAlias) ? "" : tcAlias + ".") + tcCampo + " = " + brinoria.db.DB.SQLString(this._cDivisaCodigo);
            }

            return lcTextoWhere;
        }      

        /// <summary>
        /// Comprueba si la divisa empresa, pasada como argumento, es la EURO o no
        /// </summary>
        /// <returns></returns>
        public bool _EsDivisaEmpresa()
        {
            return brinoria.ewbase.Divisa._EsDivisaEmpresa(this._DivisaCodigo);
        }

        /// <summary>
        /// Called by the three setters only when the value actually changes, so setting the same
        /// value keeps any masks assigned by hand. With "all" on, the masks come without a currency
        /// code.
        /// </summary>
        private void obtenerMascarasMaximas()
        {
            brinoria.ewbase.ewMascara loMascaraPrecio = new ewbase.ewMascara();
            brinoria.ewbase.ewMascara loMascaraImporte = new ewbase.ewMascara();

            if (this._DivisaTodas)
                ewbase.Divisa._obtenerMascarasMaximas(out loMascaraPrecio, out loMascaraImporte);
            else
                ewbase.Divisa._obtenerMascarasMaximas(out loMascaraPrecio, out loMascaraImporte, this._DivisaCodigo);

            this._DivisaMascaraPrecio = loMascaraPrecio._Mascara_Net;
            this._DivisaMascaraImporte = loMascaraImporte._Mascara_Net;
        }

        /// <summary>
        /// Obtener la configuración en formato JSON
        /// </summary>
        /// <returns></returns>
        public string _ToJson()
        {
            // Montamos un diccionario
            Dictionary<string, string> lodatos = new Dictionary<string, string>();
            // Propiedades
            lodatos.Add("_DivisaCodigo", this._DivisaCodigo);
            // The booleans are stored as "True"/"False" text, which Convert.ToBoolean reads back
            // in _FromJson.
            lodatos.Add("_DivisaEspecifica", this._DivisaEspecifica.ToString());
            lodatos.Add("_DivisaMascaraImporte", this._DivisaMascaraImporte);
            lodatos.Add("_DivisaMascaraPrecio", this._DivisaMascaraPrecio);
            lodatos.Add("_DivisaTodas", this._DivisaTodas.ToString());
            // Devolvemos la serializacion
            return new JavaScriptSerializer().Serialize(lodatos);
        }


        /// <summary>
        /// Cargar la configuración a partir del JSON
        /// </summary>
        /// <param name="tcJsonConfig"></param>
        public void _FromJson(string tcJsonConfig)
        {
            if (string.IsNullOrWhiteSpace(tcJsonConfig))
                return;
            // Keys that are absent keep their current values. The backing fields are written
            // directly, so loading does not recalculate the masks and the masks stored in the JSON
            // stay in effect.
            var loDatos = new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(tcJsonConfig);
            if (loDatos.ContainsKey("_DivisaCodigo"))
                this._cDivisaCodigo = loDatos["_DivisaCodigo"];
            if (loDatos.ContainsKey("_DivisaEspecifica"))
                this._lDivisaEspecifica = Convert.ToBoolean(loDatos["_DivisaEspecifica"]);
            if (loDatos.ContainsKey("_DivisaMascaraImporte"))
                this._DivisaMascaraImporte = loDatos["_DivisaMascaraImporte"];
            if (loDatos.ContainsKey("_DivisaMascaraPrecio"))
                this._DivisaMascaraPrecio = loDatos["_DivisaMascaraPrecio"];
            if (loDatos.ContainsKey("_DivisaTodas"))
                this._lDivisaTodas = Convert.ToBoolean(loDatos["_DivisaTodas"]);
        }
    }
}
