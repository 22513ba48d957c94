/*
 * Provides a toolbar button that runs the ticket credit action (_AbonarTicket) on a bound sales
 * document, plus ToolStrip item subclasses that add a designer-visible Position property. On
 * click, the button checks the document, locks the parent form and calls _AbonarTicket. If that
 * returns a document, it unloads the current data and loads the returned one by company, number
 * and letter. It then refocuses the article grid and unlocks the form. Each ToolStrip subclass
 * also re-declares Size, and the button variant several more members, only to hide them from the
 * property browser.
 */
using Newtonsoft.Json;
using brinoria.docventatpv;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones
{
    /// <summary>
    /// The document and the grid are typed dynamic, so every member call on them is bound at
    /// runtime; a missing member surfaces as an exception only when the button is clicked.
    /// </summary>
    public class btAbonoTicket : ewbutton, IObjetoDocumento
    {
        private dynamic _oDocumento;
        /// <summary>
        /// Optional target that gets focus after a click; it is skipped when null.
        /// </summary>
        public dynamic _GridArt;

        /// <summary>
        /// Hidden from designer serialization, so the document is never written into generated form
        /// code and must be assigned at runtime.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public btAbonoTicket()
        {
            if(!DesignMode)
            {
                Text = "Abonar ticket";
                Click += btAbonoTicket_Click;
            }
        }

        private void btAbonoTicket_Click(object sender, EventArgs e)
        {
            // Validation runs before the form is locked, so a rejected click leaves the form
            // untouched.
            if (!_Valid()) return;

            Form fParent = FindForm();
            FUNCTIONS._BloquearFormulario(fParent, true);

            // A null result leaves the current document loaded as it was; only a non-null result
            // triggers the unload-then-reload below.
            obveVanTPV docVenta = _Documento._AbonarTicket();
            if (docVenta != null)
            {
                // The current data is unloaded before the returned document is loaded into the
                // same object.
                _Documento._DescargarDatos();
                _Documento._Load(docVenta._Empresa, docVenta._Numero, docVenta._Letra);
            }

            // Focus is restored while the form is still locked; the unlock comes last.
            if (_GridArt != null) _GridArt.Focus();
            FUNCTIONS._BloquearFormulario(fParent, false);
        }

        /// <summary>
        /// Returns false without any message when no document is bound. Otherwise it reports only
        /// the first failing check.
        /// </summary>
        private bool _Valid()
        {
            if (_Documento == null) return false;

            string validate = string.Empty;
            if (_Documento._Documento_Vacio()) validate = "El documento está vacío.";
            // The in-use check runs only when the empty check left no message. For example, a
            // document that is both empty and in use shows just "El documento está vacío."
            // followed by the fixed refusal line.
            if (string.IsNullOrWhiteSpace(validate) && _Documento._EnUso) validate = "El documento está en uso.";
            if (!string.IsNullOrWhiteSpace(validate))
            {
                FUNCTIONS._MessageBox($"{validate}{Environment.NewLine}No se puede realizar el abono de este documento.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return false;
            }

            return true;
        }
    }


    /// <summary>
    /// Position defaults to -1, and the matching DefaultValue attribute means the designer writes
    /// it only when changed. The Size override just forwards to the base and exists to hide Size
    /// from the property browser.
    /// </summary>
    public class ToolStripTextBoxAddon : ToolStripTextBox
    {
        private int position = -1;

        [Bindable(false)]
        [Category("Diseño")]
        [DefaultValue(typeof(int), "-1")]
        [Description("Posición del botón dentro del ToolStrip.")]
        [Localizable(false)]
        [DisplayName("Posición")]
        [Browsable(true)]
        public int Position { get => position; set => position = value; }

        [Browsable(false)]
        public override Size Size
        {
            get => base.Size; 
            set => base.Size = value;
        }
    }

    /// <summary>
    /// Same Position and hidden-Size pattern as the text box variant, applied to a split button.
    /// </summary>
    public class ToolStripSplitButtonAddon : ToolStripSplitButton
    {
        private int position = -1;

        [Bindable(false)]
        [Category("Diseño")]
        [DefaultValue(typeof(int), "-1")]
        [Description("Posición del botón dentro del ToolStrip.")]
        [Localizable(false)]
        [DisplayName("Posición")]
        [Browsable(true)]
        public int Position { get => position; set => position = value; }

        [Browsable(false)]
        public override Size Size
        {
            get => base.Size;
            set => base.Size = value;
        }
    }

    /// <summary>
    /// Same pattern for a separator; Position again starts at -1.
    /// </summary>
    public class ToolStripSeparatorAddon : ToolStripSeparator
    {
        private int position = -1;

        [Bindable(false)]
        [Category("Diseño")]
        [DefaultValue(typeof(int), "-1")]
        [Description("Posición del botón dentro del ToolStrip.")]
        [Localizable(false)]
        [DisplayName("Posición")]
        [Browsable(true)]
        public int Position { get => position; set => position = value; }

        [Browsable(false)]
        public override Size Size
        {
            get => base.Size;
            set => base.Size = value;
        }
    }

    /// <summary>
    /// Same pattern for a progress bar item.
    /// </summary>
    public class ToolStripProgressBarAddon : ToolStripProgressBar
    {
        private int position = -1;

        [Bindable(false)]
        [Category("Diseño")]
        [DefaultValue(typeof(int), "-1")]
        [Description("Posición del botón dentro del ToolStrip.")]
        [Localizable(false)]
        [DisplayName("Posición")]
        [Browsable(true)]
        public int Position { get => position; set => position = value; }

        [Browsable(false)]
        public override Size Size
        {
            get => base.Size;
            set => base.Size = value;
        }
    }

    /// <summary>
    /// Same pattern for a label item.
    /// </summary>
    public class ToolStripLabelAddon : ToolStripLabel
    {
        private int position = -1;

        [Bindable(false)]
        [Category("Diseño")]
        [DefaultValue(typeof(int), "-1")]
        [Description("Posición del botón dentro del ToolStrip.")]
        [Localizable(false)]
        [DisplayName("Posición")]
        [Browsable(true)]
        public int Position { get => position; set => position = value; }

        [Browsable(false)]
        public override Size Size
        {
            get => base.Size;
            set => base.Size = value;
        }
    }

    /// <summary>
    /// Same pattern for a drop-down button.
    /// </summary>
    public class ToolStripDropDownButtonAddon : ToolStripDropDownButton
    {
        private int position = -1;

        [Bindable(false)]
        [Category("Diseño")]
        [DefaultValue(typeof(int), "-1")]
        [Description("Posición del botón dentro del ToolStrip.")]
        [Localizable(false)]
        [DisplayName("Posición")]
        [Browsable(true)]
        public int Position { get => position; set => position = value; }

        [Browsable(false)]
        public override Size Size
        {
            get => base.Size;
            set => base.Size = value;
        }
    }

    /// <summary>
    /// Same pattern for a combo box item.
    /// </summary>
    public class ToolStripComboBoxAddon : ToolStripComboBox
    {
        private int position = -1;

        [Bindable(false)]
        [Category("Diseño")]
        [DefaultValue(typeof(int), "-1")]
        [Description("Posición del botón dentro del ToolStrip.")]
        [Localizable(false)]
        [DisplayName("Posición")]
        [Browsable(true)]
        public int Position { get => position; set => position = value; }

        [Browsable(false)]
        public override Size Size
        {
            get => base.Size;
            set => base.Size = value;
        }
    }

    /// <summary>
    /// Besides Position and Size, this button variant hides AllowDrop, Bounds, CanSelect and Font
    /// from the property browser. Every override forwards to the base member unchanged.
    /// </summary>
    public class ToolStripButtonAddon : ToolStripButton
    {
        private int position = -1;

        [Bindable(false)]
        [Category("Diseño")]
        [DefaultValue(typeof(int), "-1")]
        [Description("Posición del botón dentro del ToolStrip.")]
        [Localizable(false)]
        [DisplayName("Posición")]
        [Browsable(true)]
        public int Position { get => position; set => position = value; }

        [Browsable(false)]
        public override Size Size
        {
            get => base.Size;
            set => base.Size = value;
        }

        [Browsable(false)]
        public override bool AllowDrop 
        {
            get => base.AllowDrop;
            set => base.AllowDrop = value;
        }

        /// <summary>
        /// Bounds and CanSelect are read-only overrides that return the base values, so only their
        /// browsability changes.
        /// </summary>
        [Browsable(false)]
        public override Rectangle Bounds => base.Bounds;

        [Browsable(false)]
        public override bool CanSelect => base.CanSelect;

        [Browsable(false)]
        public override Font Font
        {
            get => base.Font;
            set => base.Font = value;
        }
    }
}
