/*
 * Wraps two code-entry boxes in one panel, one for regular customers and one for prospective
 * customers, so that only one is enabled and visible at a time and the label text matches it.
 * Typing or browsing in either box clears the other box and raises _CodigoChanged with the code
 * and a flag saying which kind it is. F4, F5 and the browse and maintenance buttons of both boxes
 * are caught and turned into a two-item context menu. The chosen menu item runs the real action on
 * the matching box, and lastPressedKey carries the key between those two steps. After the action,
 * the code is looked up as a customer and as a prospect, and the view moves to the box whose
 * record exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.botones;
using brinoria.objetos;
using brinoria.txtbox;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control de usuario para el manejo de cliente normal o potencial.
    /// Contiene control de texto para cliente normal y otro de cliente potencial.
    /// A los controles les aplica la propiedad _Valor_Vacio TRUE.
    /// </summary>
    public class ucClienteNormalPotencial : UserControl
    {
        /// <summary>
        /// Holds the key (F4 or F5) that opened the choice menu. The menu item handlers read it to
        /// decide between browsing and maintenance, then reset it. Null means no menu is pending,
        /// so a menu click does nothing.
        /// </summary>
        private Keys? lastPressedKey = null;
        /// <summary>
        /// Set while Refrescar_Informacion_Cliente calls _ShowCliente, which calls
        /// Refrescar_Informacion_Cliente again. While it is true the refresh returns at once, so
        /// the nested call ends instead of repeating the lookup and the message.
        /// </summary>
        private bool lbRefrescandoCliente = false;
        private System.ComponentModel.IContainer components;
        private txtFuturoCliente txtFuturoCliente1;
        private txtCliente txtCliente1;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewpanel ewpanel3;
        private ewlabel ewlabelCodigo;
        #region Propiedades
        /// <summary>
        /// Código de cliente.
        /// </summary>
        public string _Codigo
        {
            get
            {
                // The regular-customer code wins. The prospect code is returned only when the
                // regular box is blank, and an empty string when both boxes are blank.
                if (!string.IsNullOrWhiteSpace(txtCliente1._Codigo))
                    return txtCliente1._Codigo;
                else if (!string.IsNullOrWhiteSpace(txtFuturoCliente1._Codigo))
                    return txtFuturoCliente1._Codigo;
                else
                    return "";
            }
            set
            {
                // Both boxes are cleared first, so an empty or whitespace value leaves the control
                // with no code. The box to fill is chosen by _EsFuturoCliente, which reads which
                // box is currently enabled.
                txtCliente1._Codigo = txtFuturoCliente1._Codigo = "";

                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (_EsFuturoCliente)
                    {
                        txtFuturoCliente1._Codigo = value;
                        // After the prospect box is filled, its text is checked against stored
                        // records and _CodigoChanged is raised.
                        _ShowFuturoCliente("");
                    }
                    else
                    {
                        txtCliente1._Codigo = value;
                        _ShowCliente("");
                    }
                }
            }
        }
        /// <summary>
        /// Obtiene o asigna si el control lo va a ejecutar cómo futuro cliente.
        /// </summary>
        public bool _EsFuturoCliente
        {
            get
            {
                // The enabled state of the prospect box is the only storage for this flag. The
                // show methods and the menu handlers change it directly.
                return txtFuturoCliente1.Enabled;
            }
            set
            {
                // Only swaps the enabled and visible states. Unlike _ShowCliente and
                // _ShowFuturoCliente, it does not change the label, refresh the code or raise
                // _CodigoChanged.
                if (value)
                {
                    txtFuturoCliente1.Enabled = txtFuturoCliente1.Visible = true;
                    txtCliente1.Enabled = txtCliente1.Visible = false;
                }
                else
                {
                    txtFuturoCliente1.Enabled = txtFuturoCliente1.Visible = false;
                    txtCliente1.Enabled = txtCliente1.Visible = true;
                }
            }
        }
        #endregion
        #region Delegados declaración
        /// <summary>
        /// Signature for _CodigoChanged: the current code, plus true when the code comes from the
        /// prospect box.
        /// </summary>
        public delegate void Delegate_CodigoChanged(string tlCodigo, bool tlEsClientePotencial);
        #endregion
        #region Delegados eventos
        /// <summary>
        /// Delegado del evento _CodigoChanged
        /// </summary>
        public event Delegate_CodigoChanged _CodigoChanged;
        #endregion
        #region CONSTRUCTOR
        /// <summary>
        /// Constructor de la clase ucClienteNormalPotencial.
        /// </summary>
        public ucClienteNormalPotencial()
        {
            _Init();
        }
        #endregion
        #region INICIALIZACIONES DE FORMULARIO Y CONTROLES
        /// <summary>
        /// Método que inicializa todos los controles.
        /// </summary>
        private void _Init()
        {
            InitializeComponent();
            // Event wiring is skipped at design time. At run time the control starts in the
            // regular-customer view, replacing the prospect label set by the designer.
            if (!this.DesignMode)
            {
                txtCliente1._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCliente1__Codigo_Cambiado);
                txtFuturoCliente1._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtFuturoCliente1__Codigo_Cambiado);
                // Both boxes send their command keys to the same handler, so F4 or F5 in either
                // box opens the same choice menu.
                txtCliente1._Delegar_ProcessCmdKey += new txtCliente.Delegar_ProcessCmdKey(txtCliente1__Delegar_ProcessCmdKey);
                txtFuturoCliente1._Delegar_ProcessCmdKey += new txtFuturoCliente.Delegar_ProcessCmdKey(txtCliente1__Delegar_ProcessCmdKey);
                // Clicks on the browse and maintenance buttons of either box also go through the
                // menu, as if F4 or F5 had been pressed. The handler sets tlOk to false for them.
                txtCliente1._btBrowser._Click_Before += new btBrowser._Click_Before_Handler(_btBrowser__Click_Before);
                txtFuturoCliente1._btBrowser._Click_Before += new btBrowser._Click_Before_Handler(_btBrowser__Click_Before);
                txtCliente1._btMante._Click_Before += new btMante._Click_Before_Handler(_btMante__Click_Before);
                txtFuturoCliente1._btMante._Click_Before += new btMante._Click_Before_Handler(_btMante__Click_Before);

                _ShowCliente("");
            }
        }
        #endregion
        #region Eventos
        private void txtCliente1__Codigo_Cambiado()
        {
            // A non-empty regular code clears the prospect box so that only one code is held. The
            // event is raised even when the regular code has just become empty.
            if (!string.IsNullOrWhiteSpace(txtCliente1._Codigo))
            {
                txtFuturoCliente1._Codigo = "";
            }

            if (_CodigoChanged != null)
            {
                _CodigoChanged(txtCliente1._Codigo, false);
            }
        }

        private void txtFuturoCliente1__Codigo_Cambiado()
        {
            // Here the event is raised only for a non-empty prospect code. Emptying the prospect
            // box does not notify listeners.
            if (!string.IsNullOrWhiteSpace(txtFuturoCliente1._Codigo))
            {
                txtCliente1._Codigo = "";

                if (_CodigoChanged != null)
                {
                    _CodigoChanged(txtFuturoCliente1._Codigo, true);
                }
            }
        }

        /// <summary>
        /// Controla la apertura del formulario aparte.
        /// </summary>
        private void _btBrowser__Click_Before(ref bool tlOk)
        {
            txtCliente1__Delegar_ProcessCmdKey(ref tlOk, Keys.F4);
        }

        /// <summary>
        /// Controla la apertura del mantenimiento.
        /// </summary>
        private void _btMante__Click_Before(ref bool tlOk)
        {
            txtCliente1__Delegar_ProcessCmdKey(ref tlOk, Keys.F5);
        }

        /// <summary>
        /// Controla la pulsación de las teclas de aceleración F4 y F5 para los controles de cliente normal o potencial
        /// para preguntar al usuario si ha hecho la llamada desde el F4 de cliente normal o de cliente potencial.
        /// </summary>
        private void txtCliente1__Delegar_ProcessCmdKey(ref bool tlOk, Keys keyData)
        {
            // Only F4 and F5 are caught. The menu is built fresh on each press and tlOk is set to
            // false so the caller skips its own action. Any other key passes with tlOk true and
            // clears a pending key.
            if (keyData == Keys.F4 || keyData == Keys.F5)
            {
                ewcontextmenustrip contextMenu = new ewcontextmenustrip();
                contextMenu.Items.Clear();
                contextMenu.Items.Add("Clientes");
                contextMenu.Items[0].Name = "Clientes";
                contextMenu.Items[0].Click += loMenuItemCli_Click;
                contextMenu.Items.Add("Clientes potenciales");
                contextMenu.Items[1].Name = "FuturosClientes";
                contextMenu.Items[1].Click += loMenuItemFut_Click;
                // Both boxes sit at the same spot in the panel, so the regular box's position
                // serves for either. The point is moved down by the box height so the menu opens
                // below it; for example, screen Y 200 with height 25 shows the menu at Y 225.
                Point loLocation = txtCliente1.Parent.PointToScreen(txtCliente1.Location);
                loLocation.Y = loLocation.Y + txtCliente1.Height;
                contextMenu.Show(loLocation);
                tlOk = false;
                // Kept until a menu item is clicked. If the menu is closed without a choice, the
                // value stays until another key passes through this handler.
                lastPressedKey = keyData;
            }
            else
            {
                tlOk = true;
                lastPressedKey = null;
            }
        }

        /// <summary>
        /// Evento de apertura de mantenimiento o browser para clientes.
        /// </summary>
        private void loMenuItemCli_Click(object sender, EventArgs e)
        {
            // Does nothing unless the menu opener stored a key.
            if (lastPressedKey != null)
            {
                // The box must be enabled before PerformClick can act on its button.
                txtCliente1.Enabled = txtCliente1.Visible = true;

                switch (lastPressedKey)
                {
                    case Keys.F4:
                        // The before-click hook is taken off around PerformClick so the button
                        // runs its real browser instead of reopening the menu. It is put back
                        // right after.
                        txtCliente1._btBrowser._Click_Before -= new btBrowser._Click_Before_Handler(_btBrowser__Click_Before);
                        // The after-browse handler is attached only for this one click, so the
                        // code refresh follows only browses started from the menu.
                        txtCliente1._Browser_Click_After += new ewtxtcodlabel.Delegar_Browser_After(txtCliente1__Browser_Click_After);
                        txtCliente1._btBrowser.PerformClick();
                        txtCliente1._btBrowser._Click_Before += new btBrowser._Click_Before_Handler(_btBrowser__Click_Before);
                        txtCliente1._Browser_Click_After -= new ewtxtcodlabel.Delegar_Browser_After(txtCliente1__Browser_Click_After);
                        break;
                    case Keys.F5:
                        txtCliente1._btMante._Click_Before -= new btMante._Click_Before_Handler(_btMante__Click_Before);
                        txtCliente1._btMante.PerformClick();
                        txtCliente1._btMante._Click_Before += new btMante._Click_Before_Handler(_btMante__Click_Before);
                        break;
                }

                // Checks the text left in the box. An unknown customer code is erased and the view
                // moves to the prospect box. An existing code makes the regular box the one shown.
                // Blank text skips both.
                string lcCodigoCliente = txtCliente1._GetTextBox().Text;
                if (!string.IsNullOrWhiteSpace(lcCodigoCliente))
                {
                    var loCliente = new brinoria.cliente.Cliente(lcCodigoCliente);
                    if (!loCliente._Existe_Registro())
                    {
                        txtCliente1._GetTextBox().Text = "";
                        _ShowFuturoCliente("");
                    }
                    else
                    {
                        _ShowCliente("");
                    }
                    loCliente.Dispose();
                }
                // Cleared so that a later menu click with no new key does nothing.
                lastPressedKey = null;
            }
        }

        /// <summary>
        /// Evento de apertura de mantenimiento o browser para clientes potenciales.
        /// </summary>
        private void loMenuItemFut_Click(object sender, EventArgs e)
        {
            // Mirror of loMenuItemCli_Click for the prospect box, with the opposite fallback: an
            // unknown prospect code is erased and the view moves to the regular-customer box.
            if (lastPressedKey != null)
            {
                txtFuturoCliente1.Enabled = txtFuturoCliente1.Visible = true;

                switch (lastPressedKey)
                {
                    case Keys.F4:
                        txtFuturoCliente1._btBrowser._Click_Before -= new btBrowser._Click_Before_Handler(_btBrowser__Click_Before);
                        txtFuturoCliente1._Browser_Click_After += new ewtxtcodlabel.Delegar_Browser_After(txtFuturoCliente1__Browser_Click_After);
                        txtFuturoCliente1._btBrowser.PerformClick();
                        txtFuturoCliente1._btBrowser._Click_Before += new btBrowser._Click_Before_Handler(_btBrowser__Click_Before);
                        txtFuturoCliente1._Browser_Click_After -= new ewtxtcodlabel.Delegar_Browser_After(txtFuturoCliente1__Browser_Click_After);
                        break;
                    case Keys.F5:
                        txtFuturoCliente1._btMante._Click_Before -= new btMante._Click_Before_Handler(_btMante__Click_Before);
                        txtFuturoCliente1._btMante.PerformClick();
                        txtFuturoCliente1._btMante._Click_Before += new btMante._Click_Before_Handler(_btMante__Click_Before);
                        break;
                }

                string lcCodigoCliente = txtFuturoCliente1._GetTextBox().Text;
                if (!string.IsNullOrWhiteSpace(lcCodigoCliente))
                {
                    var loFuturoCliente = new brinoria.cliente.FuturoCliente(lcCodigoCliente);
                    if (!loFuturoCliente._Existe_Registro())
                    {
                        txtFuturoCliente1._GetTextBox().Text = "";
                        _ShowCliente("");
                    }
                    else
                    {
                        _ShowFuturoCliente("");
                    }
                    loFuturoCliente.Dispose();
                }
                lastPressedKey = null;
            }
        }

        /// <summary>
        /// tlAceptar is ignored, so the refresh runs whether the browse was accepted or cancelled.
        /// </summary>
        private void txtCliente1__Browser_Click_After(bool tlAceptar)
        {
            Refrescar_Informacion(false);
        }

        private void txtFuturoCliente1__Browser_Click_After(bool tlAceptar)
        {
            Refrescar_Informacion(true);
        }
        #endregion
        #region Métodos

        /// <summary>
        /// Método para refrescar la información de los clientes o de los clientes potenciales.
        /// </summary>
        private void Refrescar_Informacion(bool llEsFuturoCliente = false)
        {
            if (llEsFuturoCliente)
                Refrescar_Informacion_Cliente_Potencial();
            else
                Refrescar_Informacion_Cliente();
        }

        /// <summary>
        /// Método para refrescar la información de los clientes.
        /// </summary>
        private void Refrescar_Informacion_Cliente()
        {
            // Reads the raw text rather than _Codigo. Blank text, or a refresh already in
            // progress, makes the method do nothing.
            string lcCodigo = txtCliente1._GetTextBox().Text;
            if (!lbRefrescandoCliente && !string.IsNullOrWhiteSpace(lcCodigo))
            {
                // The code goes through FUNCTIONS._Punto_Por_Ceros before any lookup, and this
                // changed form is what gets copied into the prospect box.
                lcCodigo = FUNCTIONS._Punto_Por_Ceros(lcCodigo);

                var loCliente = new brinoria.cliente.Cliente(lcCodigo);
                // Lookup order is regular customer first. If no customer exists but a prospect
                // with the same code does, the code moves to the prospect box and the view
                // switches. If neither exists, the not-found message is shown and the regular view
                // is shown again.
                if (!loCliente._Existe_Registro())
                {
                    var loFuturoCliente = new brinoria.cliente.FuturoCliente(lcCodigo);
                    if (loFuturoCliente._Existe_Registro())
                    {
                        txtCliente1._GetTextBox().Text = "";
                        txtFuturoCliente1._GetTextBox().Text = lcCodigo;
                        _ShowFuturoCliente("");
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(lcCodigo))
                        {
                            FUNCTIONS._MessageBox(txtCliente1._Mensaje_No_Existe);
                        }
                        // _ShowCliente calls this method again. The flag makes that nested call
                        // return at once, and finally clears the flag even if showing throws.
                        lbRefrescandoCliente = true;
                        try { _ShowCliente(""); }
                        finally { lbRefrescandoCliente = false; }
                    }
                    loFuturoCliente.Dispose();
                }
                else
                {
                    // When the customer exists, the prospect box is cleared so that only one code
                    // is held.
                    txtFuturoCliente1._GetTextBox().Text = "";
                }
                loCliente.Dispose();
            }
        }

        /// <summary>
        /// Método para refrescar la información de los clientes potenciales.
        /// </summary>
        private void Refrescar_Informacion_Cliente_Potencial()
        {
            // The prospect lookup uses the text as typed, with no blank check. Only the fallback
            // lookup among regular customers uses the form changed by FUNCTIONS._Punto_Por_Ceros.
            string lcCodigo = txtFuturoCliente1._GetTextBox().Text;

            var loFuturoCliente = new brinoria.cliente.FuturoCliente(lcCodigo);
            if (!loFuturoCliente._Existe_Registro())
            {
                lcCodigo = FUNCTIONS._Punto_Por_Ceros(lcCodigo);

                var loCliente = new brinoria.cliente.Cliente(lcCodigo);
                // When the prospect code is not found but matches a regular customer, the code
                // moves into the regular box and the view switches.
                if (loCliente._Existe_Registro())
                {
                    txtFuturoCliente1._GetTextBox().Text = "";
                    txtCliente1._GetTextBox().Text = lcCodigo;
                    _ShowCliente("");
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(lcCodigo))
                    {
                        FUNCTIONS._MessageBox(txtFuturoCliente1._Mensaje_No_Existe);
                    }

                    // The view falls back to the regular box only while the prospect box holds no
                    // code. Otherwise the unknown prospect code stays on screen after the message.
                    if (string.IsNullOrWhiteSpace(txtFuturoCliente1._Codigo))
                    {
                        _ShowCliente("");
                    }
                }
                loCliente.Dispose();
            }
            loFuturoCliente.Dispose();
        }

        /// <summary>
        /// Método para mostrar el control de cliente, ocultando el control de cliente potencial.
        /// </summary>
        public void _ShowCliente(string lcCliente = "")
        {
            // The refresh runs before the switch and can itself move to the prospect view and
            // raise _CodigoChanged. The lines below then set the regular view in every case.
            Refrescar_Informacion_Cliente();

            // An empty argument keeps the box's current code. A non-empty argument is written into
            // the box after the view switch.
            if (string.IsNullOrWhiteSpace(lcCliente))
                lcCliente = txtCliente1._Codigo;

            ewlabelCodigo.Text = "Cliente:";
            txtCliente1.Focus(); // Si no le hago el focus las etiquetas no se cambian automáticamente, no sé porqué
            txtCliente1.BringToFront();
            txtFuturoCliente1.Enabled = txtFuturoCliente1.Visible = false;
            txtCliente1.Enabled = txtCliente1.Visible = true;

            if (!string.IsNullOrWhiteSpace(lcCliente))
                txtCliente1._Codigo = lcCliente;

            // Raised on every call with the regular code and false, whether or not the code
            // changed.
            if (_CodigoChanged != null)
            {
                _CodigoChanged(txtCliente1._Codigo, false);
            }
        }

        /// <summary>
        /// Método para mostrar el control de futuro cliente, ocultando el control de cliente.
        /// </summary>
        public void _ShowFuturoCliente(string lcCliente = "")
        {
            // Same steps as _ShowCliente, applied to the prospect box and starting from the
            // prospect-side refresh.
            Refrescar_Informacion_Cliente_Potencial();

            if (string.IsNullOrWhiteSpace(lcCliente))
                lcCliente = txtFuturoCliente1._Codigo;

            ewlabelCodigo.Text = "Cliente potencial:";
            txtFuturoCliente1.Focus(); // Si no le hago el focus las etiquetas no se cambian automáticamente, no sé porqué
            txtFuturoCliente1.BringToFront();
            txtCliente1.Enabled = txtCliente1.Visible = false;
            txtFuturoCliente1.Enabled = txtFuturoCliente1.Visible = true;

            if (!string.IsNullOrWhiteSpace(lcCliente))
                txtFuturoCliente1._Codigo = lcCliente;

            if (_CodigoChanged != null)
            {
                // Listeners get true here, which tells them the code belongs to a prospect.
                _CodigoChanged(txtFuturoCliente1._Codigo, true);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Component Designer
        //It can be modified using the Component Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ucClienteNormalPotencial));
            this.ewtablelayoutpanel1 = new ewtablelayoutpanel();
            this.ewlabelCodigo = new ewlabel();
            this.ewpanel3 = new ewpanel();
            this.txtFuturoCliente1 = new txtFuturoCliente();
            this.txtCliente1 = new txtCliente();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 2;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewlabelCodigo, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 1, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(465, 30);
            this.ewtablelayoutpanel1.TabIndex = 1;
            // 
            // ewlabelCodigo
            // 
            this.ewlabelCodigo.AutoSize = true;
            this.ewlabelCodigo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabelCodigo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCodigo.Location = new System.Drawing.Point(3, 0);
            this.ewlabelCodigo.Name = "ewlabelCodigo";
            this.ewlabelCodigo.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ewlabelCodigo.Size = new System.Drawing.Size(113, 30);
            this.ewlabelCodigo.TabIndex = 2;
            this.ewlabelCodigo.Text = "Cliente potencial:";
            this.ewlabelCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.txtFuturoCliente1);
            this.ewpanel3.Controls.Add(this.txtCliente1);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(122, 3);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(340, 24);
            this.ewpanel3.TabIndex = 1;
            // 
            // txtFuturoCliente1
            // 
            this.txtFuturoCliente1._Alto_Despleg_Combo = 106;
            this.txtFuturoCliente1._Ancho_Despleg_Combo = 197;
            this.txtFuturoCliente1._Autoload_Mante_FirstValue = false;
            this.txtFuturoCliente1._Browser_Campo_Predet = "nombre";
            this.txtFuturoCliente1._Browser_Campos = "codigo,nombre,cif";
            this.txtFuturoCliente1._Browser_Clave = "codigo";
            this.txtFuturoCliente1._Browser_Database = "gestion";
            this.txtFuturoCliente1._Browser_Tabla = "prclient";
            this.txtFuturoCliente1._Browser_Titulo = "Listado de clientes potenciales";
            this.txtFuturoCliente1._Browser_Titulos_Campos = "Código,Nombre,CIF";
            this.txtFuturoCliente1._CaracterAncho = ' ';
            this.txtFuturoCliente1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFuturoCliente1._Database = "gestion";
            this.txtFuturoCliente1._Documento = null;
            this.txtFuturoCliente1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFuturoCliente1._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtFuturoCliente1._ListaTodosCodigos");
            this.txtFuturoCliente1._Mante = "AGENDA";
            this.txtFuturoCliente1._Mostrar_Mensaje = true;
            this.txtFuturoCliente1._Nombre = "nombre";
            this.txtFuturoCliente1._Tabla = "prclient";
            this.txtFuturoCliente1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtFuturoCliente1._Valor_Vacio = true;
            this.txtFuturoCliente1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.txtFuturoCliente1.Enabled = false;
            this.txtFuturoCliente1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFuturoCliente1.Location = new System.Drawing.Point(0, 0);
            this.txtFuturoCliente1.Margin = new System.Windows.Forms.Padding(2);
            this.txtFuturoCliente1.Name = "txtFuturoCliente1";
            this.txtFuturoCliente1.Size = new System.Drawing.Size(324, 25);
            this.txtFuturoCliente1.TabIndex = 2;
            this.txtFuturoCliente1.Visible = false;
            // 
            // txtCliente1
            // 
            this.txtCliente1._Alto_Despleg_Combo = 106;
            this.txtCliente1._Ancho_Despleg_Combo = 197;
            this.txtCliente1._Autoload_Mante_FirstValue = false;
            this.txtCliente1._Browser_Campo_Predet = "nombre";
            this.txtCliente1._Browser_Campos = "codigo,nombre,nombre2,cif";
            this.txtCliente1._Browser_Clave = "codigo";
            this.txtCliente1._Browser_Database = "gestion";
            this.txtCliente1._Browser_Tabla = "clientes";
            this.txtCliente1._Browser_Titulo = "Listado de clientes";
            this.txtCliente1._Browser_Titulos_Campos = "Código,Nombre,Razón Social,CIF";
            this.txtCliente1._CaracterAncho = ' ';
            this.txtCliente1._Clave = "codigo";
            this.txtCliente1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCliente1._Database = "gestion";
            this.txtCliente1._Documento = null;
            this.txtCliente1._Expandir = true;
            this.txtCliente1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente1._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtCliente1._ListaTodosCodigos");
            this.txtCliente1._Mante = "clientes";
            this.txtCliente1._Mensaje_No_Existe = "El código de cliente no existe.";
            this.txtCliente1._Mostrar_Mensaje = true;
            this.txtCliente1._Nombre = "nombre";
            this.txtCliente1._Relleno = '0';
            this.txtCliente1._Tabla = "clientes";
            this.txtCliente1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCliente1._Valor_Vacio = true;
            this.txtCliente1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.txtCliente1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente1.Location = new System.Drawing.Point(0, 0);
            this.txtCliente1.Margin = new System.Windows.Forms.Padding(2);
            this.txtCliente1.Name = "txtCliente1";
            this.txtCliente1.Size = new System.Drawing.Size(324, 25);
            this.txtCliente1.TabIndex = 3;
            // 
            // ucClienteNormalPotencial
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Name = "ucClienteNormalPotencial";
            this.Size = new System.Drawing.Size(465, 30);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
