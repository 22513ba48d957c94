/*
 * A stamp control that, when double-clicked, opens a certification dialog for the document it is
 * attached to. The document comes from the _Documento property or, if that is still null, from a
 * _Documento property on the hosting form. Accounting entries open no dialog. For TPV sale
 * documents the dialog is prepared before it is shown: its title is changed for ticket
 * collections, and panels are added for rectified, exempt and non-subject data.
 */
namespace gardenix.factucert.Visual.UserControls
{
    using gardenix.factucert.Visual.Forms;

    /// <summary>
    /// Clase <c>SelloBaseVerifactu</c>
    /// </summary>
    public partial class SelloBaseVerifactu : brinoria.objetos.UserControls.ewSello, brinoria.interficies.IObjetoDocumento
    {
        #region Miembros

        /// <summary>
        /// Backing field of _Documento. It is filled lazily on the first double-click when nothing
        /// has set it.
        /// </summary>
        private dynamic _oDocumento;
        private frmFacturaCertifica _oFormCertifica = null;
        /// <summary>
        /// Formulario donde se añade el sello
        /// </summary>
        protected brinoria.interficies.IFormBase _oForm = null;

        #endregion

        #region Constructores

        /// <summary>
        /// Constructor de <c>SelloBaseVerifactu</c>.
        /// </summary>
        public SelloBaseVerifactu()
        {
            // The handler is wired here, so every instance reacts to double-click without any
            // setup by the host.
            this.OperativaDobleclickBase();
        }

        #endregion

        #region Métodos Públicos

        #endregion

        #region  Métodos Privados

        /// <summary>
        /// OperativaDobleclickBase.
        /// </summary>
        private void OperativaDobleclickBase()
        {
            this.DoubleClick += new System.EventHandler(this.Evento_SelloDoubleClick);
        }

        /// <summary>
        /// Este método se dispara al hacer doble clic en el sello
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Evento_SelloDoubleClick(object sender, System.EventArgs e)
        {
            #region ObtieneDocumento
            // The host form is searched only while no document is set, so a document that was
            // assigned earlier is kept.
            if (this._Documento == null)
            {
                // This local shadows the protected _oForm field, which stays unchanged;
                // EsCobroTicket reads the field.
                dynamic _oForm = this.FindForm();
                if (_oForm != null)
                {
                    // Reflection checks that the property exists before the dynamic read, because
                    // reading a missing member on a dynamic object throws at run time.
                    dynamic _documento = _oForm.GetType().GetProperty("_Documento");
                    if (_documento != null)
                    {
                        this._oDocumento = _oForm._Documento;
                    }
                }
            }
            #endregion

            if (this._Documento != null)
            {
                // Accounting entries (Asientos) end here without opening the certification dialog.
                if (this._Documento is brinoria.contabilidad.Asientos)
                {
                    return;
                }

                this._oFormCertifica = new frmFacturaCertifica(this._oDocumento);
                // Runs after the form is built and before it is shown, because it sets the title
                // and adds panels to that form instance.
                this.PrepararFormularioTicket();
                this._oFormCertifica._ShowDialog();
            }
        }

        private void PrepararFormularioTicket()
        {
            if (this._Documento is brinoria.docventatpv.obveVanTPV)
            {
                brinoria.docventatpv.obveVanTPV toDoc = (brinoria.docventatpv.obveVanTPV)this._Documento;

                if (toDoc == null)
                {
                    return;
                }

                if (this.EsCobroTicket())
                {
                    this._oFormCertifica._TituloForm = "Datos de certificación del ticket";
                }

                if (this.AddDatosRectiEnVales(toDoc))
                {
                    DatosTicketRectificado oDatosTicketRect = new DatosTicketRectificado();
                    oDatosTicketRect._Documento = toDoc;
                    this._oFormCertifica._AddonsAddCustomObject(oDatosTicketRect);
                }

                // Both flags start false, and the helper only ever turns them true.
                bool tlAddNota62 = false;
                bool tlAddNotaExentoNoSujeto = false;
                this.AddDatosExentosNoSujetosEnVales(toDoc, ref tlAddNota62, ref tlAddNotaExentoNoSujeto);

                if (tlAddNota62)
                {

                    DatosTicketExento oDatosExento = new DatosTicketExento();
                    oDatosExento._Documento = toDoc;
                    this._oFormCertifica._AddonsAddCustomObject(oDatosExento);
                }

                if (tlAddNotaExentoNoSujeto)
                {
                    DatosTicketNoSujeto newOperacionNoSujeto = new DatosTicketNoSujeto();
                    newOperacionNoSujeto._Documento = toDoc;
                    this._oFormCertifica._AddonsAddCustomObject(newOperacionNoSujeto);
                }
            }
        }

        /// <summary>
        /// True only for sales invoices. It is true when no form is set, or when the form is a
        /// frmGestionPerfil that is not (_PerfilS50 with _Pantalla "albaven"). For example,
        /// _PerfilS50 true with "albaven" gives false; any other form type also gives false.
        /// </summary>
        private bool EsCobroTicket()
        {
            bool tlRes = false;

            if (this._oForm != null && this._oForm is brinoria.perfiles.Forms.frmGestionPerfil && 
                this._Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaVenta)
            {
                brinoria.perfiles.Forms.frmGestionPerfil toForm = (brinoria.perfiles.Forms.frmGestionPerfil)this._oForm;
                tlRes = toForm != null && (!toForm._PerfilS50 || toForm._Pantalla != "albaven");
            }
            else if (this._oForm == null && this._Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaVenta)
            {
                tlRes = true;
            }

            return tlRes;
        }

        private bool AddDatosRectiEnVales(brinoria.docventatpv.obveVanTPV toDoc)
        {
            bool tlRes = false;

            // Documents with a blank number never get the rectification panel.
            if (toDoc != null && !string.IsNullOrWhiteSpace(toDoc._Numero))
            {
                // Whether the document is rectifying comes from its letter series, not from the
                // document itself.
                brinoria.docsven.Letras toLetra = new brinoria.docsven.Letras(toDoc._Letra);

                tlRes = toLetra._Fact_Rect;
            }

            return tlRes;
        }

        /// <summary>
        /// Only rows of the IVA summary with a zero rate are checked. A zero-rate code whose
        /// _IVA_Exento is false sets the first flag, and one marked exempt sets the second. Once
        /// set, a flag stays true for the remaining rows. A null table leaves both flags as passed.
        /// </summary>
        private void AddDatosExentosNoSujetosEnVales(brinoria.docventatpv.obveVanTPV toDoc, ref bool tlAddExentos, ref bool tlAddNoSujetos)
        {
            if (toDoc._Pie._Iva != null)
            {
                foreach (System.Data.DataRow row in toDoc._Pie._Iva.Rows)
                {
                    // Convert.ToDecimal throws InvalidCastException if the column holds DBNull.
                    if (System.Convert.ToDecimal(row["iva_tan"]) == 0)
                    {
                        brinoria.articulo.TipoIVA toTipoIVA = new brinoria.articulo.TipoIVA();
                        toTipoIVA._Codigo = System.Convert.ToString(row["codigo"]);

                        if (tlAddExentos == false)
                        {
                            tlAddExentos = !toTipoIVA._IVA_Exento;
                        }

                        if (tlAddNoSujetos == false)
                        {
                            tlAddNoSujetos = toTipoIVA._IVA_Exento;
                        }
                    }
                }
            }
        }
        #endregion

        #region Estructuras, enumeraciones e interfaces

        /// <summary>
        /// Typed dynamic so that any document type can be stored. Setting it before the
        /// double-click skips the host-form lookup.
        /// </summary>
        public dynamic _Documento { get => _oDocumento; set => _oDocumento = value; }
        #endregion
    }
}
