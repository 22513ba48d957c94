/*
 * Shows the work, budget and certificate numbers from the header of a sales document, as a row of
 * fields that the user can only read. The constructor reads global settings. In profile editing it
 * only watches the parent tab page so it can retitle it; otherwise it wires the two buttons that
 * open the budget and certificate forms. The document comes in through _Documento. The host then
 * calls _Refresh, which decides once whether the tab page stays. After that each call rebinds the
 * three fields to the header.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.@global;
using brinoria.txtbox.UserControls;
using System.ComponentModel;
using brinoria.docsven.UserControls;
using brinoria.docsven.Forms;
using brinoria.perfiles.Forms;

namespace brinoria.docsven
{
    /// <summary>
    /// Grup d'infolinea que mostren informació de la certificacion obra de la capçalera del document.
    /// </summary>
    public class InfCertificacionObra : UserControl
    {
        #region "Definicion Campos"
        /// <summary>
        /// Cache de la variable wl_obra 
        /// </summary>
        private bool _lObra;

        /// <summary>
        /// Cache del estado de visibilidad de la página
        /// </summary>
        private bool? _lVisible;

        //En caso de que nos encontremos en un perfil, guardaremos las variables de este bloque.
        private int _nIndice;
        /// <summary>
        /// Cached result of PerfilSage50(). Null means the form has not been checked yet.
        /// </summary>
        private bool? _lPerfilSage50;
        /// <summary>
        /// The tab control and the page's position in it are kept when the page is taken off, so it
        /// can be put back at the same index.
        /// </summary>
        private ewtabcontrol _oTabControl;
        /// <summary>
        /// Default caption for the work. The constructor replaces it with the wc_desobra setting
        /// when works are enabled or profiles are being edited.
        /// </summary>
        private string _cObras = "Obras:";
        #endregion

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public InfCertificacionObra()
        {
            // Must run first, because the steps below set images and visibility on controls it
            // creates.
            InitializeComponent();

            if (!this.DesignMode)
            {
                // Convert.ToBoolean returns false for a null variable, so an unset wl_obra counts
                // as works disabled.
                _lObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));

                if (_lObra || EW_GLOBAL._EdicionPerfiles)
                {
                    // The setting is used as stored. OnCreateControl trims it before adding the
                    // colon for the label.
                    _cObras = Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra"));
                    ewbuttonCertificado.Image = brinoria.images.Properties.Resources.maintenance_16;
                    ewbuttonPresup.Image = brinoria.images.Properties.Resources.maintenance_16;

                    // In profile editing this hooks only ParentChanged, so the buttons never get
                    // Click handlers there.
                    SubscripcionEventos();
                }

                // The certificate row is hidden for every edition except Dynamyx, which
                // EW_GLOBAL.SaboresCallevan of this version does not list, so it is compared by name.
                if (EW_GLOBAL._SaborCallevan.ToString() != "Dynamyx")
                {
                    ewlabelCertificado.Visible = false;
                    ewtextboxCertificado.Visible = false;
                    ewbuttonCertificado.Visible = false;
                }
            }
        }

        #region "Propiedades"

        /// <summary>
        /// Hidden from designer serialization, so the dynamic document is never written into
        /// InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public dynamic _Documento { get { return _oDocumento; }

            set
            {
                // A null value is ignored, so the previous document and its bindings stay in
                // place.
                if (value != null)
                {
                    _oDocumento = value;
                    Binding();
                }
            }
        }

        private dynamic _oDocumento;

        #endregion

        #region "Eventos"

        ///<summary>
        /// Evento que salta cuando carga el control
        ///</summary>
        protected override void OnCreateControl()
        {
            // When works are disabled nothing here runs, and the fields keep their designer state.
            if (_lObra)
            {
                txtObra.Visible = true;
                // For example, a setting of "Obra  " becomes "Obra:".
                ewlabelObra.Text = _cObras.Trim() + ":";
                txtObra._Mostrar_Browser = false;
                EstadoControles();
            }            
        }

        /// <summary>
        /// Llamada "real" al evento
        /// </summary>
        private void SubscripcionEventos()
        {
            if (EW_GLOBAL._EdicionPerfiles)
            {
                this.ParentChanged += new EventHandler(InfCertificacionObra_ParentChanged);
            }
            else
            {
                ewbuttonCertificado.Click += EwbuttonCertificado_Click;
                ewbuttonPresup.Click += EwbuttonPresup_Click;
            }
        }


        /// <summary>
        /// Llamada "real" al evento
        /// </summary>
        private void EwbuttonPresup_Click(object sender, EventArgs e)
        {
            NavegarPresupuesto();
        }

        /// <summary>
        /// Llamada "real" al evento
        /// </summary>
        private void NavegarPresupuesto()
        {
            frmDocVentaPresupuesto frmPresup = new frmDocVentaPresupuesto();
            frmPresup._Documento._Load(_oDocumento._Empresa, _oDocumento._Cabecera._Presup,
                _oDocumento._Letra);
            frmPresup._ShowDialog();
        }

        /// <summary>
        /// Subscripcion a la tecla F5
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F5 acts only on the focused field. Any other key, or F5 elsewhere, passes straight
            // to the base handler.
            if(this.ActiveControl != null)
            {
                if(keyData == Keys.F5)
                {
                    switch (this.ActiveControl.Name)
                    {
                        case "txtPresupuesto":
                            NavegarPresupuesto();
                            break;
                        case "ewtextboxCertificado":
                            NavegarCertificado();
                            break;
                        default:
                            break;
                    }
                }
            }

            // The base handler also runs after a navigation, so F5 still reaches the parent form.
            return base.ProcessCmdKey(ref msg, keyData);
        }


        /// <summary>
        /// Llamada "real" al evento
        /// </summary>
        private void EwbuttonCertificado_Click(object sender, EventArgs e)
        {
            NavegarCertificado();
        }

        /// <summary>
        /// Llamada "real" al evento
        /// </summary>
        private void NavegarCertificado()
        {
            // The form is opened even when the header has no certificate. In that case it is shown
            // without the header data and without _Load.
            CertifObra frmCertificObra = new CertifObra();

            //Si Certificado no es 0
            if (_oDocumento._Cabecera._Certific != 0)
            {
                frmCertificObra._Empresa = _oDocumento._Empresa;
                frmCertificObra._Presuven = _oDocumento._Cabecera._Presup;
                frmCertificObra._Letra = _oDocumento._Letra;
                frmCertificObra._Obra = _oDocumento._Cabecera._Obra;
                // The certificate is right-aligned in 10 characters. For example, 42 becomes eight
                // spaces followed by "42".
                frmCertificObra._Numero = Convert.ToString(_oDocumento._Cabecera._Certific).Trim().PadLeft(10);

                frmCertificObra._Load();
            }

            frmCertificObra._Show();
        }

        /// <summary>
        /// Llamada "real" al evento
        /// </summary>
        private void InfCertificacionObra_ParentChanged(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                // Only an exact ewTabPage parent is retitled. A subclass of ewTabPage does not
                // match this type check.
                if (this.Parent.GetType() == typeof(brinoria.objetos.ewTabPage))
                {
                    ewTabPage tp = (ewTabPage)this.Parent;
                    RevisarTituloPagina(tp);
                }
            }
        }
        #endregion

        #region "Metodos"

        private void VisibilidadPagina()
        {
            if (this.Parent == null) 
                return;

            if (this.Parent.GetType() == typeof(brinoria.objetos.ewTabPage))
            {
                // The page is visible only when works are enabled. _Refresh sets _lVisible to true
                // before this runs, so nothing changes when works are on. When works are off, the
                // page is taken off its tab control.
                bool lVisible = _lObra;

                ewTabPage tp = (ewTabPage)this.Parent;
                RevisarTituloPagina(tp);

                // Pages are added or removed only when the form is a profile form with _PerfilS50
                // set.
                if (PerfilSage50())
                {
                    if (_lVisible != lVisible)
                    {
                        if (lVisible)
                        {
                            _oTabControl.TabPages.Insert(_nIndice, tp);
                        }
                        else
                        {
                            // The tab control and index are captured only the first time the page
                            // is removed, while tp.Parent is still the tab control.
                            if (_oTabControl == null)
                            {
                                _oTabControl = (ewtabcontrol)tp.Parent;
                                _nIndice = _oTabControl.TabPages.IndexOf(tp);
                            }

                            // Setting Parent to null takes the page off the tab control without
                            // disposing it.
                            tp.Parent = null;
                        }
                        _lVisible = lVisible;
                    }
                }
            }
        }

        private bool PerfilSage50()
        {
            bool lPerfil = false;

            // The check is made on the first call only. If FindForm returns null then, false is
            // kept for the life of the control.
            if (_lPerfilSage50 == null)
            {
                Form frmParent = this.FindForm();
                if (frmParent != null)
                {
                    if (frmParent is frmGestionPerfil)
                    {
                        lPerfil = ((frmGestionPerfil)frmParent)._PerfilS50;
                    }
                }

                _lPerfilSage50 = lPerfil;
            }
            else
            {
                lPerfil = _lPerfilSage50.Value;
            }

            return lPerfil;
        }



        private void RevisarTituloPagina(ewTabPage toTabPage)
        {
            // The title is rebuilt from _cObras. Assigning it only when it differs avoids setting
            // the same text again each time the parent changes.
            string cNuevoTitulo = "Certificación " + _cObras;
            if (toTabPage.Text != cNuevoTitulo)
            {
                toTabPage.Text = "Certificación " + _cObras;
            }
        }


        /// <summary>
        /// Modifica propiedades de los controles en caso que _lObra sea True
        /// </summary>
        private void EstadoControles()
        {
            txtObra._ReadOnly = true;
            txtPresupuesto._ReadOnly = true;
            ewtextboxCertificado.ReadOnly = true;
        }


        /// <summary>
        /// Crear los lazos de datos entre los componentes y el documento
        /// </summary>
        private void Binding()
        {
            // Guards the case where the method is called before any document is set.
            if (this._oDocumento == null)
                return;

            // Old bindings are cleared first. Adding a second binding to the same property would
            // make WinForms throw when the document is rebound.
            this.txtObra.DataBindings.Clear();
            this.txtPresupuesto.DataBindings.Clear();
            this.ewtextboxCertificado.DataBindings.Clear();

            // Nothing is bound until _Refresh has set _lVisible. A document set through _Documento
            // before the first _Refresh therefore leaves the fields empty.
            if (_lVisible != null)
            {
                this.txtObra.DataBindings.Add("_Codigo", this._oDocumento._Cabecera, "_Obra");

                this.txtPresupuesto._Letra = this._oDocumento._Letra;
                this.txtPresupuesto.DataBindings.Add("_Numero", this._oDocumento._Cabecera, "_Presup");

                // A certificate of 0 is shown as an empty box rather than "0", and is left
                // unbound.
                if (_oDocumento._Cabecera._Certific == 0)
                {
                    this.ewtextboxCertificado.Text = "";
                }
                else
                {
                    this.ewtextboxCertificado.DataBindings.Add("Text", this._oDocumento._Cabecera, "_Certific");
                }
            }

        }

        /// <summary>
        /// Public handler per fer el refresh de les dades online
        /// </summary>
        public void _Refresh()
        {
            if (this._oDocumento == null)
                return;

            // The page visibility is worked out only on the first refresh that has a document.
            // Later calls only rebind.
            if (_lVisible == null)
            {
                _lVisible = true;
                VisibilidadPagina();
            }

            Binding();
        }
        #endregion

        #region "Diseñador"

        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel;
        private brinoria.objetos.ewpanel ewpanelLabelObra;
        private brinoria.objetos.ewlabel ewlabelObra;
        private brinoria.objetos.ewpanel ewpanelObra;
        private brinoria.objetos.ewpanel ewpanelLabelPresupuesto;
        private brinoria.objetos.ewlabel ewlabelPresupuesto;
        private brinoria.objetos.ewpanel ewpanelPresupuesto;
        private brinoria.objetos.ewpanel ewpanelLabelCertificado;
        private brinoria.objetos.ewlabel ewlabelCertificado;
        private brinoria.objetos.ewpanel ewpanelCertificado;
        private brinoria.objetos.ewtextbox ewtextboxCertificado;
        private brinoria.docsven.UserControls.txtNumDocVen txtPresupuesto;
        private brinoria.txtbox.UserControls.txtObraVentas txtObra;
        private brinoria.objetos.ewbutton ewbuttonPresup;
        private brinoria.objetos.ewbutton ewbuttonCertificado;

        /// <summary>
        /// Libera los recursos utilizados
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 3-by-2 table. Column 0 holds labels at a fixed 125 pixels, and column 1 takes
        /// the remaining width for the work, budget and certificate fields. Each row takes about a
        /// third of the height.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfCertificacionObra));
            this.ewtablelayoutpanel = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelLabelObra = new brinoria.objetos.ewpanel();
            this.ewlabelObra = new brinoria.objetos.ewlabel();
            this.ewpanelObra = new brinoria.objetos.ewpanel();
            this.txtObra = new brinoria.txtbox.UserControls.txtObraVentas();
            this.ewpanelLabelPresupuesto = new brinoria.objetos.ewpanel();
            this.ewlabelPresupuesto = new brinoria.objetos.ewlabel();
            this.ewpanelPresupuesto = new brinoria.objetos.ewpanel();
            this.ewbuttonPresup = new brinoria.objetos.ewbutton();
            this.txtPresupuesto = new brinoria.docsven.UserControls.txtNumDocVen();
            this.ewpanelLabelCertificado = new brinoria.objetos.ewpanel();
            this.ewlabelCertificado = new brinoria.objetos.ewlabel();
            this.ewpanelCertificado = new brinoria.objetos.ewpanel();
            this.ewbuttonCertificado = new brinoria.objetos.ewbutton();
            this.ewtextboxCertificado = new brinoria.objetos.ewtextbox();
            this.ewtablelayoutpanel.SuspendLayout();
            this.ewpanelLabelObra.SuspendLayout();
            this.ewpanelObra.SuspendLayout();
            this.ewpanelLabelPresupuesto.SuspendLayout();
            this.ewpanelPresupuesto.SuspendLayout();
            this.ewpanelLabelCertificado.SuspendLayout();
            this.ewpanelCertificado.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel
            // 
            this.ewtablelayoutpanel.ColumnCount = 2;
            this.ewtablelayoutpanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.ewtablelayoutpanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel.Controls.Add(this.ewpanelLabelObra, 0, 0);
            this.ewtablelayoutpanel.Controls.Add(this.ewpanelObra, 1, 0);
            this.ewtablelayoutpanel.Controls.Add(this.ewpanelLabelPresupuesto, 0, 1);
            this.ewtablelayoutpanel.Controls.Add(this.ewpanelPresupuesto, 1, 1);
            this.ewtablelayoutpanel.Controls.Add(this.ewpanelLabelCertificado, 0, 2);
            this.ewtablelayoutpanel.Controls.Add(this.ewpanelCertificado, 1, 2);
            this.ewtablelayoutpanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel.Name = "ewtablelayoutpanel";
            this.ewtablelayoutpanel.RowCount = 3;
            this.ewtablelayoutpanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33778F));
            this.ewtablelayoutpanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33111F));
            this.ewtablelayoutpanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33111F));
            this.ewtablelayoutpanel.Size = new System.Drawing.Size(287, 115);
            this.ewtablelayoutpanel.TabIndex = 0;
            // 
            // ewpanelLabelObra
            // 
            this.ewpanelLabelObra.Controls.Add(this.ewlabelObra);
            this.ewpanelLabelObra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelLabelObra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLabelObra.Location = new System.Drawing.Point(0, 0);
            this.ewpanelLabelObra.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelLabelObra.Name = "ewpanelLabelObra";
            this.ewpanelLabelObra.Size = new System.Drawing.Size(125, 38);
            this.ewpanelLabelObra.TabIndex = 0;
            // 
            // ewlabelObra
            // 
            this.ewlabelObra.AutoSize = true;
            this.ewlabelObra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelObra.Location = new System.Drawing.Point(10, 13);
            this.ewlabelObra.Name = "ewlabelObra";
            this.ewlabelObra.Size = new System.Drawing.Size(41, 17);
            this.ewlabelObra.TabIndex = 0;
            this.ewlabelObra.Text = "Obra:";
            // 
            // ewpanelObra
            // 
            this.ewpanelObra.Controls.Add(this.txtObra);
            this.ewpanelObra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelObra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelObra.Location = new System.Drawing.Point(125, 0);
            this.ewpanelObra.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelObra.Name = "ewpanelObra";
            this.ewpanelObra.Size = new System.Drawing.Size(162, 38);
            this.ewpanelObra.TabIndex = 1;
            // 
            // txtObra
            // 
            this.txtObra._Alto_Despleg_Combo = 106;
            this.txtObra._Ancho_Despleg_Combo = 197;
            this.txtObra._AnchoCombo = 0;
            this.txtObra._Autoload_Mante_FirstValue = false;
            this.txtObra._CaracterAncho = ' ';
            this.txtObra._Cliente = "";
            this.txtObra._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtObra._CrearManteSiCodigoNoExiste = true;
            this.txtObra._Documento = null;
            this.txtObra._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtObra._ListaTodosCodigos = ((List<string>)(resources.GetObject("txtObra._ListaTodosCodigos")));
            this.txtObra._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtObra._Mostrar_Mensaje = true;
            this.txtObra._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtObra._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtObra.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtObra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtObra.Location = new System.Drawing.Point(6, 7);
            this.txtObra.Margin = new System.Windows.Forms.Padding(2);
            this.txtObra.MinimumSize = new System.Drawing.Size(100, 0);
            this.txtObra.Name = "txtObra";
            this.txtObra.Size = new System.Drawing.Size(150, 25);
            this.txtObra.TabIndex = 0;
            // 
            // ewpanelLabelPresupuesto
            // 
            this.ewpanelLabelPresupuesto.Controls.Add(this.ewlabelPresupuesto);
            this.ewpanelLabelPresupuesto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelLabelPresupuesto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLabelPresupuesto.Location = new System.Drawing.Point(0, 38);
            this.ewpanelLabelPresupuesto.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelLabelPresupuesto.Name = "ewpanelLabelPresupuesto";
            this.ewpanelLabelPresupuesto.Size = new System.Drawing.Size(125, 38);
            this.ewpanelLabelPresupuesto.TabIndex = 2;
            // 
            // ewlabelPresupuesto
            // 
            this.ewlabelPresupuesto.AutoSize = true;
            this.ewlabelPresupuesto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelPresupuesto.Location = new System.Drawing.Point(10, 13);
            this.ewlabelPresupuesto.Name = "ewlabelPresupuesto";
            this.ewlabelPresupuesto.Size = new System.Drawing.Size(83, 17);
            this.ewlabelPresupuesto.TabIndex = 0;
            this.ewlabelPresupuesto.Text = "Presupuesto:";
            // 
            // ewpanelPresupuesto
            // 
            this.ewpanelPresupuesto.Controls.Add(this.ewbuttonPresup);
            this.ewpanelPresupuesto.Controls.Add(this.txtPresupuesto);
            this.ewpanelPresupuesto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelPresupuesto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPresupuesto.Location = new System.Drawing.Point(125, 38);
            this.ewpanelPresupuesto.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelPresupuesto.Name = "ewpanelPresupuesto";
            this.ewpanelPresupuesto.Size = new System.Drawing.Size(162, 38);
            this.ewpanelPresupuesto.TabIndex = 3;
            // 
            // ewbuttonPresup
            // 
            this.ewbuttonPresup._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbuttonPresup._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbuttonPresup._Tooltip = "";
            this.ewbuttonPresup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonPresup.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonPresup.Location = new System.Drawing.Point(131, 9);
            this.ewbuttonPresup.Name = "ewbuttonPresup";
            this.ewbuttonPresup.Size = new System.Drawing.Size(24, 25);
            this.ewbuttonPresup.TabIndex = 1;
            this.ewbuttonPresup.UseVisualStyleBackColor = true;
            // 
            // txtPresupuesto
            // 
            this.txtPresupuesto._Documento = null;
            this.txtPresupuesto._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPresupuesto._Letra = "";
            this.txtPresupuesto._Numero = "";
            this.txtPresupuesto._ReadOnly = false;
            this.txtPresupuesto._SoloLectura = false;
            this.txtPresupuesto._Tactil = false;
            this.txtPresupuesto.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPresupuesto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPresupuesto.Location = new System.Drawing.Point(2, 7);
            this.txtPresupuesto.Margin = new System.Windows.Forms.Padding(2);
            this.txtPresupuesto.MaximumSize = new System.Drawing.Size(130, 100);
            this.txtPresupuesto.MinimumSize = new System.Drawing.Size(100, 29);
            this.txtPresupuesto.Name = "txtPresupuesto";
            this.txtPresupuesto.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPresupuesto.Size = new System.Drawing.Size(130, 30);
            this.txtPresupuesto.TabIndex = 0;
            // 
            // ewpanelLabelCertificado
            // 
            this.ewpanelLabelCertificado.Controls.Add(this.ewlabelCertificado);
            this.ewpanelLabelCertificado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelLabelCertificado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLabelCertificado.Location = new System.Drawing.Point(0, 76);
            this.ewpanelLabelCertificado.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelLabelCertificado.Name = "ewpanelLabelCertificado";
            this.ewpanelLabelCertificado.Size = new System.Drawing.Size(125, 39);
            this.ewpanelLabelCertificado.TabIndex = 4;
            // 
            // ewlabelCertificado
            // 
            this.ewlabelCertificado.AutoSize = true;
            this.ewlabelCertificado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCertificado.Location = new System.Drawing.Point(10, 13);
            this.ewlabelCertificado.Name = "ewlabelCertificado";
            this.ewlabelCertificado.Size = new System.Drawing.Size(111, 17);
            this.ewlabelCertificado.TabIndex = 0;
            this.ewlabelCertificado.Text = "Nº de certificado:";
            // 
            // ewpanelCertificado
            // 
            this.ewpanelCertificado.Controls.Add(this.ewbuttonCertificado);
            this.ewpanelCertificado.Controls.Add(this.ewtextboxCertificado);
            this.ewpanelCertificado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelCertificado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCertificado.Location = new System.Drawing.Point(125, 76);
            this.ewpanelCertificado.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCertificado.Name = "ewpanelCertificado";
            this.ewpanelCertificado.Size = new System.Drawing.Size(162, 39);
            this.ewpanelCertificado.TabIndex = 5;
            // 
            // ewbuttonCertificado
            // 
            this.ewbuttonCertificado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbuttonCertificado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbuttonCertificado._Tooltip = "";
            this.ewbuttonCertificado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonCertificado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonCertificado.Location = new System.Drawing.Point(131, 8);
            this.ewbuttonCertificado.Name = "ewbuttonCertificado";
            this.ewbuttonCertificado.Size = new System.Drawing.Size(24, 25);
            this.ewbuttonCertificado.TabIndex = 2;
            this.ewbuttonCertificado.UseVisualStyleBackColor = true;
            // 
            // ewtextboxCertificado
            // 
            this.ewtextboxCertificado._CanChangeStyle = false;
            this.ewtextboxCertificado._ErrorValidation = false;
            this.ewtextboxCertificado._NoMostrarTecladoTactil = false;
            this.ewtextboxCertificado._PasswordChar = '\0';
            this.ewtextboxCertificado._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxCertificado._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtextboxCertificado._SoloNumeros = false;
            this.ewtextboxCertificado._Tactil_Teclat_Numeric = false;
            this.ewtextboxCertificado._Tooltip = "";
            this.ewtextboxCertificado.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxCertificado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxCertificado.Location = new System.Drawing.Point(4, 9);
            this.ewtextboxCertificado.MaximumSize = new System.Drawing.Size(130, 0);
            this.ewtextboxCertificado.MinimumSize = new System.Drawing.Size(100, 0);
            this.ewtextboxCertificado.Name = "ewtextboxCertificado";
            this.ewtextboxCertificado.Size = new System.Drawing.Size(122, 24);
            this.ewtextboxCertificado.TabIndex = 1;
            // 
            // InfCertificacionObra
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewtablelayoutpanel);
            this.Name = "InfCertificacionObra";
            this.Size = new System.Drawing.Size(287, 115);
            this.ewtablelayoutpanel.ResumeLayout(false);
            this.ewpanelLabelObra.ResumeLayout(false);
            this.ewpanelLabelObra.PerformLayout();
            this.ewpanelObra.ResumeLayout(false);
            this.ewpanelLabelPresupuesto.ResumeLayout(false);
            this.ewpanelLabelPresupuesto.PerformLayout();
            this.ewpanelPresupuesto.ResumeLayout(false);
            this.ewpanelLabelCertificado.ResumeLayout(false);
            this.ewpanelLabelCertificado.PerformLayout();
            this.ewpanelCertificado.ResumeLayout(false);
            this.ewpanelCertificado.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
