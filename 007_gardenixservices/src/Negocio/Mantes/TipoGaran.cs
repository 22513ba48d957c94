/*
 * Maps the tipogaran table of the SERVICES database onto an ewMante maintenance entity holding a
 * two-digit zero-padded code and a decimal day count. Every constructor overload reaches the one
 * taking an ITipoGaranDA. That constructor stores it, runs Inicializar, sets any non-empty code
 * and calls _Load. _Delete blocks removal while services reference the warranty type, as reported
 * by the data-access object. _Obtener_Filtros_SageReports exposes the code and name as keyed
 * report filter values.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using gardenix.services.DataAccess.Interfaz;
using gardenix.services.DataAccess.Clases;

namespace gardenix.services.Negocio.Mantes
{
    public class TipoGaran : ewMante, ISageReportsFilterProvider
    {
        #region Campos propios
        #region Propiedades SQL
        [FieldName("Codigo")]
        [DisplayName("CODIGO")]
        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                // Two-character padding: "5" becomes "05", while null or empty stays unchanged.
                base._Codigo = !string.IsNullOrEmpty(value) ? value.ToString().PadLeft(2, '0') : value;
            }
        }
        [FieldName("Dias")]
        [DisplayName("DIAS")]
        public decimal _Dias
        {
            // Convert.ToDecimal yields 0 when the field value is null.
            get { return Convert.ToDecimal(_Campo(GetFieldName("_Dias"))); }
            set { _Campo(GetFieldName("_Dias"), value); }
        }
        #endregion
        private ITipoGaranDA _tipoGaranDA;
        public bool _EnUso;

        #endregion
        #region Constructores
        public TipoGaran() : this(null, new TipoGaranDA())
        {
        }
        public TipoGaran(string tcCodigo) : this(tcCodigo, new TipoGaranDA())
        {
        }
        public TipoGaran(ITipoGaranDA tipoGaranDA) : this(null, tipoGaranDA)
        {
        }
        public TipoGaran(string tcCodigo, ITipoGaranDA tipoGaranDA) : base(false, tipoGaranDA)
        {
            // Falls back to a new TipoGaranDA when none is given, so _Delete never calls through
            // null.
            _tipoGaranDA = tipoGaranDA ?? new TipoGaranDA();

            Inicializar();

            if (!string.IsNullOrEmpty(tcCodigo))
            {
                _Codigo = tcCodigo;
            }
            this._Load();
        }
        #endregion
        #region Inicializador
        /// <summary>
        /// Inicialidazdor
        /// </summary>
        private new void Inicializar()
        {
            _Clave = "Codigo";
            _DataBase = "SERVICES";
            _Tabla = "tipogaran";
            _TituloMantenimiento = "Mantenimiento de Tipos de Garantía";
            _Pantalla = "tipogaran";
            this._FormManteBaseType = typeof(Visual.Forms.frmTipoGaran);
            // VARIABLES
            _Codigo = string.Empty;
        }
        #endregion
        public override bool _Delete()
        {
            bool Borrar = false;
            DataTable dtValores = new DataTable();
            string Servicios = string.Empty;

            // The data-access result must carry an int "registros" column and the service number
            // at position 1, as read below.
            dtValores = _tipoGaranDA.Tabla_VerificaSiExistenRegistrosEnServiciosConEsteTipoDeGarantia(this._Codigo);

            if (dtValores == null || dtValores.Rows.Count == 0)
            {
                Borrar = true;
            }
            else
            {
                var registros = dtValores.AsEnumerable()
                                          .Where(y => y.Field<int>("registros") != 0)
                                          .ToList();
                if (registros.Count() == 0)
                {
                    Borrar = true;
                }
                else
                {
                    for (int i = 0; i < registros.Count(); i++)
                    {
                        if (!string.IsNullOrWhiteSpace(Servicios))
                        {
                            Servicios += " y ";
                        }
                        // Service numbers from rows with a non-zero count are joined with " y "
                        // for the error message.
                        Servicios += Convert.ToString(registros[i][1 /* Numero */]);
                    }
                }
            }
            if (Borrar)
            {
                return base._Delete();
            }
            else
                base._Error_Message = "Este código de tipo de garantía está asignado al servicio número " + Servicios.Trim() + ". No se puede borrar el tipo de garantía.";
            return Borrar;
        }
        /// <summary>
        /// Builds a new dictionary on each call with two entries. Their keys end with the trimmed
        /// ParamKey parameter, or with nothing when tdicParametros is null or lacks it. For a
        /// ParamKey of " 2 " the keys are wc_CodigoTipoGarantia2 and wc_DescripcionGarantia2.
        /// </summary>
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            string lcKey = "";
            Dictionary<string, object> ldoFilter = new Dictionary<string, object>();
            if (tdicParametros != null && tdicParametros.ContainsKey("ParamKey"))
            {
                lcKey = Convert.ToString(tdicParametros["ParamKey"]).Trim();
            }
            ldoFilter.Add(string.Format("wc_CodigoTipoGarantia{0}", lcKey), this._Codigo);
            // The description value is the inherited _Nombre property.
            ldoFilter.Add(string.Format("wc_DescripcionGarantia{0}", lcKey), this._Nombre);
            return ldoFilter;
        }
    }
}
