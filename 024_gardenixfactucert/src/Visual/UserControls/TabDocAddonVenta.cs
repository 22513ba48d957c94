/*
 * Shows the draft number of a sales document (invoice, ticket or delivery note) on an add-on tab
 * page, along with a button to modify and certify it. _Refresh picks the document's add-on
 * extension by document type and stores it in _oExtensionDocumentoVenta. Bindings then reads the
 * draft number from that extension, splits it into series and number, fills the fields and calls
 * Visibilidad_Controles. The button click opens a modification dialog chosen by document type and
 * hides the button when the dialog returns OK. The series and number fields stay read-only
 * throughout.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Visual.Forms;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.tpv.Clases;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    /// <summary>
    /// Tab page marked as principal, titled with the add-on's extended description.
    /// </summary>
    public class TabDocAddonVenta : AddonTabDoc
    {
        /// <summary>
        /// Holds either an ExtensionFacturaVenta or an ExtensionAlbaranVenta, set by _Refresh;
        /// Bindings casts it back by document type, so the stored object and the type passed to
        /// Bindings must agree.
        /// </summary>
        private object _oExtensionDocumentoVenta;
        private bool _lReadOnly;
        private IContainer components;
        private ewlabel ewlabelBorrador;
        private btBrowBorrador btBorrador;
        private brinoria.txtbox.UserControls.txtSerie txtSerie;
        private ewtextbox ewtxtNumero;
        private ewbutton ewbuttonModificarCertificar;

        /// <summary>
        /// Setting a different value calls EstadoEnabled; setting the same value does nothing.
        /// </summary>
        public bool _ReadOnly
        {
            get => _lReadOnly;
            set
            {
                if (_lReadOnly != value)
                {
                    _lReadOnly = value;
                    EstadoEnabled();
                }
            }

        }

        /// <summary>
        /// Outside design mode this sets the title, marks the page principal and wires the series
        /// visibility and button click handlers, so both fields are read-only from the start.
        /// </summary>
        public TabDocAddonVenta()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                _TituloPagina = FACTUCERT._DescripcionExtendida;
                _Principal = true;
                Dock = DockStyle.None;
                EstadoEnabled();
                txtSerie.VisibleChanged += TxtSerie_VisibleChanged;
                ewbuttonModificarCertificar.Click += ewbuttonModificarCertificar_Click;

            }
        }

        /// <summary>
        /// The base refresh runs first; without a document nothing else happens.
        /// </summary>
        public override void _Refresh()
        {
            base._Refresh();
            if (_Documento != null)
            {
                eTipoDocumento tipoDoc = _Documento._TipoDocumento;

                // Obtenemos la extension propia del documento
                if (tipoDoc == eTipoDocumento.Factura)
                    _oExtensionDocumentoVenta = (ExtensionFacturaVenta)((obveVanFRA)_Documento)._Addons[FACTUCERT._NombreAddOn];

                else if (tipoDoc == eTipoDocumento.AlbaranVenta || tipoDoc == eTipoDocumento.Ticket || tipoDoc == eTipoDocumento.AlbaranVenta)
                    _oExtensionDocumentoVenta = (ExtensionAlbaranVenta)((obveVanTPV)_Documento)._Addons[FACTUCERT._NombreAddOn];

                // Any other document type keeps whatever extension was stored before; btBorrador
                // is refreshed before Bindings assigns it the current document.
                btBorrador._Refresh();
                Bindings(tipoDoc);
            }
        }

        /// <summary>
        /// When the series field is shown or hidden while no number is displayed, the series is
        /// reset; a disposed or disposing control is skipped, since its properties must not be
        /// touched then.
        /// </summary>
        private void TxtSerie_VisibleChanged(object sender, EventArgs e)
        {
            if (!txtSerie.IsDisposed && !txtSerie.Disposing)
            {
                if (string.IsNullOrWhiteSpace(ewtxtNumero.Text))
                {
                    VaciarLetra();
                }
            }
        }

        /// <summary>
        /// The last assignment wins, so the series ends as two spaces and shows blank.
        /// </summary>
        private void VaciarLetra()
        {
            txtSerie._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_letra"));
            txtSerie._Codigo = "  ";
        }


        #region [Metodos]

        /// <summary>
        /// The result is always false, and both fields end read-only whatever _ReadOnly holds.
        /// </summary>
        private bool EstadoEnabled()
        {
            bool Salida = false;
            ewtxtNumero.ReadOnly = true;
            txtSerie._ReadOnly = true;
            return Salida;
        }

        private void Visibilidad_Controles()
        {
            if (FACTUCERT._FactuCertConfig._Activar &&
               (FACTUCERT._FactuCertConfig._Territorio == (int)TerritoriosFactuCert.Comun || FACTUCERT._FactuCertConfig._Territorio == (int)TerritoriosFactuCert.Comun)
               && (_Documento._TipoDocumento == eTipoDocumento.Ticket ||
               _Documento._TipoDocumento == eTipoDocumento.Factura || _Documento._TipoDocumento == eTipoDocumento.AlbaranVenta))
            {

                // Tickets held as obveVanTPV read the invoice-specific additional data of the
                // FACTUCERT add-on; all other documents read the general additional data.
                DatosAdicionalesBase _DatosAdicionales = null;
                if (_Documento._TipoDocumento == eTipoDocumento.Ticket && _Documento is obveVanTPV)
                    _DatosAdicionales = _Documento._Addons["FACTUCERT"]._DatosAdicionalesFactura;

                else
                    _DatosAdicionales = _Documento._Addons["FACTUCERT"]._DatosAdicionales;



                // Annulled invoices (obveVanFraAnulada) and non-certified documents take the outer
                // else; in every branch here the button ends hidden.
                if (!(_Documento is obveVanFraAnulada) && _DatosAdicionales._TipoCert == TipoDocCrearFactura.Certificada)
                {
                    if (_DatosAdicionales._Estado == (int)EstadoFactuCert.Rechazada || _DatosAdicionales._Estado == (int)EstadoFactuCert.FicheroNoEncontrado)
                    {
                        ewbuttonModificarCertificar.Visible = false;

                    }
                    else
                    {
                        ewbuttonModificarCertificar.Visible = false;
                    }
                }
                else
                {
                    ewbuttonModificarCertificar.Visible = false;
                }
            }
            else
            {
                ewbuttonModificarCertificar.Visible = false;
            }
        }

        /// <summary>
        /// Does nothing without a document, and refuses with a message when the document is in use.
        /// </summary>
        private void ewbuttonModificarCertificar_Click(object sender, EventArgs e)
        {
            if (_Documento != null)
            {
                if (!_Documento._EnUso)
                {
                    if (_Documento._TipoDocumento is eTipoDocumento tipoDoc)
                    {
                        switch (tipoDoc)
                        {
                            case eTipoDocumento.AlbaranVenta:
                                // A delivery note can be modified only when ticket additional data
                                // exists; its dialog gets a new CobrosCaja tied to the same
                                // document.
                                if (FunctionsFactuCert._HayDatosAdicionalesTicket(_Documento))
                                {
                                    frmDatosModificacionTicket Modificar = new frmDatosModificacionTicket(_Documento);
                                    Modificar._CobrosCaja = new CobrosCaja();
                                    Modificar._CobrosCaja._Documento = _Documento;
                                    Modificar._ShowDialog();
                                    if (Modificar.DialogResult == DialogResult.OK)
                                        ewbuttonModificarCertificar.Visible = false;
                                }
                                else
                                {
                                    FUNCTIONS._MessageBox("No se puede modificar el documento. Para realizar cualquier cambio deberá crear documento de abono y/o rectificativo.", "Modificar y certificar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                break;
                            // Tickets and invoices share the invoice dialog; any other type
                            // matches no case and nothing happens.
                            case eTipoDocumento.Ticket:
                            case eTipoDocumento.Factura:
                                frmDatosModificacionFactura ModificarFactura = new frmDatosModificacionFactura(_Documento);
                                ModificarFactura._ShowDialog();

                                if (ModificarFactura.DialogResult == DialogResult.OK)
                                {
                                    ewbuttonModificarCertificar.Visible = false;

                                }
                                break;
                        }
                    }



                }
                else
                {
                    FUNCTIONS._MessageBox("El documento esta en uso, no se puede modificar..", "Modificar y certificar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                }

            }
        }


        /// <summary>
        /// Skipped in design mode or before _Refresh has stored an extension.
        /// </summary>
        private void Bindings(eTipoDocumento toeTipoDocumento)
        {
            if (!DesignMode && _oExtensionDocumentoVenta != null)
            {
                var sNumSerie = string.Empty;
                var sNumFactura = string.Empty;

                if (toeTipoDocumento == eTipoDocumento.Factura)
                {
                    sNumFactura = ((ExtensionFacturaVenta)_oExtensionDocumentoVenta)._Borrador.Trim();
                    // A trimmed 10-character invoice draft is split into a 2-character series and
                    // an 8-character number, e.g. AB12345678 gives AB and 12345678; any other
                    // length is shown whole with an empty series.
                    if (sNumFactura.Trim().Length == 10)
                    {
                        sNumSerie = sNumFactura.Substring(0, 2);
                        sNumFactura = sNumFactura.Substring(2);
                    }
                }
                else
                {
                    var ExtensionAlbaranVenta = ((ExtensionAlbaranVenta)_oExtensionDocumentoVenta);
                    sNumFactura = ExtensionAlbaranVenta._NumeroBorrador.Trim();

                    // Delivery notes carry the series separately in _LetraBorrador and keep the
                    // number unsplit; tickets are split like invoices.
                    if (toeTipoDocumento == eTipoDocumento.AlbaranVenta)
                        sNumSerie = ExtensionAlbaranVenta._LetraBorrador;

                    else if (sNumFactura.Trim().Length == 10)
                    {
                        sNumSerie = sNumFactura.Substring(0, 2);
                        sNumFactura = sNumFactura.Substring(2);
                    }
                }

                txtSerie._Codigo = sNumSerie;
                ewtxtNumero.Text = sNumFactura;
                btBorrador._Documento = _Documento;
                // Visibility is evaluated only after a bind, which runs only from _Refresh with a
                // non-null document.
                Visibilidad_Controles();
            }
        }
        #endregion

        /// <summary>
        /// Disposes designer components before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: label, series combo, a number box limited to 10 characters, the draft
        /// browse button over table FCFACTUVEN in database FACTUCERT, and the modify button, which
        /// starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TabDocAddonVenta));
            ewlabelBorrador = new ewlabel();
            txtSerie = new brinoria.txtbox.UserControls.txtSerie();
            ewtxtNumero = new ewtextbox();
            btBorrador = new btBrowBorrador();
            ewbuttonModificarCertificar = new ewbutton();
            SuspendLayout();
            // 
            // ewlabelBorrador
            // 
            ewlabelBorrador._Localizacion = LocalizacionOpcion.Si;
            ewlabelBorrador.AutoSize = true;
            ewlabelBorrador.Font = new Font("Segoe UI", 9.5F);
            ewlabelBorrador.Location = new Point(10, 8);
            ewlabelBorrador.Name = "ewlabelBorrador";
            ewlabelBorrador.Size = new Size(136, 17);
            ewlabelBorrador.TabIndex = 2;
            ewlabelBorrador.Text = "Número de borrador:";
            // 
            // txtSerie
            // 
            txtSerie._Alto_Despleg_Combo = 106;
            txtSerie._Ancho_Despleg_Combo = 41;
            txtSerie._AnchoCombo = 0;
            txtSerie._Autoload_Mante_FirstValue = false;
            txtSerie._CaracterAncho = ' ';
            txtSerie._Concepto = "codigo";
            txtSerie._Consultar_Usuario_Seleccion_Multiple = true;
            txtSerie._CrearManteSiCodigoNoExiste = true;
            txtSerie._DescripcionError = "";
            txtSerie._DescripcionOpcional = null;
            txtSerie._EditMode = false;
            txtSerie._EsOpcionalConfigUser = false;
            txtSerie._Font = new Font("Segoe UI", 9.5F);
            txtSerie._ListaTodosCodigos = (List<string>)resources.GetObject("txtSerie._ListaTodosCodigos");
            txtSerie._MensajeNoSePuedeCrear = "El código no es válido.";
            txtSerie._Mostrar_Browser = false;
            txtSerie._Mostrar_Mante = false;
            txtSerie._Mostrar_Mensaje = true;
            txtSerie._PermitirConfigUser = true;
            txtSerie._PermitirFiltradoAutomaticoTextoParcial = true;
            txtSerie._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            txtSerie._UsuarioPermiteConfigUser = false;
            txtSerie.Font = new Font("Segoe UI", 9.5F);
            txtSerie.Location = new Point(14, 31);
            txtSerie.Margin = new Padding(2);
            txtSerie.Name = "txtSerie";
            txtSerie.Size = new Size(47, 25);
            txtSerie.TabIndex = 11;
            // 
            // ewtxtNumero
            // 
            ewtxtNumero._CanChangeStyle = false;
            ewtxtNumero._DescripcionError = "";
            ewtxtNumero._DescripcionOpcional = null;
            ewtxtNumero._EditMode = false;
            ewtxtNumero._ErrorValidation = false;
            ewtxtNumero._EsOpcionalConfigUser = false;
            ewtxtNumero._NoMostrarTecladoTactil = false;
            ewtxtNumero._PasswordChar = '\0';
            ewtxtNumero._PermitirConfigUser = true;
            ewtxtNumero._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtxtNumero._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            ewtxtNumero._SoloNumeros = false;
            ewtxtNumero._Tactil_Teclat_Numeric = false;
            ewtxtNumero._Tooltip = "";
            ewtxtNumero._UsuarioPermiteConfigUser = false;
            ewtxtNumero.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            ewtxtNumero.Font = new Font("Arial", 9.5F);
            ewtxtNumero.ForeColor = SystemColors.WindowText;
            ewtxtNumero.Location = new Point(63, 32);
            ewtxtNumero.MaxLength = 10;
            ewtxtNumero.Name = "ewtxtNumero";
            ewtxtNumero.RightToLeft = RightToLeft.Yes;
            ewtxtNumero.Size = new Size(98, 22);
            ewtxtNumero.TabIndex = 12;
            // 
            // btBorrador
            // 
            btBorrador._Campo_Predet = "BORRADOR";
            btBorrador._Campos = "borrador,fecha,factura,cliente,nombre";
            btBorrador._Campos_No_Visibles = "empresa,numero,letra,ejercicio";
            btBorrador._Clave = "borrador,fecha,factura,cliente,nombre";
            btBorrador._Codigo = null;
            btBorrador._DataBase = "FACTUCERT";
            btBorrador._Localizacion = LocalizacionOpcion.Si;
            btBorrador._PropiedadesDeEstilos._AplicarEstilos = false;
            btBorrador._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            btBorrador._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            btBorrador._Tabla = "FCFACTUVEN";
            btBorrador._Titulo = "Listado de facturas borrador";
            btBorrador._Titulos_Campos = "Borrador,Fecha,Factura,Cliente,Nombre";
            btBorrador._Tooltip = "Buscar factura borrador";
            btBorrador.FlatAppearance.BorderSize = 0;
            btBorrador.FlatStyle = FlatStyle.Flat;
            btBorrador.Font = new Font("Segoe UI", 9.5F);
            btBorrador.Image = (Image)resources.GetObject("btBorrador.Image");
            btBorrador.Location = new Point(166, 33);
            btBorrador.Name = "btBorrador";
            btBorrador.NombreMantenimiento = "";
            btBorrador.Size = new Size(31, 23);
            btBorrador.TabIndex = 3;
            btBorrador.UseVisualStyleBackColor = true;
            // 
            // ewbuttonModificarCertificar
            // 
            ewbuttonModificarCertificar._Localizacion = LocalizacionOpcion.Si;
            ewbuttonModificarCertificar._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            ewbuttonModificarCertificar._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            ewbuttonModificarCertificar._Tooltip = "";
            ewbuttonModificarCertificar.Font = new Font("Segoe UI", 9.5F);
            ewbuttonModificarCertificar.Location = new Point(14, 68);
            ewbuttonModificarCertificar.Name = "ewbuttonModificarCertificar";
            ewbuttonModificarCertificar.Size = new Size(147, 23);
            ewbuttonModificarCertificar.TabIndex = 13;
            ewbuttonModificarCertificar.Text = "Modificar y certificar ";
            ewbuttonModificarCertificar.UseVisualStyleBackColor = true;
            ewbuttonModificarCertificar.Visible = false;
            // 
            // TabDocAddonVenta
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(ewbuttonModificarCertificar);
            Controls.Add(txtSerie);
            Controls.Add(ewtxtNumero);
            Controls.Add(btBorrador);
            Controls.Add(ewlabelBorrador);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Name = "TabDocAddonVenta";
            Size = new Size(241, 105);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
