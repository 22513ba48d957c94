/*
 * Picks the price tariff for a sales document header and stores it with its VAT-included flag. It
 * also runs the transfer-marking hook of every document add-on. Tariff lookup tries, in turn, the
 * caller's explicit code, the client's work site, the client record, a configuration fallback and
 * the company default. It only asks before replacing a tariff the document already has. _cTarifa
 * and _IvaInc are the shared state, written only through Actualizar_Caracteristicas_Tarifa.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using brinoria.interficies;
using brinoria.cliente;
using brinoria.functions;
using brinoria.global;
using brinoria.db;
using brinoria.empresa;
using brinoria.docsven;
using brinoria.serie;


namespace brinoria.docsven
{
    public partial class Docsven
    {

        public partial class obveVanCab : IDocVentaCab, ISageReportsFilterProvider, System.ComponentModel.INotifyPropertyChanged, IGetPropiedades
        {
            public int _Cargar_Tarifa_Documento(string tcTarifa = "", bool tlRecalcular = false, bool tlMessagebox = false)
            {
                string lcTarifa = string.Empty;
                string lcEmpresa;
                DialogResult lnRespuesta;
                // The result starts at 2 and only becomes 1 when a looked-up tariff differs from
                // the current one and is applied; an explicit tcTarifa is applied but still
                // returns 2.
                int lnResultado = 2;

                if (!string.IsNullOrWhiteSpace(tcTarifa))
                {
                    // Si hay tarifa introducida cargarán las caracidticas de dicha tarifa.
                    Actualizar_Caracteristicas_Tarifa(tcTarifa, tlRecalcular);
                }
                else
                {
                    // Without an explicit tariff or a client code nothing is changed and 2 is
                    // returned.
                    if (!string.IsNullOrWhiteSpace(_oCliente._Codigo))
                    {
                        // Si hay obra, comprobamos si hay tarifa asignada y cargamos sus caracteristicas
                        if (!string.IsNullOrWhiteSpace(_Obra))
                        {
                            // The work-site tariff is searched by client and work-site code
                            // together, so the same site code under another client does not match.
                            lcTarifa = Convert.ToString(DB.SQLValor("obra", new string[] { "cliente", "codigo" }, new string[] { _oCliente._Codigo, _Obra }, "tarifa", "comunes"));
                        }
                        // Si no hay obra, o no tiene tarifa asignada, comprobamos la tarifa del cliente.
                        if (string.IsNullOrWhiteSpace(lcTarifa))
                        {
                            lcTarifa = Convert.ToString(_oCliente._Campo("tarifa"));
                        }
                        // Si no tiene tarifa asignada, comprobamos la tarifa de la configuración por nosotros asignada.
                        if (string.IsNullOrWhiteSpace(lcTarifa))
                        {
                            lcTarifa = _Cargar_Tarifa_Documento();
                        }
                        // Si no tiene tarifa asignada, comprobamos la tarifa predeterminada de la configuración de la empresa.
                        if (string.IsNullOrWhiteSpace(lcTarifa))
                        {
                            lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                            lcTarifa = Convert.ToString(DB.SQLValor("factucnf", "empresa", lcEmpresa, "tarifapret", "gestion"));
                        }
                        // Preguntamos si se quiere quiere actualizar la tarifa.
                        if (_cTarifa != lcTarifa)
                        {
                            // Defaults to Yes, so a document with no current tariff, or a call
                            // with tlMessagebox false, gets the new tariff without a prompt.
                            lnRespuesta = DialogResult.Yes;
                            if (!string.IsNullOrWhiteSpace(_cTarifa))
                            {
                                if (tlMessagebox)
                                    lnRespuesta = _oDocVentaRef._MessageBox("El cliente introducido tiene una tarifa distinta. " + Environment.NewLine + "¿Desea aplicar la nueva tarifa?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, FUNCTIONS._MessageBoxAutomatico(_oDocVentaRef._FormDocumento?._Pantalla, "3A8CAFEC-7CB7-4BE1-BF24-941F2A6F8D05"));
                            }
                            // Actualizamos al nueva tarifa del documento.
                            if (lnRespuesta == DialogResult.Yes)
                            {
                                Actualizar_Caracteristicas_Tarifa(lcTarifa, tlRecalcular);
                                lnResultado = 1;
                            }
                            else
                                lnResultado = 2;
                        }
                    }
                }

                return lnResultado;
            }
            /// <summary>
            /// Writes the tariff's settings into the header, or with tlRecalcular only assigns the
            /// _Tarifa property.
            /// </summary>
            private void Actualizar_Caracteristicas_Tarifa(string tcTarifa, bool tlRecalcular)
            {
                bool llIvaInc = false;

                // The recalculation path returns before the iva_inc lookup, so _IvaInc and
                // _cTarifa are left as they were.
                if (tlRecalcular)
                {
                    _Tarifa = tcTarifa;
                    return;
                }

                // For an empty code _IvaInc keeps its previous value, while _cTarifa is still
                // overwritten with the empty code below.
                if (!string.IsNullOrWhiteSpace(tcTarifa))
                {
                    llIvaInc = Convert.ToBoolean(DB.SQLValor("tarifas", "codigo", tcTarifa, "iva_inc", "GESTION"));
                    _IvaInc = llIvaInc;
                }

                _cTarifa = tcTarifa;
            }

            // AddOn Botón Grabar: devuelve true por defecto.
            protected internal bool _AddOns_MarcaTraspasar(TipoExecute toTipo, bool tlTraspaso)
            {
                // With no document reference or no add-ons the loop is skipped and true is
                // returned.
                bool rbRetorno = true;

                if (_oDocVentaRef != null)
                {
                    // Add-ons run in dictionary order; entries not implementing
                    // IExtensionDocsDocumento are skipped.
                    foreach (KeyValuePair<string, object> lKeyVal in _oDocVentaRef._Addons)
                    {
                        // Ejecutamos el addon y tratamos posibles errores
                        try
                        {
                            if (lKeyVal.Value is IExtensionDocsDocumento)
                            {
                                IExtensionDocsDocumento poAddon = (IExtensionDocsDocumento)lKeyVal.Value;
                                // The before/after phase is set on the add-on before its hook is
                                // called.
                                poAddon._eBeforeAfter = toTipo;
                                rbRetorno = poAddon._MarcaTraspasar(tlTraspaso);
                                // In the Before phase the first add-on returning false stops the
                                // loop and vetoes. In the After phase every add-on runs, and only
                                // the last result is kept.
                                if (toTipo == TipoExecute.Before && !rbRetorno)
                                { return false; }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing add-on is reported and the loop continues; rbRetorno keeps
                            // the value from the previous add-on.
                            _oDocVentaRef._Addons_Messagebox(lKeyVal.Key, "_MarcaCancelar", ex.Message);
                        }
                    }
                }

                return rbRetorno;
            }
        }
    }
}
