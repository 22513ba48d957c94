/*
 * Defines the built-in Comunicados addon module. The constructor fills its catalogue fields, and
 * the module counts as active when a WL_COMUNICADOS option is marked true in the COMUNES option
 * tables. Installing in the After phase registers a Comunicados menu row in GESTION PROGRAMS,
 * creates default templates, and turns an option on for every company plus the global variable.
 * Uninstalling in the After phase deletes that row and turns them off. The module also supplies a
 * list control for the Comunicados form and an extra browser column for contact tables, and checks
 * activity per group in each group's own COMU databases.
 */
using brinoria.db;
using CallaBex.S50.AddonsVirtuales.Clases;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.interficies;
using CallaBex.S50.Comunicados.Negocio.Clases;
using CallaBex.S50.Comunicados.Visual.UserControls;
using CallaBex.S50.Comunicados.Visual.Forms;

namespace CallaBex.S50.AddonsVirtuales
{
    public class Comunicados : ModuloVirtual
    {
        /// <summary>
        /// Name of the option flag and global variable that mark the addon as enabled; the queries
        /// match it regardless of the column's case.
        /// </summary>
        private readonly string _NombreVariable = "WL_COMUNICADOS";
        private comunicadosConfig _oConfiguracion;
        /// <summary>
        /// Created on first read and reused afterwards.
        /// </summary>
        public comunicadosConfig _Configuracion
        {
            get
            {
                if (_oConfiguracion == null)
                {
                    _oConfiguracion = new comunicadosConfig();
                }

                return _oConfiguracion;
            }
        }
        public override string Firma { get; set; }
        /// <summary>
        /// Evaluated on every read by asking the licence check for COMUNICADOS.
        /// </summary>
        public bool _BajaSuscripcion => LICENCIAS._BajaSuscripcion("COMUNICADOS");

        public Comunicados()
        {
            string lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();

            Id = 55;
            Nombre = "COMUNICADOS";
            Revision = 1;
            Nombre2 = "Comunicados";
            Activo = true;
            Libreria = "Sage.50";
            Clase = "Comunicados";
            // Visibility is read from the database once, here, while Condition queries again each
            // time it is called.
            Visible = AddonActivo(); 
            Instalado = true;
            Tipo = 2; //modulo virtual
            Solucion = 2; // modulo contable
            SmallProf = 0;
            Descripcion = "Gestión de Comunicados";
            Observaciones = "Permite el uso de Comunicados.";
            _UrlAyudaAddon = "https://help.example/Content/ADDONS/Gestion-de-comunicados/guia-uso-addon-comunicados.htm";
            ModuloConfigType = (typeof(comunicadosConfig));
        }

        private bool AddonActivo()
        {
            DataTable dt = new DataTable();
            // Looks for a COMUNES option whose VARIABLE matches WL_COMUNICADOS and that has an
            // OPCEMP row with estado true; no company filter is applied, so the option being on
            // for any company counts.
            DB.SQLExec(@"
                            SELECT codigo FROM " + DB.SQLDatabase("COMUNES", "OPCFLAG") +
                            " o " +
                            "LEFT JOIN " + DB.SQLDatabase("COMUNES", "OPCEMP") +
                            " c ON o.codigo = c.tipo_opc " +
                            "WHERE upper(o.VARIABLE) = " + DB.SQLString(_NombreVariable) + "  and c.estado = " + DB.SQLTrue()
                        , ref dt);
            // A null table or no rows means inactive; the table is disposed before returning.
            var result = dt != null && dt.Rows.Count > 0;
            FUNCTIONS._DisposeDatatable(dt);
            return result;
        }

        protected override bool Condition()
        {
            return this.AddonActivo();
        }

        public override object _GetListaPrevia(string tcClass, Type oTipoObjeto, string tcPantalla)
        {

            // Only frmComunicados gets a custom list control; any other class returns null.
            if (tcClass == typeof(frmComunicados).FullName)
            {
                return new btBrowComunicados();
            }

            return null;
        }

        public override IBrowserPropiedadesExtendidas _BindBrowser(string browsertabla)
        {
            return base._BindBrowser(browsertabla);
        }

        /// <summary>
        /// Returns the Comunicados label column extender for the five contact tables listed below,
        /// compared in lower case, and null for every other table.
        /// </summary>
        public override IBrowserColumnsExtender _BrowserColumnsExtender(string browsertabla, string sql)
        {
            IBrowserColumnsExtender loExtends = null;
            ArrayList loArraylist = new ArrayList();

            loArraylist.Add("clientes");
            loArraylist.Add("prclient");
            loArraylist.Add("proveed");
            loArraylist.Add("vendedor");
            loArraylist.Add("usuarios");

            var lcTabla = browsertabla.ToLower();
            if ((loArraylist.IndexOf(lcTabla) >= 0))
                loExtends = new RelacionadasComunicadosBrowserColumnsExtender();

            return loExtends;
        }


        public override object _Extension(string _key, brinoria.interficies.IMante _mantePrincipal)
        {
            object _objeto = base._Extension(_key, _mantePrincipal);
            _key = _key.ToLower().Trim();

            if (_key == "clientes")
            {
                var _tabla = _mantePrincipal._Nombre;
            }

            return _objeto;
        }

        public override object _ExtensionManteTRel(string _key, brinoria.interficies.IManteTRel _manteTRelPrincipal, int _ordenAddon)
        {
            _key = _key.ToLower().Trim();

            return null;
        }

        public override void _BindForm(string _nombreForm, brinoria.interficies.IFormBase _formBase)
        {
            base._BindForm(_nombreForm, _formBase);

            _nombreForm = _nombreForm.ToLower().Trim();
            if (_nombreForm == "formmante")
            {
                _nombreForm = _formBase._Pantalla.ToLower().Trim();
            }
        }

        public override void _BindBrowserPropiedadesExtendidas(IBrowserPropiedadesExtendidas browserpropiedadesextendidas)
        {
            base._BindBrowserPropiedadesExtendidas(browserpropiedadesextendidas);
            var propiedadesextendidasname = ((BrowserPropiedadesExtendidas)browserpropiedadesextendidas).Name.ToLower().Trim();
        }

        public override bool _Load()
        {
            bool _result = base._Load();

            return _result;
        }

        public override bool _Unload()
        {
            return base._Unload();
        }

        /// <summary>
        /// When the WL_COMUNICADOS global variable is true, the menu row is ensured again before
        /// the fields are refreshed and the base update runs.
        /// </summary>
        public override bool _Update()
        {
            if (_GetVariable())
            {
                Insertar_Registro_Tabla_Programs();
            }

            _ActualizarCampos();
            
            return base._Update();
        }

        /// <summary>
        /// Only after a successful base uninstall in the After phase are the menu row and option
        /// removed; the result then comes from _SetVariable, which in this code always returns
        /// true.
        /// </summary>
        public override bool _Desinstalar(TipoExecute tcExecute)
        {
            bool _resul = true;
            _resul = base._Desinstalar(tcExecute);

            if (_resul && tcExecute == TipoExecute.After)
            {
                DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "PROGRAMS") + " WHERE UPPER(NOMBRE)='COMUNICADOS'");
                _resul = _SetVariable(false);
            }

            return _resul;
        }
        public override bool _Instalar(TipoExecute tcExecute)
        {
            // In the After phase, after a successful base install, this registers the menu,
            // creates default templates and enables the option; _SetVariable's result is ignored,
            // so the return value comes from the base install alone.
            bool _resul = base._Instalar(tcExecute);

            if (_resul && tcExecute == TipoExecute.After)
            {

                Insertar_Registro_Tabla_Programs();

                comunicadosConfig lo_config = new comunicadosConfig();
                lo_config._CreateDefaultTemplates();

                _SetVariable(true);
            }

            return _resul;
        }
        /// <summary>
        /// Any matching row from any group makes the result true.
        /// </summary>
        public override bool GetActivoGrupos(List<string> tlstGrupos)
        {
            var loGrupo = false;
            DataTable _dt = new DataTable();
            String lcComando = "";
            // Each group adds one query on its own COMU database, joined by UNION; with an empty
            // list no query runs and the result is false.
            foreach (var grupo in tlstGrupos)
            {
                // Each group code is appended to COMU to name that group's database, so groups 01
                // and 02 are queried in COMU01 and COMU02 through SQLDatabaseReal.
                string lcOpcflag = "COMU" + grupo;

                if ((String.IsNullOrWhiteSpace(lcComando) == false))
                    lcComando += " UNION ";

                lcComando += @"
                         SELECT codigo FROM " + DB.SQLDatabaseReal(lcOpcflag, "OPCFLAG") +
                         " o " +
                         "LEFT JOIN " + DB.SQLDatabaseReal(lcOpcflag, "OPCEMP") +
                         " c ON o.codigo = c.tipo_opc" +
                         @" WHERE lower(o.VARIABLE) = " + DB.SQLString(this._NombreVariable.ToLower()) + " and c.estado = " + DB.SQLTrue() + " ";
            }

            if ((String.IsNullOrWhiteSpace(lcComando) == false))
                DB.SQLExec(lcComando, ref _dt);
            loGrupo = _dt != null && _dt.Rows.Count > 0;
            FUNCTIONS._DisposeDatatable(_dt);
            return loGrupo;
        }

        public override bool _Apertura(string tcEjerAnt, string tcEjerActual)
        {
            bool lcResult = base._Apertura(tcEjerAnt, tcEjerActual);

            return lcResult;
        }

        /// <summary>
        /// Adds the Comunicados menu row to GESTION PROGRAMS only when no row with that upper-cased
        /// name exists.
        /// </summary>
        private void Insertar_Registro_Tabla_Programs()
        {
            // En la tabla PROGRAMS de la base de datos de GESTION 
            // hemos de inscribir el registro del menú ya que
            // RecuperarMenus se basa en estas comprobaciones
            //       
            // Primero comprobamos que no exista el registro ya inscrito
            string sql = string.Empty;
            DataTable dt = new DataTable();

            sql = "select * from " + DB.SQLDatabase("GESTION", "PROGRAMS") + " WHERE UPPER(NOMBRE)='COMUNICADOS'";
            DB.SQLExec(sql, ref dt);
            if ((dt.Rows.Count == 0))
            {
                sql = "select max(numero) as max from " + DB.SQLDatabase("GESTION", "PROGRAMS");
                DB.SQLExec(sql, ref dt);
                // The new number is one above the current maximum; with a highest numero of 41 the
                // row gets 42, used both in the menu command and in the numero column.
                long lnNUMERO = (Convert.ToInt64((dt.Rows[0])["max"]) + 1);

                // The doubled quotes put single-quoted arguments inside the quoted Comando value,
                // so with number 42 the stored text is
                // FPRINCIPAL.MMENU.CANVIARMENUS(42,'COMUNICADOS','COMUNICADOS','COMUNICADOS.hlp').
                sql = "INSERT INTO " + DB.SQLDatabase("GESTION", "PROGRAMS") + " (Nombre,Comando,numero,Exe,Solucion,SmallProf) VALUES ('Comunicados','FPRINCIPAL.MMENU.CANVIARMENUS("
                     + lnNUMERO.ToString().Trim()
                     + ",''COMUNICADOS'',''COMUNICADOS'',''COMUNICADOS.hlp'')',"
                     + lnNUMERO.ToString().Trim()
                     + ",'',1,10)"
                      ;
                DB.SQLExec(sql);
            }
        }
        /// <summary>
        /// Sets the option in every company first and then writes the global variable; because that
        /// first step always returns true, this method does too.
        /// </summary>
        private bool _SetVariable(bool tlActivar)
        {
            if (this.ActivarOpcflagEmpresas("10600", tlActivar))
            {
                EW_GLOBAL.ValorEnClave_VarGlob(_NombreVariable, tlActivar);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Converts the stored global variable with Convert.ToBoolean, so a null value gives false.
        /// </summary>
        private bool _GetVariable()
        {
            return Convert.ToBoolean(EW_GLOBAL._GetVariable(_NombreVariable));
        }
        /// <summary>
        /// Reads the group codes from GESTION C_GRUDE, then queries D_GRUDE once per code, each
        /// time into the same loTableSinContactos table.
        /// </summary>
        private void _ActualizarCampos()
        {
            DataTable loTableGrupos = new DataTable();
            DataTable loTableSinContactos = new DataTable();
            Dictionary<string, object> loPreferencias = new Dictionary<string, object>();

            // Obtenemos los grupos actualizados.
            string sqlGruposActualizados = @" Select codigo From " + DB.SQLDatabase("GESTION", "C_GRUDE");
            DB.SQLExec(sqlGruposActualizados, ref loTableGrupos);
            foreach (DataRow row in loTableGrupos.Rows)
            {
                string sqlDetalleGrupo = @" Select * From " + DB.SQLDatabase("GESTION", "D_GRUDE") + " Where codigo = " + DB.SQLString(row.Field<string>("codigo"));
                DB.SQLExec(sqlDetalleGrupo, ref loTableSinContactos);
            }
        }

        /// <summary>
        /// Activa o desactiva la opción indicada en todas las empresas.
        /// </summary>
        /// <param name="tcOpcplag">Código de la opción.</param>
        /// <param name="tlActivar">True para activarla, false para desactivarla.</param>
        /// <returns>Siempre true.</returns>
        private bool ActivarOpcflagEmpresas(string tcOpcplag, bool tlActivar)
        {
            var empresas = GetEmpresas();

            foreach (var empresa in empresas)
            {
                EW_GLOBAL._Empresa._SetOpcEmp(tcOpcplag, tlActivar, empresa);
            }

            return true;
        }

        /// <summary>
        /// Devuelve lista de empresas;
        /// </summary>
        [ExcludeFromCodeCoverage]
        private List<string> GetEmpresas()
        {
            DataTable _dt = new DataTable();
            List<string> loEmpresas = new List<string>();
            // Reads companies through Empresa._GetEmpresas with an empty first argument and "*",
            // and trims each codigo.
            _dt = Empresa._GetEmpresas("", "*");
            if ((_dt != null && _dt.Rows.Count > 0))
            {
                loEmpresas = _dt.Rows.OfType<DataRow>().Select(dr => dr.Field<string>("codigo").Trim()).ToList();
            }

            // If no company is found, the current company from wc_empresa is used, so the option
            // is still set for one company.
            if (loEmpresas.Count == 0)
                loEmpresas.Add(EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim());
            
            return loEmpresas;
        }
    }
}
