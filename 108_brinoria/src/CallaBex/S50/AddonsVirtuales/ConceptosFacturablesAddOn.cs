/*
 * Declares a virtual add-on module for billable concepts and periodic fees, whose visibility and
 * per-group activity follow the per-company variable held in _NombreVariable. The constructor
 * fills fixed catalogue metadata. The install and uninstall overrides run the base step first, and
 * only in the After phase, with base success, do they call AddonActivar. AddonActivar enables an
 * option flag on activation, saves and mirrors the variable, and points the default tariff fields
 * of EMPRESA and FACTUCNF at tariff "TD", or at the first existing tariff code when "TD" is
 * absent.
 */
using CallaBex.S50.AddonsVirtuales.Clases;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CallaBex.S50.AddonsVirtuales
{
    public class ConceptosFacturablesAddOn : ModuloVirtual
    {
        /// <summary>
        /// Variable name that AddonActivar saves and that Visible and GetActivoGrupos read.
        /// </summary>
        private string _NombreVariable = "wl_ConceptosFacturables";

        public ConceptosFacturablesAddOn()
        {
            Id = 28;
            Nombre = "ASF50ASCONFAC";
            Revision = 1;
            Nombre2 = "conceptos facturables";
            Activo = true;
            Libreria = "Sage.50";
            Clase = "ConceptosFacturablesAddOn";
            // Computed once at construction; Condition returns this stored value rather than
            // re-reading the variable.
            Visible = this._AddonActivoVariable(this._NombreVariable);
            Instalado = true;
            Tipo = 2;    //0 =  solucion,   1 =  modulo,   2 =  add_on,   3 =  plugin,  4 =  módulo vinculado;
            Solucion = 1;   //1-3-5
            SmallProf = 5; // 0 - sin ad-on prof; 3 - con add-on prof 30m; 5 - con add-on prof 3h.
            Descripcion = "Realiza facturas y gestiona cuotas periódicas";
            Observaciones = "Permite gestionar el ciclo comercial con los clientes, desde el presupuesto y/o factura proforma hasta la generación y la contabilización de la factura. Adicionalmente es posible gestionar cuotas periódicas a facturar recurrentemente.";

        }

        protected override bool Condition()
        {
            return Visible;
        }

        /// <summary>
        /// Base install runs first; activation happens only in the After phase and only if the base
        /// step succeeded, and its result then becomes the return value.
        /// </summary>
        public override bool _Instalar(TipoExecute tcExecute)
        {
            bool llRetorno = true;

            llRetorno = base._Instalar(tcExecute);

            if (llRetorno && tcExecute == TipoExecute.After)
            {
                llRetorno = AddonActivar(true);
            }

            return llRetorno;
        }

        /// <summary>
        /// Same sequence as install, but AddonActivar(false) saves the variable as false. The
        /// tariff updates in AddonActivar still run.
        /// </summary>
        public override bool _Desinstalar(TipoExecute tcExecute)
        {
            bool llRetorno = true;

            llRetorno = base._Desinstalar(tcExecute);
            if (llRetorno && tcExecute == TipoExecute.After)
            {
                llRetorno = AddonActivar(false);
            }

            return llRetorno;
        }

        public override bool GetActivoGrupos(List<string> tlstGrupos)
        {
            return this._GetActivoGruposVariable(tlstGrupos, this._NombreVariable);
        }

        /// <summary>
        /// The option flag is only touched on activation. The global copy is refreshed only when
        /// the database save succeeds. The return value is the result of the FACTUCNF update alone.
        /// </summary>
        private bool AddonActivar(bool tlActivar)
        {
            if (tlActivar)
            {
                ActivarOpcflag("WL_AMPVEN", "", tlActivar);
            }

            //variables en cada empresa.
            if (EW_GLOBAL._SaveDbVariable(this._NombreVariable, tlActivar, "L", ""))
            {
                EW_GLOBAL.ValorEnClave_VarGlob(this._NombreVariable, tlActivar);
            }

            //Se valida que la tarifa exista en la tabla de TARIFAS.
            string lcTarifa = "TD";
            // Example: with TARIFAS codes "A1","TD" it stays "TD"; with "A1","B2" it becomes "A1";
            // with no rows it stays "TD".
            lcTarifa = ExisteTarifaCodigo(lcTarifa);
            // No WHERE clause, so every EMPRESA row gets the same letters and tariff.
            bool llTrue = DB.SQLExec("update " + DB.SQLDatabase("GESTION", "EMPRESA") + " SET letra = 'SF', albfadi = 'SF', tarifacf = " + DB.SQLString(lcTarifa));
            return DB.SQLExec("update " + DB.SQLDatabase("GESTION", "FACTUCNF") + " SET vendedorcuotas = '01', tarifapret = " + DB.SQLString(lcTarifa));
        }

        /// <summary>
        /// Looks up the option code for tcVariable in OPCFLAG with a case-insensitive match. It
        /// then rewrites that option's row in OPCEMP for one company, or for every company in
        /// EMPRESA when tcEmpresa is empty. Returns false when the variable is not found or no
        /// company is listed. Otherwise it returns the result of the last insert.
        /// </summary>
        private bool ActivarOpcflag(string tcVariable, string tcEmpresa, bool tlValor)
        {
            System.Data.DataTable ltblVariable = new System.Data.DataTable();
            bool llValor = false;

            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "OPCFLAG") + " WHERE upper(VARIABLE) = " + DB.SQLString(tcVariable.ToUpper()) + " ", ref ltblVariable);
            if (ltblVariable == null || ltblVariable.Rows.Count == 0)
                return false;

            // Only the first matching OPCFLAG row is used.
            Int16 Opcion = Convert.ToInt16(ltblVariable.Rows[0]["codigo"]);
            List<string> empresas = new List<string>();
            if (!string.IsNullOrEmpty(tcEmpresa))
            {
                empresas.Add(tcEmpresa);
            }
            else
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " ", ref dt);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Company codes are trimmed before they are written to OPCEMP.
                    empresas = dt.AsEnumerable().Select(dr => dr.Field<string>("codigo").Trim()).ToList();
                }
            }

            foreach (string empresa in empresas)
            {
                // Deleting first leaves exactly one row per company and option, whatever its
                // previous state.
                DB.SQLExec("DELETE FROM " + DB.SQLDatabase("COMUNES", "OPCEMP") + " WHERE empresa = " + DB.SQLString(empresa) + " AND tipo_opc = " + DB.SQLString(Opcion) + " ");
                llValor = DB.SQLExec("Insert into " + DB.SQLDatabase("COMUNES", "OPCEMP") + " (empresa, tipo_opc, estado) Values(" + DB.SQLString(empresa) + ", " + DB.SQLString(Opcion) + ", " + ((tlValor) ? DB.SQLTrue() : DB.SQLFalse()) + ")");
            }
            return llValor;
        }
        
        /// <summary>
        /// The match is exact and case-sensitive against untrimmed codes. On an empty or null list
        /// the default is returned unchanged.
        /// </summary>
        private string ExisteTarifaCodigo(string tcTarifaDef)
        {
            List<string> codigos = ObtenerTarifas();

            if (codigos != null && codigos.Count > 0)
            {
                //Si la tarifa 'TD' no existe: se asigna el primer codigo de la tabla de TARIFAS
                if (codigos.Count(p => p == tcTarifaDef) == 0)
                {
                    tcTarifaDef = Convert.ToString(codigos[0]);
                }
            }
            return tcTarifaDef;
        }
        private List<string> ObtenerTarifas()
        {
            System.Data.DataTable ltable = new System.Data.DataTable();
            string lcSentencia = "SELECT codigo FROM  " + DB.SQLDatabase("GESTION", "TARIFAS") + " order by codigo ";
            DB.SQLExec(lcSentencia, ref ltable);

            // Ordering by codigo makes codigos[0] the lowest code, which is the fallback used by
            // ExisteTarifaCodigo.
            return ltable.AsEnumerable().Select(dr => dr.Field<string>("codigo")).ToList();
        }

    }

}
