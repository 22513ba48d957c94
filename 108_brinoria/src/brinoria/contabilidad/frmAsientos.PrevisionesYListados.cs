/*
 * Handlers behind the accounting-entry form's extra menu options: exempt-VAT data, converting the
 * entry into a template, collection and payment forecasts, the transit/DUA document, and several
 * listings. Every handler works on the shared `_oAsiento` and reads `_EstadoDocumento`,
 * `_cEmpresa` and `_ReadOnly` from the form. The forecast handlers first find the counterpart
 * account from the entry lines, through `Cuenta_Cliente` or `Cuenta_Proveedor`. They then open
 * either a list of every invoice in the entry or a single forecast editor. The single editor saves
 * the entry first, finds or offers to generate the forecast, and opens it by a pipe-separated key.
 * It reloads the entry if that key changed or `_Recc` came back set. Most handlers end with
 * `FocusGridLineas(0, true)` to return focus to the lines grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.docscompra.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados;
using brinoria.listados.Clases;
using System.Data.SqlClient;
using brinoria.objetos;
using brinoria.reports;
using brinoria.functions;
using brinoria.cliente;
using brinoria.docscompra;
using brinoria.docscompra.Clases;
using brinoria.db;
using brinoria.botones.Clases;
using System.Security.Cryptography;
using brinoria.@global.Diccionarios;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class frmAsientos : brinoria.formul.FormBaseDocumento
    {
        /// <summary>
        /// Opens the exempt-VAT dialog for the current line. The invoice, that line's customer
        /// account and the exempt date are copied beforehand, so that after OK the VAT binding is
        /// rebuilt only when one of them changed. For example, changing the invoice from "A1" to
        /// "A2" triggers `BindingIva`. A date change counts only if exempt data already existed
        /// before the dialog. When it was null, only the invoice or the account can trigger the
        /// rebuild.
        /// </summary>
        private void IvaExento_Click(object sender, EventArgs e)
        {
            IAsientosLinea lAsiLin = ObtenerIAsientosLinea(true);
            using (frmAsientosIvaExento frmAIE = new frmAsientosIvaExento())
            {
                if (frmAIE != null)
                {
                    string cFactura = _oAsiento._Factura;
                    string cClienteAnte = _oAsiento._Cuenta_Cliente(lAsiLin._Linea);
                    // `dFecha` falls back to today, but that value is never compared, because the
                    // comparison at the OK branch is gated by `lDiferenteFecha`.
                    bool lDiferenteFecha = _oAsiento._DatosIvaExento != null;
                    DateTime dFecha = lDiferenteFecha ? _oAsiento._DatosIvaExento._Fecha : DateTime.Now.Date;
                    frmAIE._ReadOnly = _ReadOnly;
                    frmAIE._AsientoLinea = lAsiLin;
                    frmAIE._ShowDialog();
                    if (frmAIE.DialogResult == DialogResult.OK)
                    {
                        if (cFactura != _oAsiento._Factura || lDiferenteFecha && dFecha != _oAsiento._DatosIvaExento._Fecha || cClienteAnte != _oAsiento._Cuenta_Cliente(lAsiLin._Linea))
                        {
                            BindingIva();
                        }
                    }
                }
            }
            FocusGridLineas(0, true);
        }

        /// <summary>
        /// Wraps the current entry in `AsientoPredefinido` and asks it to create a template from
        /// it. The meaning of the empty string and `true` arguments is defined by that class.
        /// </summary>
        private void ConvertirPredefinido_Click(object sender, EventArgs e)
        {
            AsientoPredefinido frmAP = new AsientoPredefinido(_oAsiento);
            frmAP.CrearPlantillaAsiento("", true);
            FocusGridLineas(0, true);
        }

        /// <summary>
        /// Opens the per-invoice forecast list for the whole entry, and only when the entry carries
        /// at least one invoice. Otherwise nothing is shown.
        /// </summary>
        private void PresentarListaPrevisionesCobroAsiento()
        {
            if (_oAsiento._Facturas != null && _oAsiento._Facturas.Count() > 0)
            {
                using (frmAsientosPrevisiones frmAP = new frmAsientosPrevisiones(_oAsiento))
                {
                    frmAP._ShowDialog();
                }
            }
        }

        /// <summary>
        /// The customer account is resolved only when the entry has invoices and a document is
        /// loaded. Otherwise it stays empty, and `PresentarPrevisionCobro` then opens the editor
        /// without a key.
        /// </summary>
        private void VerPrevisionCobro_Click(object sender, EventArgs e)
        {
            string cCliente = String.Empty;
            if (_oAsiento._Facturas != null && _oAsiento._Facturas.Count() > 0 && _EstadoDocumento != brinoria.formul.EstadosDocumento.NoHayDocumento)
                cCliente = Cuenta_Cliente();
            // More than one invoice goes to the list. One invoice, or none, goes to the single
            // editor using the entry's main `_Factura`.
            if (_oAsiento._Facturas.Count > 1)
                PresentarListaPrevisionesCobroAsiento();
            else
                PresentarPrevisionCobro(cCliente, _oAsiento._Factura);
            FocusGridLineas(0, true);
        }

        /// <summary>
        /// True when at least one line is exempt and carries exempt data with a non-blank account.
        /// `Cuenta_Cliente` and `Cuenta_Proveedor` use it to decide whether the entry-level exempt
        /// data may supply the account.
        /// </summary>
        private bool _llIvaExento
        {
            get
            {
                var lineaExentas = from lin in _oAsiento._Lineas
                                   where lin._EsIvaExento
                                      && lin._DatosIvaExento != null
                                      && !String.IsNullOrWhiteSpace(lin._DatosIvaExento._Cuenta)
                                   select lin;
                return lineaExentas != null && lineaExentas.Count() > 0;
            }
        }

        /// <summary>
        /// Resolves the customer account in fixed priority order; `tnLinea` excludes that line
        /// number from the VAT and withholding searches only. When the entry has an invoice, the
        /// first candidate is the first output-VAT line with invoice and VAT type. Next comes the
        /// first supported-withholding line with an invoice. Last, if exempt lines exist, the
        /// entry's exempt account is used, provided it has an account and an invoice and is a
        /// customer. If all of these fail, or there is no invoice, every line with a customer
        /// account is scanned. Returns empty for an empty document.
        /// </summary>
        public string Cuenta_Cliente(int tnLinea = 0)
        {
            string lcCuentaCliente = String.Empty;
            if (!_oAsiento._Documento_Vacio())
            {
                if (!String.IsNullOrWhiteSpace(_oAsiento._Factura))
                {
                    var lineaIva = from lin in _oAsiento._Lineas
                                   where lin._Linea != tnLinea
                                      && lin._EsIva
                                      && lin._DatosIva != null
                                      && !String.IsNullOrWhiteSpace(lin._DatosIva._Factura)
                                      && lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido
                                      && !String.IsNullOrWhiteSpace(lin._DatosIva._TipoIva)
                                   select lin;
                    if (lineaIva != null && lineaIva.Count() > 0)
                        lcCuentaCliente = lineaIva.First()._DatosIva._Cuenta;
                    if (String.IsNullOrWhiteSpace(lcCuentaCliente))
                    {
                        var lineaIvaSopo = from lin in _oAsiento._Lineas
                                           where lin._Linea != tnLinea
                                              && lin._EsRetencion
                                              && lin._DatosRetencion != null
                                              && !String.IsNullOrWhiteSpace(lin._DatosRetencion._Factura)
                                              && lin._DatosRetencion._eTipoRet == eTipoCuenta.RetencionSoportada
                                           select lin;
                        if (lineaIvaSopo != null && lineaIvaSopo.Count() > 0)
                            lcCuentaCliente = lineaIvaSopo.First()._DatosRetencion._Cuenta;
                        if (String.IsNullOrWhiteSpace(lcCuentaCliente) && _llIvaExento)
                        {
                            if (!String.IsNullOrWhiteSpace(_oAsiento._DatosIvaExento._Cuenta) && !String.IsNullOrWhiteSpace(_oAsiento._DatosIvaExento._Factura))
                            {
                                if (FUNCTIONS._Es_Cliente(_oAsiento._DatosIvaExento._Cuenta))
                                    lcCuentaCliente = _oAsiento._DatosIvaExento._Cuenta;
                            }
                        }
                    }
                }
                if (String.IsNullOrWhiteSpace(lcCuentaCliente))
                {
                    // Materialised once because the line list is queried twice: once for all
                    // customer lines and once for those with a debit.
                    List<IAsientosLinea> listaLineas = _oAsiento._Lineas.ToList<IAsientosLinea>();
                    var lineas = from lin in listaLineas where (FUNCTIONS._Es_Cliente(lin._Cuenta)) select lin;
                    if (lineas != null && lineas.Count() > 0)
                    {
                        // With several customer lines, those with a non-zero debit are preferred,
                        // falling back to all of them. Example: C1 with debit 0 and C2 with debit
                        // 121 returns C2. If neither has a debit, C1 is returned as the first.
                        if (lineas != null && lineas.Count() > 1)
                        {
                            var lineasDebe = from lin in listaLineas where (FUNCTIONS._Es_Cliente(lin._Cuenta)) && lin._Debe != 0 select lin;
                            if (lineasDebe != null && lineasDebe.Count() > 0)
                                lineas = lineasDebe;
                        }
                        lcCuentaCliente = lineas.First()._Cuenta;
                    }
                }
            }
            return lcCuentaCliente;
        }

        /// <summary>
        /// Mirrors `Cuenta_Customer`'s fallback order, with these differences: input VAT instead of
        /// output VAT, passed-on withholding instead of supported withholding, and the exempt
        /// account must be a supplier. The final scan also accepts creditor and employee accounts.
        /// It takes the last match rather than the first and gives no preference to debit lines.
        /// </summary>
        private string Cuenta_Proveedor(int tnLinea = 0)
        {
            string lcCuentaProveedor = String.Empty;
            if (!_oAsiento._Documento_Vacio())
            {
                if (!String.IsNullOrWhiteSpace(_oAsiento._Factura))
                {
                    var lineaIva = (from lin in _oAsiento._Lineas
                                    where lin._Linea != tnLinea
                                       && lin._EsIva
                                       && lin._DatosIva != null
                                       && lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado
                                       && !String.IsNullOrWhiteSpace(lin._DatosIva._Factura)
                                       && !String.IsNullOrWhiteSpace(lin._DatosIva._TipoIva)
                                    select lin);
                    if (lineaIva != null && lineaIva.Count() > 0)
                        lcCuentaProveedor = lineaIva.First()._DatosIva._Cuenta;
                    if (String.IsNullOrWhiteSpace(lcCuentaProveedor))
                    {
                        var lineaIvaRepe = (from lin in _oAsiento._Lineas
                                            where lin._Linea != tnLinea
                                               && lin._EsRetencion
                                               && lin._DatosRetencion != null
                                               && !String.IsNullOrWhiteSpace(lin._DatosRetencion._Factura)
                                               && lin._DatosRetencion._eTipoRet == eTipoCuenta.RetencionRepercutida
                                            select lin);
                        if (lineaIvaRepe != null && lineaIvaRepe.Count() > 0)
                            lcCuentaProveedor = lineaIvaRepe.First()._DatosRetencion._Cuenta;
                        if (String.IsNullOrWhiteSpace(lcCuentaProveedor) && _llIvaExento)
                        {
                            if (!String.IsNullOrWhiteSpace(_oAsiento._DatosIvaExento._Cuenta) && !String.IsNullOrWhiteSpace(_oAsiento._DatosIvaExento._Factura))
                            {
                                if (FUNCTIONS._Es_Proveedor(_oAsiento._DatosIvaExento._Cuenta))
                                    lcCuentaProveedor = _oAsiento._DatosIvaExento._Cuenta;
                            }
                        }
                    }
                }
                if (String.IsNullOrWhiteSpace(lcCuentaProveedor))
                {
                    var lineas = from lin in _oAsiento._Lineas.ToList<IAsientosLinea>()
                                 where (FUNCTIONS._Es_Proveedor(lin._Cuenta)
                                     || CONTABILIDAD._EsAcreedor(lin._Cuenta)
                                     || CONTABILIDAD._EsTrabajador(lin._Cuenta))
                                 select lin;
                    if (lineas != null && lineas.Count() > 0)
                        lcCuentaProveedor = lineas.Last()._Cuenta;
                }
            }
            return lcCuentaProveedor;
        }

        /// <summary>
        /// Saves the entry before anything else, so the forecast works on stored data. On failure
        /// it shows the entry's error, if there is one, and opens nothing.
        /// </summary>
        private void PresentarPrevisionCobro(string tcCliente, string tcFactura)
        {
            if (!_oAsiento._Save())
            {
                if (!String.IsNullOrWhiteSpace(_oAsiento._Mensaje_Error))
                    _MessageBox(_oAsiento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2, DialogResult.OK);
                return;
            }
            // The forecast period comes from the invoice's date. A period of 0 or less skips the
            // lookup and opens the editor unpositioned.
            int llEjercicio = FUNCTIONS._PeriodoPrevision(_oAsiento._FechaFactura(tcFactura));
            int lnNumeroAsiento = _oAsiento._Numero;
            string lcCodigo = string.Empty;
            bool lgPrevisionExiste = false;
            int lnNumereb = 1;
            cliente.PrevisionCobro loPrevision = new cliente.PrevisionCobro();
            loPrevision._Empresa = _cEmpresa;
            loPrevision._Ejercicio = llEjercicio;
            if (!String.IsNullOrWhiteSpace(tcCliente))
                if (llEjercicio > 0)
                    if (((Asientos)_oAsiento)._EsCliente(tcCliente))
                    {
                        // `lnNumereb` is filled by the lookup and goes into the key. It stays 1
                        // when the forecast is newly generated.
                        if (loPrevision.ExistePrevision(_oAsiento._Empresa, tcFactura, llEjercicio, out lnNumereb))
                            lgPrevisionExiste = true;
                        else
                        {
                            //si no existe previsión preguntamos si quiere generar las previsiones automáticamente
                            DialogResult ldrRes = _MessageBox("¿Desea generar automáticamente las previsiones correspondientes de la factura?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No);
                            // Answering No leaves without opening the editor. Answering Yes tries
                            // generation, and a failed generation still falls through and opens an
                            // empty editor.
                            if (ldrRes == DialogResult.No)
                                return;
                            if (ldrRes == DialogResult.Yes)
                            {
                                // Cleared so that any message shown below comes from this
                                // generation call and not from an earlier operation.
                                _oAsiento._Mensaje_Error = "";
                                lgPrevisionExiste = _oAsiento._GenerarPrevisiones(tcFactura, tcCliente, eTipoAsiento.AsientoFacturaVenta);
                                if (!lgPrevisionExiste)
                                {
                                    string lcError = !String.IsNullOrWhiteSpace(_oAsiento._Mensaje_Error) ? _oAsiento._Mensaje_Error : "No se han podido generar las previsiones de la factura";
                                    _MessageBox(lcError, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.OK);
                                }
                            }
                        }
                        if (lgPrevisionExiste)
                        {
                            // Invoices are right-aligned to width 10. For example, "123" becomes
                            // seven spaces followed by "123". The key is
                            // company|period|invoice|numereb|0|0. `Convert.ToInt16` throws
                            // `OverflowException` for a period above 32767.
                            loPrevision._Factura = tcFactura.Trim().PadLeft(10);
                            lcCodigo = _cEmpresa + "|" + Convert.ToInt16(llEjercicio).ToString() + "|" + tcFactura.Trim().PadLeft(10) + "|" + lnNumereb.ToString() + "|" + 0.ToString() + "|" + 0.ToString();
                            loPrevision._Codigo = lcCodigo;
                        }
                    }
            // Without an existing or generated forecast, the editor is opened with no key and
            // period 0.
            if (!lgPrevisionExiste)
            {
                loPrevision._Codigo = "";
                loPrevision._Ejercicio = 0;
            }
            loPrevision._ForzarShowDialog = true;
            loPrevision._Show();

            // A reload happens only when a key was built. It is done if the editor returns a
            // different key, or the same key with `_Recc` set. The entry number is captured before
            // the dialog so that the same entry is reloaded.
            if (!String.IsNullOrWhiteSpace(lcCodigo))
            {
                if ((loPrevision._Codigo == lcCodigo && loPrevision._Recc) || loPrevision._Codigo != lcCodigo)
                {
                    ReloadAsiento(lnNumeroAsiento);
                }
            }
        }

        /// <summary>
        /// Presets the DUA document only for purchase-invoice entries that have an invoice and a
        /// loaded document. Other entries open the dialog with nothing preset.
        /// </summary>
        private void VerTransitarioDUA_Click(object sender, EventArgs e)
        {
            string lcProveedor;
            string lcFactura;
            using (frmTransitoDUA frmTDUA = new frmTransitoDUA())
            {
                if (((Asientos)_oAsiento)._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra && !String.IsNullOrWhiteSpace(_oAsiento._Factura) && _EstadoDocumento != brinoria.formul.EstadosDocumento.NoHayDocumento)
                {
                    // Looks up invoices linked to the first line's `_Asi`, so the entry must have
                    // at least one line. A non-empty result is read as supplier at index 0 and
                    // invoice at index 1. An empty result falls back to the entry's own supplier
                    // and invoice.
                    List<string> facturasTransito = frmTDUA._Documento._GetFacturaPorAsi(_oAsiento._Lineas[0]._Asi);
                    if (facturasTransito.Count == 0)
                    {
                        lcProveedor = _oAsiento._Cuenta_Proveedor();
                        lcFactura = _oAsiento._Factura;
                    }
                    else
                    {
                        lcProveedor = facturasTransito[0];
                        lcFactura = facturasTransito[1];
                    }
                    Proveedor loPro = new Proveedor(lcProveedor);
                    // Only extra-community suppliers may continue. Any other type shows a message
                    // naming the supplier and its type, then returns before the dialog opens.
                    if (loPro._TipoProveedor != Proveedor.TipoProveedor.Extracomunitario)
                    {
                        FUNCTIONS._MessageBox("Opción Transitario-DUA solo válida para uso con proveedores extracomunitarios." +
                        Environment.NewLine + Environment.NewLine + "El proveedor " + lcProveedor + " es " +
                        loPro._TipoProveedor.ToString().Trim().ToLower() + ".", "Asientos", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                        loPro = null;
                        FocusGridLineas(0, true);
                        return;
                    }
                    loPro = null;
                    frmTDUA._Documento._Proveedor = lcProveedor;
                    frmTDUA._Documento._Numero = lcFactura;
                }
                frmTDUA._ShowDialog();
            }
            FocusGridLineas(0, true);
        }

        /// <summary>
        /// Uses the same forecast-list dialog as the collection side. The entry is passed whole,
        /// and the dialog opens only when at least one invoice exists.
        /// </summary>
        private void PresentarListaPrevisionesPagoAsiento()
        {
            if (_oAsiento._Facturas != null && _oAsiento._Facturas.Count() > 0)
            {
                using (frmAsientosPrevisiones frmAP = new frmAsientosPrevisiones(_oAsiento))
                {
                    frmAP._ShowDialog();
                }
            }
        }

        private void VerPrevisionPago_Click(object sender, EventArgs e)
        {
            int lnCharCamposFV = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));

            string lcProveedor = String.Empty;
            string lcFactura = _oAsiento._Factura;
            if (!String.IsNullOrWhiteSpace(_oAsiento._Factura) && _EstadoDocumento != brinoria.formul.EstadosDocumento.NoHayDocumento)
            {
                // For operations 9 and 24, the transit invoice and transit account replace the
                // entry's own invoice and supplier. A blank transit invoice returns at once,
                // without a dialog or refocus.
                if (_oAsiento._Operacion == 9 || _oAsiento._Operacion == 24)
                {
                    lcFactura = _oAsiento._FacturaTransitario;
                    lcProveedor = _oAsiento._CuentaTransitario;
                    if (String.IsNullOrWhiteSpace(lcFactura))
                        return;
                }
                else
                {
                    lcProveedor = Cuenta_Proveedor();
                }
            }
            // More than one invoice opens the list. Otherwise the single payment editor opens with
            // the resolved supplier, which may be empty.
            if (_oAsiento._Facturas.Count > 1)
                PresentarListaPrevisionesPagoAsiento();
            else
                PresentarPrevisionPago(lcProveedor, lcFactura);
            FocusGridLineas(0, true);
        }

        /// <summary>
        /// Follows the same sequence as `PresentarPrevisionCobro`, with these differences. The
        /// period comes from the global variable "wc_any", not from the invoice date. The account
        /// may be a supplier, a creditor or an employee. The lookup also matches on the supplier. A
        /// failed generation shows no message.
        /// </summary>
        private void PresentarPrevisionPago(string tcProveedor, string tcFactura)
        {
            if (!_oAsiento._Save())
            {
                if (!String.IsNullOrWhiteSpace(_oAsiento._Mensaje_Error))
                    _MessageBox(_oAsiento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2, DialogResult.OK);
                return;
            }
            int llEjercicio = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
            int lnNumeroAsiento = _oAsiento._Numero;
            string lcCodigo = string.Empty;
            bool lgPrevisionExiste = false;
            int lnNumereb = 1;
            docscompra.PrevisionPago loPrevision = new docscompra.PrevisionPago();
            loPrevision._Empresa = _cEmpresa;
            loPrevision._Ejercicio = llEjercicio;
            if (!String.IsNullOrWhiteSpace(tcProveedor))
                if (llEjercicio > 0)
                    if (((Asientos)_oAsiento)._EsProveedor(tcProveedor) || ((Asientos)_oAsiento)._EsAcreedor(tcProveedor) || ((Asientos)_oAsiento)._EsTrabajador(tcProveedor))
                    {
                        if (loPrevision.ExistePrevision(_oAsiento._Empresa, tcProveedor, tcFactura, llEjercicio, out lnNumereb))
                            lgPrevisionExiste = true;
                        else
                        {
                            //si no existe previsión preguntamos si quiere generar las previsiones automáticamente
                            DialogResult ldrRes = _MessageBox("¿Desea generar automáticamente las previsiones correspondientes de la factura?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No);
                            if (ldrRes == DialogResult.No)
                                return;
                            if (ldrRes == DialogResult.Yes)
                            {
                                lgPrevisionExiste = _oAsiento._GenerarPrevisiones(tcFactura, tcProveedor, eTipoAsiento.AsientoFacturaCompra);
                            }
                        }
                        if (lgPrevisionExiste)
                        {
                            loPrevision._Proveedor = tcProveedor;
                            // The padding width is the configured length of the purchase-invoice
                            // field. For example, with length 15, " 77 " becomes "77" with 13
                            // leading spaces. `_Numereb` and `_Pendiente` are fixed at 1 and 0
                            // whatever `lnNumereb` holds.
                            loPrevision._Factura = tcFactura.Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra)));
                            loPrevision._Numereb = 1;
                            loPrevision._Pendiente = 0;
                            // The key is company|period|supplier|invoice|numereb|0. It must match
                            // the editor's key format exactly, or the reload test below treats it
                            // as changed.
                            lcCodigo = _cEmpresa + "|" + Convert.ToInt16(llEjercicio).ToString() + "|" + tcProveedor + "|" + tcFactura.Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra))) + "|" + lnNumereb.ToString() + "|" + 0.ToString();
                            loPrevision._Codigo = lcCodigo;
                        }
                    }
            if (!lgPrevisionExiste)
            {
                loPrevision._Codigo = "";
                loPrevision._Ejercicio = 0;
            }
            loPrevision._ForzarShowDialog = true;
            loPrevision._Show();
            // Same reload rule as for collections: the entry is reloaded when the key changed, or
            // when the key is unchanged but `_Recc` is set.
            if (!String.IsNullOrWhiteSpace(lcCodigo))
            {
                if ((loPrevision._Codigo == lcCodigo && loPrevision._Recc) || loPrevision._Codigo != lcCodigo)
                {
                    ReloadAsiento(lnNumeroAsiento);
                }
            }
        }

        /// <summary>
        /// Opens the collection-forecast listing. The customer filter is preset only when an
        /// account resolves, and the invoice filter only together with a customer. `Cuenta_Cliente`
        /// returns empty for an empty document, so nothing is preset then.
        /// </summary>
        private void VerListadoPrevisionesCobro_Click(object sender, EventArgs e)
        {
            string cCliente = Cuenta_Cliente();
            using (frmPrevisionCobro frmPC = new frmPrevisionCobro(true, string.Empty))
            {
                if (frmPC != null)
                {
                    if (!String.IsNullOrWhiteSpace(cCliente))
                    {
                        frmPC._Cliente = cCliente;
                        if (!String.IsNullOrWhiteSpace(_oAsiento._Factura))
                            frmPC._Factura = _oAsiento._Factura;
                    }
                    frmPC._ShowDialog();
                }
            }
            FocusGridLineas(0, true);
        }

        /// <summary>
        /// Same as the collection listing but for payments. The supplier comes from
        /// `Cuenta_Proveedor`, and the invoice filter is preset only together with the supplier.
        /// </summary>
        private void VerListadoPrevisionesPago_Click(object sender, EventArgs e)
        {
            string lcProveedor = Cuenta_Proveedor();
            using (docscompra.frmPrevisionPago frmPP = new docscompra.frmPrevisionPago(true, string.Empty))
            {
                if (frmPP != null)
                {
                    if (!String.IsNullOrWhiteSpace(lcProveedor))
                    {
                        frmPP._Proveedor = lcProveedor;
                        if (!String.IsNullOrWhiteSpace(_oAsiento._Factura))
                            frmPP._NumFacturaCompra = _oAsiento._Factura;
                    }
                    frmPP._ShowDialog();
                }
            }
            FocusGridLineas(0, true);
        }

        /// <summary>
        /// Runs the cash-criterion listing, and only for purchase-invoice or sales-invoice entries.
        /// Any other type shows a message and returns.
        /// </summary>
        private void VerListadoCobPagRecc_Click(object sender, EventArgs e)
        {
            eTipoAsiento loTipoAsien = ((Asientos)_oAsiento)._eTipoAsiento;
            if (loTipoAsien != eTipoAsiento.AsientoFacturaVenta && loTipoAsien != eTipoAsiento.AsientoFacturaCompra)
            {
                _MessageBox("Únicamente se puede acceder al detalle del criterio de caja en los asientos de facturas de compra o de venta", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, DialogResult.OK);
                FocusGridLineas(0, true);
                return;
            }

            IAsientosLinea asiento = null;
            // Input-VAT lines under cash criterion take precedence. Output-VAT lines are searched
            // only if none is found. In each case the first match is used.
            var iva = from lin in _oAsiento._Lineas
                      where lin._TipoLinea == eTipoCuenta.IVASoportado && lin._DatosIva._CritCaja
                      select lin;
            if (iva != null && iva.Count() > 0)
                asiento = iva.First();
            else
            {
                var iva2 = from lin in _oAsiento._Lineas
                           where lin._TipoLinea == eTipoCuenta.IVARepercutido && lin._DatosIva._CritCaja
                           select lin;
                if (iva2 != null && iva2.Count() > 0)
                    asiento = iva2.First();
            }
            // With no cash-criterion VAT line, a message is shown and the method returns without
            // refocusing the grid.
            if (asiento == null)
            {
                _MessageBox("Esta factura no está sujeta al criterio de caja.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, DialogResult.OK);
                return;
            }

            btListados lBotonList = new btListados
            {
                _NombreListado = "COBPAGRECC",
            };

            // The chosen line's `_Numero` becomes the single value of the "txtAsientoDesdeHasta"
            // filter. The listing button then runs "COBPAGRECC" directly through `PerformClick`.
            ConfiguradorFiltroVisual cfDefaultValues = new ConfiguradorFiltroVisual();
            cfDefaultValues._Unico = asiento._Numero.ToString();
            lBotonList._DefaultValues.Add("txtAsientoDesdeHasta", cfDefaultValues);
            lBotonList._NavegacionDirecta = true;
            lBotonList.PerformClick();
            FocusGridLineas(0, true);
        }

        /// <summary>
        /// Runs the "DIARIO" listing through `EjecutarListado`. Unlike the other handlers, it does
        /// not refocus the grid here.
        /// </summary>
        private void VerListadoDiario_Click(object sender, EventArgs e)
        {
            EjecutarListado("DIARIO");
        }

        /// <summary>
        /// Runs the "MAYOR" listing through `EjecutarListado`, likewise without refocusing the
        /// grid.
        /// </summary>
        private void VerListadoMayor_Click(object sender, EventArgs e)
        {
            EjecutarListado("MAYOR");
        }
    }
}
