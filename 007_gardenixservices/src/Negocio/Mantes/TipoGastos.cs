/*
 * Maps the tipogastos table of the SERVICES database onto an ewMante maintenance entity with mask,
 * cost, group, article, billable and use-cost columns and a two-digit zero-padded code.
 * Inicializar configures table, key, screen and form type and blanks the code, so the code
 * constructor assigns the code only after it and then loads. _Save_Before rejects saves while
 * group or article is blank, and warns the user only when a form is linked. _Delete runs two
 * reference checks in order, first on D_SERVICIOS and then on TEC_ART rows with this code in
 * TIPOGASTO. It deletes only when both find nothing.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.services.Negocio.Mantes
{
    public class TipoGastos : ewMante
    {
        #region Campos propios

        #region Propiedades SQL
        [FieldName("Mascara")]
        [DisplayName("MASCARA")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Mascara
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Mascara"))); }
            set { _Campo(GetFieldName("_Mascara"), value); }
        }
        [FieldName("Coste")]
        [DisplayName("COSTE")]
        public decimal _Coste
        {
            // Convert.ToDecimal gives 0 for a null value, and the Convert.ToBoolean getters below
            // give false.
            get { return Convert.ToDecimal(_Campo(GetFieldName("_Coste"))); }
            set { _Campo(GetFieldName("_Coste"), value); }
        }
        [FieldName("Grupo")]
        [DisplayName("GRUPO")]
        public string _Grupo
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Grupo"))); }
            set { _Campo(GetFieldName("_Grupo"), value); }
        }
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
                // Two-character padding: "3" becomes "03"; null or empty stays unchanged.
                base._Codigo = !string.IsNullOrEmpty(value) ? value.ToString().PadLeft(2, '0') : value;
            }
        }
        [FieldName("Articulo")]
        [DisplayName("ARTICULO")]
        public string _Articulo
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Articulo"))); }
            set { _Campo(GetFieldName("_Articulo"), value); }
        }
        [FieldName("Facturable")]
        [DisplayName("FACTURABLE")]
        public bool _Facturable
        {
            get { return Convert.ToBoolean(_Campo(GetFieldName("_Facturable"))); }
            set { _Campo(GetFieldName("_Facturable"), value); }
        }
        [FieldName("UsarCoste")]
        [DisplayName("USARCOSTE")]
        public bool _UsarCoste
        {
            get { return Convert.ToBoolean(_Campo(GetFieldName("_UsarCoste"))); }
            set { _Campo(GetFieldName("_UsarCoste"), value); }
        }
        #endregion
        public bool _EnUso;
        /// <summary>
        /// The Description attributes attach a display text to each of the two values.
        /// </summary>
        public enum TipoFacturacion
        {
            [Description("Desglosado")] Desglosado,
            [Description("Agrupado")] Agrupado
        }
        #endregion
        #region Constructores
        public TipoGastos() { Inicializar(); }
        public TipoGastos(string tcCodigo)
        {
            Inicializar();
            
            _Codigo = tcCodigo;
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
            _Tabla = "tipogastos";
            _TituloMantenimiento = "Mantenimiento de Tipos de Coste";
            _Pantalla = "tipogastos";
            this._FormManteBaseType = typeof(Visual.Forms.frmTipoGastos);
            // VARIABLES
            _Codigo = string.Empty;
        }
        #endregion

        /// <summary>
        /// Public pass-through to GetFieldName, resolving a property name such as "_Grupo" the same
        /// way the property accessors do.
        /// </summary>
        public string _GetFieldName(string name)
        {
            return GetFieldName(name);
        }

        public override bool _Save_Before()
        {
            // The checks run in every state except Navegando.
            if (_Estado != _EstadosMantenimiento.Navegando)
            {
                if (string.IsNullOrWhiteSpace(_Grupo))
                {
                    // A message box appears only when _LinkForm is true. Without a linked form the
                    // save is still refused, and callers only see false.
                    if (_LinkForm == true)
                    {
                        FUNCTIONS._MessageBox("Falta indicar el grupo del tipo de coste.", "Tipo de coste", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return false;
                }
                // Checked only after the group passes, so a record missing both warns about the
                // group alone.
                if (string.IsNullOrWhiteSpace(_Articulo))
                {
                    if (_LinkForm == true)
                    {
                        FUNCTIONS._MessageBox("Falta indicar el concepto facturable del tipo de coste.", "Tipo de coste", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return false;
                }
            }
            // Once both checks pass, the base validation decides whether the save goes ahead.
            return base._Save_Before();
        }
        /// <summary>
        /// Evento borrado
        /// </summary>
        /// <returns></returns>
        public override bool _Delete()
        {
            bool Borrar = false;
            System.Data.DataTable dtValores = new System.Data.DataTable();
            string SQL, Tecnicos = string.Empty;

            // First check: D_SERVICIOS rows with this code in TIPOGASTO and their highest NUMERO,
            // with quotes in the code doubled for the SQL literal.
            SQL = DB.SQLDatabase(tcDatabase: "SERVICES", tcTabla: "D_SERVICIOS");
            SQL = $"SELECT COUNT(*) AS registros, Max(NUMERO) FROM {SQL} " +
                            $" WHERE TIPOGASTO = '" + (this._Codigo ?? string.Empty).Replace("'", "''") + "'";
            DB.SQLExec(SQL, ref dtValores);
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
                        if (!string.IsNullOrWhiteSpace(Tecnicos))
                        {
                            Tecnicos += " y ";
                        }
                        // Tecnicos collects service numbers here. This branch leaves Borrar false,
                        // so the string is still empty whenever the second check starts.
                        Tecnicos += Convert.ToString(registros[i][1 /* Numero */]);
                    }
                }
            }
            if (Borrar)
            {
                // Reset so the TEC_ART check must itself allow the delete; passing the first check
                // alone is not enough.
                Borrar = false;

                // The second check reuses dtValores and fetches the highest TECNICO value instead
                // of a service number.
                SQL = DB.SQLDatabase(tcDatabase: "SERVICES", tcTabla: "TEC_ART");
                SQL = $"SELECT COUNT(*) AS registros, Max(TECNICO) FROM {SQL} " +
                                $" WHERE TIPOGASTO = '" + (this._Codigo ?? string.Empty).Replace("'", "''") + "'";
                DB.SQLExec(SQL, ref dtValores);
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
                            if (!string.IsNullOrWhiteSpace(Tecnicos))
                            {
                                Tecnicos += " y ";
                            }
                            Tecnicos += Convert.ToString(registros[i][1 /* TECNICO */]);
                        }
                    }
                }
                // The base delete runs, and its result is returned, only when both checks find no
                // reference.
                if (Borrar)
                {
                    return base._Delete();
                }
                else
                    base._Error_Message = "Este código de tipo de coste está asignado al técnico " + Tecnicos.Trim() + ". No se puede borrar el tipo de coste.";

            }
            else
                base._Error_Message = "Este código de tipo de coste está asignado al servicio número " + Tecnicos.Trim() + ". No se puede borrar el tipo de coste.";
            // A failing check leaves Borrar false and sets the matching message. That message
            // names the service number for the first check or the technician for the second.
            return Borrar;
        }
    }
}
