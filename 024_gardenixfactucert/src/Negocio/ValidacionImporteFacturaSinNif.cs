/*
 * Decides whether a draft invoice with no identified customer can be issued, failing it when its
 * VAT bases plus VAT quotas add up to more than 3000. It reads only the first row of the supplied
 * table, using its `siif1noid` flag, its `cif` value and an `iva` column that holds a JSON array
 * of entries with `_Base` and `_ImpIva`. The outcome is stored through the base class's
 * `_NewResult`, but only when a draft value is present.
 */
using gardenix.factucert.Procesos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace gardenix.factucert.Negocio
{
    public class ValidacionImporteFacturaSinNif : ValidacionFacturaCertificada
    {
        public override string _Descripcion => @"Validación importe superior a 3000 euros sin identificar destinatario";

        public override bool _ValidarAntesFacturar
        {
            get
            {
                return true;
            }
        }

        private System.Data.DataTable _dtDatosFactura;
        private string _cBorrador = string.Empty;
        private string _cModautoriz = string.Empty;

        /// <summary>
        /// Hidden so that an instance can only be built with the draft, authorisation and invoice
        /// data it checks.
        /// </summary>
        private ValidacionImporteFacturaSinNif()
        {
        }

        public ValidacionImporteFacturaSinNif(string borrador, string modautoriz, System.Data.DataTable datosFactura)
        {
            _cBorrador = borrador;
            _dtDatosFactura = datosFactura;
            _cModautoriz = modautoriz;
        }

        public override bool _Execute()
        {
            bool lReturn = true;
            string cMensajeError = ""; 
            brinoria.enumerations.TipoMensaje toTipoMensaje = brinoria.enumerations.TipoMensaje.Error; ;

            // With a blank draft no result is recorded, so the base `_Result` getter later reports
            // a pass with the description.
            if (!String.IsNullOrWhiteSpace(_cBorrador))
            {
                // A non-blank authorisation value skips the check entirely and the invoice passes.
                if (String.IsNullOrWhiteSpace(_cModautoriz))
                {
                    // A null or empty table leaves `lReturn` true, so the invoice passes.
                    if (_dtDatosFactura != null && _dtDatosFactura.Rows.Count>0)
                    {
                        System.Data.DataRow oRowTablaDatos = _dtDatosFactura.Rows[0];

                        bool lSiIf1noId = Convert.ToBoolean(oRowTablaDatos["siif1noid"]);
                        string cCIF = Convert.ToString(oRowTablaDatos["cif"]);
                        string cIva = Convert.ToString(oRowTablaDatos["iva"]);

                        // The amount limit applies only when `siif1noid` is false and no tax ID is
                        // present.
                        if (!lSiIf1noId && String.IsNullOrWhiteSpace(cCIF))
                        {
                            Newtonsoft.Json.Linq.JArray oArrayIva = Newtonsoft.Json.Linq.JArray.Parse(cIva);

                            List<string> lNumericos = new List<string>();

                            foreach (var ivaBase in oArrayIva)
                            {
                                // Float tokens are turned into decimal strings in the current
                                // culture, and any comma becomes a dot so the invariant parse
                                // below reads them. Other token types keep their raw text.
                                if (ivaBase["_Base"].Type == Newtonsoft.Json.Linq.JTokenType.Float)
                                    lNumericos.Add(Convert.ToDecimal(ivaBase["_Base"]).ToString().Replace(",", "."));
                                else
                                    lNumericos.Add(ivaBase["_Base"].ToString());

                            }
                            
                            // Quotas go into the same list as the bases, so the sum covers both.
                            // For example, a base of 2500.50 and a quota of 525.11 give 3025.61,
                            // which fails.
                            foreach (var ivaQuota in oArrayIva)
                            {
                                if (ivaQuota["_ImpIva"].Type == Newtonsoft.Json.Linq.JTokenType.Float)
                                    lNumericos.Add(Convert.ToDecimal(ivaQuota["_ImpIva"]).ToString().Replace(",", "."));
                                else
                                    lNumericos.Add(ivaQuota["_ImpIva"].ToString());
                            }

                            // A total of exactly 3000 still passes.
                            lReturn = lNumericos.Sum(x => Convert.ToDecimal(x, System.Globalization.CultureInfo.InvariantCulture)) <= 3000;
                        }
                    }

                    if (!lReturn)
                    {
                        cMensajeError = "No se ha informado NIF para el cliente del documento." + Environment.NewLine +
                                    "Se debería generar como factura simplificada, pero el importe de las bases de IVA más cuotas supera los 3000€." +  Environment.NewLine +
                                    "Para este importe es obligatorio identificar al cliente rellenando sus datos fiscales.";
                    }
                }

                // A failure is recorded as an Error carrying the message above; a pass is stored
                // as Info with the description instead.
                this._NewResult(lReturn, cMensajeError, toTipoMensaje);
            }
            return lReturn;
        }
    }
}
