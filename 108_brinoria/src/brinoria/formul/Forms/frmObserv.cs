/*
 * Edits one text, or a set of keyed texts shown one per tab, in rich text boxes, with a toolbar
 * for font, size, bold, italic, underline and colour, and returns the results as plain text or
 * RTF. A caller either sets _Text, which fills the first box, or sets _DicClaveObserv before the
 * form loads. In the second case Load builds one tab per entry and the form runs in multi-page
 * mode. Toolbar handlers find the selected tab's box by its generated name and apply formatting
 * through a hidden scratch box. They also record per tab, in _DicIsRtfPage, whether the page now
 * holds RTF. On accept the boxes are read back into _Text or into the dictionary values in the
 * same key order used to build the tabs, and Aceptar becomes true; Escape closes with Aceptar left
 * false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using brinoria.functions;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// The mode is decided by whether _DicClaveObserv holds entries when Load runs, so the
    /// dictionary must be assigned before the form is shown.
    /// </summary>
    public class frmObserv : FormDialog
    {
        // Diccionario para saber si la RTextBox corresp. esta en texto o en rtf
        private Dictionary<int, bool> _DicIsRtfPage;

        #region Propiedades
        /// <summary>
        /// Read-only flag from the constructor. Load copies it into _ReadOnly, which then disables
        /// the toolbar and every page's box.
        /// </summary>
        private bool _lSoloLectura;
        private string _cTitulo;
        /// <summary>
        /// Setting the title also sets the window caption, replacing the default caption from
        /// InitializeComponent.
        /// </summary>
        public string _Titulo
        {
            get { return _cTitulo; }
            set 
            { 
                _cTitulo = value;
                this.Text = _cTitulo;
            }
        }
        private string _propText;
        /// <summary>
        /// The setter fills richTextBoxNota only, choosing Rtf when the value contains \rtf and
        /// Text otherwise; a null value throws at Contains. The accept button assigns through this
        /// setter, so the saved string is also written back into the box.
        /// </summary>
        public string _Text
        {
            get { return _propText; }
            set 
            {
                _propText = value;

                // Si contiene el formato RTF lo posa a la propiedad rtf del control, 
                // si no le posa la propiedad Text.

                if (_propText.Contains(@"\rtf"))
                {
                    richTextBoxNota.Rtf = value;
                }
                else
                {
                    richTextBoxNota.Text = value;
                }

                // Control que permita introducir texto mediante pantalla táctil
                if (!_ModoMultiPagina)
                {
                    // The touch keyboard gets the text here only in single-page mode; in
                    // multi-page mode the tab change handler feeds it instead.
                    btLetrasTactiles1._Texto = value;
                }

            }
        }

        /// <summary>
        /// Key-to-text map for multi-page mode. The accept handler updates values in place on this
        /// same object, so the caller reads results from the dictionary it passed in.
        /// </summary>
        private Dictionary<string, string> _oDicClaveObserv;
        public Dictionary<string, string> _DicClaveObserv
        { 
            get { return _oDicClaveObserv; }
            set { _oDicClaveObserv = value; }
        }

        /// <summary>
        /// True only when the map is non-null and has at least one entry; an empty map gives
        /// single-page behaviour.
        /// </summary>
        public bool _ModoMultiPagina
        {
            get { return _oDicClaveObserv != null && _oDicClaveObserv.Count > 0; }
        }
        #endregion

        // Retorno
        public bool Aceptar = false;

        /// <summary>
        /// Disposed in Dispose only when non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Constructores

        /// <summary>
        /// Editable dialog; same as passing false to the other constructor.
        /// </summary>
        public frmObserv()
        {
            InitializeComponent();

            _Init();
        }

        /// <summary>
        /// Passing true hides the toolbar, and once Load runs every box becomes read-only.
        /// </summary>
        public frmObserv(bool tlSoloLectura)
        {
            InitializeComponent();

            _Init(tlSoloLectura);
        }

        #endregion

        /// <summary>
        /// Configura los tabControls cuando estos se han especificado a través de la propiedad _DicClaveObserv.
        /// </summary>
        private void cfgPaginasTabControl()
        {
            // Diccionario para saber si la RTextBox corresp. esta en texto o en rtf
            _DicIsRtfPage = new Dictionary<int, bool>();

            // Position in the dictionary's enumeration order; it is also the tab index and the key
            // into _DicIsRtfPage.
            int indice = 0;
            RichTextBox richTextBoxControl = null;

            foreach (KeyValuePair<string, string> it in _oDicClaveObserv)
            {

                // Primero para el primer TextBox y después ya por index
                if (indice == 0)
                {
                    // Entry 0 reuses the designer page and richTextBoxNota, only renaming the tab
                    // to the key.
                    this.ewTabControlObserv.TabPages[indice].Text = it.Key;
                    richTextBoxControl = this.richTextBoxNota;
                }
                else
                {
                    // Later entries get new pages. Entry n's box is named richTextBoxNota{n+1};
                    // for example, the second entry (indice 1) gets richTextBoxNota2.
                    // getActiveRichTextBoxControl, Load and the accept handler search for boxes by
                    // that name.
                    crearTabPage(indice, it, out richTextBoxControl);
                }

                // A value containing \rtf anywhere is loaded as RTF, otherwise as plain text; this
                // is the same test the _Text setter uses.
                if (it.Value.Contains(@"\rtf"))
                {
                    richTextBoxControl.Rtf = it.Value;
                }
                else
                {
                    richTextBoxControl.Text = it.Value;
                }

                // Starting format of each tab. Toolbar handlers later flip the flag, and the
                // accept handler reads it to choose Text or Rtf per page.
                _DicIsRtfPage.Add(indice, it.Value.Contains(@"\rtf"));

                indice++;
            }

            // Si el diccionario contiene solo 1 elemento no cambia la pestaña a la seleccionada
            if (_oDicClaveObserv.Count > 1)
            {
                // The handler is attached here rather than in SubscripcionEventos, so with a
                // single entry the toolbar is never re-synced on tab change.
                this.ewTabControlObserv.SelectedIndexChanged += ewTabControlObserv_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Syncs the toolbar buttons and the touch keyboard with the box of the newly selected tab.
        /// </summary>
        private void ewTabControlObserv_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ModoMultiPagina) return;

            // Tab index, used as the key into _DicIsRtfPage; this relies on cfgPaginasTabControl
            // having added a flag for every tab.
            int index = this.ewTabControlObserv.TabPages.IndexOf(this.ewTabControlObserv.SelectedTab);

            RichTextBox richTextBoxControl = getActiveRichTextBoxControl();
            if (richTextBoxControl != null)
            {
                // SelectionFont is null when the selection spans several fonts, and the font
                // controls are then left unchanged.
                if (richTextBoxControl.SelectionFont != null)
                {
                    this.toolStripComboBoxFuente.SelectedItem = richTextBoxControl.SelectionFont.Name;

                    // Convert.ToInt16 rounds the float size to the nearest whole number, so a 9.75
                    // pt font shows as 10.
                    this.toolStripComboBoxTamaño.Text = Convert.ToInt16(richTextBoxControl.SelectionFont.Size).ToString();

                    this.toolStripButtonNegrita.Checked = richTextBoxControl.SelectionFont.Bold;

                    this.toolStripButtonCursiva.Checked = richTextBoxControl.SelectionFont.Italic;

                    this.toolStripButtonSubrayado.Checked = richTextBoxControl.SelectionFont.Underline;
                }

                // Setting Checked raises CheckedChanged, which enables or disables the formatting
                // controls to match this page's mode.
                this.toolStripButtonAscii.Checked = !_DicIsRtfPage[index];

                // The keyboard gets plain text or RTF, matching how this page will be saved.
                string texto = !_DicIsRtfPage[index] ? richTextBoxControl.Text : richTextBoxControl.Rtf;

                // Control que permita introducir texto mediante pantalla táctil
                btLetrasTactiles1._oRichTextBox = richTextBoxControl;

                btLetrasTactiles1._Texto = texto;
            }
        }

        /// <summary>
        /// Builds a page and box with the same layout values as the designer's first page, so every
        /// tab looks alike. The box is returned through the out parameter for the caller to fill.
        /// </summary>
        private void crearTabPage(int tnElemento, KeyValuePair<string, string> toPair, out RichTextBox toRichTextBox)
        {
            RichTextBox oRichtTextBox = new RichTextBox();
            oRichtTextBox.AcceptsTab = true;
            oRichtTextBox.BorderStyle = BorderStyle.None;
            oRichtTextBox.Dock = DockStyle.Fill;
            oRichtTextBox.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            oRichtTextBox.HideSelection = false;
            oRichtTextBox.Location = new Point(3, 3);
            // This name is the only link back to the box; other methods find it by name, not by
            // reference.
            oRichtTextBox.Name = "richTextBoxNota" + (tnElemento+1).ToString();
            oRichtTextBox.Size = new Size(517, 390);

            toRichTextBox = oRichtTextBox;

            TabPage oTabPage = new TabPage();
            oTabPage.SuspendLayout();
            // Adding the page appends it, so pages follow the designer's first page in dictionary
            // order.
            ewTabControlObserv.Controls.Add(oTabPage);
            oTabPage.Controls.Add(oRichtTextBox);
            oTabPage.BackColor = SystemColors.Control;
            oTabPage.Location = new Point(4, 25);
            oTabPage.Name = "tabPage" + (tnElemento+1).ToString();
            oTabPage.Padding = new Padding(3);
            oTabPage.Size = new Size(523, 396);
            oTabPage.Text = toPair.Key;
            oTabPage.ResumeLayout();
        }

        /// <summary>
        /// Shared by both constructors. It runs after InitializeComponent so it can resize and
        /// restyle the designer's controls.
        /// </summary>
        private void _Init(bool tlSoloLectura = false)
        {
            this._MostrarCrearAccesoDirecto = false;

            _lSoloLectura = tlSoloLectura;
            // In read-only mode the hidden toolbar's space goes to the tab control, which then
            // runs from 5 px below the top to 5 px above the accept button.
            if (tlSoloLectura)
            {
                toolStrip1.Visible = false;

                this.ewTabControlObserv.Top = 5;
                this.ewTabControlObserv.Height = this.btDocAceptar1.Top - this.ewTabControlObserv.Top - 5;
            }
            else if (_TipoFormulario == _TiposFormulario.Tactil)
            {
                // Touch mode (editable form with _TipoFormulario equal to Tactil) enlarges the
                // form, shows the on-screen keyboard and enlarges the toolbar fonts and images.
                this.Size = new Size(870, 725);

                this.btLetrasTactiles1.Visible = true;

                // Modificar la multilinea del user control
                this.btLetrasTactiles1._Multiline = true;

                // Control que permita introducir texto mediante pantalla táctil
                // Posem el control activat per defecte el RTextBox general
                btLetrasTactiles1._oRichTextBox = this.richTextBoxNota;

                // Tamaño de los botones del toolStrip1
                this.toolStrip1.ImageScalingSize = new Size(32, 32);

                // Configuració controls de la Toolstrip
                this.toolStripComboBoxFuente.Font = new Font(this.toolStrip1.Font.Name, 14);

                // Duplicamos el tamaño del combobox de la fuente
                toolStripComboBoxFuente.Width = toolStripComboBoxFuente.Width * 2;

                this.toolStripComboBoxTamaño.Font = new Font(this.toolStrip1.Font.Name, 14);

                this.toolStripButtonSubrayado.Font = new Font(this.toolStrip1.Font.Name, 14);
                this.toolStripButtonNegrita.Font = new Font(this.toolStrip1.Font.Name, 14);
                this.toolStripButtonCursiva.Font = new Font(this.toolStrip1.Font.Name, 14);
                this.toolStripButtonColor.Font = new Font(this.toolStrip1.Font.Name, 14);

                // Places the tab control between the toolbar and the keyboard control, with the
                // keyboard's width and left edge.
                this.ewTabControlObserv.Top = this.toolStrip1.Top + toolStrip1.Height + 5;
                this.ewTabControlObserv.Height = this.btLetrasTactiles1.Top - this.ewTabControlObserv.Top - 5;
                this.ewTabControlObserv.Width = this.btLetrasTactiles1.Width;
                this.ewTabControlObserv.Left = this.btLetrasTactiles1.Left;

                this.FormBorderStyle = FormBorderStyle.Fixed3D;
            }

            // Handlers are attached only at run time, not when the designer hosts the form.
            if (!DesignMode)
            {
                SubscripcionEventos();
            }
        }

        #region Eventos

        /// <summary>
        /// Every handler attached here has a matching detach in CancelarSubscripcionEventos, which
        /// Dispose calls; keep the two lists in step.
        /// </summary>
        private void SubscripcionEventos()
        {
            this.btDocAceptar1.Click += btDocAceptar1_Click;
            this.toolStripButtonNou.Click += toolStripButtonNou_Click;
            this.toolStripComboBoxFuente.SelectedIndexChanged += toolStripComboBoxFuente_SelectedIndexChanged;
            this.toolStripComboBoxTamaño.SelectedIndexChanged += toolStripComboBoxTamaño_SelectedIndexChanged;
            this.toolStripButtonNegrita.Click += toolStripButtonNegrita_Click;
            this.toolStripButtonCursiva.Click += toolStripButtonCursiva_Click;
            this.toolStripButtonSubrayado.Click += toolStripButtonSubrayado_Click;
            this.toolStripButtonColor.Click += toolStripButtonColor_Click;
            this.toolStripButtonAscii.Click += toolStripButtonAscii_Click;
            this.toolStripButtonAscii.CheckedChanged += ToolStripButtonAscii_CheckedChanged;
            this.convertirAFormatoRTFToolStripMenuItem.Click += convertirAFormatoRTFToolStripMenuItem_Click;
            this.KeyUp += FrmObserv_KeyUp;
            this.Shown += FrmObserv_Shown;
            this.Load += FrmObserv_Load;
        }

        private void CancelarSubscripcionEventos()
        {
            this.btDocAceptar1.Click -= btDocAceptar1_Click;
            this.toolStripButtonNou.Click -= toolStripButtonNou_Click;
            this.toolStripComboBoxFuente.SelectedIndexChanged -= toolStripComboBoxFuente_SelectedIndexChanged;
            this.toolStripComboBoxTamaño.SelectedIndexChanged -= toolStripComboBoxTamaño_SelectedIndexChanged;
            this.toolStripButtonNegrita.Click -= toolStripButtonNegrita_Click;
            this.toolStripButtonCursiva.Click -= toolStripButtonCursiva_Click;
            this.toolStripButtonSubrayado.Click -= toolStripButtonSubrayado_Click;
            this.toolStripButtonColor.Click -= toolStripButtonColor_Click;
            this.toolStripButtonAscii.Click -= toolStripButtonAscii_Click;
            this.toolStripButtonAscii.CheckedChanged -= ToolStripButtonAscii_CheckedChanged;
            this.convertirAFormatoRTFToolStripMenuItem.Click -= convertirAFormatoRTFToolStripMenuItem_Click;
            this.KeyUp -= FrmObserv_KeyUp;
            this.Shown -= FrmObserv_Shown;
            this.Load -= FrmObserv_Load;
        }

        /// <summary>
        /// Order matters here: pages are built first so the read-only loop and the ASCII state
        /// below can see every tab.
        /// </summary>
        private void FrmObserv_Load(object sender, EventArgs e)
        {
            if (_ModoMultiPagina)
            {
                cfgPaginasTabControl();
            }

            // _ReadOnly takes the constructor flag here, not in _Init.
            _ReadOnly = _lSoloLectura;
            this.toolStripButtonNou.Image = brinoria.images.Properties.Resources.Form_New_16x16;

            // Lists every installed family and selects the one matching richTextBoxNota's current
            // font, then copies its size and styles to the toolbar. Selecting the font raises the
            // font combo's SelectedIndexChanged; if the size text is still empty then, that
            // handler returns without calling SetFont.
            foreach (System.Drawing.FontFamily ff in System.Drawing.FontFamily.Families)
            {
                this.toolStripComboBoxFuente.Items.Add(ff.Name);
                if (ff.Name == this.richTextBoxNota.SelectionFont.Name)
                {
                    this.toolStripComboBoxFuente.SelectedItem = this.richTextBoxNota.SelectionFont.Name;

                    this.toolStripComboBoxTamaño.Text = Convert.ToInt16(this.richTextBoxNota.SelectionFont.Size).ToString();

                    this.toolStripButtonNegrita.Checked = this.richTextBoxNota.SelectionFont.Bold;

                    this.toolStripButtonCursiva.Checked = this.richTextBoxNota.SelectionFont.Italic;

                    this.toolStripButtonSubrayado.Checked = this.richTextBoxNota.SelectionFont.Underline;
                }
            }

            // Disabling the whole toolbar blocks every formatting handler in read-only mode.
            this.toolStrip1.Enabled = !_ReadOnly;

            if (!_ModoMultiPagina)
            {
                this.richTextBoxNota.ReadOnly = _ReadOnly;
            }
            else
            {
                string richTextBoxControlName = string.Empty;

                // Tab i maps to richTextBoxNota for i = 0 and to richTextBoxNota{i+1} otherwise,
                // the same naming as cfgPaginasTabControl. A box that is not found is skipped.
                for (int i = 0;i < this.ewTabControlObserv.TabCount; i++)
                {
                    // El primero es el control que hemos configurado manualmente
                    if (i == 0)
                    {
                        this.richTextBoxNota.ReadOnly = _ReadOnly;
                    }
                    else
                    {
                        richTextBoxControlName = "richTextBoxNota" + (i+1).ToString();

                        var richTextBoxControl = (RichTextBox)_FindControl(richTextBoxControlName);
                        if (richTextBoxControl != null)
                        {
                            richTextBoxControl.ReadOnly = _ReadOnly;
                        }
                    }
                }
            }

            // The hidden scratch box follows the same read-only flag.
            this.richTextBoxOcult.ReadOnly = _ReadOnly;

            if (!_ModoMultiPagina)
            {
                // Si no hi ha format, no suposem que es només Unicode ampliat
                bool lb_Unicode = _propText.ObtenerFormatoTexto();
                // ASCII is checked when ObtenerFormatoTexto on the initial text returns false.
                // Setting it raises CheckedChanged, which decides which formatting controls are
                // enabled.
                this.toolStripButtonAscii.Checked = !lb_Unicode;
            }
            else
            {
                // En el cas multipagina, estem Unicode si estem al primer element del diccionari
                bool lbActivarAscii = _DicClaveObserv.First().Value.Contains(@"\rtf");
                // Multi-page mode starts from the first entry, which is tab 0, the tab selected
                // after load; ASCII is checked when that value has no \rtf.
                this.toolStripButtonAscii.Checked = !lbActivarAscii;
            }

            // Reset on each load, so a reused instance reports true only after the accept button.
            Aceptar = false;
        }

        private void FrmObserv_Shown(object sender, EventArgs e)
        {
            // Posem el focus al RTextBox principal
            this.richTextBoxNota.Focus();
        }

        /// <summary>
        /// Escape closes without touching Aceptar, so the caller sees false.
        /// </summary>
        private void FrmObserv_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// In read-only mode nothing is written back, yet Aceptar is still set to true.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (!_ReadOnly)
            {
                if (!_ModoMultiPagina)
                {
                    // In single-page mode the ASCII button alone decides the saved format. Checked
                    // saves plain Text and drops formatting; unchecked saves the full RTF string.
                    if (this.toolStripButtonAscii.Checked)
                    {
                        _Text = this.richTextBoxNota.Text;
                    }
                    else
                    {
                        _Text = this.richTextBoxNota.Rtf;
                    }
                }
                else
                {
                    // Walks the keys in order and writes each page's box back into its entry.
                    int indice = 0;
                    string richTextBoxControlName = string.Empty;

                    // Recuperar diccionari ordenat segons l'order d'inserció. Primer el primer element i després tota la resta
                    List<string> loListKeysDictionary = _DicClaveObserv.Keys.ToList();

                    foreach (var objKey in loListKeysDictionary)
                    {
                        // Primero el primer elemento que corresponde con el RichTextBox configurado externamente "richTextBoxNota"
                        if (indice == 0)
                        {
                            // Each page's format comes from its own _DicIsRtfPage flag, not from
                            // the ASCII button, which reflects only the tab last shown.
                            if (!_DicIsRtfPage[indice])
                            {
                                _DicClaveObserv[objKey] = this.richTextBoxNota.Text;
                            }
                            else
                            {
                                _DicClaveObserv[objKey] = this.richTextBoxNota.Rtf;
                            }
                        }
                        // Depués de todos los elementos creados dinámicamente por index en orden ascendente
                        else
                        {
                            richTextBoxControlName = "richTextBoxNota" + (indice + 1).ToString();

                            var richTextBoxControl = (RichTextBox)_FindControl(richTextBoxControlName);
                            // An entry whose box is not found keeps its original value.
                            if (richTextBoxControl != null)
                            {
                                if (!_DicIsRtfPage[indice])
                                {
                                    _DicClaveObserv[objKey] = richTextBoxControl.Text;
                                }
                                else
                                {
                                    _DicClaveObserv[objKey] = richTextBoxControl.Rtf;
                                }
                            }
                        }

                        indice++;
                    }
                }
            }

            // Set before Close so the caller can read it once the dialog returns.
            Aceptar = true;
            Close();
        }

        #endregion

        /// <summary>
        /// Maps the selected tab to its box: index 0 to richTextBoxNota, index n to the box named
        /// richTextBoxNota{n+1}. For example, index 2 gives richTextBoxNota3. Returns null when no
        /// tab is selected.
        /// </summary>
        private RichTextBox getActiveRichTextBoxControl()
        {
            RichTextBox oRichTextBox = null;

            TabPage oTabPage = this.ewTabControlObserv.SelectedTab;
            if (oTabPage == null) return null;

            int indice = this.ewTabControlObserv.TabPages.IndexOf(oTabPage);

            // Si el control es 0 recuperamos las referencias del RichTextBox configurado externamente
            if (indice == 0)
            {
                oRichTextBox = this.richTextBoxNota;
            }
            else
            {
                string richTextBoxControlName = "richTextBoxNota" + (indice+1).ToString();
                oRichTextBox = (RichTextBox)_FindControl(richTextBoxControlName);
            }

            return oRichTextBox;
        }

        #region Eventos ToolStrip

        /// <summary>
        /// ASCII mode disables the font, size, style and colour controls and clears the three style
        /// buttons. Only the buttons change; the text in the box keeps its formatting.
        /// </summary>
        private void ToolStripButtonAscii_CheckedChanged(object sender, EventArgs e)
        {
            this.toolStripComboBoxFuente.Enabled = !this.toolStripButtonAscii.Checked;
            this.toolStripComboBoxTamaño.Enabled = !this.toolStripButtonAscii.Checked;
            this.toolStripButtonSubrayado.Enabled = !this.toolStripButtonAscii.Checked;
            this.toolStripButtonNegrita.Enabled = !this.toolStripButtonAscii.Checked;
            this.toolStripButtonCursiva.Enabled = !this.toolStripButtonAscii.Checked;
            this.toolStripButtonColor.Enabled = !this.toolStripButtonAscii.Checked;
            if (this.toolStripButtonAscii.Checked)
            {
                // Setting Checked does not raise Click, so no style is removed from the text here.
                this.toolStripButtonNegrita.Checked = false;
                this.toolStripButtonCursiva.Checked = false;
                this.toolStripButtonSubrayado.Checked = false;
            }
        }

        /// <summary>
        /// Both combos must hold text, so a font change is ignored until a size is known.
        /// </summary>
        private void toolStripComboBoxFuente_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(toolStripComboBoxFuente.Text))
            {
                return;
            }

            if (String.IsNullOrEmpty(toolStripComboBoxTamaño.Text))
            {
                return;
            }

            SetFont(toolStripComboBoxFuente.Text);

            // Focus goes back to the box being edited, so the caret does not stay in the combo.
            if (!_ModoMultiPagina)
            {
                // Posicionamos el focus en el componente RichTextBoxNota
                this.richTextBoxNota.Focus();
            }
            else
            {
                RichTextBox richTextBoxControl = getActiveRichTextBoxControl();
                if (richTextBoxControl != null)
                {
                    richTextBoxControl.Focus();
                }
            }
        }

        /// <summary>
        /// Same guards and focus handling as the font handler, but applies a size.
        /// </summary>
        private void toolStripComboBoxTamaño_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(toolStripComboBoxFuente.Text))
            {
                return;
            }
            if (String.IsNullOrEmpty(toolStripComboBoxTamaño.Text))
            {
                return;
            }
            // Convert.ToSingle parses the combo text with the current culture; the listed sizes
            // are whole numbers from 8 to 72.
            SetSize(Convert.ToSingle(toolStripComboBoxTamaño.Text));

            if (!_ModoMultiPagina)
            {
                // Posicionamos el focus en el componente RichTextBoxNota
                this.richTextBoxNota.Focus();
            }
            else
            {
                RichTextBox richTextBoxControl = getActiveRichTextBoxControl();
                if (richTextBoxControl != null)
                {
                    richTextBoxControl.Focus();
                }
            }
        }

        /// <summary>
        /// The button's Checked is toggled by hand. The style is then added when the button becomes
        /// checked and removed when it becomes unchecked.
        /// </summary>
        private void toolStripButtonNegrita_Click(object sender, EventArgs e)
        {
            toolStripButtonNegrita.Checked = !toolStripButtonNegrita.Checked;
            SetFontStyle(FontStyle.Bold, toolStripButtonNegrita.Checked);

            if (_ModoMultiPagina)
            {
                TabPage oTabPage = this.ewTabControlObserv.SelectedTab;
                if (oTabPage == null) return;

                int index = this.ewTabControlObserv.TabPages.IndexOf(oTabPage);
                // Any style change marks the current page as RTF so accept keeps its formatting.
                // Unchecking ASCII afterwards re-enables the controls through CheckedChanged. With
                // no selected tab the method returns before ASCII is touched.
                _DicIsRtfPage[index] = true;
            }

            toolStripButtonAscii.Checked = false;
        }

        /// <summary>
        /// Same steps as the bold handler, with the italic style.
        /// </summary>
        private void toolStripButtonCursiva_Click(object sender, EventArgs e)
        {
            toolStripButtonCursiva.Checked = !toolStripButtonCursiva.Checked;
            SetFontStyle(FontStyle.Italic, toolStripButtonCursiva.Checked);

            if (_ModoMultiPagina)
            {
                TabPage oTabPage = this.ewTabControlObserv.SelectedTab;
                if (oTabPage == null) return;

                int index = this.ewTabControlObserv.TabPages.IndexOf(oTabPage);
                _DicIsRtfPage[index] = true;
            }

            toolStripButtonAscii.Checked = false;
        }

        /// <summary>
        /// Same steps as the bold handler, with the underline style.
        /// </summary>
        private void toolStripButtonSubrayado_Click(object sender, EventArgs e)
        {
            toolStripButtonSubrayado.Checked = !toolStripButtonSubrayado.Checked;
            SetFontStyle(FontStyle.Underline, toolStripButtonSubrayado.Checked);

            if (_ModoMultiPagina)
            {
                TabPage oTabPage = this.ewTabControlObserv.SelectedTab;
                if (oTabPage == null) return;

                int index = this.ewTabControlObserv.TabPages.IndexOf(oTabPage);
                _DicIsRtfPage[index] = true;
            }

            toolStripButtonAscii.Checked = false;
        }

        /// <summary>
        /// The colour dialog opens on the box's current selection colour. The page is marked RTF
        /// and ASCII unchecked even when the dialog is cancelled.
        /// </summary>
        private void toolStripButtonColor_Click(object sender, EventArgs e)
        {
            // Coguem el RichTextBox que està actiu
            RichTextBox richTextBoxControl = null;
            if (!_ModoMultiPagina)
            {
                richTextBoxControl = this.richTextBoxNota;
            }
            else
            {
                richTextBoxControl = getActiveRichTextBoxControl();
                if (richTextBoxControl == null) return;
            }

            ColorDialog colorDialog1 = new ColorDialog();
            colorDialog1.AllowFullOpen = true;
            colorDialog1.ShowHelp = true;
            colorDialog1.Color = richTextBoxControl.SelectionColor;

            if (colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                richTextBoxControl.SelectionColor = colorDialog1.Color;
            }

            if (_ModoMultiPagina)
            {
                TabPage oTabPage = this.ewTabControlObserv.SelectedTab;
                if (oTabPage == null) return;

                int index = this.ewTabControlObserv.TabPages.IndexOf(oTabPage);
                _DicIsRtfPage[index] = true;
            }

            toolStripButtonAscii.Checked = false;
        }

        /// <summary>
        /// Toggles ASCII by hand and, in multi-page mode, stores the opposite as the page's RTF
        /// flag. For example, checking ASCII on tab 1 sets _DicIsRtfPage[1] to false.
        /// </summary>
        private void toolStripButtonAscii_Click(object sender, EventArgs e)
        {
            toolStripButtonAscii.Checked = !toolStripButtonAscii.Checked;
            // en el caso multipagina actuar en consecuencia
            if (_ModoMultiPagina)
            {
                TabPage oTabPage = this.ewTabControlObserv.SelectedTab;
                if (oTabPage == null) return;

                int index = this.ewTabControlObserv.TabPages.IndexOf(oTabPage);
                _DicIsRtfPage[index] = !toolStripButtonAscii.Checked;
            }
        }

        /// <summary>
        /// Adds (posar true) or removes the style on the active box's selection, or on the caret's
        /// font when nothing is selected.
        /// </summary>
        private void SetFontStyle(FontStyle style, bool posar)
        {
            bool ok = false;

            // Coguem el RichTextBox que està actiu
            RichTextBox richTextBoxControl = null;
            if (!_ModoMultiPagina)
            {
                richTextBoxControl = this.richTextBoxNota;
            }
            else
            {
                richTextBoxControl = getActiveRichTextBoxControl();
                if (richTextBoxControl == null) return;
            }

            int start = richTextBoxControl.SelectionStart;
            int len = richTextBoxControl.SelectionLength;
            int end = start + len;
            if (len == 0)
            {
                // si no hay seleccion cambiamos el estilo de la fuente actual
                if (posar)
                {
                    // With no selection, adding flips the style bit with XOR and removing clears
                    // it with AND-NOT; for example, Bold|Italic & ~Bold gives Italic. The new font
                    // becomes the typing font at the caret.
                    richTextBoxControl.SelectionFont = new Font(richTextBoxControl.SelectionFont, richTextBoxControl.SelectionFont.Style ^ style);
                }
                else
                {
                    // fuente con una resta
                    richTextBoxControl.SelectionFont = new Font(richTextBoxControl.SelectionFont, richTextBoxControl.SelectionFont.Style & ~style);
                }
            }
            else
            {
                // coger todas las fuentes
                this.richTextBoxOcult.Rtf = richTextBoxControl.Rtf;
                // The whole RTF is copied into the hidden box and each selected character is
                // handled alone, so characters keep their own face and size. For start 4 and
                // length 3 the loop visits characters 4, 5 and 6.
                for (int i = start; i < end; i++)
                {
                    this.richTextBoxOcult.Select(i, 1);
                    if (style == FontStyle.Bold)
                        ok = this.richTextBoxOcult.SelectionFont.Bold;
                    if (style == FontStyle.Italic)
                        ok = this.richTextBoxOcult.SelectionFont.Italic;
                    if (style == FontStyle.Underline)
                        ok = this.richTextBoxOcult.SelectionFont.Underline;

                    // A style is added only where missing and removed only where present, so a
                    // mixed selection ends uniformly styled. XOR here can only set the bit,
                    // because ok was false.
                    if (posar)
                    {
                        // si la fuente no tiene el estilo le ponemos
                        if (!ok)
                        {
                            this.richTextBoxOcult.SelectionFont = new Font(this.richTextBoxOcult.SelectionFont, this.richTextBoxOcult.SelectionFont.Style ^ style);
                        }
                    }
                    else
                    {
                        // si la fuente tiene el estilo se lo quitamos
                        if (ok)
                        {
                            this.richTextBoxOcult.SelectionFont = new Font(this.richTextBoxOcult.SelectionFont, this.richTextBoxOcult.SelectionFont.Style & ~style);
                        }
                    }
                }
                // Replacing the RTF in one assignment resets the visible selection. The original
                // range is then reselected and the touch keyboard's text refreshed with the new
                // RTF.
                richTextBoxControl.Rtf = this.richTextBoxOcult.Rtf;

                richTextBoxControl.Select(start, len);

                // Refrescamos el texto que ha sido modificado en la RichTextBox
                btLetrasTactiles1._Texto = richTextBoxControl.Rtf;
            }
        }

        /// <summary>
        /// Changes the family on the selection, or on the caret font, keeping each character's size
        /// and style. Uses the same scratch-box loop as SetFontStyle.
        /// </summary>
        private void SetFont(string font)
        {
            // Coguem el RichTextBox que està actiu
            RichTextBox richTextBoxControl = null;
            if (!_ModoMultiPagina)
            {
                richTextBoxControl = this.richTextBoxNota;
            }
            else
            {
                richTextBoxControl = getActiveRichTextBoxControl();
                if (richTextBoxControl == null) return;
            }

            int start = richTextBoxControl.SelectionStart;
            int len = richTextBoxControl.SelectionLength;
            int end = start + len;
            if (len == 0)
            {
                // si no hay seleccion cambiamos la fuente actual
                richTextBoxControl.SelectionFont = new Font(font, richTextBoxControl.SelectionFont.Size, richTextBoxControl.SelectionFont.Style);
            }
            else
            {
                // coger todas las fuentes
                this.richTextBoxOcult.Rtf = richTextBoxControl.Rtf;
                for (int i = start; i < end; i++)
                {
                    this.richTextBoxOcult.Select(i, 1);
                    this.richTextBoxOcult.SelectionFont = new Font(font, this.richTextBoxOcult.SelectionFont.Size, this.richTextBoxOcult.SelectionFont.Style);
                }
                richTextBoxControl.Rtf = this.richTextBoxOcult.Rtf;

                richTextBoxControl.Select(start, len);

                // Refrescamos el texto que ha sido modificado en la RichTextBox
                btLetrasTactiles1._Texto = richTextBoxControl.Rtf;
            }
        }

        /// <summary>
        /// Same as SetFont, but changes the size and keeps each character's family and style.
        /// </summary>
        private void SetSize(float size)
        {
            // Coguem el RichTextBox que està actiu
            RichTextBox richTextBoxControl = null;
            if (!_ModoMultiPagina)
            {
                richTextBoxControl = this.richTextBoxNota;
            }
            else
            {
                richTextBoxControl = getActiveRichTextBoxControl();
                if (richTextBoxControl == null) return;
            }

            int start = richTextBoxControl.SelectionStart;
            int len = richTextBoxControl.SelectionLength;
            int end = start + len;
            if (len == 0)
            {
                // si no hay seleccion cambiamos la fuente actual
                richTextBoxControl.SelectionFont = new Font(richTextBoxControl.SelectionFont.FontFamily, size, richTextBoxControl.SelectionFont.Style);
            }
            else
            {
                // coger todas las fuentes
                this.richTextBoxOcult.Rtf = richTextBoxControl.Rtf;
                for (int i = start; i < end; i++)
                {
                    this.richTextBoxOcult.Select(i, 1);
                    this.richTextBoxOcult.SelectionFont = new Font(this.richTextBoxOcult.SelectionFont.FontFamily, size, this.richTextBoxOcult.SelectionFont.Style);
                }
                richTextBoxControl.Rtf = this.richTextBoxOcult.Rtf;

                richTextBoxControl.Select(start, len);

                // Refrescamos el texto que ha sido modificado en la RichTextBox
                btLetrasTactiles1._Texto = richTextBoxControl.Rtf;
            }
        }

        // botón nuevo
        private void toolStripButtonNou_Click(object sender, EventArgs e)
        {
            // Single-page mode clears richTextBoxNota. Multi-page mode clears only the selected
            // tab's box and leaves the other pages and every RTF flag unchanged.
            if (!_ModoMultiPagina)
            {
                // borrar el texto de las dos cajas
                this.richTextBoxNota.Text = "";
                this.richTextBoxNota.Rtf = "";
                return;
            }

            // Coguem el RichTextBox que està actiu
            RichTextBox richTextBoxControl = getActiveRichTextBoxControl();
            if (richTextBoxControl != null)
            {
                richTextBoxControl.Text = "";
                richTextBoxControl.Rtf = "";
            }
        }

        /// <summary>
        /// Reinterprets the box's plain text as RTF source. Text that is not valid RTF makes the
        /// Rtf setter throw, and its message is shown instead. The page's RTF flag and the ASCII
        /// button are not changed.
        /// </summary>
        private void convertirAFormatoRTFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Coguem el RichTextBox que està actiu
            RichTextBox richTextBoxControl = null;
            if (!_ModoMultiPagina)
            {
                richTextBoxControl = this.richTextBoxNota;
            }
            else
            {
                richTextBoxControl = getActiveRichTextBoxControl();
                if (richTextBoxControl == null) return;
            }

            try
            {
                richTextBoxControl.Rtf = richTextBoxControl.Text;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Convertir a RTF");
            }
        }

        #endregion

        /// <summary>
        /// Detaches the run-time handlers before disposing components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CancelarSubscripcionEventos();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Inicialización del Formulario

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmObserv));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNou = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelFuente = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBoxFuente = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBoxTamaño = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonNegrita = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCursiva = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSubrayado = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonColor = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAscii = new System.Windows.Forms.ToolStripButton();
            this.richTextBoxOcult = new System.Windows.Forms.RichTextBox();
            this.archivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.salirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertirAFormatoRTFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btLetrasTactiles1 = new brinoria.botones.UserControls.btLetrasTactiles();
            this.ewTabControlObserv = new brinoria.objetos.ewtabcontrol();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.richTextBoxNota = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.ewTabControlObserv.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(424, 459);
            this.btDocCancelar1.Size = new System.Drawing.Size(131, 55);
            this.btDocCancelar1.TabIndex = 2;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(413, 454);
            this.btSalir1.Size = new System.Drawing.Size(131, 55);
            this.btSalir1.TabIndex = 3;
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(293, 460);
            this.btDocAceptar1.Size = new System.Drawing.Size(131, 55);
            this.btDocAceptar1.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNou,
            this.toolStripSeparator3,
            this.toolStripLabelFuente,
            this.toolStripComboBoxFuente,
            this.toolStripComboBoxTamaño,
            this.toolStripSeparator2,
            this.toolStripButtonNegrita,
            this.toolStripButtonCursiva,
            this.toolStripButtonSubrayado,
            this.toolStripButtonColor,
            this.toolStripButtonAscii});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(551, 25);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "Estámdar";
            // 
            // toolStripButtonNou
            // 
            this.toolStripButtonNou.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNou.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNou.Name = "toolStripButtonNou";
            this.toolStripButtonNou.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNou.Text = "Nuevo";
            this.toolStripButtonNou.ToolTipText = "Nuevo\r\n\r\n    Borra todo el contenido del texto          ";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabelFuente
            // 
            this.toolStripLabelFuente.Name = "toolStripLabelFuente";
            this.toolStripLabelFuente.Size = new System.Drawing.Size(43, 22);
            this.toolStripLabelFuente.Text = "Fuente";
            // 
            // toolStripComboBoxFuente
            // 
            this.toolStripComboBoxFuente.Name = "toolStripComboBoxFuente";
            this.toolStripComboBoxFuente.Size = new System.Drawing.Size(180, 25);
            // 
            // toolStripComboBoxTamaño
            // 
            this.toolStripComboBoxTamaño.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "48",
            "72"});
            this.toolStripComboBoxTamaño.Name = "toolStripComboBoxTamaño";
            this.toolStripComboBoxTamaño.Size = new System.Drawing.Size(75, 25);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonNegrita
            // 
            this.toolStripButtonNegrita.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonNegrita.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonNegrita.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNegrita.Name = "toolStripButtonNegrita";
            this.toolStripButtonNegrita.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNegrita.Text = "N";
            this.toolStripButtonNegrita.ToolTipText = "Negrita\r\n\r\n    Cambia a una fuente en negrita          ";
            // 
            // toolStripButtonCursiva
            // 
            this.toolStripButtonCursiva.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonCursiva.Font = new System.Drawing.Font("Times New Roman", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonCursiva.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCursiva.Name = "toolStripButtonCursiva";
            this.toolStripButtonCursiva.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCursiva.Text = "K";
            this.toolStripButtonCursiva.ToolTipText = "Cursiva\r\n\r\n    Cambia a una fuente en cursiva          ";
            // 
            // toolStripButtonSubrayado
            // 
            this.toolStripButtonSubrayado.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonSubrayado.Font = new System.Drawing.Font("Times New Roman", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonSubrayado.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSubrayado.Image")));
            this.toolStripButtonSubrayado.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSubrayado.Name = "toolStripButtonSubrayado";
            this.toolStripButtonSubrayado.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSubrayado.Text = "S";
            this.toolStripButtonSubrayado.ToolTipText = "Subrayado\r\n\r\n    Dibuja una línea debajo del texto           ";
            // 
            // toolStripButtonColor
            // 
            this.toolStripButtonColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonColor.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonColor.ForeColor = System.Drawing.Color.Red;
            this.toolStripButtonColor.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonColor.Image")));
            this.toolStripButtonColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonColor.Name = "toolStripButtonColor";
            this.toolStripButtonColor.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonColor.Text = "C";
            this.toolStripButtonColor.ToolTipText = "Color del texto\r\n\r\n    Cambia el color del texto          ";
            // 
            // toolStripButtonAscii
            // 
            this.toolStripButtonAscii.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonAscii.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonAscii.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAscii.Image")));
            this.toolStripButtonAscii.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAscii.Name = "toolStripButtonAscii";
            this.toolStripButtonAscii.Size = new System.Drawing.Size(44, 22);
            this.toolStripButtonAscii.Text = "ASCII";
            this.toolStripButtonAscii.ToolTipText = "Guardar como ASCII";
            // 
            // richTextBoxOcult
            // 
            this.richTextBoxOcult.AcceptsTab = true;
            this.richTextBoxOcult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.richTextBoxOcult.HideSelection = false;
            this.richTextBoxOcult.Location = new System.Drawing.Point(7, 486);
            this.richTextBoxOcult.Name = "richTextBoxOcult";
            this.richTextBoxOcult.Size = new System.Drawing.Size(49, 26);
            this.richTextBoxOcult.TabIndex = 4;
            this.richTextBoxOcult.Text = "";
            this.richTextBoxOcult.Visible = false;
            // 
            // archivoToolStripMenuItem
            // 
            this.archivoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.salirToolStripMenuItem});
            this.archivoToolStripMenuItem.Name = "archivoToolStripMenuItem";
            this.archivoToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.archivoToolStripMenuItem.Text = "&Archivo";
            // 
            // salirToolStripMenuItem
            // 
            this.salirToolStripMenuItem.Name = "salirToolStripMenuItem";
            this.salirToolStripMenuItem.Size = new System.Drawing.Size(96, 22);
            this.salirToolStripMenuItem.Text = "Salir";
            // 
            // editarToolStripMenuItem
            // 
            this.editarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.convertirAFormatoRTFToolStripMenuItem});
            this.editarToolStripMenuItem.Name = "editarToolStripMenuItem";
            this.editarToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            this.editarToolStripMenuItem.Text = "&Editar";
            // 
            // convertirAFormatoRTFToolStripMenuItem
            // 
            this.convertirAFormatoRTFToolStripMenuItem.Name = "convertirAFormatoRTFToolStripMenuItem";
            this.convertirAFormatoRTFToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.convertirAFormatoRTFToolStripMenuItem.Text = "Convertir a formato RTF";
            // 
            // btLetrasTactiles1
            // 
            this.btLetrasTactiles1._Multiline = false;
            this.btLetrasTactiles1._oRichTextBox = null;
            this.btLetrasTactiles1._otxtBox = null;
            this.btLetrasTactiles1._Texto = "";
            this.btLetrasTactiles1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btLetrasTactiles1.Location = new System.Drawing.Point(3, 336);
            this.btLetrasTactiles1.Name = "btLetrasTactiles1";
            this.btLetrasTactiles1.Size = new System.Drawing.Size(847, 283);
            this.btLetrasTactiles1.TabIndex = 6;
            this.btLetrasTactiles1.Visible = false;
            // 
            // ewTabControlObserv
            // 
            this.ewTabControlObserv._NavegacionTeclasEspeciales = false;
            this.ewTabControlObserv._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewTabControlObserv._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTabControlObserv.Controls.Add(this.tabPage1);
            this.ewTabControlObserv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabControlObserv.Location = new System.Drawing.Point(10, 28);
            this.ewTabControlObserv.Name = "ewTabControlObserv";
            this.ewTabControlObserv.Padding = new System.Drawing.Point(3, 3);
            this.ewTabControlObserv.SelectedIndex = 0;
            this.ewTabControlObserv.Size = new System.Drawing.Size(531, 425);
            this.ewTabControlObserv.TabIndex = 7;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.richTextBoxNota);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(523, 396);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Observaciones";
            // 
            // richTextBoxNota
            // 
            this.richTextBoxNota.AcceptsTab = true;
            this.richTextBoxNota.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxNota.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxNota.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxNota.HideSelection = false;
            this.richTextBoxNota.Location = new System.Drawing.Point(3, 3);
            this.richTextBoxNota.Name = "richTextBoxNota";
            this.richTextBoxNota.Size = new System.Drawing.Size(517, 390);
            this.richTextBoxNota.TabIndex = 1;
            this.richTextBoxNota.Text = "";
            // 
            // frmObserv
            // 
            this._MenuOpcionesBoton = false;
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 515);
            this.Controls.Add(this.ewTabControlObserv);
            this.Controls.Add(this.richTextBoxOcult);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.btLetrasTactiles1);
            this.MinimumSize = new System.Drawing.Size(442, 275);
            this.Name = "frmObserv";
            this.ShowInTaskbar = false;
            this.Text = "Observaciones del documento ...";
            this.Controls.SetChildIndex(this.btLetrasTactiles1, 0);
            this.Controls.SetChildIndex(this.toolStrip1, 0);
            this.Controls.SetChildIndex(this.richTextBoxOcult, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewTabControlObserv, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ewTabControlObserv.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Elementos del Formulario
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabelFuente;
        /// <summary>
        /// Filled at load with every installed font family.
        /// </summary>
        private ToolStripComboBox toolStripComboBoxFuente;
        /// <summary>
        /// Preset sizes from 8 to 72; its text is parsed as the size to apply.
        /// </summary>
        private ToolStripComboBox toolStripComboBoxTamaño;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButtonNegrita;
        private ToolStripButton toolStripButtonCursiva;
        private ToolStripButton toolStripButtonSubrayado;
        private ToolStripButton toolStripButtonColor;
        /// <summary>
        /// Hidden scratch box used by SetFontStyle, SetFont and SetSize to restyle one character at
        /// a time.
        /// </summary>
        private RichTextBox richTextBoxOcult;
        private ToolStripMenuItem archivoToolStripMenuItem;
        private ToolStripMenuItem salirToolStripMenuItem;
        private ToolStripButton toolStripButtonNou;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem editarToolStripMenuItem;
        private ToolStripMenuItem convertirAFormatoRTFToolStripMenuItem;
        /// <summary>
        /// On-screen keyboard control, visible only in touch mode; it is pointed at the active box
        /// and given its text.
        /// </summary>
        private botones.UserControls.btLetrasTactiles btLetrasTactiles1;
        /// <summary>
        /// Checked means the single page, or the current tab, is saved as plain text.
        /// </summary>
        private ToolStripButton toolStripButtonAscii;
        /// <summary>
        /// Holds the designer page tabPage1 plus one added page for each further dictionary entry.
        /// </summary>
        private ewtabcontrol ewTabControlObserv;
        private TabPage tabPage1;
        /// <summary>
        /// Box of tab 0 and the only box in single-page mode; pages added later have boxes named
        /// richTextBoxNota2, richTextBoxNota3 and so on.
        /// </summary>
        private RichTextBox richTextBoxNota;
        #endregion
    }
}
