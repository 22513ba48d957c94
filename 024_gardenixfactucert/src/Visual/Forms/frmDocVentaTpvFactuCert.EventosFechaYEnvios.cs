/*
 * Hooks FactuCert behaviour into the TPV sales document form. The date handlers clear one field of
 * the additional invoice data when a date is moved to 2024 or earlier. The certification
 * controller's batch events first collect completed ids and then, on finish, refresh the seals of
 * the open document if its invoice is among them. Dispose unhooks every handler and releases the
 * buttons, and AddTabPage inserts the addon tab when FactuCert is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using gardenix.factucert.Visual.UserControls;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.objetos;
using brinoria.perfiles.Forms;

using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using brinoria.global;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmDocVentaTpvFactuCert : frmBaseFactuCert
    {
        #region Events

        /// <summary>
        /// Acts only when the document is an obveVanFRA and the chosen year is 2024 or earlier:
        /// 2024 proceeds, while 2025 returns at once. In that case a _SIICausaNoSujeta of 4 is
        /// reset to 0. Any other value, or null additional data, is left untouched.
        /// </summary>
        private void txtFechaFactura_ValueChanged(Object sender, EventArgs e)
        {
            if (_oFrmDocVentaTpv._Documento is obveVanFRA)
            {
                if (_otxtFechaFactura.Value.Year > 2024)
                {
                    return;
                }

                var lDoc = ((obveVanFRA)_oFrmDocVentaTpv._Documento);

                if (lDoc._DatosAdicionalesFactura != null &&
                    lDoc._DatosAdicionalesFactura._SIICausaNoSujeta == 4)
                {
                    lDoc._DatosAdicionalesFactura._SIICausaNoSujeta = 0;
                }
            }
        }

        /// <summary>
        /// Applies the same rule as txtFechaFactura_ValueChanged, but to obveVanTPV documents,
        /// whose date comes from _oewDateDoc instead of _otxtFechaFactura.
        /// </summary>
        private void ewDateDoc_ValueChanged(Object sender, EventArgs e)
        {
            if (_oFrmDocVentaTpv._Documento is obveVanTPV)
            {
                if (_oewDateDoc.Value.Year > 2024)
                {
                    return;
                }

                var lDoc = ((obveVanTPV)_oFrmDocVentaTpv._Documento);

                if (lDoc._DatosAdicionalesFactura != null &&
                    lDoc._DatosAdicionalesFactura._SIICausaNoSujeta == 4)
                {
                    lDoc._DatosAdicionalesFactura._SIICausaNoSujeta = 0;
                }
            }
        }

        private void FrmDocVentaTpvFactuCert_Disposed(object sender, EventArgs e)
        {
            this.Dispose();
        }
        #endregion

        #region Events Controler
        /// <summary>
        /// Collects the ids finished in one batch of a massive send. Ids pile up across batches
        /// until the finish handler finds the current invoice among them. lMensaje is never read.
        /// </summary>
        private void ExportadorFactuCertXML__MassiveSendEnded(MassiveSendEndedEventArgs e, Boolean lMensaje = true)
        {
            _oListCompletados.AddRange(e.Completados);
        }
        private void ExportadorFactuCertXML__MassiveSendFinish()
        {
            if (_oListCompletados.Count > 0)
            {
                String lcSerie = _oFrmDocVentaTpv._Documento?._Letra;
                String lcEmpresa = _oFrmDocVentaTpv._Documento?._Empresa;
                String lcFactura = _oFrmDocVentaTpv._Documento?._Cabecera?._Factura;

                // The list is emptied only when the current invoice appears in it. Otherwise the
                // ids from earlier sends stay and are checked again at the next finish.
                if (_oListCompletados.Any(f => f == lcFactura))
                {
                    if (this._oFrmDocVentaTpv._Documento._Addons.ContainsKey(FACTUCERT._NombreAddOn))
                    {
                        if ((this._oFrmDocVentaTpv._Documento._Addons[FACTUCERT._NombreAddOn] is ExtensionAlbaranVenta))
                        {
                            // For an ExtensionAlbaranVenta addon, the seals are looked up by the
                            // document number instead of the header invoice number that was
                            // matched above.
                            lcFactura = _oFrmDocVentaTpv._Documento?._Numero;
                        }
                        // The call is made through dynamic, so _RefrescarSellos is resolved at run
                        // time, and an addon without that method fails only at that point.
                        FunctionsFactuCert._MostrarSellos = true;
                        ((dynamic)this._oFrmDocVentaTpv._Documento._Addons[FACTUCERT._NombreAddOn])._RefrescarSellos(lcEmpresa, lcFactura, lcSerie);
                    }

                    _oListCompletados = new List<string>();
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Base disposal runs first. Each button is then detached, disposed and set to null, so a
        /// repeated call finds it null and skips it.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            // _MostrarSellos is a shared static flag, so this reset affects all code that reads
            // it, not only this form.
            FunctionsFactuCert._MostrarSellos = true;
            if (_oButtonDescontabilizarFactura != null)
            {
                //Se elimina el evento
                this._oButtonDescontabilizarFactura.OnClickInvalidate -= new ewbutton.OnClickInvalidate_Handler(ButtonDescontabilizarFactura_OnClickInvalidate);
                this._oButtonDescontabilizarFactura.Dispose();
                this._oButtonDescontabilizarFactura = null;
            }

            if (_oButtonBorrar != null)
            {
                _oButtonBorrar.OnClickInvalidate -= new ewbutton.OnClickInvalidate_Handler(ButtonBorrar_OnClickInvalidate);
                _oButtonBorrar.Dispose();
                _oButtonBorrar = null;
            }

            if (_obtCobrosCaja != null)
            {
                _obtCobrosCaja.OnClickInvalidate -= new ewbutton.OnClickInvalidate_Handler(ButtonCobrar_OnClickInvalidate);
                _obtCobrosCaja.Dispose();
                _obtCobrosCaja = null;
            }

            if (_obtFacturarAlbaranVenta != null)
            {
                _obtFacturarAlbaranVenta.OnClickInvalidate -= new ewbutton.OnClickInvalidate_Handler(ButtonFacturarAlbaranVenta_OnClickInvalidate);
                _obtFacturarAlbaranVenta.Dispose();
                _obtFacturarAlbaranVenta = null;
            }

            if (_oewDateDoc != null)
            {
                this._oewDateDoc.ValueChanged -= this.ewDateDoc_ValueChanged;
            }

            if (_otxtFechaFactura != null)
            {
                this._otxtFechaFactura.ValueChanged -= this.txtFechaFactura_ValueChanged;
            }

            if (FACTUCERT._FactuCertConfig._Territorio != 3 && !FACTUCERT._TryBuy())
            {
                //Quitamos eventos
                CertificationControler.Instance.Events._MassiveSendRunWorkerCompleted -= new CertificationEventManager.MassiveSendRunWorkerCompleted(ExportadorFactuCertXML__MassiveSendFinish);
                CertificationControler.Instance.Events._MassiveSendEnded -= new CertificationEventManager.MassiveSendEnded(ExportadorFactuCertXML__MassiveSendEnded);
            }

            // DB._SQLEXEC_After is a static event. While the handler stays attached, it keeps this
            // form reachable, so it is removed on every disposal.
            DB._SQLEXEC_After -= new DB._SQLEXEC_After_Delegate(DB__SQLEXEC_After);

            // The handlers in this file dereference _oFrmDocVentaTpv without a null check, so they
            // would throw if they fired after this point. That is why they are unhooked first.
            _oFrmDocVentaTpv = null;

        }

        /// <summary>
        /// Adds the tab only when FactuCert is enabled and the global wl_serFact variable converts
        /// to true. The tab is marked principal and resizable before the host form inserts it.
        /// </summary>
        private void AddTabPage()
        {
            if (!FACTUCERT._FactuCertConfig._Activar || !System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serFact")))
                return;

            var lTabFactuCert = new TabDocAddonVenta();
            lTabFactuCert._Principal = true;
            lTabFactuCert._Resizable = true;

            this._oForm._InsertarObjetoAddon(lTabFactuCert);

        }
        #endregion
    }
}
