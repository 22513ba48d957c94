/*
 * A label drawn white on lime green in 9.5-point Arial. It stores an informational text and an
 * arbitrary document object. Whether it is visible is decided once, at construction, from the
 * global profile-editing flag.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Windows.Forms;


namespace brinoria.objetos.UserControls
{
    public class EtiquetaDocBase : ewlabel, brinoria.interficies.IObjetoDocumento
    {
        /// <summary>
        /// Starts out equal to the text the constructor puts in Text. The getter of _Texto returns
        /// this field, so code that sets Text directly leaves _Texto returning the old value.
        /// </summary>
        private string _cTexto = "Texto informativo";
        private object _oDocumento = null;

        //diseñador grafico     
        private IContainer components;

        //propiedades del control
        public string _Texto
        {
            get { return _cTexto; }
            set { _cTexto = value; this.Text = _cTexto; }
        }

        /// <summary>
        /// Holds any object as given, with no check; nothing in this class reads it.
        /// </summary>
        public object _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }

        public EtiquetaDocBase()
        {
            this.BackColor = System.Drawing.Color.LimeGreen;
            this.ForeColor = System.Drawing.Color.White;
            this.Text = "Texto informativo";


            System.Drawing.Font f1 = new System.Drawing.Font("Arial", 9.5f);
            this.Font = f1;

            // Read once, as a plain assignment, so a later change to the global flag does not show
            // or hide labels already created.
            this.Visible = brinoria.global.EW_GLOBAL._EdicionPerfiles;
        }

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
            this.components = new System.ComponentModel.Container();
        }
    }
}
