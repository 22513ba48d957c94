// Written from its callers (docsven/ewPortesVenta.Show.cs, objetos/ewTxtPortes.cs): the dialog that
// edits the freight charges of a sales document. It hosts the first commit's freight panel
// (UserControls/PortesDoc), built to live in this dialog (_FormPortes, _Load(toFormPortes), Aceptar):
// the panel binds the document's freight object (IPortes), so edits act on the caller's object;
// the caller saves it on OK and restores it on cancel.
using System;
using brinoria.docsven.UserControls;
using brinoria.formul.Forms;

namespace brinoria.docsven.Forms
{
    public class Portes : FormDialog
    {
        private PortesDoc portesDoc1;

        #region Constructor
        public Portes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the freight data and the sales document it belongs to.
        /// </summary>
        public Portes(brinoria.interficies.IPortes toPortes, dynamic toDocVenta)
            : this()
        {
            if (!DesignMode)
            {
                _MenuOpcionesBoton = false;
                _Pantalla = "PORTESV";
                portesDoc1._Portes = toPortes;
                portesDoc1._Documento = toDocVenta;
                Load += Portes_Load;
                btDocAceptar1.Click += btDocAceptar1_Click;
            }
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Title of the dialog (by default the panel names it after the document type).
        /// </summary>
        public string _Titulo
        {
            get { return portesDoc1._Titulo; }
            set { portesDoc1._Titulo = value; }
        }

        /// <summary>
        /// Shows the origin document's header (true by default).
        /// </summary>
        public bool _MostrarDocOrigen
        {
            get { return portesDoc1._MostrarDocOrigen; }
            set { portesDoc1._MostrarDocOrigen = value; }
        }
        #endregion

        #region Métodos
        private void Portes_Load(object sender, EventArgs e)
        {
            portesDoc1._TipoFormulario = _TipoFormulario;
            portesDoc1._Load(this);
        }

        /// <summary>
        /// The panel's check (a VAT type for charges on the invoice) decides whether the dialog closes.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            DialogResult = portesDoc1.Aceptar() ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.None;
        }
        #endregion

        private void InitializeComponent()
        {
            this.portesDoc1 = new PortesDoc();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            this.portesDoc1.Location = new System.Drawing.Point(0, 0);
            this.portesDoc1.Name = "portesDoc1";
            this.portesDoc1.Size = new System.Drawing.Size(555, 637);
            this.portesDoc1.TabIndex = 0;
            this.btDocAceptar1.Location = new System.Drawing.Point(300, 645);
            this.btDocCancelar1.Location = new System.Drawing.Point(425, 645);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(555, 697);
            this.Controls.Add(this.portesDoc1);
            this.Name = "Portes";
            this.Text = "Portes";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
