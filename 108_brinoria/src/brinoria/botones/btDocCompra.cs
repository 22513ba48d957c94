/*
 * A button tied to a dynamically typed document. When clicked, it calls the document's _SaveData
 * if the document has a non-blank _Numero. Then it either shows its context menu or opens a form,
 * reads the company, number and supplier chosen there, and reloads the document from them.
 * _Open_Net and CrearMenuContextual are virtual hooks. The base _Open_Net returns null, so direct
 * execution loads nothing unless a subclass supplies the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.docscompra.Forms;

namespace brinoria.botones
{
    public class btDocCompra : objetos.ewbutton, interficies.IObjetoDocumento
    {
        /// <summary>
        /// Held as dynamic, so members such as _Numero, _SaveData and _Load are resolved only at
        /// run time.
        /// </summary>
        private dynamic _oDocumento;
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        #region Controles
        private IContainer components;
        #endregion

        #region Constructor
        public btDocCompra()
        {
            InitializeComponent();
            this.Text = "Documentos de compra";
            this.CrearMenuContextual();
            //No se hace por autoasignación en el InitializeComponent con el evento para evitar dobles llamadas.
            this.Click += new EventHandler(this.btDocCompra_Click);
			
        }
        #endregion

        /// <summary>
        /// A null return is treated by GestionFormularioRetorno as nothing chosen, so the document
        /// stays unchanged.
        /// </summary>
        public virtual brinoria.docscompra.Forms.frmDocumentosPorProveedor _Open_Net()
        {
            return null;
        }

        #region Eventos
        public virtual void CrearMenuContextual()
        {
        }

        /// <summary>
        /// The save runs only when a document is bound and its _Numero is not null, empty or
        /// whitespace.
        /// </summary>
        public virtual void btDocCompra_Click(object sender, EventArgs e)
        {
            if (_Documento != null && !string.IsNullOrWhiteSpace(_Documento._Numero))
                ((dynamic)_Documento)._SaveData();
            // The path depends on whether ContextMenuStrip has been assigned, which
            // CrearMenuContextual overrides can do.
            if (this.ContextMenuStrip == null)
                this.EjecucionDirecta();
            else
                this.EjecucionPorMenuContextual();
		}

        /// <summary>
        /// Muestra el menú contextual del botón.
        /// </summary>
        private void EjecucionPorMenuContextual()
        {
            //Creamos la posición del menú
            Point p = new Point(20, 20);
            //Lo ejecutamos
            this.ContextMenuStrip.Show(this, p);
        }

        /// <summary>
        /// Realiza la ejecución del formulario y la gestión de su retorno.
        /// </summary>
        private void EjecucionDirecta()
        {
            // Without a bound document there is nothing to reload, so no form is opened.
            if (_Documento != null)
            {
                frmDocumentosPorProveedor form = this._Open_Net();

                this.GestionFormularioRetorno(form);
            }
        }

        /// <summary>
        /// Recupera los datos seleccionados en el formulario y carga el documento.
        /// </summary>
        /// <param name="toForm">El formulario </param>
        protected void GestionFormularioRetorno(frmDocumentosPorProveedor toForm)
        {
            if (toForm != null)
            {
                string numero = "";
                string empresa = "";
                string proveedor = "";

                empresa = toForm._Empresa;
                numero = toForm._Numero;
                proveedor = toForm._Proveedor;

                // The company and number must both be non-blank, but a blank supplier is still
                // passed to _Load.
                if (!string.IsNullOrWhiteSpace(empresa) && !string.IsNullOrWhiteSpace(numero))
                {
                    // _DescargarDatos is called before _Load, always in that order.
                    _Documento._DescargarDatos();
                    _Documento._Load(empresa, numero, proveedor);
                }
            }
        }
        #endregion
        #region Destructor
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose, and only if it was
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
        #region Componentes Designer
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
