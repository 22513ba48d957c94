/*
 * Adds a size-and-color add-on module and a class that registers data-access types with the shared
 * dependency injector. The constructor fills in the module's catalogue fields and sets Visible by
 * querying the current company's option row. Install and uninstall run the base step first; in the
 * After phase they switch that option on or off. The option is an OPCEMP row joined to the OPCFLAG
 * row whose VARIABLE matches _NombreVariable. Activation also writes the new value into the global
 * variable of the same name, which Condition reads back.
 */
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using CallaBex.S50.AddonsVirtuales.Clases;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;

namespace CallaBex.S50.AddonsVirtuales
{
    public class TallasColores : ModuloVirtual
    {

        /// <summary>
        /// Used both as the OPCFLAG VARIABLE value in every query and as the global variable key.
        /// It is already lower case, so it matches lower(VARIABLE) without further conversion.
        /// </summary>
        private string _NombreVariable = "wl_color";

        public TallasColores() : base()
        {
            this.Id = 5;
            this.Nombre = "TYC";
            this.Revision = 1;
            this.Nombre2 = "Tallas y colores";
            this.Activo = true;
            this.Libreria = "Sage.50";
            this.Clase = "TallasColores";
            // Visible comes from AddonActivo, so building this object runs a query against COMUNES
            // for the company in wc_empresa.
            this.Visible = this.AddonActivo();
            this.Instalado = true;
            this.Tipo = 1;
            this.Solucion = 1;
            this.SmallProf = 5;
            this.Descripcion = "Habilita el control de productos por talla y color";
            this.Observaciones = "Permite gestionar todo el ciclo de venta, compra y stock de productos con talla y color.";
        }

        /// <summary>
        /// Reads the in-memory global flag rather than the database, so it reflects whatever value
        /// AddonActivar or other code last stored under that key.
        /// </summary>
        protected override bool Condition()
        {
            
            return ((Convert.ToBoolean(EW_GLOBAL._GetVariable(_NombreVariable))));
        }

        public override bool _Instalar(brinoria.interficies.TipoExecute tcExecute)
        {
            bool resultado = true;
            // Activation runs only when the base install succeeds and the phase is After. In any
            // other phase the base result is returned unchanged.
            resultado = base._Instalar(tcExecute);
            if (resultado && tcExecute == TipoExecute.After)
            {
                resultado = this.AddonActivar(true);
            }
            return resultado;
        }

        public override bool _Desinstalar(brinoria.interficies.TipoExecute tcExecute)
        {
            bool resultado = true;
            // Uninstalling keeps the OPCEMP row and only sets its estado to false, through
            // AddonActivar(false).
            resultado = base._Desinstalar(tcExecute);
            if (resultado && tcExecute == TipoExecute.After)
            {
                resultado = this.AddonActivar(false);
            }
            return resultado;
        }

        /// <summary>
        /// Reports whether the size and color option is switched on in any of the given groups.
        /// </summary>
        public override bool GetActivoGrupos(List<string> tlstGrupos)
        {
            DataTable ldtbDatos = new DataTable();
            String lcBaseDatos = "";
            foreach (String lcGrupo in tlstGrupos)
            {
                // Each group adds one SELECT on its own COMU database, joined with UNION. An empty
                // list builds no query, nothing runs, and the method returns false.
                lcBaseDatos += ((!string.IsNullOrWhiteSpace(lcBaseDatos)) ? " UNION " : "");
                lcBaseDatos += $@"
                         SELECT codigo FROM {DB.SQLDatabaseReal("COMU" + lcGrupo, "OPCFLAG")} o 
                            LEFT JOIN {DB.SQLDatabaseReal("COMU" + lcGrupo, "OPCEMP")} c ON o.codigo = c.tipo_opc
                            WHERE lower(o.VARIABLE) = {DB.SQLString(_NombreVariable.ToLower())} and c.estado = {DB.SQLTrue()} ";
            }
            if (!string.IsNullOrWhiteSpace(lcBaseDatos)) DB.SQLExec(lcBaseDatos, ref ldtbDatos);
            // Any row from any group makes the result true. For example, groups "A" and "B" where
            // only COMUB has the option enabled gives one row and returns true.
            bool result = ldtbDatos != null && ldtbDatos.Rows.Count > 0;
            FUNCTIONS._DisposeDatatable(ldtbDatos);
            return result;
        }

        /// <summary>
        /// Checks only the COMUNES database for the current company, unlike GetActivoGrupos, which
        /// checks one COMU database per group.
        /// </summary>
        private bool AddonActivo()
        {
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            DataTable ldtbDatos = new DataTable();

            DB.SQLExec($@"
                            SELECT codigo FROM {DB.SQLDatabase("COMUNES", "OPCFLAG")} o 
                            LEFT JOIN {DB.SQLDatabase("COMUNES", "OPCEMP")} c ON o.codigo = c.tipo_opc 
                            WHERE empresa = {DB.SQLString(lcEmpresa)} and lower(o.VARIABLE) = {DB.SQLString(_NombreVariable)}  and c.estado = {DB.SQLTrue()}", 
                        ref ldtbDatos);
            bool result = ldtbDatos != null && ldtbDatos.Rows.Count > 0;
            FUNCTIONS._DisposeDatatable(ldtbDatos);
            return result;
        }

        private bool AddonActivar(bool tlActivar)
        {
            int lnRegistrosAfectados = 0;
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string lnActivar = tlActivar? DB.SQLTrue() : DB.SQLFalse();

            // The UPDATE runs first and reports how many rows it changed. Zero changed rows means
            // the company has no OPCEMP row for this option yet, so an INSERT creates it. For
            // example, the first activation for company "01" updates 0 rows and then inserts (01,
            // code, true).
            bool llResultado = DB.SQLExec($@"
                            UPDATE { DB.SQLDatabase("COMUNES", "OPCEMP")} 
                                   set ESTADO = {lnActivar} FROM {DB.SQLDatabase("COMUNES", "OPCEMP")} A
                                   INNER JOIN {DB.SQLDatabase("COMUNES", "OPCFLAG")} B ON A.TIPO_OPC = B.CODIGO and 
                                              lower(VARIABLE) = {DB.SQLString(_NombreVariable)} and A.empresa = {DB.SQLString(lcEmpresa)}",
                out lnRegistrosAfectados);

            if (llResultado && lnRegistrosAfectados==0)
            {
                // The subquery supplies tipo_opc from OPCFLAG and is written to return a single
                // code for this variable name.
                llResultado = DB.SQLExec($@"
                         Insert into {DB
                                .SQLDatabase("COMUNES", "OPCEMP")} (empresa, tipo_opc, estado)
                                     Values({DB.SQLString(lcEmpresa)}, 
                                     (select codigo from {DB.SQLDatabase("COMUNES", "OPCFLAG")} where lower(VARIABLE) = {DB.SQLString(_NombreVariable)}), 
                                     {lnActivar})");
                // A failed insert is logged with DB.Error_Message, and the method then returns
                // false.
                if (!llResultado) DB.Registrar_Error(new Exception(DB.Error_Message));
            }

            // The global variable is set to the requested state whatever the SQL result, so
            // Condition reports that state afterwards.
            EW_GLOBAL._SetVariable(_NombreVariable, tlActivar);
            return llResultado;
        }

    }

    /// <summary>
    /// Each Register call maps an interface to its concrete data-access class on the single
    /// DependencyInjector.Instance, so later lookups of that interface get the mapped class.
    /// </summary>
    public class RegisterTypesAddon : IRegisterTypes
    {
        public void RegisterTypes()
        {
            brinoria.@global.DependencyInjection.DependencyInjector.Instance.Register<CallaBex.S50.Fabricacion.DataAccess.ITransformacionDA, CallaBex.S50.Fabricacion.DataAccess.TransformacionDA>();
            brinoria.@global.DependencyInjection.DependencyInjector.Instance.Register<CallaBex.S50.Fabricacion.DataAccess.IProduccionDA, CallaBex.S50.Fabricacion.DataAccess.ProduccionDA>();
            brinoria.@global.DependencyInjection.DependencyInjector.Instance.Register<CallaBex.S50.SageNetwork.DataAccess.ISageNetworkSincroDA, CallaBex.S50.SageNetwork.DataAccess.SageNetworkSincroDA>();
            brinoria.@global.DependencyInjection.DependencyInjector.Instance.Register<CallaBex.S50.SageExpenses.DataAccess.ISageExpensesOnboardingDA, CallaBex.S50.SageExpenses.DataAccess.SageExpensesOnboardingDA>();
            brinoria.@global.DependencyInjection.DependencyInjector.Instance.Register<CallaBex.S50.SageExpenses.DataAccess.ISageExpensesSincroDA, CallaBex.S50.SageExpenses.DataAccess.SageExpensesSincroDA>();
        }
    }


}
