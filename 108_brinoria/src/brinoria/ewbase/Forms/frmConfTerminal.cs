/*
 * Windows Forms maintenance screen for terminal records: it edits a ConfTerminal's default printer
 * and port and two signature-pad options, on top of the base maintenance form. Assigning _ewMante
 * stores a typed reference and, in the executable with the TPV module or wl_torbetro on, builds an
 * extra tab that OnLoad adds; binding, locking and saving are passed on to that tab when it
 * exists. The base class's record state drives _BloquearControles, which enables the editable
 * controls only while entering or editing, and _Editar refuses any terminal except the one named
 * by wc_terminal. Checkbox handlers keep the sign-after-print option off while the pad option is
 * off, and move the help link to match.
 */
using System;
using System.Windows.Forms;
using ewGlobal = brinoria.@global.EW_GLOBAL;
using brinoria.tpv.Forms;
using brinoria.tpv.Clases;
using brinoria.tpv.UserControls;

namespace brinoria.ewbase.Forms
{
    public class frmConfTerminal : brinoria.formul.Forms.FormMante
    {
        /// <summary>
        /// Designer position of linkLabel1, captured in OnLoad so MostrarLinkePad can put the link
        /// back after moving it onto ewlabel1.
        /// </summary>
        private int linkleft;
        private int linktop;
        /// <summary>
        /// Same object as _ewMante, cast once in the setter so the handlers can write _Impresora,
        /// _Puerto and _Impr_Firma directly; it is null until _ewMante is assigned.
        /// </summary>
        private brinoria.ewbase.ConfTerminal oTerminales;
        /// <summary>
        /// Stays null unless the TabTerminal_TPV property created it; OnLoad, _Binding and
        /// _BloquearControles read the field, so none of them creates the tab.
        /// </summary>
        private tpv.UserControls.tabTerminal_TPV tabTerminal_TPV;

        #region Constructores

        /// <summary>
        /// Constructor.
        /// </summary>
        public frmConfTerminal()
            : base()
        {
            InitializeComponent();

            ewbuttonSelPrinter.Image = brinoria.images.Properties.Resources.printer_16x16;
            ewbuttonQuitarPrinter.Image = brinoria.images.Properties.Resources.trash_16;
            ewbuttonDownload64.Image = brinoria.images.Properties.Resources.icon_download_16;

            // The signature-scanning panel is hidden in every Callevan flavour other than Unknown
            // (no product type).
            if (ewGlobal._SaborCallevan != ewGlobal.SaboresCallevan.Unknown)
            {
                panelEscaneoFirma.Visible = false;
            }
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// Objeto ewMante.
        /// </summary>
        public override ewMante _ewMante
        {
            get { return base._ewMante; }
            set
            {
                base._ewMante = value;
                // A direct cast, so a value that is not a ConfTerminal throws InvalidCastException
                // here, while null leaves oTerminales null.
                this.oTerminales = (ConfTerminal)value;
                // Reading the property is what creates the tab, so _ewMante must be assigned
                // before OnLoad for the tab to be added to the form.
                if (this.TabTerminal_TPV != null)
                { this.tabTerminal_TPV._ewMante = value; }
            }
        }

        /// <summary>
        /// Tab TPV.
        /// </summary>
        private tabTerminal_TPV TabTerminal_TPV
        {
            get
            {
                // The tab is created lazily and only once, and only inside the executable with the
                // TPV module active or the wl_torbetro variable true. Everywhere else the field stays
                // null, so every use of tabTerminal_TPV must be null-checked.
                if (ewGlobal._EsEjecutable && this.tabTerminal_TPV == null)
                {
                    if (ewGlobal._ModuloActivo("TPV") || Convert.ToBoolean(ewGlobal._GetVariable("wl_torbetro")))
                    { this.tabTerminal_TPV = new tabTerminal_TPV(); }
                }
                return this.tabTerminal_TPV;
            }
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Carga del Form
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad(System.EventArgs e)
        {
            // Only adds the tab if the _ewMante setter already built it; the field is read, not
            // the lazy property.
            if (this.tabTerminal_TPV != null)
            { this._AgregarTabAddon(this.tabTerminal_TPV, "tabModulosTpv", "Sage TPV Extra"); }

            // Captured before base.OnLoad so the stored spot is the designer position even if
            // loading later moves the link.
            this.linkleft = this.linkLabel1.Left;
            this.linktop = this.linkLabel1.Top;

            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            this.ewtextboxCodigo.Width = 460;
            this.ewtextboxNombre.Width = 460;

            // Runs once after showing so the link and the download controls match the bound pad
            // checkbox from the start.
            this.MostrarLinkePad();
        }

        #endregion

        #region Metodos protegidos

        /// <summary>
        /// Bindina datos.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();
            // On the first call each control gets a new binding to _ewMante; later calls only
            // re-read the value with ReadValue, because adding a second Text or Checked binding to
            // the same control throws.
            if (this.ewtextboxImpresora.DataBindings["Text"] != null)
            {
                ((System.Windows.Forms.Binding)(ewtextboxImpresora.DataBindings[0])).ReadValue();
            }
            else
            {
                // Passing true enables formatting, so the value from _Impresora is converted for
                // display instead of being copied raw.
                ewtextboxImpresora.DataBindings.Add("Text", _ewMante, "_Impresora", true);
            }

            if (this.ewtextboxPuerto.DataBindings["Text"] != null)
            {
                ((System.Windows.Forms.Binding)(ewtextboxPuerto.DataBindings[0])).ReadValue();
            }
            else
            {
                ewtextboxPuerto.DataBindings.Add("Text", _ewMante, "_Puerto", true);
            }

            if (this.ewcheckboxF_Epad.DataBindings["Checked"] != null)
            {
                ((System.Windows.Forms.Binding)(ewcheckboxF_Epad.DataBindings[0])).ReadValue();
            }
            else
            {
                ewcheckboxF_Epad.DataBindings.Add("Checked", _ewMante, "_F_Epad", true);
            }

            if (this.ewcheckboxFirmarAlbDespuesImprimir.DataBindings["Checked"] != null)
            {
                ((System.Windows.Forms.Binding)(ewcheckboxFirmarAlbDespuesImprimir.DataBindings[0])).ReadValue();
            }
            else
            {
                ewcheckboxFirmarAlbDespuesImprimir.DataBindings.Add("Checked", _ewMante, "_Impr_Firma", true);
            }

            if (this.tabTerminal_TPV != null)
            { this.tabTerminal_TPV._Binding(); }

        }

        /// <summary>
        /// _BloquearControles.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // States not listed in the switch keep the default false, so those controls stay
            // disabled.
            bool firmarAlb = false;
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro: firmarAlb = true; break;
                case ewMante._EstadosMantenimiento.SinRegistro:
                case ewMante._EstadosMantenimiento.MostrandoRegistro: firmarAlb = false; break;
            }


            // En este formulario siempre estará deshabilitada la Impresora
            ewtextboxImpresora.ReadOnly = true;
            ewtextboxPuerto.ReadOnly = true;

            // Solo en nuevo y mod se habilitan los controles. 
            ewcheckboxF_Epad.Enabled = firmarAlb;
            ewcheckboxFirmarAlbDespuesImprimir.Enabled = firmarAlb;
            ewbuttonSelPrinter.Enabled = firmarAlb;
            ewbuttonQuitarPrinter.Enabled = firmarAlb;

            // The tab takes a lock flag, so it gets the inverse: locked (true) when showing or
            // with no record, unlocked when entering or editing.
            if (this.tabTerminal_TPV != null)
            { this.tabTerminal_TPV._BloquearControles(!firmarAlb); }


        }

        /// <summary>
        /// _Guardar
        /// </summary>
        /// <returns></returns>
        protected override bool _Guardar()
        {
            // With no TPV tab only the base save runs; with the tab, a failed tab save stops the
            // base save and the method returns false.
            bool guardado = true;


            if (this.tabTerminal_TPV != null)
            { guardado = TabTerminal_TPV._Save(); }

            if (guardado)
            { guardado = base._Guardar(); }

            // Codes are trimmed on both sides, so a record " T01 " matches wc_terminal "T01"; when
            // the running terminal's own record is saved, the global Terminal object is rebuilt.
            if (guardado && this._ewMante._Codigo.Trim() == ewGlobal._GetVariable("wc_terminal").ToString().Trim())
            { ewGlobal._Terminal = new Terminal(); }

            return guardado;
        }

        /// <summary>
        /// Editar
        /// </summary>
        protected override void _Editar()
        {
            // Same trimmed comparison as in _Guardar; any other terminal gets the message and
            // base._Editar is never reached, so the record stays read-only.
            if (this._ewMante._Codigo.Trim() != ewGlobal._GetVariable("wc_terminal").ToString().Trim())
            {
                _MessageBox("Solo puede modificar su propio terminal.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            base._Editar();
        }
        #endregion

        #region Metodos private

        #region ewPanel changes

        /// <summary>
        /// ewpanel_Paint
        /// </summary>
        /// <param name="sender">o</param>
        /// <param name="e">e</param>
        private void ewpanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        /// <summary>
        /// Botón seleccionar impresora.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewbuttonSelPrinter_Click(object sender, EventArgs e)
        {
            string impresora;
            string puerto = "";

            // A cancelled dialog returns an empty string, so cancelling leaves both printer and
            // port empty, just as the remove button does.
            impresora = this.Seleccionar_Impresora();
            if (!String.IsNullOrEmpty(impresora))
            { puerto = tpv.Impresora._ObtenerPuerto(impresora); }


            // Written to the object and the text boxes directly because both boxes are read-only
            // and their bindings would not push a value back.
            oTerminales._Impresora = impresora;
            oTerminales._Puerto = puerto;
            ewtextboxImpresora.Text = impresora;
            ewtextboxPuerto.Text = puerto;

        }

        /// <summary>
        /// Metodo que obre el formulario de elección de impresora.
        /// </summary>
        /// <returns>La impresora, vacio si se ha cancelado la elección.</returns>
        private string Seleccionar_Impresora()
        {
            frmElegirImpresora frm = new frmElegirImpresora();

            frm._Descripcion = "Seleccione la impresora predeterminada.";
            frm._ShowDialog();

            if (frm.DialogResult == DialogResult.OK)
                return frm._Seleccionado;
            else
                return String.Empty;
        }

        /// <summary>
        /// Botón quitar impresora.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewbuttonQuitarPrinter_Click(object sender, EventArgs e)
        {
            // Clears both the object properties and the displayed text, keeping them in step
            // without a rebind.
            oTerminales._Impresora = "";
            oTerminales._Puerto = "";
            ewtextboxImpresora.Text = "";
            ewtextboxPuerto.Text = "";

        }

        /// <summary>
        /// Boton de descarga e-pad.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Marks the link as visited so it shows the visited colour, then opens the address
            // with the shell's default handler.
            this.linkLabel1.LinkVisited = true;
            System.Diagnostics.Process.Start("http://www.epadsupport.com");
        }

        /// <summary>
        /// link version 64 bits
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewbuttonDownload64_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.epadlink.com/guides/64bit-appnotes.pdf");
        }

        /// <summary>
        /// Cambia la cosa de checkbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewcheckboxF_Epad_CheckedChanged(object sender, EventArgs e)
        {
            // si el checkbox está desactivado, hay que desactivar la propiedad firmar albarán.
            if (this.ewcheckboxF_Epad.Enabled && !this.ewcheckboxF_Epad.Checked)
            {
                // The Enabled check keeps this from firing while controls are locked, so a bound
                // value loaded in read mode does not change the record.
                this.ewcheckboxFirmarAlbDespuesImprimir.Checked = false;
                this.oTerminales._Impr_Firma = false;
            }


            // Runs on every change, checked or not, so the download controls and the link position
            // follow the checkbox.
            MostrarLinkePad();
        }

        /// <summary>
        /// Muestra link.
        /// </summary>
        private void MostrarLinkePad()
        {
            // The two help labels and the download button are shown only while the pad option is
            // checked.
            ewbuttonDownload64.Visible = ewcheckboxF_Epad.Checked;
            ewlabel1.Visible = ewcheckboxF_Epad.Checked;
            ewlabel2.Visible = ewcheckboxF_Epad.Checked;

            if (ewcheckboxF_Epad.Checked)
            {
                this.linkLabel1.Left = linkleft;
                this.linkLabel1.Top = linktop;
            }
            else
            {
                // With the help text hidden, the link takes ewlabel1's place so no gap remains;
                // checking the option moves it back to the saved designer spot.
                this.linkLabel1.Left = ewlabel1.Left;
                this.linkLabel1.Top = ewlabel1.Top;
            }
        }

        /// <summary>
        /// Controla que el usuario no pueda habilitar firmar albarán de venta quando es desactiva el element.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewcheckboxFirmarAlbDespuesImprimir_CheckedChanged(object sender, EventArgs e)
        {
            // Si la opción ePad está deshabilitada y se intenta habilitar la firma. Es necesario
            // que la caja sea "Enable", es decir, si se blockean los controles de la ficha, no hay que hacer nada.
            if (this.ewcheckboxF_Epad.Enabled && !this.ewcheckboxF_Epad.Checked && this.ewcheckboxFirmarAlbDespuesImprimir.Checked)
            {
                _MessageBox("Debe activar la opción Utilizar tableta IntegriSign ePad para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // Setting Checked to false fires this handler again, but the condition then fails
                // on the unchecked box, so there is no loop.
                this.ewcheckboxFirmarAlbDespuesImprimir.Checked = false;
                this.oTerminales._Impr_Firma = false;
            }
        }
        #endregion 
        #endregion

  /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created; base.Dispose always runs after it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewFlowLayoutPanelGeneral = new brinoria.objetos.ewFlowLayoutPanel();
            this.panelImpresora = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewbuttonQuitarPrinter = new brinoria.objetos.ewbutton();
            this.ewbuttonSelPrinter = new brinoria.objetos.ewbutton();
            this.ewtextboxImpresora = new brinoria.objetos.ewtextbox();
            this.ewlabelImpresora = new brinoria.objetos.ewlabel();
            this.ewtextboxPuerto = new brinoria.objetos.ewtextbox();
            this.panelEscaneoFirma = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewbuttonDownload64 = new brinoria.objetos.ewbutton();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewcheckboxFirmarAlbDespuesImprimir = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxF_Epad = new brinoria.objetos.ewcheckbox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewFlowLayoutPanelGeneral.SuspendLayout();
            this.panelImpresora._Panel.SuspendLayout();
            this.panelImpresora.SuspendLayout();
            this.panelEscaneoFirma._Panel.SuspendLayout();
            this.panelEscaneoFirma.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.Size = new System.Drawing.Size(459, 24);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxCodigo.Size = new System.Drawing.Size(459, 24);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(671, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(663, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Size = new System.Drawing.Size(671, 373);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewFlowLayoutPanelGeneral);
            this.tpGeneral.Size = new System.Drawing.Size(663, 341);
            // 
            // _oToolStripContainer
            // 
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(671, 545);
            this._oToolStripContainer.Size = new System.Drawing.Size(671, 545);
            // 
            // ewPanelTituloLineaDetalles
            // 
            // 
            // ewPanelTituloLineaDetalles._Panel
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(728, 22);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(728, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(1109, 1);
            // 
            // ewFlowLayoutPanelGeneral
            // 
            this.ewFlowLayoutPanelGeneral.AutoSize = true;
            this.ewFlowLayoutPanelGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanelGeneral.Controls.Add(this.panelImpresora);
            this.ewFlowLayoutPanelGeneral.Controls.Add(this.panelEscaneoFirma);
            this.ewFlowLayoutPanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanelGeneral.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanelGeneral.Location = new System.Drawing.Point(3, 3);
            this.ewFlowLayoutPanelGeneral.Name = "ewFlowLayoutPanelGeneral";
            this.ewFlowLayoutPanelGeneral.Padding = new System.Windows.Forms.Padding(2);
            this.ewFlowLayoutPanelGeneral.Size = new System.Drawing.Size(657, 335);
            this.ewFlowLayoutPanelGeneral.TabIndex = 21;
            // 
            // panelImpresora
            // 
            // 
            // panelImpresora._Panel
            // 
            this.panelImpresora._Panel.Controls.Add(this.ewbuttonQuitarPrinter);
            this.panelImpresora._Panel.Controls.Add(this.ewbuttonSelPrinter);
            this.panelImpresora._Panel.Controls.Add(this.ewtextboxImpresora);
            this.panelImpresora._Panel.Controls.Add(this.ewlabelImpresora);
            this.panelImpresora._Panel.Controls.Add(this.ewtextboxPuerto);
            this.panelImpresora._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelImpresora._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelImpresora._Panel.Name = "_Panel";
            this.panelImpresora._Panel.Size = new System.Drawing.Size(653, 80);
            this.panelImpresora._Panel.TabIndex = 1;
            this.panelImpresora._Titulo = "Impresora predeterminada";
            this.panelImpresora.AllowDrop = true;
            this.panelImpresora.BackColor = System.Drawing.SystemColors.Control;
            this.panelImpresora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelImpresora.Location = new System.Drawing.Point(2, 2);
            this.panelImpresora.Margin = new System.Windows.Forms.Padding(0);
            this.panelImpresora.Name = "panelImpresora";
            this.panelImpresora.Size = new System.Drawing.Size(653, 80);
            this.panelImpresora.TabIndex = 0;
            // 
            // ewbuttonQuitarPrinter
            // 
            this.ewbuttonQuitarPrinter._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonQuitarPrinter._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonQuitarPrinter._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonQuitarPrinter._Tooltip = "Asignar impresora predeterminada del sistema";
            this.ewbuttonQuitarPrinter.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonQuitarPrinter.Location = new System.Drawing.Point(111, 44);
            this.ewbuttonQuitarPrinter.Name = "ewbuttonQuitarPrinter";
            this.ewbuttonQuitarPrinter.Size = new System.Drawing.Size(27, 32);
            this.ewbuttonQuitarPrinter.TabIndex = 3;
            this.ewbuttonQuitarPrinter.UseVisualStyleBackColor = true;
            this.ewbuttonQuitarPrinter.Click += new System.EventHandler(this.ewbuttonQuitarPrinter_Click);
            // 
            // ewbuttonSelPrinter
            // 
            this.ewbuttonSelPrinter._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonSelPrinter._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonSelPrinter._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonSelPrinter._Tooltip = "Seleccionar impresora";
            this.ewbuttonSelPrinter.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonSelPrinter.Location = new System.Drawing.Point(82, 44);
            this.ewbuttonSelPrinter.Name = "ewbuttonSelPrinter";
            this.ewbuttonSelPrinter.Size = new System.Drawing.Size(27, 32);
            this.ewbuttonSelPrinter.TabIndex = 2;
            this.ewbuttonSelPrinter.UseVisualStyleBackColor = true;
            this.ewbuttonSelPrinter.Click += new System.EventHandler(this.ewbuttonSelPrinter_Click);
            // 
            // ewtextboxImpresora
            // 
            this.ewtextboxImpresora._CanChangeStyle = false;
            this.ewtextboxImpresora._DescripcionError = "";
            this.ewtextboxImpresora._DescripcionOpcional = null;
            this.ewtextboxImpresora._EditMode = false;
            this.ewtextboxImpresora._ErrorValidation = false;
            this.ewtextboxImpresora._EsOpcionalConfigUser = false;
            this.ewtextboxImpresora._NoMostrarTecladoTactil = false;
            this.ewtextboxImpresora._PasswordChar = '\0';
            this.ewtextboxImpresora._PermitirConfigUser = true;
            this.ewtextboxImpresora._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxImpresora._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxImpresora._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxImpresora._SoloNumeros = false;
            this.ewtextboxImpresora._Tactil_Teclat_Numeric = false;
            this.ewtextboxImpresora._Tooltip = "";
            this.ewtextboxImpresora._UsuarioPermiteConfigUser = false;
            this.ewtextboxImpresora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxImpresora.Location = new System.Drawing.Point(141, 47);
            this.ewtextboxImpresora.MaxLength = 0;
            this.ewtextboxImpresora.Name = "ewtextboxImpresora";
            this.ewtextboxImpresora.Size = new System.Drawing.Size(312, 24);
            this.ewtextboxImpresora.TabIndex = 4;
            // 
            // ewlabelImpresora
            // 
            this.ewlabelImpresora._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelImpresora.AutoSize = true;
            this.ewlabelImpresora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelImpresora.Location = new System.Drawing.Point(9, 50);
            this.ewlabelImpresora.Name = "ewlabelImpresora";
            this.ewlabelImpresora.Size = new System.Drawing.Size(71, 17);
            this.ewlabelImpresora.TabIndex = 1;
            this.ewlabelImpresora.Text = "Impresora:";
            // 
            // ewtextboxPuerto
            // 
            this.ewtextboxPuerto._CanChangeStyle = false;
            this.ewtextboxPuerto._DescripcionError = "";
            this.ewtextboxPuerto._DescripcionOpcional = null;
            this.ewtextboxPuerto._EditMode = false;
            this.ewtextboxPuerto._ErrorValidation = false;
            this.ewtextboxPuerto._EsOpcionalConfigUser = false;
            this.ewtextboxPuerto._NoMostrarTecladoTactil = false;
            this.ewtextboxPuerto._PasswordChar = '\0';
            this.ewtextboxPuerto._PermitirConfigUser = true;
            this.ewtextboxPuerto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxPuerto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxPuerto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxPuerto._SoloNumeros = false;
            this.ewtextboxPuerto._Tactil_Teclat_Numeric = false;
            this.ewtextboxPuerto._Tooltip = "";
            this.ewtextboxPuerto._UsuarioPermiteConfigUser = false;
            this.ewtextboxPuerto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxPuerto.Location = new System.Drawing.Point(456, 47);
            this.ewtextboxPuerto.MaxLength = 0;
            this.ewtextboxPuerto.Name = "ewtextboxPuerto";
            this.ewtextboxPuerto.Size = new System.Drawing.Size(187, 24);
            this.ewtextboxPuerto.TabIndex = 4;
            // 
            // panelEscaneoFirma
            // 
            // 
            // panelEscaneoFirma._Panel
            // 
            this.panelEscaneoFirma._Panel.Controls.Add(this.ewlabel2);
            this.panelEscaneoFirma._Panel.Controls.Add(this.ewbuttonDownload64);
            this.panelEscaneoFirma._Panel.Controls.Add(this.ewlabel1);
            this.panelEscaneoFirma._Panel.Controls.Add(this.ewcheckboxFirmarAlbDespuesImprimir);
            this.panelEscaneoFirma._Panel.Controls.Add(this.ewcheckboxF_Epad);
            this.panelEscaneoFirma._Panel.Controls.Add(this.linkLabel1);
            this.panelEscaneoFirma._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEscaneoFirma._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelEscaneoFirma._Panel.Name = "_Panel";
            this.panelEscaneoFirma._Panel.Size = new System.Drawing.Size(653, 119);
            this.panelEscaneoFirma._Panel.TabIndex = 1;
            this.panelEscaneoFirma._Panel.Paint += new System.Windows.Forms.PaintEventHandler(this.ewpanel_Paint);
            this.panelEscaneoFirma._Titulo = "Escaneo de firma";
            this.panelEscaneoFirma.AllowDrop = true;
            this.panelEscaneoFirma.BackColor = System.Drawing.SystemColors.Control;
            this.panelEscaneoFirma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelEscaneoFirma.Location = new System.Drawing.Point(2, 82);
            this.panelEscaneoFirma.Margin = new System.Windows.Forms.Padding(0);
            this.panelEscaneoFirma.Name = "panelEscaneoFirma";
            this.panelEscaneoFirma.Size = new System.Drawing.Size(653, 119);
            this.panelEscaneoFirma.TabIndex = 1;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel2.Location = new System.Drawing.Point(530, 106);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(84, 13);
            this.ewlabel2.TabIndex = 29;
            this.ewlabel2.Text = "versión 64 bits.";
            // 
            // ewbuttonDownload64
            // 
            this.ewbuttonDownload64._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonDownload64._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonDownload64._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonDownload64._Tooltip = "Abrir página de descarga";
            this.ewbuttonDownload64.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonDownload64.Location = new System.Drawing.Point(616, 96);
            this.ewbuttonDownload64.Name = "ewbuttonDownload64";
            this.ewbuttonDownload64.Size = new System.Drawing.Size(27, 32);
            this.ewbuttonDownload64.TabIndex = 28;
            this.ewbuttonDownload64.UseVisualStyleBackColor = true;
            this.ewbuttonDownload64.Click += new System.EventHandler(this.ewbuttonDownload64_Click);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(9, 106);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(408, 13);
            this.ewlabel1.TabIndex = 26;
            this.ewlabel1.Text = "Para el correcto funcionamiento del ePad, es necesario instalar el componente\r\n";
            // 
            // ewcheckboxFirmarAlbDespuesImprimir
            // 
            this.ewcheckboxFirmarAlbDespuesImprimir._DescripcionError = "";
            this.ewcheckboxFirmarAlbDespuesImprimir._DescripcionOpcional = null;
            this.ewcheckboxFirmarAlbDespuesImprimir._EditMode = false;
            this.ewcheckboxFirmarAlbDespuesImprimir._EsOpcionalConfigUser = false;
            this.ewcheckboxFirmarAlbDespuesImprimir._GuardarEnSettings = false;
            this.ewcheckboxFirmarAlbDespuesImprimir._OpcionConfiguracion = "";
            this.ewcheckboxFirmarAlbDespuesImprimir._PermitirConfigUser = true;
            this.ewcheckboxFirmarAlbDespuesImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxFirmarAlbDespuesImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxFirmarAlbDespuesImprimir._UsuarioPermiteConfigUser = false;
            this.ewcheckboxFirmarAlbDespuesImprimir.AutoSize = true;
            this.ewcheckboxFirmarAlbDespuesImprimir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxFirmarAlbDespuesImprimir.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcheckboxFirmarAlbDespuesImprimir.Location = new System.Drawing.Point(11, 71);
            this.ewcheckboxFirmarAlbDespuesImprimir.Name = "ewcheckboxFirmarAlbDespuesImprimir";
            this.ewcheckboxFirmarAlbDespuesImprimir.Size = new System.Drawing.Size(291, 21);
            this.ewcheckboxFirmarAlbDespuesImprimir.TabIndex = 25;
            this.ewcheckboxFirmarAlbDespuesImprimir.Text = "Firmar albarán de venta después de imprimir";
            this.ewcheckboxFirmarAlbDespuesImprimir.UseVisualStyleBackColor = true;
            this.ewcheckboxFirmarAlbDespuesImprimir.CheckedChanged += new System.EventHandler(this.ewcheckboxFirmarAlbDespuesImprimir_CheckedChanged);
            // 
            // ewcheckboxF_Epad
            // 
            this.ewcheckboxF_Epad._DescripcionError = "";
            this.ewcheckboxF_Epad._DescripcionOpcional = null;
            this.ewcheckboxF_Epad._EditMode = false;
            this.ewcheckboxF_Epad._EsOpcionalConfigUser = false;
            this.ewcheckboxF_Epad._GuardarEnSettings = false;
            this.ewcheckboxF_Epad._OpcionConfiguracion = "";
            this.ewcheckboxF_Epad._PermitirConfigUser = true;
            this.ewcheckboxF_Epad._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxF_Epad._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxF_Epad._UsuarioPermiteConfigUser = false;
            this.ewcheckboxF_Epad.AutoSize = true;
            this.ewcheckboxF_Epad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxF_Epad.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcheckboxF_Epad.Location = new System.Drawing.Point(11, 40);
            this.ewcheckboxF_Epad.Name = "ewcheckboxF_Epad";
            this.ewcheckboxF_Epad.Size = new System.Drawing.Size(210, 21);
            this.ewcheckboxF_Epad.TabIndex = 24;
            this.ewcheckboxF_Epad.Text = "Utilizar tableta IntegriSign ePad";
            this.ewcheckboxF_Epad.UseVisualStyleBackColor = true;
            this.ewcheckboxF_Epad.CheckedChanged += new System.EventHandler(this.ewcheckboxF_Epad_CheckedChanged);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabel1.Location = new System.Drawing.Point(413, 102);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(122, 17);
            this.linkLabel1.TabIndex = 27;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "IntegriSign Desktop";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // frmConfTerminal
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(671, 578);
            this.Name = "frmConfTerminal";
            this.Text = "Mantenimiento de terminales";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewFlowLayoutPanelGeneral.ResumeLayout(false);
            this.panelImpresora._Panel.ResumeLayout(false);
            this.panelImpresora._Panel.PerformLayout();
            this.panelImpresora.ResumeLayout(false);
            this.panelEscaneoFirma._Panel.ResumeLayout(false);
            this.panelEscaneoFirma._Panel.PerformLayout();
            this.panelEscaneoFirma.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion // Component Designer generated code

        /// <summary>
        /// Controls created in InitializeComponent; ewtextboxImpresora, ewtextboxPuerto and both
        /// checkboxes get their data bindings in _Binding, not in the designer code.
        /// </summary>
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanelGeneral;
        private brinoria.objetos.UserControls.ewPanelTitulo panelImpresora;
        private brinoria.objetos.UserControls.ewPanelTitulo panelEscaneoFirma;
        private brinoria.objetos.ewtextbox ewtextboxImpresora;
        private brinoria.objetos.ewlabel ewlabelImpresora;
        private brinoria.objetos.ewtextbox ewtextboxPuerto;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewcheckbox ewcheckboxFirmarAlbDespuesImprimir;
        private brinoria.objetos.ewcheckbox ewcheckboxF_Epad;
        private brinoria.objetos.ewbutton ewbuttonSelPrinter;
        private brinoria.objetos.ewbutton ewbuttonQuitarPrinter;
        private brinoria.objetos.ewbutton ewbuttonDownload64;
        private brinoria.objetos.ewlabel ewlabel2;
    }
}
