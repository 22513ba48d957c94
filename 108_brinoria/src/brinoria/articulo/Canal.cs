/*
 * Maintains records of the CANALES table in the TPV database through the ewMante base, keyed by
 * CODIGO. Field initializers read the current company and the wl_torbetro flag from the global
 * variables before the base constructor runs. When that flag is set, navigation, the browser and
 * the record WHERE clause are all limited to that company. Constructors apply table, key and
 * browser settings before assigning any code.
 */
using System;

using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using brinoria.articulo.DataAccess.Clases;
using brinoria.articulo.DataAccess.Interfaz;

namespace brinoria.articulo
{
    public class Canal : ewbase.ewMante
    {
        private ICanalDA _canalDA;

        /// <summary>
        /// Both accessors write the company read at construction into the EMPRESA field. The setter
        /// ignores the assigned value, so EMPRESA only ever receives the current company.
        /// </summary>
        public string _Empresa
        {
            get
            {
                this._lisCampos["EMPRESA"]._NewVal = _cEmpresa;
                return _cEmpresa;
            }
            set
            {
                if (this._lisCampos.ContainsKey("EMPRESA"))
                    this._lisCampos["EMPRESA"]._NewVal = _cEmpresa;
            }
        }

        /// <summary>
        /// The code is held in the CODIGO field's new value. Reads return an empty string when that
        /// field is absent.
        /// </summary>
        public new string _Codigo
        {
            get
            {
                if (this._lisCampos.ContainsKey("CODIGO"))
                    return this._lisCampos["CODIGO"]._NewVal.ToString();
                else
                    return string.Empty;
            }
            set
            {
                if (this._lisCampos.ContainsKey("CODIGO"))
                {
                    // EMPRESA is written again with the current company before the base setter
                    // receives the code.
                    this._lisCampos["CODIGO"]._NewVal = value;
                    this._Empresa = _cEmpresa;
                }

                base._Codigo = value;
            }
        }

        // lemos del _global si es la empresa para filtrar 
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// When wl_torbetro is set, navigation, browser and record lookup are all limited to the
        /// current company's channels.
        /// </summary>
        protected bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        public Canal() : this(null, new CanalDA()) { }

        public Canal(string tcCodigo) : this(tcCodigo, new CanalDA()) { }

        public Canal(ICanalDA canalDA) : this(null, canalDA) { }

        public Canal(string tcCodigo, ICanalDA CanalDA)
            : base(false, CanalDA)
        {
            // The base receives the argument as given, while this field falls back to a new
            // CanalDA when it is null.
            this._canalDA = CanalDA ?? new CanalDA();
            // This must run before the code is assigned, so the key and table are known when
            // base._Codigo is set.
            this._CargaPropiedades();
            if (!String.IsNullOrEmpty(tcCodigo)) this._Codigo = tcCodigo;
        }

        private void _CargaPropiedades()
        {
            this._Clave = "CODIGO";
            this._DataBase = "TPV";
            this._Tabla = "CANALES";
            this._Pantalla = "CANALES";

            if (_lTorbetro)
                // Condicion para que nos muestre solo los registros de la empresa
                this.Navegacion._Condicion = "EMPRESA = " + DB.SQLString(_cEmpresa);

            this._Browser_Campo_Predet = "NOMBRE";
            this._Browser_Campos = "CODIGO,NOMBRE";
            this._Browser_Clave = "CODIGO";
            this._Browser_Campos_No_Visibles = "EMPRESA";
            this._Browser_Titulos_Campos = "Código, Nombre del canal";


            if (_lTorbetro)
                // Condicion para que nos abra el browser solo con los registros de la empresa
                this._Browser_Condicion = "EMPRESA = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));

            // This goes through the overriding setter, so EMPRESA is written here as well.
            this._Codigo = string.Empty;
            this._FormManteBaseType = typeof(brinoria.articulo.Forms.frmCanal);
            this._TituloMantenimiento = "Mantenimiento de canales";
        }
        public override void _Load()
        {
            base._Load();
        }

        protected override string _Where()
        {
            string lcWhere = "";

            lcWhere = base._Where();

            // The company filter is appended only to a non-empty base clause. A base clause of
            // "codigo = 'A1'" gains "  and empresa = " plus the company, while an empty clause
            // stays empty.
            if (!(string.IsNullOrWhiteSpace(lcWhere)) && _lTorbetro)
                lcWhere = lcWhere + "  and empresa = " + DB.SQLString(this._cEmpresa);

            return lcWhere;
        }
 
    }
}
