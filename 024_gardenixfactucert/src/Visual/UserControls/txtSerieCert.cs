/*
 * Series code box that only accepts certified series. The browser table, the label text and the
 * validation list all come from FACTUCERT._GetSeriesCertificadas, filtered by the
 * _TercerosNoEnviadas flag. Setting that flag or _ConfigFactuCert rebuilds the base SQL. The
 * browser table is reloaded before each browse and after each maintenance click. Validation runs
 * the base existence check first, then requires the code to appear among the certified series; a
 * rejected code is replaced by the previous one and the label is restored.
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
    public class txtSerieCert : txtSerie
    {
        private ConfigFactuCert ticketbaiConfig;

        private bool _lTercerosNoEnviadas;
        public bool _TercerosNoEnviadas
        {
            get { return _lTercerosNoEnviadas; }
            // The SQL depends on the flag, so it is rebuilt on every set, even when the value is
            // unchanged.
            set { _lTercerosNoEnviadas = value; base._SQL_Personalizado = FACTUCERT._GetSeriesCertificadasSQL(_lTercerosNoEnviadas); }
        }

        public txtSerieCert() : base()
        {
            // Both handlers reload the same table, so the browser lists current certified series
            // after the maintenance form edits them.
            base._Browser_Click_Before += TxtSerieCert__Browser_Click_Before;
            base._Mante_Click_After += TxtSerieCert__Mante_Click_After;
        }

        private void TxtSerieCert__Browser_Click_Before(ref bool tlOk)
        {
            _Browser_Datatable_Personalizado = FACTUCERT._GetSeriesCertificadas(_lTercerosNoEnviadas);
        }

        private void TxtSerieCert__Mante_Click_After()
        {
            _Browser_Datatable_Personalizado = FACTUCERT._GetSeriesCertificadas(_lTercerosNoEnviadas);
        }

        public ConfigFactuCert _ConfigFactuCert
        {
            get { return ticketbaiConfig; }
            set
            {
                ticketbaiConfig = value;
                base._SQL_Personalizado = FACTUCERT._GetSeriesCertificadasSQL(_lTercerosNoEnviadas);
            }
        }
        public override Boolean _Refrescar_Descripcion_Datatable_Personalizado(out String tcTextoLabel)
        {
            Boolean llOk = true;
            tcTextoLabel = "";

            DataTable ldtSeries = FACTUCERT._GetSeriesCertificadas(_lTercerosNoEnviadas);

            if (ldtSeries.Rows.Count > 0)
            {
                // Quotes are doubled for the filter expression, so O'B becomes codigo = 'O''B'; a
                // null code is matched as empty. With no match the label stays empty, and the
                // method returns true either way.
                DataRow[] rows = ldtSeries.Select("codigo = '" + (_Codigo ?? "").Replace("'", "''") + "'");
                if (rows.Count() > 0)
                {
                    tcTextoLabel = rows[0]["nombre"].ToString();
                }
            }

            return llOk;
        }

        /// <summary>
        /// Code held before the latest base check, used to undo a rejected entry.
        /// </summary>
        String codigoantes = "";


        public override Boolean _Existe_Codigo(ref String tcCodigo, Boolean tlValidar = false)
        {
            // Calls made only to validate accept any code without a lookup.
            if (tlValidar) return true;

            DataTable ldtserie = _Browser_Datatable_Personalizado;
            // The custom table is detached while the base check runs and is put back afterwards,
            // so the base call sees no custom table.
            _Browser_Datatable_Personalizado = null;
            codigoantes = _Codigo;

            Boolean llOk = base._Existe_Codigo(ref tcCodigo, tlValidar);
            _Browser_Datatable_Personalizado = ldtserie;

            if (llOk)
            {
                llOk = ValidarCert(tcCodigo);

                if (!llOk)
                {
                    // The previous code goes back to the caller through the ref parameter, and the
                    // label text is recomputed from _Codigo.
                    tcCodigo = codigoantes;
                    _Refrescar_Descripcion_Datatable_Personalizado(out String code);
                    _GetLabel().Text = code;
                }
            }

            return llOk;
        }

        private Boolean ValidarCert(String codigo)
        {
            Boolean valid = false;
            // While the maintenance form is loading, or when the code is blank, the check is
            // skipped and the code is accepted.
            if (((ewMante)FACTUCERT._FactuCertConfig._Mante)._IsLoading || String.IsNullOrWhiteSpace(codigo))
                return true;

            DataTable ldtSeries = FACTUCERT._GetSeriesCertificadas(_lTercerosNoEnviadas);
            // An empty table leaves valid false, so every code is rejected.
            if (ldtSeries.Rows.Count > 0)
            {
                valid = ldtSeries.Select("codigo = '" + codigo.Replace("'", "''") + "'").Count() > 0;
            }

            if (!valid)
            {
                string message = "";
                // With the third-party flag set, the error also names the missing mark.
                if (_lTercerosNoEnviadas)
                {
                    message = " o no tiene la marca de 'Certificada por terceros no enviada'";
                }

                FUNCTIONS._MessageBox("La serie indicada está marcada como no certificada" + message + ". No puede indicar esta serie.", "Serie no certificada", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }


            return valid;
        }

        /// <summary>
        /// Empty override, so nothing is reloaded for this control.
        /// </summary>
        public override void _Reload_propiedades()
        {
        }

    }
}
