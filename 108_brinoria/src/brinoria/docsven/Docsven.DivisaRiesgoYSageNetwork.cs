using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using brinoria.enumerations;
using brinoria.cliente;
using brinoria.@global;
using brinoria.interficies;
using brinoria.tpv;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using Newtonsoft.Json;
using brinoria.ewbase;
using CallaBex.S50.SageNetwork.Negocio;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>,
            IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider,
            IDisposable, IDivisaOperable, IDivisaOperableTipoCambio, IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged,
            IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
            where _TipoDocCab : IDocVentaCab
            where _TipoDocLin : IDocVentaLin
            where _TipoDocPie : IDocVentaPie
        {
            #region IDocDivisa
            /// <summary>
            /// Revisa que el cambio corresponda con la divisa incluida en el documento.
            /// </summary>
            /// <param name="tcMensaje">Mensaje que se mostrará con el parámetro tlPregunta a TRUE. Para realizar otra acción que no sea saltar el pop-up con la petición.</param>
            /// <param name="tlActualizar">Se establecerá a TRUE para realizar un refresco del formulario si el documento no tiene lineas.</param>
            /// <param name="tcMonedaCliNuevo">Moneda del cliente nuevo</param>
            protected internal void _RevisarCotizacion(string tcMensaje = "", bool tlActualizar = false, string tcMonedaCliNuevo = "")
            {
                // The check only runs with currency handling active, and then either when a new
                // customer currency is given or when the document is not in the company's base
                // currency.
                if (_llDivisa && (!string.IsNullOrWhiteSpace(tcMonedaCliNuevo) || _Cabecera._Divisa != EW_GLOBAL._Moneda._Codigo))
                {
                    // Expected rate for the document currency; it is compared against the rate
                    // stored on the header further down.
                    decimal lnCambio = _CambioDocumento(_Cabecera._Divisa);
                    string lcMensaje = "";

                    // The warning about a customer currency differing from the document currency
                    // is only built here; it is later shown either inside the rate question or on
                    // its own.
                    if (!string.IsNullOrWhiteSpace(tcMonedaCliNuevo) && _oCabecera._Divisa != tcMonedaCliNuevo)
                    {
                        using (Divisa loDivisaCliente = new Divisa(tcMonedaCliNuevo))
                        {
                            lcMensaje = "Recuerde que este cliente tiene como divisa " + loDivisaCliente._Nombre + " y está realizando un documento en " + _oCabecera._oDivisa._Nombre + "." + Environment.NewLine + Environment.NewLine;
                        }
                    }

                    //SI EL CAMBIO DE LA DIVISA DEL DOCUMENTO ES DIFERENTE AL CAMBIO DE LA DIVISA ASOCIADO AL SISTEMA
                    if (_Cabecera._Cambio != lnCambio)
                    {
                        //RESULTADO POR DEFECTO PARA AUTO-CORRECCION CAMBIO DE DIVISA EN DOCUMENTOS
                        DialogResult lnResult = DialogResult.Yes;

                        //SI VIENE INFORMADO EL MENSAJE, EL RESULTADO SERÁ LO RESPONDIDO POR EL USUARIO
                        if (!string.IsNullOrWhiteSpace(tcMensaje))
                        {
                            //PREGUNTA SI DESEA AUTO-CORRECCION CAMBIO DIVISA
                            tcMensaje = lcMensaje + tcMensaje + Environment.NewLine + Environment.NewLine +
                            "¿Desea modificar la cotización del documento de venta?";

                            // The last argument is passed as the default answer, so when no dialog
                            // can be shown the correction still goes ahead.
                            lnResult = _MessageBox(tcMensaje,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1,
                            DialogResult.Yes);
                        }


                        //SI LA RESPUESTA ES POSITIVA ACTUALIZAMOS EL CAMBIO DEL DOCUMENTO CON EL CAMBIO DEL DOCUMENTO CLIENTE
                        if (lnResult == DialogResult.Yes)
                        {
                            _Cabecera._Cambio = lnCambio;

                            //SI DEBA REFRESCAR EL FORM Y EL DOC NO TIENE LINEAS SE REFRESCA
                            if (tlActualizar && _Documento_Vacio())
                            {
                                _Refrescar_Form();
                            }
                        }
                    }
                    else //SI ES CAMBIO ES EL MISMO, PRESENTA MENSAJE DE DIVISA EN CUESTIÓN....
                    {
                        // When the rates match, the currency warning is shown only if a different
                        // customer currency was detected above.
                        if (!string.IsNullOrWhiteSpace(lcMensaje))
                        {
                            _MessageBox(lcMensaje,
                            MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1,
                                DialogResult.OK);
                        }
                    }
                }
            }


            #endregion IDocDivisa

            /// <summary>
            /// Calcular el total pago a cuenta de las lineas de entregas del documento.
            /// </summary>
            public decimal _TotalEntregas()
            {
                // Sums the amounts in document currency; with no deliveries the total is zero.
                return _Entregas.Sum(x => x._ImporteDiv);
            }

            /// <summary>
            /// Revisie si el cliente puede comprar por excesso de riesgo. Si lo puede comprar, revisa si lo bloquea por impago.
            /// </summary>
            /// <param name="toCliente">Cliente</param>
            protected virtual bool _Riesgo_Cliente_Bloquear(Cliente toCliente)
            {
                // Receives the customer's risk figure through the ref argument; the value itself
                // is not used here.
                decimal ldsRiesgo = default(decimal);
                // The unpaid-credit lock is only checked when the risk check succeeds; a failed
                // risk check returns false without setting the error message.
                if (toCliente._Riesgo_Cliente(0, ref ldsRiesgo, _LinkForm))
                {
                    if (toCliente._Bloq_Credito("Ventas bloqueadas", _cCampoNumero, _LinkForm))
                    {
                        _Mensaje_Error = toCliente._Error_Message;
                        return true;
                    }

                    // The customer's message is kept even when the sale is not blocked, so a
                    // caller can show a warning.
                    _Mensaje_Error = toCliente._Error_Message;
                }

                return false;
            }

            protected internal bool _Revisar_Linea_Vacia(int tnLinea)
            {
                bool llGrabar = true;

                // A line counts as empty, and so is not saved, only when article, description and
                // VAT type are all blank; a missing line number is treated as savable.
                if (_Lineas.Count > 0)
                {
                    var loLineaPie = _FindLinea(tnLinea);
                    if (loLineaPie != null)
                    {
                        if (string.IsNullOrWhiteSpace(loLineaPie._Articulo) &&
                            string.IsNullOrWhiteSpace(loLineaPie._Definicion) &&
                            string.IsNullOrWhiteSpace(loLineaPie._TipoIva))
                        {
                            llGrabar = false;
                        }
                    }
                }

                return llGrabar;
            }

            protected internal bool _Revisar_Definicion_Linea(int tnLinea = -1)
            {
                bool llGrabar = true;

                if (_Lineas.Count > 0)
                {
                    _TipoDocLin loLineaPie;
                    // With -1 the first line that has a VAT type but no description is checked,
                    // and its position is reported in the message.
                    if (tnLinea == -1)
                    {
                        loLineaPie = _Lineas.ToList().Find(lin => !string.IsNullOrWhiteSpace(lin._TipoIva) &&
                                                                  string.IsNullOrWhiteSpace(lin._Definicion));
                    }
                    else
                    {
                        loLineaPie = _FindLinea(tnLinea);
                    }
                    if ((loLineaPie != null) &&
                    string.IsNullOrWhiteSpace(loLineaPie._Definicion) &&
                    !string.IsNullOrWhiteSpace(loLineaPie._TipoIva))
                    {
                        string lcMensaje = string.Empty;
                        if (tnLinea == -1)
                        {
                            // IndexOf is zero-based, so one is added: the third line gives "en la
                            // línea 3", while the last line is reported as "en la última línea".
                            var lnLinea = _Lineas.IndexOf(loLineaPie) + 1;
                            if (_Lineas.Count != lnLinea)
                            {
                                lcMensaje = " en la línea " + lnLinea.ToString().Trim();
                            }
                            else
                            {
                                lcMensaje = " en la última línea";
                            }
                        }

                        _MessageBox("Es necesario introducir la definición" + lcMensaje + ".", MessageBoxButtons.OK, MessageBoxIcon.Error,
                       MessageBoxDefaultButton.Button1, DialogResult.OK);

                        // Only lines that carry a VAT type need a description; lines with neither
                        // field set pass.
                        llGrabar = false;
                    }
                }

                return llGrabar;
            }

            protected internal virtual IDocVentaLin _GetLineaPrincipalMontaje(IDocVentaLin toLinea)
            {
                if (!toLinea._oArticulo._EsMontaje && !string.IsNullOrWhiteSpace(toLinea._Escandal))
                {
                    var lcEscandal = toLinea._Escandal.Trim();
                    // Only an escandal ending in the three characters "LIN" marks a component
                    // line; the parent is found by the same escandal with that suffix removed,
                    // e.g. "ABC123LIN" looks for a line whose escandal is "ABC123". An escandal
                    // shorter than three characters after trimming is not a component line.
                    if (lcEscandal.Length >= 3 && lcEscandal.Substring(lcEscandal.Length - 3) == "LIN")
                    {
                        lcEscandal = lcEscandal.Substring(0, lcEscandal.Length - 3);

                        // A line number of zero searches all lines from the end, so the nearest
                        // matching line added last wins; otherwise only lines numbered below this
                        // one are searched, again taking the closest one.
                        if (toLinea._Linea == 0)
                        {
                            // Every line's escandal is trimmed here, so a line with a null
                            // escandal throws.
                            return _Lineas.AsEnumerable().Reverse().FirstOrDefault(p => p._Escandal.Trim() == lcEscandal);
                        }
                        else
                        {
                            var lLines = _Lineas.Where(l => l._Linea < toLinea._Linea).ToList();
                            if (lLines.Any())
                            {
                                return lLines.AsEnumerable().Reverse().FirstOrDefault(p => p._Escandal.Trim() == lcEscandal);
                            }
                        }
                    }
                }
                else if (toLinea._oArticulo._EsMontaje)
                {
                    return toLinea;
                }
                return null;
            }

            /// <summary>
            /// Revisa que el documento no tenga líneas antes de permitir cambiar la divisa.
            /// </summary>
            protected internal virtual bool _CambioDivisa(string tcNewDivisa, out string lcMensaje)
            {
                bool llCambio = true;
                lcMensaje = "";

                if (_llDivisa)
                {
                    // A change is refused only when the document has lines, already has a currency
                    // and the new code differs; an empty document or the same code is always
                    // allowed.
                    if (!_Documento_Vacio() && !string.IsNullOrWhiteSpace(_Cabecera._Divisa) && Convert.ToString(_Cabecera._Divisa) != tcNewDivisa)
                    {
                        lcMensaje = "Hay líneas en el documento." + Environment.NewLine + "No es posible cambiar la divisa.";
                        return false;
                    }
                }

                return llCambio;
            }

            /// <summary>
            /// Presenta el motivo de bloqueo al guardar
            /// </summary>
            protected internal void _PresentarObsCliente(Cliente toCliente)
            {
                if (_LinkForm)
                {
                    // The "mensaje" field decides whether anything is shown; the "observacio"
                    // value is read but the observations are opened through their own call.
                    string lcMotFue = Convert.ToString(toCliente._Campo("mensaje"));
                    string lcMotivo = Convert.ToString(toCliente._Campo("observacio"));
                    // The default button is No, so pressing Enter does not open the observations.
                    if (!string.IsNullOrWhiteSpace(lcMotFue) && _MessageBox(lcMotFue + "\n" + "¿Desea ver las observaciones del cliente?", MessageBoxButtons.YesNo, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                    {
                        toCliente._Show_Observaciones();
                    }
                }
            }

            /// <summary>
            /// Obtiene diferentes datos del cliente.
            /// </summary>
            protected virtual Dictionary<string, object> _InformacionCliente()
            {
                Dictionary<string, object> loDatosClientes = new Dictionary<string, object>();
                Cliente loCliente = null;
                // The cached customer object is reused only when it matches the header's customer
                // code; otherwise the customer is loaded again so the tax data belongs to the
                // current customer.
                if ((_Cabecera._oCliente != null) &&
                (!string.IsNullOrWhiteSpace(_Cabecera._oCliente._Codigo)) &&
                (_Cabecera._oCliente._Codigo == _Cabecera._Cliente))
                {
                    loCliente = _Cabecera._oCliente;
                }
                else
                {
                    loCliente = new Cliente(_Cabecera._Cliente);
                }

                // Only the surcharge and the fiscal and non-fiscal withholding values are
                // returned, under these exact keys.
                loDatosClientes.Add("_Recargo", loCliente._Recargo);
                loDatosClientes.Add("_RetencionFiscal", loCliente._RetencionFiscal);
                loDatosClientes.Add("_RetencionNoFiscal", loCliente._RetencionNoFiscal);
                return loDatosClientes;
            }

            /// <summary>
            /// Añade la factura en el array para enviar a SageNetwork.
            /// </summary>
            public void anadirFacturaEnviarSN(obveVanFRA toFra, List<SageNetworkFicheroAdjuntar> lstFicherosAdjuntar, List<documentToSend> facturaEnviarSN)
            {
                // The financial year comes from this document, while company, number and letter
                // come from the invoice passed in.
                var factura = new documentToSend
                {
                    Ejercicio = _lcAny,
                    Empresa = toFra._Empresa,
                    Numero = toFra._Numero,
                    Letra = toFra._Letra,
                    TipoDocumento = "Factura de venta",
                    Cliente = toFra._Cabecera._Cliente,
                    Fecha = toFra._Cabecera._FechaFac,
                    GuidId = toFra._Cabecera._Guid_Id,
                    ficherosAdjuntar = lstFicherosAdjuntar
                };

                facturaEnviarSN.Add(factura);
            }

            /// <summary>
            /// Obtiene la plantilla con la que se genera el PDF de la factura para SageNetwork.
            /// </summary>
            public void _ObtenerTemplateGeneracionPdfSageNetwork(out string tcIdioma, out string tcTemplate)
            {
                string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                string lcIdioma = string.Empty;
                tcIdioma = string.Empty;
                // The language is chosen in this order: the company's document language, then the
                // final customer, then the header customer. The point-of-sale till is used only
                // when all of these are blank.
                if (!string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._IdiomaDocumento))
                {
                    lcIdioma = EW_GLOBAL._Empresa._IdiomaDocumento;
                }
                else if (!string.IsNullOrWhiteSpace(_Cabecera._CliFinal))
                {
                    Cliente cli = new Cliente(_Cabecera._CliFinal);
                    lcIdioma = cli._Idioma;
                }
                else
                {
                    // The header customer object is used without a null check.
                    lcIdioma = _Cabecera._oCliente._Idioma;
                }

                if ((string.IsNullOrWhiteSpace(lcIdioma)) && EW_GLOBAL._ModuloActivo("TPV"))
                {
                    string lcCajaTpv = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
                    if (!string.IsNullOrWhiteSpace(lcCajaTpv))
                    {
                        CajaVenta caja = new CajaVenta(lcCajaTpv);
                        lcIdioma = caja._Idioma;
                    }
                }

                // When no language is found, tcIdioma stays empty and the default invoice template
                // is requested with an empty language.
                if (!string.IsNullOrWhiteSpace(lcIdioma))
                {
                    tcIdioma = lcIdioma;
                    tcTemplate = ReportTemplates._GetTemplatePredet(Convert.ToInt32(TiposReport.Factuven), lcIdioma);
                }
                else
                {
                    tcTemplate = ReportTemplates._GetTemplatePredet(Convert.ToInt32(TiposReport.Factuven), string.Empty);
                }
            }

            /// <summary>
            /// Envia el documento a SageNetwork.
            /// </summary>
            public virtual void _EnviarSageNetwork(int tnTipoSageConnect, List<SageNetworkFicheroAdjuntar> tlstFicherosAdjuntar = null) { }
        }
    }
}
