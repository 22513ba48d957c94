/*
 * A text box limited to 30 characters that shows and edits the _Nota field on the header of the
 * document held in _Documento. _Refresh must run after _Documento is set; it rebinds Text and
 * copies the form's read-only state into the control.
 */
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.@global;

namespace brinoria.docsven
{
    public class txtNota : ewtextbox, IObjetoDocumento, IObjetoRefresh
    {
        #region Campos
        private bool _bReadOnly;
        private object _oDocVentaPED;
        private IContainer components;
        #endregion

        #region Propiedades
        public bool _ReadOnly
        {
            get { return _bReadOnly; }
            set
            {
                if (this._bReadOnly != value)
                {
                    this._bReadOnly = value;
                    base.ReadOnly = this._bReadOnly;
                }
            }
        }
        public object _Documento
        {
            get
            {
                return _oDocVentaPED;
            }
            set
            {
                _oDocVentaPED = value;
            }
        }
        #endregion
        #region Constructores

        public txtNota()
        {
            InitializeComponent();
        }
        #endregion
        #region Metodos

        public void _Refresh()
        {
            // Clearing first lets _Refresh run repeatedly, since WinForms rejects a second binding
            // on the same Text property.
            DataBindings.Clear();
            // The document is reached through dynamic, so a null _Documento or a header without
            // _Nota fails only at run time; true enables formatting.
            DataBindings.Add("Text", ((dynamic)this._oDocVentaPED)._Cabecera, "_Nota", true);
            // FindForm returns null while the box is not on a form, and read-only then keeps its
            // value.
            dynamic lodpForm = this.FindForm();
            if (lodpForm != null)
            {
                bool lbSoloLectura = lodpForm._Controles_En_Formulario_De_Solo_Lectura(lodpForm);
                this._ReadOnly = lbSoloLectura;
            }
        }
        #endregion

        #region Eventos
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // txtNota
            // 
            this.MaxLength = 30;            
            this.ResumeLayout(false);

        }
        #endregion
    }
}
