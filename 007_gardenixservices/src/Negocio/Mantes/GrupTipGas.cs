/*
 * Maintains groups of cost types in the gruptipgas table of the SERVICES database, keyed by a code
 * padded to four characters, with a billing type and a billing article. The cost types belonging
 * to a group are reached through a TipoGastosGrupo relation that is created, registered and loaded
 * on first access. _FiltroTiposGastoPorGrupo separately reads into _dtTiposGasto the codes and
 * names of cost types whose GRUPO equals the group code. Deleting a group always defers to the
 * base delete.
 */
using System;
using System.Data;
using System.ComponentModel;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;

using System.ComponentModel.DataAnnotations;

namespace gardenix.services.Negocio.Mantes
{
    public class GrupTipGas : ewMante
    {
        #region Variables Privadas
        TipoGastosGrupo _oTipoGastosGrupo;
        #endregion
        #region Variables Públicas
        public bool _EnUso;
        public DataTable _dtTiposGasto;
        #endregion
        #region Variables Propiedad
        [FieldName("Codigo")]
        [DisplayName("CODIGO")]
        public override string _Codigo
        {
            get { return base._Codigo; }
            // "7" becomes "0007"; longer codes are kept whole, and null or empty values are stored
            // unchanged.
            set { base._Codigo = (!string.IsNullOrEmpty(value) ? value.ToString().PadLeft(4, '0') : value); }
        }

        public TipoGastosGrupo _TipoGastosGrupo
        {
            get
            {
                // Created only on first read, then registered with this maintenance and loaded;
                // later reads return the same instance.
                if (_oTipoGastosGrupo == null)
                {
                    _oTipoGastosGrupo = new TipoGastosGrupo(_Codigo);
                    _AddManteTRel(_oTipoGastosGrupo);
                    _oTipoGastosGrupo._Load();
                }
                return _oTipoGastosGrupo;
            }
        }
        
        [FieldName("TIPO_FAC")]
        [DisplayName("TIPO_FAC")]
        public gardenix.services.Negocio.Mantes.TipoGastos.TipoFacturacion _TipoFacturacion
        {
            // The enum is stored as its integer value.
            set { _Campo(this.GetFieldName("_TipoFacturacion"), Convert.ToInt32(value)); }
            get
            {
                TipoGastos.TipoFacturacion _TipoFacturacion;

                // The stored value is read back as text and parsed; Enum.TryParse accepts numeric
                // text, so "1" gives the member with value 1. Null, empty or unparseable text
                // falls back to Desglosado.
                if (!Enum.TryParse<TipoGastos.TipoFacturacion>(Convert.ToString(_Campo(this.GetFieldName("_TipoFacturacion"))),
                    out _TipoFacturacion))
                {
                    _TipoFacturacion = TipoGastos.TipoFacturacion.Desglosado;
                }
                return _TipoFacturacion;
            }
        }

        [FieldName("ARTICULO_FAC")]
        [DisplayName("ARTICULO_FAC")]
        public string _ArticuloFac
        {
            set { _Campo(this.GetFieldName("_ArticuloFac"), value); }
            get { return Convert.ToString(_Campo(this.GetFieldName("_ArticuloFac"))); }
        }
        #endregion
        #region Constructores

        public GrupTipGas()
        {
            Inicializar();
        }

        /// <summary>
        /// Constructor que acepta código
        /// </summary>
        public GrupTipGas(string tcCodigo) 
        {            
            Inicializar();
            // Inicializar clears _Codigo, so the code is set after it and before loading.
            _Codigo = tcCodigo;
            _Load();                   
        }
        #endregion
        #region Métodos Privados
        /// <summary>
        /// Carga la configuración inicial del mantenimiento
        /// </summary>
        void Inicializar()
        {
            _Clave = "Codigo";
            _DataBase = "SERVICES";
            _Tabla = "gruptipgas";
            this._TituloMantenimiento = "Mantenimiento de Grupo Tipo Coste";
            this._Pantalla = "gruptipgas";
            _FormManteBaseType = typeof(gardenix.services.Visual.Forms.frmGrupTipGas);
            _Codigo = string.Empty;

        }
        #endregion

        #region _Load

        /// <summary>
        /// Función que carga los datos del mantenimiento
        /// </summary>
        public override void _Load()
        {
            base._Load();
        }
        #endregion
        #region FuncionesPropias

        public void _FiltroTiposGastoPorGrupo()
        {
            // A fresh table replaces the previous result on each call.
            _dtTiposGasto = new DataTable();
            // Used only for its database and table names, which point the query at the cost-type
            // table.
            TipoGastos lotipogastos = new TipoGastos();

            DataTable lodtRetorno = new DataTable();
            DB.SQLExec(String.Format("SELECT " +
                               "[CODIGO]," +
                               "[NOMBRE] " +
                                       "FROM {0} WHERE [GRUPO] = {1}", DB.SQLDatabase(lotipogastos._DataBase, lotipogastos._Tabla), DB.SQLString(_Codigo.Trim(), 0, ' ')), ref _dtTiposGasto);
        }

        #endregion

        #region _Delete

        /// <summary>
        /// Función que borra los datos del mantenimiento
        /// </summary>
        public override bool _Delete()
        {
            //los grupos de tipos de gasto siempre se podrán borrar
            return base._Delete();
        }
        #endregion
    }
}
