/*
 * Maps one row of the serattec table in the SERVICES database onto an ewMante maintenance entity,
 * exposing its columns as string properties that read and write through the base field store.
 * Inicializar sets the key column, database, table, title, screen and form type, and it resets the
 * code to empty. For that reason each constructor runs it before anything else. The code setter
 * left-pads with zeros so keys keep a fixed width. _Delete refuses removal while any C_SERVICIOS
 * row has this code in its SAT column, and reports the highest service number found instead.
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
    public class SerAtTec : ewMante
    {
        #region Campos propios
        #region Propiedades SQL
        /// <summary>
        /// Null or empty codes pass through untouched; any other value is padded to five
        /// characters, so "42" is stored as "00042", and a code already five or more long is kept
        /// as is.
        /// </summary>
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
                base._Codigo = !string.IsNullOrEmpty(value) ? value.ToString().PadLeft(5, '0') : value;
            }
        }
        [FieldName("Codpos")]
        [DisplayName("C. Postal")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Codpos
        {
            // Convert.ToString turns a null field value into an empty string, so readers get ""
            // rather than null; the same holds for each text property below.
            get { return Convert.ToString(_Campo(GetFieldName("_Codpos"))); }
            set { _Campo(GetFieldName("_Codpos"), value); }
        }
        [FieldName("Direccion")]
        [DisplayName("Dirección")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Direccion
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Direccion"))); }
            set { _Campo(GetFieldName("_Direccion"), value); }
        }
        [FieldName("Email")]
        [DisplayName("EMAIL")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Email
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Email"))); }
            set { _Campo(GetFieldName("_Email"), value); }
        }
        [FieldName("Poblacion")]
        [DisplayName("POBLACION")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Poblacion
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Poblacion"))); }
            set { _Campo(GetFieldName("_Poblacion"), value); }
        }
        [FieldName("Provincia")]
        [DisplayName("PROVINCIA")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Provincia
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Provincia"))); }
            set { _Campo(GetFieldName("_Provincia"), value); }
        }
        [FieldName("Telefono")]
        [DisplayName("TELEFONO")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Telefono
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Telefono"))); }
            set { _Campo(GetFieldName("_Telefono"), value); }
        }
        [FieldName("Telefono2")]
        [DisplayName("TELEFONO2")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Telefono2
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Telefono2"))); }
            set { _Campo(GetFieldName("_Telefono2"), value); }
        }
        [FieldName("Telefono3")]
        [DisplayName("TELEFONO3")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Telefono3
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Telefono3"))); }
            set { _Campo(GetFieldName("_Telefono3"), value); }
        }
        #endregion
        public bool _EnUso;
        #endregion
        #region Constructores
        public SerAtTec() { Inicializar(); }
        /// <summary>
        /// The code is assigned after Inicializar, which would otherwise blank it, and only then is
        /// _Load called.
        /// </summary>
        public SerAtTec(string tcCodigo)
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
            _Tabla = "serattec";
            _TituloMantenimiento = "Mantenimiento de Servicios de Asistencia Técnica";
            _Pantalla = "serattec";
            this._FormManteBaseType = typeof(Visual.Forms.frmSerAtTec);
            // VARIABLES
            _Codigo = string.Empty;
        }
        #endregion
        /// <summary>
        /// Evento borrado
        /// </summary>
        /// <returns></returns>
        public override bool _Delete()
        {
            bool Borrar = false;
            DataTable dtValores = new DataTable();
            string SQL, Servicios = string.Empty;

            // Counts the C_SERVICIOS rows whose SAT equals this code and fetches their highest
            // NUMERO. The code is embedded as a quoted literal with single quotes doubled, so O'X
            // becomes O''X. As an aggregate without GROUP BY, the query yields one row even when
            // nothing matches, with a count of zero.
            SQL = DB.SQLDatabase(tcDatabase: "SERVICES", tcTabla: "C_SERVICIOS");
            SQL = $"SELECT COUNT(*) AS registros, Max(NUMERO) FROM {SQL} " +
                            $" WHERE SAT = '" + (this._Codigo ?? string.Empty).Replace("'", "''") + "'";
            DB.SQLExec(SQL, ref dtValores);
            // A null or empty result is taken as no references, which allows the delete.
            if (dtValores == null || dtValores.Rows.Count == 0)
            {
                Borrar = true;
            }
            else
            {
                // Keeps only rows with a non-zero count, because a zero count means the code is
                // unused.
                var registros = dtValores.AsEnumerable()
                                          .Where(y => y.Field<int>("registros") != 0)
                                          .ToList();
                if (registros.Count() == 0)
                {
                    Borrar = true;
                }
                else
                {
                    // Joins the kept rows' max numbers with " y ". With the single aggregate row
                    // this is one number: three matches numbered 10, 11 and 12 give "12".
                    for (int i = 0; i < registros.Count(); i++)
                    {
                        if (!string.IsNullOrWhiteSpace(Servicios))
                        {
                            Servicios += " y ";
                        }
                        Servicios += Convert.ToString(registros[i][1 /* Numero */]);
                    }
                }
            }
            // When allowed, the result of the base delete is returned; otherwise _Error_Message is
            // set and false is returned, leaving the record in place.
            if (Borrar)
            {
                return base._Delete();
            }
            else
                base._Error_Message = "Este código de Servicio de asistencia técnica está asignado al servicio número " + Servicios.Trim() + ". No se puede borrar el SAT.";
            return Borrar;
        }
    }
}
