/*
 * Declares a feature that can be installed at any time but can be uninstalled only while none of
 * five VAT tables holds a row for the current company with a non-empty GUID_HIST. While enabled,
 * it sends requests for the SII screen to SII_NET and sets the caller's tbNet flag.
 */
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.reports;
using System.Web;
using CallaBex.ERP.SEPA;
using static brinoria.db.DB;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.Features.Features
{
    public class SIIFeature : Feature
    {

        public override string _Id
        {
            get
            {                
                return @"SIINET";
            }
        }

        public override string _Name
        {
            get
            {
                return "Optimización y mejora de la gestión del SII";
            }
        }

        public override string _Version
        {
            get
            {
                return "50.7800.0";
            }
        }

        public override bool _CanBeUninstalled
        {
            get
            {
                return true;
            }
        }

        public override string _NotificacionId
        {
            get
            {
                return "0";
            }
        }

        public override bool _CanInstall()
        {
            return true;
        }

        /// <summary>
        /// Probes each table with a TOP(1) query and joins the probes with UNION, so one matching
        /// row in any table is enough to block uninstall. If SQLExec fails, the message stays empty
        /// and uninstall is allowed.
        /// </summary>
        public override bool _CanUninstall()
        {
            DataTable loTable = new DataTable();
            List<string> loSql = new List<string>();
            List<string> laTables = new List<string>();
            laTables.Add(DB.SQLDatabase("GESTION", "IVA_EXEN"));
            laTables.Add(DB.SQLDatabase("GESTION", "IVAREPER"));
            laTables.Add(DB.SQLDatabase("GESTION", "IVASOPOR"));
            laTables.Add(DB.SQLDatabase("COMUNES", "IVACJSOPOR"));
            laTables.Add(DB.SQLDatabase("COMUNES", "IVACJREPER"));
            // The company code comes from the global wc_empresa variable and goes through
            // DB.SQLString before being concatenated into every probe.
            string lcEmpresa = DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0, ' ');
            laTables.ForEach(f => loSql.Add("SELECT TOP(1) GUID_HIST FROM " + f + " WHERE GUID_HIST <> '' AND EMPRESA = " + lcEmpresa));
            string lcSQL = string.Join(" UNION ", loSql);
            // Cleared first because the return value depends only on this field, so a message left
            // by an earlier call would otherwise block uninstall.
            _ErrorMessage = "";
            if (DB.SQLExec(lcSQL, ref loTable) && loTable.Rows.Count > 0)
                _ErrorMessage = _Name + " no se puede desinstalar por que ya se ha realizado un envio a la AEAT.";
            return string.IsNullOrEmpty(_ErrorMessage);
        }

        public override bool _Install()
        {
            return true;
        }


        public override bool _UnInstall()
        {
            return false;
        }

        /// <summary>
        /// Both arguments are passed by ref. Only when the feature is enabled and the screen is
        /// exactly "SII" does the caller get back "SII_NET" with tbNet set to true. Other screens
        /// pass through unchanged, and the method always returns true.
        /// </summary>
        public override bool _Rollout(ref string tcPantalla, ref bool tbNet)
        {
            
            if (this._Enabled && tcPantalla == "SII")
            {

                tbNet = true;
                tcPantalla = "SII_NET";
            }
            return true;
        }

    }
}
