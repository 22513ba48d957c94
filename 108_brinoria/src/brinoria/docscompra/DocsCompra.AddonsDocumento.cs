/*
 * Relays the life of a purchase document (load, new, save, print, delete, field changes and line
 * add, insert, move and delete) to the addon extensions held in _Addons. It also has helpers that
 * check whether accounting is pending, set the date of a new document and give cloned escandallo
 * codes new values. Most _Addons_* methods follow one path. They walk _Addons in dictionary order,
 * cast each value to _ExtensionDocCompraDocumento, store the phase in its _eBeforeAfter, call the
 * matching hook, and catch errors per extension so one failing addon does not stop the rest. How
 * the results are combined differs between methods: some stop at the first refusal in the Before
 * phase, some gather every refusal, and others keep only the last extension's answer.
 */
using CallaBex.S50.Addons;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.db;
using brinoria.@global;
using brinoria.docsven;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>, IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider,
            ISageReportsEditDataProvider, IDocumentoImprimibleVFP, IDisposable, IDivisaOperableTipoCambio, IDivisaOperable, IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
             where _TipoDocCompraCab : IDocCompraCab
            where _TipoDocCompraLin : IDocCompraLin
            where _TipoDocCompraPie : IDocCompraPie
        {

            #region " MÉTODOS DAO "

            /// <summary>
            /// True when the document has a number or is not empty, and _cAsi is still blank. For
            /// example, number "00001" with an empty _cAsi gives true, and the same document with
            /// _cAsi filled gives false.
            /// </summary>
            bool DocumentoPendienteContabilizar()
            {
                return (!string.IsNullOrWhiteSpace(this._Numero) || !_Documento_Vacio()) && string.IsNullOrWhiteSpace(this._cAsi);
            }

            /// <summary>
            /// Sets the header date of a new document to today's date with no time part. When a
            /// form is linked, FUNCTIONS._ValidFechaDocumentoNuevo chooses the date from that form
            /// instead.
            /// </summary>
            private void FechaDocumentoNuevo()
            {
                DateTime fechaNuevaSistema = DateTime.Now.Date;

                if (this._LinkForm)
                {
                    fechaNuevaSistema = FUNCTIONS._ValidFechaDocumentoNuevo(this._FormDocumento);
                }

                this._Cabecera._Fecha = fechaNuevaSistema;
            }

            /// <summary>
            /// Finds the code inside a line's _Escandal by removing every "LIN", "REG", "AMP" and
            /// "TYC" and trimming. It then swaps that code for its new value inside the original
            /// text, so the markers stay in place. For example, "LINABC" gives the key "ABC", and
            /// if "ABC" maps to "X1" the line becomes "LINX1". A blank _Escandal, or a code with no
            /// new value, leaves the line unchanged.
            /// </summary>
            private void ActualizarAsiEscandalloConNuevoValor(_TipoDocCompraLin toLin)
            {
                if (string.IsNullOrWhiteSpace(toLin._Escandal)) return;

                // Replace removes these markers wherever they appear, including inside the code
                // itself, so the key is whatever text is left after all four removals.
                string tcAsiEscandal = toLin._Escandal.Replace("LIN", "").Replace("REG", "").Replace("AMP", "").Replace("TYC", "").Trim();
                string tcNuevoAsi = DiccionarioAsisEscandalloNuevos(tcAsiEscandal);

                if (!string.IsNullOrWhiteSpace(tcNuevoAsi))
                {
                    toLin._Escandal = toLin._Escandal.Replace(tcAsiEscandal, tcNuevoAsi);
                }

            }

            /// <summary>
            /// Maps an old escandallo code to a new one and caches the pair in
            /// _dicAsiEscandalloClonar. The dictionary is created on first use and kept on the
            /// instance, so every line that shares an old code gets the same new code and stays
            /// grouped with the others. A blank input returns an empty string.
            /// </summary>
            private string DiccionarioAsisEscandalloNuevos(string tcAsiEscandal)
            {
                if (this._dicAsiEscandalloClonar == null)
                {
                    this._dicAsiEscandalloClonar = new Dictionary<string, string>();
                }

                if (!string.IsNullOrWhiteSpace(tcAsiEscandal))
                {
                    if (!this._dicAsiEscandalloClonar.ContainsKey(tcAsiEscandal))
                    {
                        // The new code comes from FUNCTIONS._Random_Asi with arguments 14 and '0'.
                        // It is made only the first time a key is seen.
                        string tcNewAsi = brinoria.functions.FUNCTIONS._Random_Asi(14, '0');
                        this._dicAsiEscandalloClonar.Add(tcAsiEscandal, tcNewAsi);
                    }

                    if (this._dicAsiEscandalloClonar.ContainsKey(tcAsiEscandal))
                    {
                        return this._dicAsiEscandalloClonar[tcAsiEscandal];
                    }
                }
                return string.Empty;
            }

            #endregion

            #region " MÉTODOS INTERFACES "

            #region " ISageReports "
            /// <summary>
            /// Passes the report table through each addon that implements
            /// ISageReportsEditDataProvider, in dictionary order, and each addon receives the
            /// previous one's output. Addons without that interface are skipped. If one throws, the
            /// error is shown and the table from the step before carries on. With no addons the
            /// input table is returned as it came.
            /// </summary>
            public DataTable _Modificar_Datos_SageReports(DataTable toDatatable, Dictionary<string, object> tdicParametros = null)
            {
                if (this._Addons.Count > 0)
                {
                    foreach (var extension in this._Addons)
                    {
                        try
                        {
                            if (extension.Value is ISageReportsEditDataProvider)
                            {
                                toDatatable = ((ISageReportsEditDataProvider)extension.Value)._Modificar_Datos_SageReports(toDatatable, tdicParametros);
                            }
                        }
                        catch (Exception ex)
                        {
                            _Addons_Messagebox(extension.Key, "_Modificar_Datos_SageReports", ex.Message);
                        }
                    }
                }

                return toDatatable;
            }

            #endregion

            #region "INotifyPropertyChanged"
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Copies the delegate to a local first, so a handler removed between the null check
            /// and the call cannot cause a null reference.
            /// </summary>
            private void NotifyPropertyChanged(string info)
            {
                PropertyChangedEventHandler tmp = PropertyChanged;

                if (tmp != null)
                {
                    tmp(this, new PropertyChangedEventArgs(info));
                }
            }
            #endregion
            #endregion

            #region " MÉTODOS PRIVADOS AddonAPI "

            #region " ADDONS "

            /// <summary>
            /// Asks the AddonsController singleton to load the document extensions, passing this
            /// document and its type as text.
            /// </summary>
            protected internal void _Addons_Cargar()
            {
                AddonsController.Instance.Commands.CargarExtensionesDocumento(this, this._TipoDocumento.ToString());
            }

            /// <summary>
            /// Tells the extensions that a header field changed. For document types other than
            /// AlbaranCompra and FacturaCompra, a document with no number skips the addons and
            /// returns true; delivery notes and invoices are notified even without a number. In the
            /// Before phase the first extension that refuses ends the loop: its _Mensaje_Error is
            /// shown if it has one, false is returned and later extensions are not asked. In the
            /// After phase all extensions run and the last one's answer is returned.
            /// </summary>
            protected internal bool _Addons_CodigoCambiado(TipoExecute teBeforeAfter, CampsDocCompraCab teCampo, ewCampo teValor)
            {
                if (this._TipoDocumento != eTipoDocumento.AlbaranCompra && this._TipoDocumento != eTipoDocumento.FacturaCompra)
                {
                    if (string.IsNullOrWhiteSpace(this._Numero))
                    {
                        return true;
                    }
                }

                bool lbRetorno = true;
                _ExtensionDocCompraDocumento teExtension = null;
                if (this._Addons.Count > 0)
                {
                    foreach (var oExtension in this._Addons)
                    {
                        try
                        {
                            // A value that is not an _ExtensionDocCompraDocumento fails this cast,
                            // and the catch below handles it like any other error.
                            teExtension = (_ExtensionDocCompraDocumento)oExtension.Value;
                            teExtension._eBeforeAfter = teBeforeAfter;
                            lbRetorno = teExtension._CodigoCambiado(teCampo, teValor);

                            if (teBeforeAfter == TipoExecute.Before && !lbRetorno)
                            {
                                if (!string.IsNullOrWhiteSpace(teExtension._Mensaje_Error))
                                {
                                    _MessageBox(teExtension._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                }

                                return false;
                            }

                        }
                        catch (Exception ex)
                        {
                            // Errors here are swallowed in normal use. They are shown only when
                            // the global wl_prueva is true or a debugger is attached.
                            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || Debugger.IsAttached == true)
                            {
                                _Addons_Messagebox(oExtension.Key, "_Addons_CodigoCambiado", ex.Message);
                            }
                        }
                    }
                }
                return lbRetorno;
            }

            /// <summary>
            /// Gives each visible extension the form's article grid. An extension counts as visible
            /// when its lower-cased key is in DB._dicCacheModulos with _Visible set. The grid is
            /// looked up only when a form is linked. After it is assigned, _Mantegrid_Vinculado
            /// lets the extension react. There is no try block here, so exceptions reach the
            /// caller.
            /// </summary>
            public void _Addons_Vincular_Mantegrids()
            {
                _ExtensionDocCompraDocumento oAddOn = null;
                if (this._Addons.Count > 0)
                {
                    foreach (var oExtension in this._Addons)
                    {
                        if (DB._dicCacheModulos.ContainsKey(oExtension.Key.ToLower()) && DB._dicCacheModulos[oExtension.Key.ToLower()]._Visible)
                        {
                            oAddOn = (_ExtensionDocCompraDocumento)oExtension.Value;
                            if (oAddOn != null && this._LinkForm)
                            {
                                // _oForm is used through dynamic, so Controls is resolved at run
                                // time. Find with true also searches nested child controls, and
                                // the first match is used.
                                Control[] tocGrid = ((dynamic)_oForm).Controls.Find("gridArtDocCompra", true);
                                if (tocGrid.Length > 0)
                                {
                                    brinoria.docscompra.UserControls.gridArtDocCompra toGrid = (brinoria.docscompra.UserControls.gridArtDocCompra)tocGrid[0];
                                    oAddOn._Mantegrid = toGrid;
                                    oAddOn._Mantegrid_Vinculado();
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Overload that takes the grid directly. It needs no linked form and no lookup, but
            /// uses the same visibility filter.
            /// </summary>
            public void _Addons_Vincular_Mantegrids(brinoria.docscompra.UserControls.gridArtDocCompra toGrid)
            {
                _ExtensionDocCompraDocumento oAddOn = null;
                if (this._Addons.Count > 0)
                {
                    foreach (var oExtension in this._Addons)
                    {
                        if (DB._dicCacheModulos.ContainsKey(oExtension.Key.ToLower()) && DB._dicCacheModulos[oExtension.Key.ToLower()]._Visible)
                        {
                            oAddOn = (_ExtensionDocCompraDocumento)oExtension.Value;
                            if (oAddOn != null)
                            {
                                oAddOn._Mantegrid = toGrid;
                                oAddOn._Mantegrid_Vinculado();
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Builds a Spanish warning that names the method and the addon, adds a blank line and
            /// then the exception text, and shows it with an OK button.
            /// </summary>
            protected internal void _Addons_Messagebox(string tcAddon, string tcMetodo, string tcMessage)
            {
                this._MessageBox("Se ha producido la siguiente incidencia en la ejecución del método " + tcMetodo + " del addon " + tcAddon + ": " + Environment.NewLine + Environment.NewLine + tcMessage
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Warning
                    , MessageBoxDefaultButton.Button1
                    , DialogResult.OK);
            }

            /// <summary>
            /// A blank tcNumero returns true without notifying anyone. Each extension receives the
            /// given company, number and supplier. No refusal stops the loop, so the value returned
            /// is the last extension's answer, and an exception leaves the previous value in place.
            /// </summary>
            protected internal bool _Addons_Load(TipoExecute teBeforeAfter, string tcEmpresa, string tcNumero, string tcProveedor = "")
            {
                bool lbRetorno = true;

                if (string.IsNullOrWhiteSpace(tcNumero))
                {
                    return true;
                }

                if (this._Addons.Count > 0)
                {
                    foreach (var oExtension in this._Addons)
                    {
                        try
                        {
                            _ExtensionDocCompraDocumento teExtension = (_ExtensionDocCompraDocumento)oExtension.Value;
                            teExtension._eBeforeAfter = teBeforeAfter;
                            lbRetorno = teExtension._Load(tcEmpresa, tcNumero, tcProveedor);
                        }
                        catch (Exception ex)
                        {
                            this._Addons_Messagebox(oExtension.Key, "Load", ex.Message);
                        }
                    }
                }

                return lbRetorno;
            }

            /// <summary>
            /// Copies each extension's field values into the grid cells of matching lines. A blank
            /// _cNumero skips this. A value is written only when the property has a non-blank
            /// _CampoTabla and the grid has a column named after its _DataPropertyName.
            /// </summary>
            public void _Addons_ReloadLineas()
            {
                if (string.IsNullOrWhiteSpace(_cNumero) == true) return;

                if (this._Addons.Count > 0)
                {
                    _ExtensionDocCompraDocumento toExtension = null;
                    int rowIndex = 0;
                    int colIndex = 0;
                    string tcDataPropertyName;
                    dynamic tcValue;
                    foreach (var oExtension in this._Addons)
                    {
                        try
                        {
                            toExtension = (_ExtensionDocCompraDocumento)oExtension.Value;
                            // Row positions restart for each extension, because grid row i is
                            // taken to show line i of _Lineas.
                            rowIndex = 0;
                            foreach (_TipoDocCompraLin toLin in this._Lineas)
                            {
                                IDocumentLinea toLinea = toLin;
                                // _SearchLinea returns the extension's data for this line, or null
                                // when it has none. In that case the line is skipped, but its row
                                // still counts.
                                IExtensionDocsDocumentoLinea teExtensionLin = toExtension._SearchLinea(toExtension, toLinea);

                                if (teExtensionLin != null)
                                {
                                    foreach (var extensionCab in toExtension._DefPropiedades)
                                    {
                                        if (!string.IsNullOrWhiteSpace(extensionCab.Value._CampoTabla))
                                        {
                                            tcDataPropertyName = extensionCab.Value._DataPropertyName;
                                            if (toExtension._Mantegrid != null && toExtension._Mantegrid._Grid.Columns.Contains(tcDataPropertyName))
                                            {
                                                tcValue = teExtensionLin._GetPropertyValue(tcDataPropertyName);
                                                colIndex = toExtension._Mantegrid._Grid.Columns[tcDataPropertyName].Index;
                                                toExtension._Mantegrid._Grid.Rows[rowIndex].Cells[colIndex].Value = tcValue;
                                            }
                                        }
                                    }
                                }
                                // Counted for every line, with or without extension data, so row
                                // indexes stay in step with line order. If the grid has fewer rows
                                // than there are lines, the indexer throws and that extension's
                                // remaining lines are skipped.
                                rowIndex++;
                            }
                        }
                        catch (Exception ex)
                        {
                            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || Debugger.IsAttached == true)
                            {
                                _Addons_Messagebox(oExtension.Key, "_Addons_ReloadLineas", ex.Message);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// A document with no number returns true. Unlike the field-change hook, every
            /// extension is asked even after one refuses. Each refusal shows its own
            /// _Mensaje_Error, and the result is false if any extension refused. An exception is
            /// reported but does not change the result.
            /// </summary>
            protected internal bool _Addons_Abandonar_Documento(TipoExecute teBeforeAfter, bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
            {
                bool lbRetorno = true;

                if (string.IsNullOrWhiteSpace(this._Numero))
                {
                    return true;
                }

                if (this._Addons.Count > 0)
                {
                    foreach (var oExtension in this._Addons)
                    {
                        try
                        {
                            _ExtensionDocCompraDocumento teExtension = (_ExtensionDocCompraDocumento)oExtension.Value;
                            teExtension._eBeforeAfter = teBeforeAfter;

                            if (!teExtension._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento))
                            {
                                if (!string.IsNullOrWhiteSpace(teExtension._Mensaje_Error))
                                {
                                    _MessageBox(teExtension._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                }

                                lbRetorno = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            this._Addons_Messagebox(oExtension.Key, "Abandonar_Documento", ex.Message);
                        }
                    }
                }
                return lbRetorno;
            }

            /// <summary>
            /// Exits early only when the tcNumero argument is blank. The extensions receive this
            /// document's own _Empresa, _Numero and header supplier, not the arguments. The last
            /// extension's answer is returned.
            /// </summary>
            protected internal bool _Addons_New(TipoExecute teBeforeAfter, string tcEmpresa, string tcNumero, string tcProveedor = "")
            {
                bool lbRetorno = true;

                if (string.IsNullOrWhiteSpace(tcNumero))
                {
                    return true;
                }

                if (this._Addons.Count > 0)
                {
                    foreach (var oExtension in this._Addons)
                    {
                        try
                        {
                            _ExtensionDocCompraDocumento teExtension = (_ExtensionDocCompraDocumento)oExtension.Value;
                            teExtension._eBeforeAfter = teBeforeAfter;
                            lbRetorno = teExtension._New(this._Empresa, this._Numero, this._Cabecera._Proveedor);
                        }
                        catch (Exception ex)
                        {
                            this._Addons_Messagebox(oExtension.Key, "New", ex.Message);
                        }
                    }
                }
                return lbRetorno;
            }

            /// <summary>
            /// A document with no number returns true. Each extension's _Save is called with false,
            /// and an exception is reported without changing the result gathered so far.
            /// </summary>
            protected internal bool _Addons_Save(TipoExecute teBeforeAfter)
            {
                bool lbRetorno = true;
                if (string.IsNullOrWhiteSpace(this._Numero))
                {
                    return true;
                }

                if (this._Addons.Count > 0)
                {
                    foreach (var oExtension in this._Addons)
                    {
                        try
                        {
                            _ExtensionDocCompraDocumento teExtension = (_ExtensionDocCompraDocumento)oExtension.Value;
                            teExtension._eBeforeAfter = teBeforeAfter;
                            // Every extension is still asked, and a rejection by any of them is
                            // kept in the value returned.
                            lbRetorno = teExtension._Save(false) && lbRetorno;
                        }
                        catch (Exception ex)
                        {
                            this._Addons_Messagebox(oExtension.Key, "Save", ex.Message);
                        }
                    }
                }
                return lbRetorno;
            }

            /// <summary>
            /// A document with no number returns true. In the Before phase the first refusal
            /// returns false at once, with no message and without asking later extensions. In the
            /// After phase the last extension's answer is returned.
            /// </summary>
            protected internal bool _Addons_Print(TipoExecute teBeforeAfter)
            {
                bool lbRetorno = true;

                if (string.IsNullOrWhiteSpace(this._Numero))
                {
                    return true;
                }

                foreach (var oExtension in this._Addons)
                {
                    try
                    {
                        _ExtensionDocCompraDocumento teExtension = (_ExtensionDocCompraDocumento)oExtension.Value;
                        teExtension._eBeforeAfter = teBeforeAfter;
                        lbRetorno = teExtension._Print();

                        if (teBeforeAfter == TipoExecute.Before && lbRetorno == false)
                        {
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        this._Addons_Messagebox(oExtension.Key, "Print", ex.Message);
                    }
                }
                return lbRetorno;
            }

            /// <summary>
            /// A document with no number returns true. In either phase the first refusal ends the
            /// loop and false is returned. An extension that throws leaves the previous result and
            /// the loop goes on.
            /// </summary>
            protected internal bool _Addons_Delete_Validate(TipoExecute teBeforeAfter)
            {
                bool lbRetorno = true;

                if (string.IsNullOrWhiteSpace(this._Numero))
                {
                    return true;
                }

                if (this._Addons.Count > 0)
                {
                    foreach (var oExtension in this._Addons)
                    {
                        try
                        {
                            _ExtensionDocCompraDocumento teExtension = (_ExtensionDocCompraDocumento)oExtension.Value;
                            teExtension._eBeforeAfter = teBeforeAfter;
                            lbRetorno = teExtension._Delete_Validate();

                            if (!lbRetorno)
                            {
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            this._Addons_Messagebox(oExtension.Key, "Delete Validate", ex.Message);
                        }
                    }
                }

                return lbRetorno;
            }

            /// <summary>
            /// Runs even when the document has no number. In the Before phase the first refusal
            /// returns false and later extensions are not called. In the After phase the last
            /// answer wins.
            /// </summary>
            protected internal bool _Addons_Delete(TipoExecute teBeforeAfter)
            {
                bool lbRetorno = true;

                if (this._Addons.Count > 0)
                {
                    foreach (var oExtension in this._Addons)
                    {
                        try
                        {
                            _ExtensionDocCompraDocumento teExtension = (_ExtensionDocCompraDocumento)oExtension.Value;
                            teExtension._eBeforeAfter = teBeforeAfter;
                            lbRetorno = teExtension._Delete();

                            if (teBeforeAfter == TipoExecute.Before && !lbRetorno)
                            {
                                return false;
                            }
                        }
                        catch (Exception ex)
                        {
                            this._Addons_Messagebox(oExtension.Key, "Delete", ex.Message);
                        }
                    }
                }

                return lbRetorno;
            }

            /// <summary>
            /// An extension accepts the new line by returning a non-null object from _AddLinea.
            /// There is no early stop, so the result is only the last extension's answer.
            /// </summary>
            protected internal bool _Addons_AddLinea(TipoExecute teBeforeAfter, IDocumentLinea toLinea)
            {
                bool lbRetorno = true;

                if (this._Addons.Count > 0)
                {
                    foreach (var oExtension in this._Addons)
                    {
                        try
                        {
                            _ExtensionDocCompraDocumento teExtension = (_ExtensionDocCompraDocumento)oExtension.Value;
                            teExtension._eBeforeAfter = teBeforeAfter;
                            lbRetorno = teExtension._AddLinea(toLinea) != null;
                        }
                        catch (Exception ex)
                        {
                            this._Addons_Messagebox(oExtension.Key, "AddLinea", ex.Message);
                        }
                    }
                }
                return lbRetorno;
            }

            /// <summary>
            /// Same rules as _Addons_AddLinea, with the insert position tnInserLinea passed through
            /// to each extension.
            /// </summary>
            protected internal bool _Addons_InsertLinea(TipoExecute teBeforeAfter, IDocumentLinea toLinea, int tnInserLinea)
            {
                bool lbRetorno = true;

                if (this._Addons.Count > 0)
                {
                    foreach (var oExtension in this._Addons)
                    {
                        try
                        {
                            _ExtensionDocCompraDocumento teExtension = (_ExtensionDocCompraDocumento)oExtension.Value;
                            teExtension._eBeforeAfter = teBeforeAfter;
                            lbRetorno = teExtension._InsertLinea(toLinea, tnInserLinea) != null;
                        }
                        catch (Exception ex)
                        {
                            this._Addons_Messagebox(oExtension.Key, "_InsertLinea", ex.Message);
                        }
                    }
                }
                return lbRetorno;
            }

            /// <summary>
            /// Acts only in the After phase; a Before call does nothing. It does not set
            /// _eBeforeAfter, so each extension keeps whatever phase it last had. It has no try
            /// block, so an extension's exception reaches the caller. A null value casts to null
            /// and is skipped.
            /// </summary>
            protected internal void _Addons_MoverLinea(TipoExecute teBeforeAfter, int tnLineaAnt, int tnLineaDestino)
            {

                if (teBeforeAfter == TipoExecute.After)
                {
                    foreach (var oExtension in this._Addons)
                    {
                        _ExtensionDocCompraDocumento teExtension = (_ExtensionDocCompraDocumento)oExtension.Value;
                        if (teExtension != null)
                        {
                            teExtension._LineaMover(tnLineaAnt, tnLineaDestino);
                        }
                    }

                }
            }

            /// <summary>
            /// Same pattern as _Addons_MoverLinea: After phase only, no phase set, no catch. The
            /// line object is passed through as dynamic together with its target index.
            /// </summary>
            protected internal void _Addons_Cambiar_Posicion_Linea(TipoExecute teBeforeAfter, dynamic toDocVentaLin, int indexliniaDestino)
            {

                if (teBeforeAfter == TipoExecute.After)
                {
                    foreach (var oExtension in this._Addons)
                    {
                        _ExtensionDocCompraDocumento teExtension = (_ExtensionDocCompraDocumento)oExtension.Value;
                        if (teExtension != null)
                        {
                            teExtension._Cambiar_Posicion_Linea(toDocVentaLin, indexliniaDestino);
                        }
                    }

                }
            }

            /// <summary>
            /// In the Before phase the first extension that refuses the line deletion returns false
            /// at once, and later extensions are not asked. In the After phase every extension runs
            /// and the last answer is returned.
            /// </summary>
            protected internal bool _Addons_DeleteLinea(TipoExecute teBeforeAfter, IDocumentLinea toLinea)
            {
                bool lbRetorno = true;

                if (this._Addons.Count > 0)
                {
                    foreach (var oExtension in this._Addons)
                    {
                        try
                        {
                            _ExtensionDocCompraDocumento teExtension = (_ExtensionDocCompraDocumento)oExtension.Value;
                            teExtension._eBeforeAfter = teBeforeAfter;
                            lbRetorno = teExtension._Delete_Linea(toLinea);

                            if (teBeforeAfter == TipoExecute.Before && !lbRetorno)
                            {
                                return false;
                            }
                        }
                        catch (Exception ex)
                        {
                            this._Addons_Messagebox(oExtension.Key, "DeleteLinea", ex.Message);
                        }
                    }
                }
                return lbRetorno;
            }

            #endregion "ADDONS"

            #endregion

        }

    }
}
