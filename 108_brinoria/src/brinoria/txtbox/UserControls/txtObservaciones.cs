using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

using brinoria.objetos.Clases;
using brinoria.interficies;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// This box shows _Cabecera._Observacio of the object held in _Documento. It is borderless and
    /// read-only.
    /// </summary>
    public class txtObservaciones : ewRichTextBox, IObjetoDocumento, IObjetoRefresh
    {
        #region Campos

        private object _oDocumento;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Propiedades

        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        private System.Drawing.Font _oFont = new System.Drawing.Font("Segoe UI", 9.5f);
        /// <summary>
        /// Null is ignored, so _Font never becomes null. Because it is declared "new", it applies
        /// only through a txtObservaciones reference.
        /// </summary>
        public new System.Drawing.Font _Font { get => _oFont; set { if ((value != null) && (value != null)) { _oFont = value; } } }

        #endregion

        #region Constructor(es)

        public txtObservaciones()
        {
            InitializeComponent();

            this.BorderStyle = BorderStyle.None;

            // Solo lectura
            this.ReadOnly = true;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Call this only after _Documento is set. The dynamic access fails at run time if
        /// _Documento, _Cabecera or _Observacio is null or lacks these members.
        /// </summary>
        public void _Refresh()
        {
            // Eliminamos el enlace a datos
            this.DataBindings.Clear();
            // Any value containing "\rtf" (case-sensitive) binds to Rtf so its formatting renders;
            // everything else binds to Text. The earlier Clear is needed because a second binding
            // on the same property throws.
            if (((dynamic)_oDocumento)._Cabecera._Observacio.Contains(@"\rtf"))
            {
                this.DataBindings.Add("Rtf", ((dynamic)_oDocumento)._Cabecera, "_Observacio");
            }
            else
            {
                this.DataBindings.Add("Text", ((dynamic)_oDocumento)._Cabecera, "_Observacio");
            }
        }

        #endregion

        #region Métodos framework

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
