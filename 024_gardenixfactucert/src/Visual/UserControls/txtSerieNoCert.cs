/*
 * Series code box that only accepts series not certified by this module. Its browser table, label
 * text and validation list all come from FACTUCERT._GetSeriesNoCertificadas. The browser table is
 * refreshed before each browse and after maintenance. Setting _ConfigFactuCert rebuilds the base
 * SQL and also supplies the maintenance form that validation checks for loading. Validation runs
 * the base existence check without the custom table; a code missing from the list shows a warning
 * and the previous code is restored.
 */
using System;
using System.Data;
using System.Linq;
using gardenix.factucert.Negocio.Clases;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using static brinoria.txtbox.UserControls.ewtxtcodlabel;

namespace gardenix.factucert.Visual.UserControls
{
    public class txtSerieNoCert : txtSerie
    {
        private ConfigFactuCert ticketbaiConfig;

        public txtSerieNoCert() : base()
        {
            base._Browser_Click_Before += TxtSerieNoCert__Browser_Click_Before;
            base._Mante_Click_After += TxtSerieNoCert__Mante_Click_After;
        }

        private void TxtSerieNoCert__Browser_Click_Before(ref bool tlOk)
        {
            _Browser_Datatable_Personalizado = FACTUCERT._GetSeriesNoCertificadas();
        }

        private void TxtSerieNoCert__Mante_Click_After()
        {
            _Browser_Datatable_Personalizado = FACTUCERT._GetSeriesNoCertificadas();
        }

        public ConfigFactuCert _ConfigFactuCert
        {
            get { return ticketbaiConfig; }
            set
            {
                ticketbaiConfig = value;
                // The SQL takes no filter argument, so it is the same on every set.
                base._SQL_Personalizado = FACTUCERT._GetSeriesNoCertificadasSQL();
            }
        }
        public override Boolean _Refrescar_Descripcion_Datatable_Personalizado(out String tcTextoLabel)
        {
            Boolean llOk = true;
            tcTextoLabel = "";

            DataTable ldtSeries = FACTUCERT._GetSeriesNoCertificadas();

            if (ldtSeries.Rows.Count > 0)
            {
                // Quotes in the code are doubled for the filter, and a null code becomes empty.
                // The method returns true even when no row matches and the label stays blank.
                DataRow[] rows = ldtSeries.Select("codigo = '" + (_Codigo ?? "").Replace("'", "''") + "'");
                if (rows.Count() > 0)
                {
                    tcTextoLabel = rows[0]["nombre"].ToString();
                }
            }

            return llOk;
        }

        /// <summary>
        /// Previous code, restored when the new one fails the series check.
        /// </summary>
        String codigoantes = "";
        public override Boolean _Existe_Codigo(ref String tcCodigo, Boolean tlValidar = false)
        {
            if (tlValidar) return true;

            DataTable ldtserie = _Browser_Datatable_Personalizado;
            // The custom table is removed during the base call and then reattached.
            _Browser_Datatable_Personalizado = null;
            codigoantes = _Codigo;

            Boolean llOk = base._Existe_Codigo(ref tcCodigo, tlValidar);
            _Browser_Datatable_Personalizado = ldtserie;

            if (llOk)
            {
                llOk = ValidarNoCert(tcCodigo);
                if (!llOk)
                {
                    // The rejected entry is undone through the ref parameter, and the label is
                    // recomputed from _Codigo.
                    tcCodigo = codigoantes;
                    _Refrescar_Descripcion_Datatable_Personalizado(out String code);
                    _GetLabel().Text = code;
                }
            }

            return llOk;
        }

        private Boolean ValidarNoCert(String codigo)
        {
            Boolean valid = false;
            // The loading flag comes from this control's own configuration. Blank codes pass
            // unchecked.
            if (((ewMante)_ConfigFactuCert._Mante)._IsLoading || String.IsNullOrWhiteSpace(codigo))
                return true;

            DataTable ldtSeries = FACTUCERT._GetSeriesNoCertificadas();
            // With no rows, valid stays false and any code triggers the warning.
            if (ldtSeries.Rows.Count > 0)
            {
                valid = ldtSeries.Select("codigo = '" + codigo.Replace("'", "''") + "'").Count() > 0;
            }
            if (!valid)
                FUNCTIONS._MessageBox("La serie indicada '" + codigo + "' no está marcada como no certificada/certificada por otro software.", "Atención", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);


            return valid;
        }

        /// <summary>
        /// Empty override, so no properties are reloaded.
        /// </summary>
        public override void _Reload_propiedades()
        {
        }

    }
}
