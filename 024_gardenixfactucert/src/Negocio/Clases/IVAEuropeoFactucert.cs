/*
 * Adds and removes an extra row in the form's non-subject-cause combo box, and writes the chosen
 * code into a bound data control, for a frmImpAlb document, a direct invoice or an accounting
 * entry (asiento) under the TicketBai system. When the current operation qualifies, it appends
 * code 4, or code 3 for operation 4 with exempt lines. When the operation stops qualifying, it
 * removes that row and restores the user's earlier pick. The constructor reads the invoice's
 * stored cause from the database once, then finds the form's controls by name and hooks their
 * change events. Later changes to the operation code, invoice date or series rerun the check,
 * which combines operation code, client type, territory, series certification and the VAT types of
 * the lines. Dispose detaches the handlers hooked on the form's controls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using brinoria.objetos;
using brinoria.interficies;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using gardenix.factucert.Visual.Forms;
using brinoria.contabilidad;
using brinoria.txtbox.UserControls;
using brinoria.contabilidad.UserControls;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Negocio.Clases
{
    public class IVAEuropeoFactucert : IDisposable
    {
        /// <summary>
        /// Only one of the two typed form fields below is set, depending on the runtime type of the
        /// form passed in; which one is set decides the context properties further down.
        /// </summary>
        private IFormBase _oForm = null;
        private frmBaseFactuCert _ofrmBaseFactuCert = null;
        private frmImpAlb _ofrmImpAlb = null;
        private frmSIIAdicionalesFra _ofrmSIIAdicionalesFra = null;
        private ewComboBoxCausaOperacionNoSujeta _oewComboBoxCausaOperacionNoSujeta = null;
        private DatosFacturaContabilizacionNoSujeta _oDatosFacturaContabilizacionNoSujeta = null;
        private ewtabcontrol _oewtcAsiento = null;
        private txtOperacionFactura _otxtOperacion = null;
        private ewdate _oewdateFactura = null;
        private txtSerie _otxtSerie = null;
        /// <summary>
        /// Cause waiting to be written into the bound data control after the next operation, date
        /// or tab change; 0 means nothing is pending.
        /// </summary>
        private int _nCausaExencionNoSujeta = 0;
        /// <summary>
        /// Last non-default cause the combo showed; RestaurarModificarCausaExencionNoSujeta writes
        /// it back when the added row is removed, and it stays 0 if the user never picked one.
        /// </summary>
        private int _nCausaExencionNoSujetaRestaurar = 0;
        private bool _lAsiento = false;
        private bool _lSerieCertificada = false;
        /// <summary>
        /// True while this class has a row of its own in the combo's DataTable; guards the restore
        /// path so only rows added here are deleted.
        /// </summary>
        private bool _lAddedOperacionNOSujetaTAI;
        /// <summary>
        /// Cached result of EsFacturaCertificada; null means not yet looked up, or not an entry
        /// context.
        /// </summary>
        private bool? _lFacturaCertificada = null;
        /// <summary>
        /// Stored cause read from the database for this invoice, loaded once by CausaNoSujeta; null
        /// when no invoice number could be found.
        /// </summary>
        private int? _nCausaNoSujetaConsulta = null;
        private bool _lOperacionCobroPorCuentaTerceros = false;
        /// <summary>
        /// Code of the row AddItem appended, used by the restore path to find and delete that row;
        /// 0 means no row was added.
        /// </summary>
        private int _nCodigoCausaAdded = 0;
        /// <summary>
        /// One-shot flag from the direct-invoice path that makes the combo handler turn one
        /// selection of value 2 back into the default code.
        /// </summary>
        private bool _lCausaExencionNoSujeta = false;

        /// <summary>
        /// The form is classified before CausaNoSujeta runs, because the lookup picks its table and
        /// invoice number from the typed form fields. Controls are then found and hooked; if the
        /// combo is already bound to a DataTable, FindControls also runs the first populate.
        /// </summary>
        public IVAEuropeoFactucert(frmBaseFactuCert tofrmBaseFacuCert, IFormBase toForm)
        {
            _ofrmBaseFactuCert = tofrmBaseFacuCert;
            _oForm = toForm;
            if (toForm is frmImpAlb)
            {
                _ofrmImpAlb = (frmImpAlb)toForm;
            }
            else if (toForm is frmSIIAdicionalesFra)
            {
                _ofrmSIIAdicionalesFra = (frmSIIAdicionalesFra)toForm;
            }
            CausaNoSujeta();
            FindControls();
        }
        /// <summary>
        /// Remembers whether the caller works on an entry, which FindControls uses to skip the
        /// series control and ClienteNacional uses to pick its branch. Returns true in every case.
        /// </summary>
        protected internal bool _Populate(bool tlAsiento = false)
        {
            _lAsiento = tlAsiento;
            PopulateCausaOperacionNoSujetaIVAEuropeo();
            return true;
        }
        /// <summary>
        /// Context tests: a frmImpAlb with a document, a direct invoice (SII form without an
        /// entry), or an entry reached through the SII form. The frmImpAlb and SII tests exclude
        /// each other because only one form field is set.
        /// </summary>
        private bool _lDocumento => ((_ofrmImpAlb != null) && _ofrmImpAlb._GetDocumento != null);
        private bool _lDocumentoFacturaDirectaImpAlb => (_ofrmImpAlb != null) && (_oAsiento == null) && (_ofrmImpAlb._GetDocumento is obveVanFRA);
        private bool _lDocumentoFacturaDirecta => (_ofrmSIIAdicionalesFra != null) && (_oAsiento == null);
        private bool _lDocumentoAsiento => (_ofrmSIIAdicionalesFra != null) && (_oAsiento != null);
        /// <summary>
        /// True when the stored cause is 0 or equals the default code. With cobro por cuenta de
        /// terceros the default is 3, so a stored 3 gives true and a stored 1 gives false.
        /// </summary>
        private bool _lCausaNoSujetaConsulta => _nCausaNoSujetaConsulta.HasValue && ((_nCausaNoSujetaConsulta == 0) || (_nCausaNoSujetaConsulta == _nCodigoCausa));
        /// <summary>
        /// True only when a different, non-zero cause is stored; in that case the default code is
        /// not forced onto the document.
        /// </summary>
        private bool _lConCausaNoSujeta => _nCausaNoSujetaConsulta.HasValue && (_nCausaNoSujetaConsulta != 0) && !(_nCausaNoSujetaConsulta == _nCodigoCausa);
        /// <summary>
        /// Default code offered: 3 when OperacionTipoCliente found operation 4 with exempt lines,
        /// otherwise 4.
        /// </summary>
        private int _nCodigoCausa => (_lOperacionCobroPorCuentaTerceros) ? 3 : 4;
        /// <summary>
        /// The entry is read from the SII form's additional data; the cast throws if that data is
        /// not a DatosAdicionalesFactura.
        /// </summary>
        private IAsientos _oAsiento
        {
            get
            {
                if (_ofrmSIIAdicionalesFra != null)
                {
                    DatosAdicionalesFactura oDatosAdi = (DatosAdicionalesFactura)_ofrmSIIAdicionalesFra._DatosAdicionales;
                    return oDatosAdi._GetAsiento;
                }
                return null;
            }
        }
        /// <summary>
        /// Read from the global FACTUCERT configuration on every access, so configuration changes
        /// show up on the next check.
        /// </summary>
        private bool _lTicketBai => (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.TicketBai);
        private bool _lTerritorioVizcaya => _lTicketBai && (FACTUCERT._FactuCertConfig._Territorio == (int)TerritoriosFactuCert.Vizcaya);
        /// <summary>
        /// Loads the value lazily. Outside the entry context it stays null and converts to false,
        /// and the next access retries the lookup.
        /// </summary>
        private bool _lAsientoFacturaCertificada
        {
            get
            {
                if (!_lFacturaCertificada.HasValue)
                {
                    EsFacturaCertificada();
                }
                return Convert.ToBoolean(_lFacturaCertificada);
            }
            set { _lFacturaCertificada = Convert.ToBoolean(value); }
        }
        /// <summary>
        /// Loads the invoice's additional data by company and number and asks it whether the
        /// invoice is certified; only entry documents are checked.
        /// </summary>
        private void EsFacturaCertificada()
        {
            if (!_lFacturaCertificada.HasValue)
            {
                if (_lDocumentoAsiento)
                {
                    DatosAdicionalesFacturarAlbaran oFact = new DatosAdicionalesFacturarAlbaran();
                    oFact._Load(_ofrmSIIAdicionalesFra._DatosAdicionales._Empresa, _ofrmSIIAdicionalesFra._DatosAdicionales._Numero);
                    _lFacturaCertificada = oFact._IsFacturaCERTIFICADA();
                    oFact = null;
                }
            }
        }
        /// <summary>
        /// Field initializers run before the constructor body, so the company code is already set
        /// when CausaNoSujeta builds its queries.
        /// </summary>
        private string _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Safe to call repeatedly: each control is looked up and hooked only while its field is
        /// still null, so handlers are not attached twice. Nothing is found outside TicketBai.
        /// </summary>
        private void FindControls()
        {
            if (!_lTicketBai)
            {
                return;
            }
            if (!_lAsiento && _otxtSerie == null)
            {
                Control c = _ofrmBaseFactuCert._FindControl("txtSerie");
                if (c != null)
                {
                    _otxtSerie = (txtSerie)c;
                    _otxtSerie._Codigo_Cambiado_Before_Extended += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(_txtSerie__Codigo_Cambiado_Before_Extended);
                }
            }
            if (_oDatosFacturaContabilizacionNoSujeta == null)
            {
                Control c = _ofrmBaseFactuCert._FindControl("datosFacturaContabilizacionNoSujeta");
                if (c != null)
                {
                    _oDatosFacturaContabilizacionNoSujeta = (DatosFacturaContabilizacionNoSujeta)c;
                }
            }
            if (_oewtcAsiento == null)
            {
                Control c = _ofrmBaseFactuCert._FindControl("ewtcAsiento");
                if (c != null && c is ewtabcontrol)
                {
                    _oewtcAsiento = (ewtabcontrol)c;
                    _oewtcAsiento.SelectedIndexChanged += new EventHandler(_ewtcAdi_SelectedIndexChanged);
                }
            }
            // The operation and date controls are found before the combo, so the populate that the
            // combo lookup may trigger can already read the operation code and date.
            if (_lDocumento ||
                _lDocumentoFacturaDirecta)
            {
                FindControlsDocumento();
            }
            if (_oewComboBoxCausaOperacionNoSujeta == null)
            {
                Control c = _ofrmBaseFactuCert._FindControl("ewComboCausaOperacionNoSujeta");
                if (c != null)
                {
                    _oewComboBoxCausaOperacionNoSujeta = (ewComboBoxCausaOperacionNoSujeta)c;
                    _oewComboBoxCausaOperacionNoSujeta.SelectedIndexChanged += new EventHandler(ComboBoxCausaOperacionNoSujeta_SelectedIndexChanged);
                    // Populating needs the DataTable behind the combo, so the first populate waits
                    // until the combo is bound.
                    if (_oewComboBoxCausaOperacionNoSujeta.DataSource is DataTable)
                    {
                        PopulateCausaOperacionNoSujetaIVAEuropeo();
                    }
                }
            }

        }
        /// <summary>
        /// Hooks the operation-code and invoice-date controls; both are only used in the document
        /// and direct-invoice contexts.
        /// </summary>
        private void FindControlsDocumento()
        {
            if (_otxtOperacion == null)
            {
                Control c = _ofrmBaseFactuCert._FindControl("txtTipoOperacion");
                if (c != null && c is txtOperacionFactura)
                {
                    _otxtOperacion = (txtOperacionFactura)c;
                    _otxtOperacion._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtOperacion__Codigo_Cambiado);
                }
            }
            if (_oewdateFactura == null)
            {
                Control c = _ofrmBaseFactuCert._FindControl("dtFecha");
                if (c != null && c is ewdate)
                {
                    _oewdateFactura = (ewdate)c;
                    _oewdateFactura.ValueChanged += new EventHandler(_oewdateFactura_ValueChanged);
                }
            }
        }
        /// <summary>
        /// SelectedValue null converts to 0. Every programmatic change here goes through
        /// ModificarCausaNoSujeta, which detaches this handler so the handler does not run again on
        /// its own change.
        /// </summary>
        private void ComboBoxCausaOperacionNoSujeta_SelectedIndexChanged(object sender, EventArgs e)
        {
            int tnCausaNoSujeta = Convert.ToInt16(_oewComboBoxCausaOperacionNoSujeta.SelectedValue);
            // Cause stored as the default code but selection cleared: value 2 is forced into the
            // combo and the bound data with the handler detached, and the handler returns.
            if (_lCausaNoSujetaConsulta &&
                _nCausaNoSujetaConsulta == _nCodigoCausa &&
                _oewComboBoxCausaOperacionNoSujeta.SelectedValue == null)
            {
                _oewComboBoxCausaOperacionNoSujeta.SelectedIndexChanged -= new EventHandler(ComboBoxCausaOperacionNoSujeta_SelectedIndexChanged);
                _oewComboBoxCausaOperacionNoSujeta.SelectedValue = 2;
                ModificarCausaNoSujeta(2);
                _oewComboBoxCausaOperacionNoSujeta.SelectedIndexChanged += new EventHandler(ComboBoxCausaOperacionNoSujeta_SelectedIndexChanged);
                return;
            }
            else
            if (_lCausaExencionNoSujeta &&
                tnCausaNoSujeta == 2)
            {
                _lCausaExencionNoSujeta = false;
                ModificarCausaNoSujeta(_nCodigoCausa);
                return;
            }
            // A stored cause of 3 with no matching row in the combo falls back to cause 1.
            if (_nCausaNoSujetaConsulta == 3 && !ExisteCausaConsultaEnComboBoxCausaOperacionNoSujeta())
            {
                this.ModificarCausaNoSujeta(1);
            }
            // Picks other than the default are kept so that removing the added row can put the
            // user's choice back.
            if (tnCausaNoSujeta != _nCodigoCausa)
            {
                _nCausaExencionNoSujetaRestaurar = tnCausaNoSujeta;
            }
        }
        /// <summary>
        /// Checks the candidate series before the series code is committed, so the certification
        /// state is already current when the operation is next checked.
        /// </summary>
        private void _txtSerie__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            EsSerieCertificable(tcValorCandidato);
        }
        /// <summary>
        /// Blank series counts as not certified and returns without touching the combo. If the
        /// series goes from certified to not certified while the added row is present, outside
        /// Vizcaya, the row is removed, because those territories need a certified series.
        /// </summary>
        private void EsSerieCertificable(string tcSerie)
        {
            bool _lCausaNoSujetaAntes = (_lSerieCertificada && _lAddedOperacionNOSujetaTAI);
            if (string.IsNullOrWhiteSpace(tcSerie))
            {
                _lSerieCertificada = false;
                return;
            }
            else
            {
                _lSerieCertificada = !(FACTUCERT.SerieNoCertificada(tcSerie) || FACTUCERT.SerieCertificadaTerceros(tcSerie));
            }
            if ((FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.TicketBai) &&
                (FACTUCERT._FactuCertConfig._Territorio != (int)TerritoriosFactuCert.Vizcaya))
            {
                if (_lCausaNoSujetaAntes && !_lSerieCertificada && _lAddedOperacionNOSujetaTAI && _oewComboBoxCausaOperacionNoSujeta != null)
                {
                    RestaurarModificarCausaExencionNoSujeta();
                }
            }
        }
        /// <summary>
        /// Deletes every row carrying the added code. Deleted rows stay in the table until
        /// AcceptChanges, and the DataSource is reassigned so the combo refreshes. The handler is
        /// detached meanwhile, then the saved pick is written back and the added-row state is
        /// cleared.
        /// </summary>
        private void RestaurarModificarCausaExencionNoSujeta()
        {
            if (_nCodigoCausaAdded > 0)
            {
                DataTable oDTCombo = _oewComboBoxCausaOperacionNoSujeta.DataSource as DataTable;
                List<DataRow> oListCausaExencionCobroCTerceros = oDTCombo.AsEnumerable().Where(r => r.Field<int>("codigo") == _nCodigoCausaAdded).ToList();
                if (oListCausaExencionCobroCTerceros != null && oListCausaExencionCobroCTerceros.Count > 0)
                {
                    _oewComboBoxCausaOperacionNoSujeta.SelectedIndexChanged -= new EventHandler(ComboBoxCausaOperacionNoSujeta_SelectedIndexChanged);
                    // The matches are collected into a list first, so deleting them does not
                    // disturb the query over the table.
                    oListCausaExencionCobroCTerceros.AsEnumerable().Reverse().ToList().ForEach(r => r.Delete());
                    oDTCombo.AcceptChanges();
                    _oewComboBoxCausaOperacionNoSujeta.DataSource = oDTCombo;
                    _oewComboBoxCausaOperacionNoSujeta.SelectedIndexChanged += new EventHandler(ComboBoxCausaOperacionNoSujeta_SelectedIndexChanged);
                    _lAddedOperacionNOSujetaTAI = false;
                    _nCausaExencionNoSujeta = 0;
                    this.ModificarCausaNoSujeta(_nCausaExencionNoSujetaRestaurar);
                    _nCodigoCausaAdded = 0;
                }
            }
        }
        /// <summary>
        /// A new operation code can change whether the operation qualifies and which default
        /// applies, so the controls and the combo are rebuilt before any pending cause is written.
        /// </summary>
        private void txtOperacion__Codigo_Cambiado()
        {
            FindControlsPopulate();
            if (_nCausaExencionNoSujeta != 0)
            {
                ModificarCausaNoSujeta(_nCausaExencionNoSujeta);
            }
        }
        /// <summary>
        /// The invoice date takes part in the check through EsMovimiento2024OPosteriorDocumento, so
        /// a new date reruns the same steps as a new operation code.
        /// </summary>
        private void _oewdateFactura_ValueChanged(object sender, EventArgs e)
        {
            FindControlsPopulate();
            if (_nCausaExencionNoSujeta != 0)
            {
                ModificarCausaNoSujeta(_nCausaExencionNoSujeta);
            }
        }
        private void FindControlsPopulate()
        {
            FindControls();
            this._Populate(_lAsiento);
        }
        /// <summary>
        /// Applies a pending cause on the first tab change only: the handler detaches itself before
        /// writing.
        /// </summary>
        private void _ewtcAdi_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_nCausaExencionNoSujeta != 0)
            {
                _oewtcAsiento.SelectedIndexChanged -= new EventHandler(_ewtcAdi_SelectedIndexChanged);
                ModificarCausaNoSujeta(_nCausaExencionNoSujeta);
            }
        }
        /// <summary>
        /// Sets the cause on the data control and pushes it through that control's first binding
        /// into its data source. The combo handler is detached so the change does not come back as
        /// a user selection. Expects the data control to be found whenever the combo was.
        /// </summary>
        private void ModificarCausaNoSujeta(int tnCausaNoSujeta)
        {
            if (_oewComboBoxCausaOperacionNoSujeta != null)
            {
                _oewComboBoxCausaOperacionNoSujeta.SelectedIndexChanged -= new EventHandler(ComboBoxCausaOperacionNoSujeta_SelectedIndexChanged);
                _oDatosFacturaContabilizacionNoSujeta._Causa = tnCausaNoSujeta;
                if (_oDatosFacturaContabilizacionNoSujeta.DataBindings.Count > 0)
                {
                    _oDatosFacturaContabilizacionNoSujeta.DataBindings[0].WriteValue();
                }
                _oewComboBoxCausaOperacionNoSujeta.SelectedIndexChanged += new EventHandler(ComboBoxCausaOperacionNoSujeta_SelectedIndexChanged);
            }
        }
        /// <summary>
        /// Runs once, from the constructor. For an entry it reads SIICANOSU from IVA_EXEN;
        /// otherwise it takes the invoice number from the frmImpAlb document or the direct invoice
        /// and reads SIICANOSU from C_FACTUVEN, in both cases filtered by company and invoice
        /// number.
        /// </summary>
        private void CausaNoSujeta()
        {
            if (_nCausaNoSujetaConsulta.HasValue)
            {
                return;
            }
            String cFactura = "";
            if (_ofrmSIIAdicionalesFra != null && _ofrmSIIAdicionalesFra._DatosAdicionales != null)
            {
                cFactura = _ofrmSIIAdicionalesFra._DatosAdicionales._Numero;
            }
            if (_lDocumentoAsiento && !string.IsNullOrWhiteSpace(cFactura))
            {
                _nCausaNoSujetaConsulta = Convert.ToInt16(brinoria.db.DB.SQLValor("IVA_EXEN", "EMPRESA = " + brinoria.db.DB.SQLString(_cEmpresa) + " AND factura", Convert.ToString(cFactura), "SIICANOSU", "GESTION"));
            }
            else
            {
                if (string.IsNullOrWhiteSpace(cFactura))
                {
                    // A non-obveVanFRA document without an invoice number gets cause 0, which
                    // _lCausaNoSujetaConsulta treats like the default. An obveVanFRA without a
                    // number stays null, and both consultation flags are then false.
                    if (_lDocumento)
                    {
                        dynamic oDocumento = _ofrmImpAlb._GetDocumento;
                        if (oDocumento is obveVanFRA)
                        {
                            cFactura = oDocumento._Cabecera._Factura;
                        }
                        else
                        {
                            cFactura = oDocumento._Cabecera._Factura;
                            if (string.IsNullOrWhiteSpace(cFactura))
                            {
                                _nCausaNoSujetaConsulta = 0;
                            }
                        }

                    }
                    else if (_lDocumentoFacturaDirecta)
                    {
                        cFactura = ((dynamic)_ofrmSIIAdicionalesFra._Documento)._Cabecera._Factura;
                    }
                }
                if (!string.IsNullOrWhiteSpace(cFactura))
                {
                    _nCausaNoSujetaConsulta = Convert.ToInt16(brinoria.db.DB.SQLValor("C_FACTUVEN", "EMPRESA = " + brinoria.db.DB.SQLString(_cEmpresa) + " AND numero", Convert.ToString(cFactura), "SIICANOSU", "GESTION"));
                }
            }
        }
        /// <summary>
        /// Expects the combo to be bound to a DataTable with an integer codigo column and a nombre
        /// column. If the default code is already listed, nothing changes. If the operation no
        /// longer qualifies, only a row this class added is removed.
        /// </summary>
        private void PopulateCausaOperacionNoSujetaIVAEuropeo()
        {
            if (OperacionIVAEuropeoNoSujeto())
            {
                DataTable oDTCombo = _oewComboBoxCausaOperacionNoSujeta.DataSource as DataTable;
                List<DataRow> oListCausaExencionCobroCTerceros = oDTCombo.AsEnumerable().Where(r => r.Field<int>("codigo") == _nCodigoCausa).ToList();
                if (oListCausaExencionCobroCTerceros == null || oListCausaExencionCobroCTerceros.Count == 0)
                {
                    _lAddedOperacionNOSujetaTAI = true;
                    if (_nCodigoCausa == 4)
                    {
                        AddItem(oDTCombo, 4, "No sujetas TAI por reglas de localización impuesto distinto IVA España");
                    }
                    else
                    {
                        AddItem(oDTCombo, 3, "No sujeto, operaciones realizadas por cuenta de terceros");
                    }
                    oDTCombo.AcceptChanges();
                    _oewComboBoxCausaOperacionNoSujeta.DataSource = oDTCombo;
                    // In the frmImpAlb context the default becomes pending unless a different
                    // non-zero cause is stored; in the direct-invoice and entry contexts it
                    // becomes pending only when the stored cause is 0 or the default.
                    if (_ofrmImpAlb != null && _oewComboBoxCausaOperacionNoSujeta != null)
                    {
                        if (_lDocumentoFacturaDirectaImpAlb &&
                            !_lConCausaNoSujeta ||
                            !_lConCausaNoSujeta)
                        {
                            _nCausaExencionNoSujeta = _nCodigoCausa;
                        }
                    }
                    else
                    {
                        if (_lDocumentoFacturaDirecta &&
                            _ofrmSIIAdicionalesFra._DatosAdicionales != null)
                        {
                            if (_lCausaNoSujetaConsulta)
                            {
                                _nCausaExencionNoSujeta = _nCodigoCausa;
                                _lCausaExencionNoSujeta = true;
                            }
                        }
                        else
                        if (_ofrmSIIAdicionalesFra != null && _oAsiento != null)
                        {
                            if (_lCausaNoSujetaConsulta)
                            {
                                _nCausaExencionNoSujeta = _nCodigoCausa;
                            }
                        }
                    }
                }
            }
            else
            {
                if (_lAddedOperacionNOSujetaTAI)
                {
                    RestaurarModificarCausaExencionNoSujeta();
                }
            }
        }
        /// <summary>
        /// Returns true when there is no combo or the stored cause is 0; otherwise reports whether
        /// any row's codigo equals the stored cause.
        /// </summary>
        private bool ExisteCausaConsultaEnComboBoxCausaOperacionNoSujeta()
        {
            if (_oewComboBoxCausaOperacionNoSujeta == null ||
                (_nCausaNoSujetaConsulta == 0))
            {
                return true;
            }
            List<DataRow> oListCausaExencionCobroCTerceros = (_oewComboBoxCausaOperacionNoSujeta.DataSource as DataTable).AsEnumerable().Where(r => r.Field<int>("codigo") == _nCausaNoSujetaConsulta).ToList();
            return oListCausaExencionCobroCTerceros != null && oListCausaExencionCobroCTerceros.Count > 0;
        }
        /// <summary>
        /// Records the appended code in _nCodigoCausaAdded; without it the restore path would find
        /// nothing to delete.
        /// </summary>
        private void AddItem(DataTable tdtDoc, int tnId, string tcNombre)
        {
            DataRow oDtRowNew = tdtDoc.NewRow();
            oDtRowNew["codigo"] = tnId;
            oDtRowNew["nombre"] = tcNombre;
            tdtDoc.Rows.Add(oDtRowNew);
            _nCodigoCausaAdded = tnId;
        }
        /// <summary>
        /// Reads the operation code from the context and refreshes series certification from the
        /// series control or the document's _Letra, then rejects dates before the fixed cutoff. An
        /// entry is checked only when the FACTUCERT configuration is active and has no series
        /// check. Any other context returns false. A non-numeric operation code makes
        /// Convert.ToInt32 throw.
        /// </summary>
        private bool OperacionIVAEuropeoNoSujeto()
        {
            int tnOperacion = 0;
            if (_ofrmImpAlb != null && _otxtOperacion != null && !string.IsNullOrWhiteSpace(_otxtOperacion._Codigo))
            {
                tnOperacion = Convert.ToInt32(_otxtOperacion._Codigo);
                EsSerieCertificable((_otxtSerie != null ? _otxtSerie._Codigo : ""));
                // With no date control found, the frmImpAlb document is not rejected on date.
                if (!EsMovimiento2024OPosteriorDocumento())
                {
                    return false;
                }
            }
            else
            {
                if (_ofrmSIIAdicionalesFra == null &&
                    _oForm != null &&
                    _oForm is frmSIIAdicionalesFra)
                {
                    _ofrmSIIAdicionalesFra = (frmSIIAdicionalesFra)_oForm;
                }
                if (_lDocumentoFacturaDirecta && _otxtOperacion != null && !string.IsNullOrWhiteSpace(_otxtOperacion._Codigo))
                {
                    tnOperacion = Convert.ToInt32(_otxtOperacion._Codigo);
                    EsSerieCertificable(((dynamic)_ofrmSIIAdicionalesFra._Documento)._Letra);
                    if (!EsMovimiento2024OPosterior((DateTime)((dynamic)_ofrmSIIAdicionalesFra._Documento)._Cabecera._FechaFac))
                    {
                        return false;
                    }
                }
                else if (_ofrmSIIAdicionalesFra != null &&
                         _oAsiento != null &&
                         FACTUCERT._FactuCertConfig._Activar)
                {
                    tnOperacion = _oAsiento._Operacion;
                    if (!EsMovimiento2024OPosterior(_oAsiento._Fecha))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return OperacionTipoCliente(tnOperacion);
        }
        /// <summary>
        /// Operation 4 qualifies when any line has an exempt VAT type, and that same result
        /// switches the default code to 3. Other codes pass the first test when they are in the
        /// listed set or the client is not national, then also need the territory check and a line
        /// whose VAT type is exempt with a positive rate. For example, operation 7 in Guipuzcoa
        /// with a certified series and such a line gives true with default 4; a code outside the
        /// set for a national client gives false.
        /// </summary>
        private bool OperacionTipoCliente(int tnOperacion)
        {
            if (tnOperacion == 4)
            {
                _lOperacionCobroPorCuentaTerceros = ValidarIVANoSujeto();
                return _lOperacionCobroPorCuentaTerceros;
            }
            else
            {
                List<int> oOperacionEspecial = new List<int>() { 7, 32, 33, 34, 35 };
                _lOperacionCobroPorCuentaTerceros = false;
                bool lOk = oOperacionEspecial.Contains(tnOperacion);
                if (!lOk)
                {
                    lOk = !ClienteNacional();
                }
                lOk = (lOk && OperacionIVAEuropeoTerritorio());
                lOk = (lOk && ValidarIVANoSujetoConPortencaje());
                return lOk;
            }
        }
        /// <summary>
        /// Documents compare the client type on the header. Entries count as national when an
        /// exempt line has a VAT type with _Tipo 2 and _TipoCuenta 1. A direct invoice returns
        /// false, so its client counts as not national.
        /// </summary>
        private bool ClienteNacional()
        {
            bool lOk = false;
            if (_lDocumento)
            {
                lOk = (((dynamic)_ofrmImpAlb._GetDocumento)._Cabecera._oCliente._TipoCliente == brinoria.cliente.Cliente.TipoCliente.Nacional);
            }
            else
            if (_lAsiento)
            {
                IEnumerable<IAsientosLinea> oLineasExentas = _oAsiento._Lineas.Where(lin => lin._EsIvaExento && lin._DatosIvaExento != null && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._TipoIva) &&
                    lin._DatosIvaExento._Tipo == 2 && lin._DatosIvaExento._TipoCuenta == 1);
                if (oLineasExentas != null && oLineasExentas.Count() > 0)
                {
                    lOk = true;
                }
            }
            return lOk;
        }
        /// <summary>
        /// The date is checked only when the invoice date control was found; otherwise the check
        /// passes.
        /// </summary>
        private bool EsMovimiento2024OPosteriorDocumento()
        {
            if (_oewdateFactura != null)
            {
                if (!EsMovimiento2024OPosterior(_oewdateFactura.Value.Date))
                {
                    return false;
                }
            }
            return true;
        }
        private bool EsMovimiento2024OPosterior(DateTime tdDateTime)
        {
            return tdDateTime >= new DateTime(2024, 01, 01);
        }
        /// <summary>
        /// Only TicketBai can pass. Guipuzcoa and Alava need a certified series or a certified
        /// invoice for the entry, Vizcaya always passes, and any other territory fails.
        /// </summary>
        private bool OperacionIVAEuropeoTerritorio()
        {
            bool lOk = false;
            if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.TicketBai)
            {
                switch (FACTUCERT._FactuCertConfig._Territorio)
                {
                    case (int)TerritoriosFactuCert.Guipuzcoa:
                        lOk = (_lSerieCertificada || _lAsientoFacturaCertificada);
                        break;
                    case (int)TerritoriosFactuCert.Alava:
                        lOk = (_lSerieCertificada || _lAsientoFacturaCertificada);
                        break;
                    case (int)TerritoriosFactuCert.Vizcaya:
                        lOk = true;
                        break;
                }
            }
            return lOk;
        }
        /// <summary>
        /// True when at least one line's VAT type is marked exempt. The line source depends on the
        /// context: document lines, direct-invoice lines or exempt entry lines. Each line costs one
        /// database lookup.
        /// </summary>
        private bool ValidarIVANoSujeto()
        {
            bool lOk = false;
            if (_lDocumento)
            {
                var oLineasIVANoSujeto = (((dynamic)_ofrmImpAlb._GetDocumento)._Lineas as IEnumerable<IDocVentaLin>).Where((IDocVentaLin lin) => EsIVANoSujeto(lin._TipoIva)).ToList();
                lOk = (oLineasIVANoSujeto != null && oLineasIVANoSujeto.Count > 0);
            }
            else
            if (_lDocumentoFacturaDirecta)
            {
                var oLineasIVA = (((dynamic)_ofrmSIIAdicionalesFra._Documento)._Lineas as IEnumerable<IDocVentaLin>).Where((IDocVentaLin lin) => EsIVANoSujeto(lin._TipoIva)).ToList();
                lOk = (oLineasIVA != null && oLineasIVA.Count > 0);
            }
            else
                if (_lDocumentoAsiento)
                {
                    IEnumerable<IAsientosLinea> oLineas = _oAsiento._Lineas.Where((IAsientosLinea lin) => lin._EsIvaExento && lin._DatosIvaExento != null && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._TipoIva) && EsIVANoSujeto(lin._DatosIvaExento._TipoIva));
                    lOk = (oLineas != null && oLineas.Count() > 0);
                }
            return lOk;
        }
        /// <summary>
        /// Same as ValidarIVANoSujeto but the VAT type must also have a positive rate; on entries
        /// the _PorcenIVA tested is the entry's own exempt data, not the line's.
        /// </summary>
        private bool ValidarIVANoSujetoConPortencaje()
        {
            bool lOk = false;
            if (_lDocumento)
            {
                var oLineasIVANoSujeto = (((dynamic)_ofrmImpAlb._GetDocumento)._Lineas as IEnumerable<IDocVentaLin>).Where((IDocVentaLin lin) => EsIVANoSujetoConPorcentaje(lin._TipoIva)).ToList();
                lOk = (oLineasIVANoSujeto != null && oLineasIVANoSujeto.Count > 0);
            }
            else
            if (_lDocumentoFacturaDirecta)
            {
                var oLineasIVA = (((dynamic)_ofrmSIIAdicionalesFra._Documento)._Lineas as IEnumerable<IDocVentaLin>).Where((IDocVentaLin lin) => EsIVANoSujetoConPorcentaje(lin._TipoIva)).ToList();
                lOk = (oLineasIVA != null && oLineasIVA.Count > 0);
            }
            else
                if (_lDocumentoAsiento)
                {
                    IEnumerable<IAsientosLinea> oLineas = _oAsiento._Lineas.Where((IAsientosLinea lin) => lin._EsIvaExento && lin._DatosIvaExento != null && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._TipoIva) && _oAsiento._DatosIvaExento._PorcenIVA > 0 && EsIVANoSujetoConPorcentaje(lin._DatosIvaExento._TipoIva));
                    lOk = (oLineas != null && oLineas.Count() > 0);
                }
            return lOk;
        }
        /// <summary>
        /// Reads the EXENTO column of TIPO_IVA for the given code and converts it to bool.
        /// </summary>
        private bool EsIVANoSujeto(string tcTipo_IVA)
        {
            return Convert.ToBoolean(brinoria.db.DB.SQLValor("TIPO_IVA", "CODIGO", Convert.ToString(tcTipo_IVA), "EXENTO", "GESTION"));
        }
        /// <summary>
        /// Narrows the TIPO_IVA filter with IVA &gt; 0, so only types with a positive rate are
        /// matched.
        /// </summary>
        private bool EsIVANoSujetoConPorcentaje(string tcTipo_IVA)
        {
            return Convert.ToBoolean(brinoria.db.DB.SQLValor("TIPO_IVA", "IVA > 0 AND CODIGO", Convert.ToString(tcTipo_IVA), "EXENTO", "GESTION"));
        }

        /// <summary>
        /// Detaches every handler hooked by FindControls so the controls no longer call into this
        /// instance. The controls came from the form and are only released here, not disposed.
        /// </summary>
        public void Dispose()
        {
            if (_otxtSerie != null)
            {
                _otxtSerie._Codigo_Cambiado_Before_Extended -= new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(_txtSerie__Codigo_Cambiado_Before_Extended);
            }
            if (_otxtOperacion != null)
            {
                _otxtOperacion._Codigo_Cambiado -= new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtOperacion__Codigo_Cambiado);
            }
            if (_oewdateFactura != null)
            {
                _oewdateFactura.ValueChanged -= new EventHandler(_oewdateFactura_ValueChanged);
            }
            if (_oewtcAsiento != null)
            {
                _oewtcAsiento.SelectedIndexChanged -= new EventHandler(_ewtcAdi_SelectedIndexChanged);
            }
            if (_oewComboBoxCausaOperacionNoSujeta != null)
            {
                _oewComboBoxCausaOperacionNoSujeta.SelectedIndexChanged -= new EventHandler(ComboBoxCausaOperacionNoSujeta_SelectedIndexChanged);
            }
            _oForm = null;
            _ofrmBaseFactuCert = null;
            _ofrmImpAlb = null;
            _ofrmSIIAdicionalesFra = null;
            _oewComboBoxCausaOperacionNoSujeta = null;
            _oDatosFacturaContabilizacionNoSujeta = null;
            _oewtcAsiento = null;
            _otxtOperacion = null;
            _otxtSerie = null;
            _oewdateFactura = null;
        }
    }
}
