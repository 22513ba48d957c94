using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace brinoria.contabilidad {
	public class DepositoCuentas_InsP : ewbase.ewMante {
		#region Atributos

		#region >> Sección
        /// <summary>
        /// Indica si se ha de presentar el balance.
        /// </summary>
        /// <remarks>Indica si se ha de presentar el balance.</remarks>
        [DefaultValue(true)]
        public bool _BalanceS {
			get { return Convert.ToBoolean(_Campo("BalanceS")); }
			set { _Campo("BalanceS", value); }
		}

        /// <summary>
        /// Indica si se ha de presentar la cuenta de pérdidas y ganancias.
        /// </summary>
        /// <remarks>Indica si se ha de presentar la cuenta de pérdidas y ganancias.</remarks>
		[DefaultValue(true)]
        public bool _PyG {
			get { return Convert.ToBoolean(_Campo("PyG")); }
			set { _Campo("PyG", value); }
		}

        /// <summary>
        /// Indica si han de presentar el estado de cambios en el patrimonio neto.
        /// </summary>
        /// <remarks>Indica si han de presentar el estado de cambios en el patrimonio neto.</remarks>
        [DefaultValue(false)]
        public bool _ECPN {
			get { return Convert.ToBoolean(_Campo("ECPN")); }
			set { _Campo("ECPN", value); }
		}

        /// <summary>
        /// Indica si han de presentar el estado de flujos de efectivo.
        /// </summary>
        /// <remarks>Indica si han de presentar el estado de flujos de efectivo.</remarks>
		[DefaultValue(false)]
        public bool _EFE {
			get { return Convert.ToBoolean(_Campo("EFE")); }
			set { _Campo("EFE", value); }
		}

        /// <summary>
        /// Indica si han de presentar las notas de la memoria que son aplicables a la empresa.
        /// </summary>
        /// <remarks>Indica si han de presentar las notas de la memoria que son aplicables a la empresa.</remarks>
        [DefaultValue(true)]
        public bool _Memoria {
			get { return Convert.ToBoolean(_Campo("Memoria")); }
			set { _Campo("Memoria", value); }
		}

        /// <summary>
        /// Indica si se ha de presentar la certificación de la aprobación de las cuentas por todos los miembros del Órgano de Administración.
        /// </summary>
        /// <remarks>Indica si se ha de presentar la certificación de la aprobación de las cuentas por todos los miembros del Órgano de Administración.</remarks>
        [DefaultValue(true)]
        public bool _Certacuerd {
			get { return Convert.ToBoolean(_Campo("Certacuerd")); }
			set { _Campo("Certacuerd", value); }
		}

        /// <summary>
        /// Indica si se ha de presentar el informe de gestión.
        /// </summary>
        /// <remarks>Indica si se ha de presentar el informe de gestión.</remarks>
		[DefaultValue(false)]
        public bool _Infgestion {
			get { return Convert.ToBoolean(_Campo("Infgestion")); }
			set { _Campo("Infgestion", value); }
		}

        /// <summary>
        /// Indica si se ha de presentar Hoja de identificación.
        /// </summary>
        /// <remarks>Indica si se ha de presentar Hoja de identificación.</remarks>
        [DefaultValue(true)]
        public bool _Hojaident {
			get { return Convert.ToBoolean(_Campo("Hojaident")); }
			set { _Campo("Hojaident", value); }
		}

        /// <summary>
        /// Indica si el modelo empleado es el abreviado.
        /// </summary>
        /// <remarks>Indica si el modelo empleado es el abreviado.</remarks>
        [DefaultValue(true)]
        public bool _Modautoc {
			get { return Convert.ToBoolean(_Campo("Modautoc")); }
			set { _Campo("Modautoc", value); }
		}

       /// <summary>
        /// Indica si se incluye el certificado de auditoría o declaración de mención de falta de auditoría.
        /// </summary>
        /// <remarks>Indica si se incluye el certificado de auditoría o declaración de mención de falta de auditoría.</remarks>
        [DefaultValue(false)]
        public bool _CertSICAV {
            get { return Convert.ToBoolean(_Campo("CertSICAV")); }
            set { _Campo("CertSICAV", value); }
        }

        /// <summary>
        /// Indica si han de presentar el informe de auditoría.
        /// </summary>
        /// <remarks>Indica si han de presentar el informe de auditoría.</remarks>
		[DefaultValue(false)]
        public bool _Infauditor {
			get { return Convert.ToBoolean(_Campo("Infauditor")); }
			set { _Campo("Infauditor", value); }
		}

        /// <summary>
        /// Indica si el depósito de las cuentas se hace de forma voluntaria u obligatoria.
        /// </summary>
        /// <remarks>Indica si el depósito de las cuentas se hace de forma voluntaria u obligatoria.</remarks>
        public VoluntObli _VoluntObli {
            get {
                // Any stored value other than 1 reads as Voluntario (2), so a null-converted 0 or
                // an out-of-range number never makes Enum.Parse fail.
                return (VoluntObli)Enum.Parse(typeof(VoluntObli), _VoluntarioObligatorio == 1 ? "1" : "2");
            }
            set {
                // Only Obligatorio maps to 1; every other enum value, including an undefined cast,
                // is stored as 2.
                if (value == VoluntObli.Obligatorio)
                    _VoluntarioObligatorio = 1;
                else
                    _VoluntarioObligatorio = 2;
            }
        }

        /// <summary>
        /// Indica si el depósito de las cuentas se hace de forma voluntaria u obligatoria.
        /// </summary>
        /// <remarks>Indica si el depósito de las cuentas se hace de forma voluntaria u obligatoria.</remarks>
        [DefaultValue(1)]
        public int _VoluntarioObligatorio {
            // Backs _VoluntObli; the stored number must match the VoluntObli enum values (1
            // Obligatorio, 2 Voluntario).
            get { return Convert.ToInt32(_Campo("VoluntObli")); }
            set { _Campo("VoluntObli", value); }
        }

        /// <summary>
        /// Indica el tipo de la actualizacion de los datos del depósito de cuentas anuales.
        /// </summary>
        /// <remarks>Indica el tipo de la actualizacion de los datos del depósito de cuentas anuales.</remarks>
        public TipoAct _TipoAct {
            get {
                // Stored 1 and 2 map to PRIMERA and ACTUALIZACION; any other number, 0 included,
                // reads as RECTIFICACION (3).
                return (TipoAct)Enum.Parse(typeof(TipoAct), _TipoActualizacion == 1 ? "1" : (_TipoActualizacion == 2 ? "2" : "3"));
            }
            set {
                // Anything that is not PRIMERA or ACTUALIZACION is stored as 3, matching the
                // getter's fallback.
                if (value == TipoAct.PRIMERA)
                    _TipoActualizacion = 1;
                else if (value == TipoAct.ACTUALIZACION)
                    _TipoActualizacion = 2;
                else
                    _TipoActualizacion = 3;
            }
        }


        /// <summary>
        /// Indica el tipo de la actualizacion de los datos del depósito de cuentas anuales.
        /// </summary>
        /// <remarks>Indica el tipo de la actualizacion de los datos del depósito de cuentas anuales.</remarks>
        [DefaultValue(2)]
        public int _TipoActualizacion {
            // Backs _TipoAct, stored in column ActDatos; values follow the TipoAct enum (1, 2, 3).
            get { return Convert.ToInt32(_Campo("ActDatos")); }
            set { _Campo("ActDatos", value); }
        }

        /// <summary>
        /// Indica la fecha de ultima de actualización de los datos del depósito de cuentas anuales.
        /// </summary>
        /// <remarks>Indica la fecha de ultima de actualización de los datos del depósito de cuentas anuales.</remarks>
        public DateTime? _FechaCambioDatos {
            get {
                object foo = _Campo("FECHAACT");
                // The column may hold DBNull or nothing at all; both read as null instead of
                // throwing in Convert.ToDateTime.
                if (foo != DBNull.Value && foo != null)
                    return Convert.ToDateTime(foo);
                else
                    return null;
            }
            set {
                DateTime? foo;
                if (value != null) {
                    // Only the date part is stored; for example 15:30 on a given day is saved as
                    // that day at 00:00.
                    var zzzz = Convert.ToDateTime(value).Date;
                    foo = zzzz;
                }
                else
                    foo = value;

                // A null value is written as null, leaving the column empty rather than holding a
                // default date.
                _Campo("FECHAACT", foo);
            }
        }

        /// <summary>
        /// Indica el código ROAC.
        /// </summary>
        /// <remarks>Indica el código ROAC.</remarks>
        [DefaultValue("")]
        public string _ROAC {
            get { return Convert.ToString(_Campo("ROAC")); }
            set { _Campo("ROAC", value); }
        }

        /// <summary>
        /// Indica el segundo código ROAC.
        /// </summary>
        /// <remarks>Indica el segundo código ROAC.</remarks>
        [DefaultValue("")]
        public string _ROAC2 {
            get { return Convert.ToString(_Campo("ROAC2")); }
            set { _Campo("ROAC2", value); }
        }

        /// <summary>
        /// Indica la fecha de la auditoría.
        /// </summary>
        /// <remarks>Indica la fecha de la auditoría.</remarks>
        public DateTime? _FechaAuditoria {
            get
            {
                object foo = _Campo("FECHAAUDI");
                // Same null handling as _FechaCambioDatos: DBNull or null reads as no date.
                if (foo != DBNull.Value && foo != null)
                    return Convert.ToDateTime(foo);
                else
                    return null;
            }
            set
            {
                DateTime? foo;
                if (value != null)
                {
                    // Time of day is dropped so only the audit date is kept.
                    var zzzz = Convert.ToDateTime(value).Date;
                    foo = zzzz;
                }
                else
                    foo = value;

                _Campo("FECHAAUDI", foo);
            }
        }

        /// <summary>
        /// Indica si se ha de presentar, documentos que acompañan la presentación.
        /// </summary>
        /// <remarks>Indica si se ha de presentar, documentos que acompañan la presentación.</remarks>
		[DefaultValue(false)]
        public bool _Otrosdoc {
			get { return Convert.ToBoolean(_Campo("Otrosdoc")); }
			set { _Campo("Otrosdoc", value); }
		}

        /// <summary>
        /// Indica el número de páginas de documentos.
        /// </summary>
        /// <remarks>Indica el número de páginas de documentos.</remarks>
        [DefaultValue(0)]
        public decimal _Numero {
            get { return Convert.ToDecimal(_Campo("Numero")); }
            set { _Campo("Numero", value); }
        }

        /// <summary>
        /// Indica si se incluye la aplicación del resultado del ejercicio.
        /// </summary>
        [DefaultValue(false)]
        public bool _Ingestion {
            get { return Convert.ToBoolean(_Campo("Ingestion")); }
            set { _Campo("Ingestion", value); }
        }

        /// <summary>
        /// Indica si se incluye el informe separado.
        /// </summary>
        /// <remarks>Indica si se incluye el informe separado.</remarks>
        [DefaultValue(false)]
        public bool _Infsepara {
            get { return Convert.ToBoolean(_Campo("Infsepara")); }
            set { _Campo("Infsepara", value); }
        }

        /// <summary>
        /// Indica si se han retenido beneficios para constituir o aumentar reservas voluntarias antes del 1 de enero de 2015.
        /// </summary>
        /// <remarks>Indica si se han retenido beneficios para constituir o aumentar reservas voluntarias antes del 1 de enero de 2015.</remarks>
        [DefaultValue(false)]
        public bool _Retencion {
            get { return Convert.ToBoolean(_Campo("Retencion")); }
            set { _Campo("Retencion", value); }
        }

        /// <summary>
        /// Indica si ha de presentar declaracion de cambio de auditor firmante o empresa auditora.
        /// </summary>
        /// <remarks>Indica si ha de presentar declaracion de cambio de auditor firmante o empresa auditora.</remarks>
        [DefaultValue(true)]
        public bool _Declambi {
            get { return Convert.ToBoolean(_Campo("Declambi")); }
            set { _Campo("Declambi", value); }
        }


        /// <summary>
        /// Wraps _Declambi_S as an enum: true reads as SI (1), false as NO (2).
        /// </summary>
        public DeclambiS _DeclambiS {
            get {
                return (DeclambiS)Enum.Parse(typeof(DeclambiS), _Declambi_S ? "1" : "2");
            }
            set {
                // Only SI sets true; NO or any other value stores false.
                if (value == DeclambiS.SI)
                    _Declambi_S = true;
                else
                    _Declambi_S = false;
            }
        }

        /// <summary>
        /// Indica si ha de presentar declaracion sin aceptacion.
        /// </summary>
        /// <remarks>Indica si ha de presentar declaracion sin aceptacion.</remarks>
        [DefaultValue(false)]
        public bool _Declambi_S {
            get { return Convert.ToBoolean(_Campo("DeclambiS")); }
            set
            {
                if (value)
                    _Campo("DeclambiS", true);
                else
                    _Campo("DeclambiS", false); ;
            }
        }

        /// <summary>
        /// Indica si se ha de presentar la convocatoria de la junta general o las alegaciones de los socios.
        /// </summary>
        /// <remarks>Indica si se ha de presentar la convocatoria de la junta general o las alegaciones de los socios.</remarks>
        [DefaultValue(false)]
        public bool _Anconvoc {
            get { return Convert.ToBoolean(_Campo("Anconvoc")); }
            set { _Campo("Anconvoc", value); }
        }

        /// <summary>
        /// Indica si un auditor es socio o directivo de la entidad auditora que realizo la auditoria de las cuentas.
        /// </summary>
        /// <remarks>Indica si un auditor es socio o directivo de la entidad auditora que realizo la auditoria de las cuentas.</remarks>
        public bool _Decltitul {
            get { return Convert.ToBoolean(_Campo("Decltitul")); }
            set { _Campo("Decltitul", value); }
        }

        /// <summary>
        /// Indica si la entidad no se puede considerar empresa en crisis.
        /// </summary>
        /// <remarks>Indica si la entidad no se puede considerar empresa en crisis.</remarks>
        public bool _DecltitulS {
            get { return Convert.ToBoolean(_Campo("DecltitulS")); }
            set { _Campo("DecltitulS", value); }
        }

        [DefaultValue(false)]
        public bool _Docservic {
            get { return Convert.ToBoolean(_Campo("Docservic")); }
            set { _Campo("Docservic", value); }
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [DefaultValue(false)]
        public bool _ISPXP {
            get { return Convert.ToBoolean(_Campo("ISPXP")); }
            set { _Campo("ISPXP", value); }
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [DefaultValue(2)]
        public int _PRESISPXP {
            get { return Convert.ToInt32(_Campo("PRESISPXP")); }
            set { _Campo("PRESISPXP", value); }
        }

        /// <summary>
        /// Indica si se incluye una declaración responsable del Administrador o del Director General en la que añaden la información financiera y en la que manifiestan que la o las cuentas anuales y el Informe de gestión, en su caso, elaboradas por el Órgano de Administración aplicando un marco de información financiera sobre sostenibilidad reconocido, es decir informe que se incluye como preámbulo a la información que se facilita sobre este último.
        /// Además, manifestará que la información sobre sostenibilidad contenida en el Informe de gestión junto con la información que se comunica en las cuentas anuales, ha sido preparada de conformidad con dicho marco de información y que contiene una visión fiable, equilibrada y comprensible del estado no financiero de la entidad, de sus operaciones, de sus resultados y de sus riesgos, e incluir además la información a que hace referencia el anterior artículo 35 de la Ley 11/2018 sobre el contenido mínimo del estado de información no financiera.
        /// </summary>
        /// <remarks> Indica si se incluye una declaración responsable del Administrador o del Director General en la que añaden la información financiera y en la que manifiestan que la o las cuentas anuales y el Informe de gestión, en su caso, elaboradas por el Órgano de Administración aplicando un marco de información financiera sobre sostenibilidad reconocido, es decir informe que se incluye como preámbulo a la información que se facilita sobre este último.
        /// Además, manifestará que la información sobre sostenibilidad contenida en el Informe de gestión junto con la información que se comunica en las cuentas anuales, ha sido preparada de conformidad con dicho marco de información y que contiene una visión fiable, equilibrada y comprensible del estado no financiero de la entidad, de sus operaciones, de sus resultados y de sus riesgos, e incluir además la información a que hace referencia el anterior artículo 35 de la Ley 11/2018 sobre el contenido mínimo del estado de información no financiera.</remarks>
        [DefaultValue(true)]
        public bool _COVID {
            get { return Convert.ToBoolean(_Campo("COVID")); }
            set { _Campo("COVID", value); }
        }
        #endregion << Sección

        #region >> Declaraciones públicas
        /// <summary>
        /// Key for this session built as user#MACHINE#windowsUser; the first two parts are
        /// upper-cased, the Windows user name keeps its case.
        /// </summary>
        internal string _lcUsuario = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" + Environment.MachineName.Trim().ToUpper() + "#" + Environment.UserName.Trim();
        /// <summary>
        /// Read once when the object is created; a later company change in the global variables
        /// does not reach this instance.
        /// </summary>
        internal string _lcEmpresa = global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
        internal DateTime _ldPeriodoIni = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodoini"));
        internal DateTime _ldPeriodoFin = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodofin"));
        internal string _lcAny = global.EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
        #endregion >> Declaraciones públicas


        #endregion Atributos

        #region >> Servicios

        #region << Constructores

        /// <summary>
        /// Constructor de la clase
        /// </summary>
		public DepositoCuentas_InsP() {
            // Sets key, table and form first; _Load relies on _Clave, _Tabla and _Codigo being in
            // place.
            inicializarConstructor();

            // The parameterless constructor always works on the current company.
            _Codigo = _lcEmpresa;
            _Load();
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="tcCodigo">Codigo de la empresa</param>
        public DepositoCuentas_InsP(string tcCodigo) {
            // _Load below queries and inserts using the code passed, so the default row is
            // created for that company.
            inicializarConstructor(tcCodigo);
            _Load();
        }

        /// <summary>
        /// Inicializamos constructor de la clase
        /// </summary>
        /// <param name="tcCodigo">Codigo de la empresa</param>
        private void inicializarConstructor(string tcCodigo = "") {
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "DC_INSP";
            _Pantalla = "DEPOCUEN";
            _FormManteBaseType = typeof(frmDepositoCuentas);
            _Codigo = tcCodigo;

        }
        #endregion << Constructores

		#region << Métodos públicos

        /// <summary>
        /// Cargamos los datos de la instancia actual
        /// </summary>
        public override void _Load() {
            _Pantalla = "DEPOCUEN";

            DataTable ldtRelacion = new DataTable();
		    // Looks for this company's row before the base load so there is always a row to read.
		    db.DB.SQLExec("SELECT * FROM " + db.DB.SQLDatabase("GESTION", "DC_INSP") + " WHERE codigo = " + db.DB.SQLString(Convert.ToString(_Codigo)),ref ldtRelacion);
		    // A null table skips the insert; only a query that returned zero rows creates the
		    // default row.
		    if (ldtRelacion != null && ldtRelacion.Rows.Count == 0)
		        db.DB.SQLExec("INSERT INTO "+ db.DB.SQLDatabase("GESTION", "DC_INSP") +" (codigo, BalanceS, PyG, ECPN, EFE, Memoria, Certacuerd, Infgestion, Hojaident, "+
                 	" Modautoc, CertSICAV, Infauditor, ROAC, Otrosdoc, Numero, Ingestion, Infsepara, " +
                " Retencion, Declambi, DeclambiS, Anconvoc, Decltitul, DecltitulS, Docservic, " +
                " VoluntObli, ROAC2, FechaAudi, Covid) VALUES(" + db.DB.SQLString(Convert.ToString(_Codigo)) + ", 1 , 1, 0, 0, 1, 1, 0, 1,  1, 0, 0, '', 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0,  1, '', null, 1)");
			// Runs after the insert so the base load finds the freshly created row.
			base._Load();
		}

        public override bool _Save()
        {
            return base._Save();
        }

        public override void _Cancel()
        {
            // Reloads after the base cancel so the fields show the stored values again, recreating
            // the default row if it was missing.
            base._Cancel();
            this._Load();
        }

        #endregion << Métodos públicos

		#endregion >> Servicios

        public enum DeclambiS
        {
            [Description("SI")]
            SI = 1,
            [Description("NO")]
            NO = 2
        }

        public enum TipoAct
        {
            [Description("PRIMERA")]
            PRIMERA = 1,
            [Description("ACTUALIZACIÓN")]
            ACTUALIZACION = 2,
            [Description("RECTIFICACIÓN")]
            RECTIFICACION = 3
        }

        public enum VoluntObli
        {
            [Description("Obligatorio")]
            Obligatorio = 1,
            [Description("Voluntario")]
            Voluntario = 2
        }


    }
}
