/*
 * Pairs a text box for a street-type abbreviation with a browser button that lists every value of
 * the SiglasVia enumeration. The constructor builds the list once into _dtSiglas, holding each
 * enum name and its description. Each button click hands that table to the browser, and a
 * non-blank chosen code is copied to the text box and written through its Text binding. F4 in the
 * text box opens the same browser.
 */
using brinoria.botones;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.@global;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace brinoria.objetos.UserControls
{
    public partial class SiglasVia : UserControl
    {
        /// <summary>
        /// Filled once in the constructor and shared with the browser on every click.
        /// </summary>
        readonly DataTable _dtSiglas = new DataTable();
        /// <summary>
        /// Applied to the text box only when _MaxLengthTextBox is set; until then the getter
        /// returns 2 while the box keeps its own MaxLength.
        /// </summary>
        private int _nMaxLengthTextBox = 2;
        private int _nWidthTextBox = 38;
        #region Getters y Setters de los controles
        private bool _lReadOnly = false;
        public bool _ReadOnly
        {
            get
            {
                return _lReadOnly;
            }
            set
            {
                _lReadOnly = value;
                this.txtSigla.ReadOnly = _lReadOnly;
                // Read-only also disables the browser button, so no code can be picked.
                this.btSiglas.Enabled = !_lReadOnly;
            }
        }

        public int _MaxLengthTextBox
        {
            get { return _nMaxLengthTextBox; }
            set
            {
                _nMaxLengthTextBox = value;
                this.txtSigla.MaxLength = _nMaxLengthTextBox;
            }
        }
        public int _WidthTextBox
        {
            get { return _nWidthTextBox; }
            set
            {
                _nWidthTextBox = value;
                this.txtSigla.Width = _nWidthTextBox;
                // The control's width follows the text box plus the button.
                this.Width = this.txtSigla.Width + btSiglas.Width;
            }
        }
        #endregion

       public SiglasVia()
        {
            InitializeComponent();
            #region Constructor
            #region Cargamos el listado de siglas de via según la enumeración
            _dtSiglas.Columns.Add("Sigla", typeof(string));
            _dtSiglas.Columns.Add("Descripcion", typeof(string));
            foreach (brinoria.enumerations.SiglasVia enumSigla in Enum.GetValues(typeof(brinoria.enumerations.SiglasVia)))
            {
                // Each row holds the enum member name as the code and its description as the
                // label.
                _dtSiglas.Rows.Add(enumSigla.ToString(), enumSigla.__GetDescription());
            }
            #endregion
            #region Se configura la ventana de búsqueda
            this.btSiglas._Titulo = "Listado de siglas";
            this.btSiglas._Clave = "Sigla";
            this.btSiglas._Campos = "Sigla, Descripcion";
            this.btSiglas._Titulos_Campos = "Sigla, Descripción";
            this.btSiglas._Tooltip = "Consultar siglas";
            this.btSiglas._Click_Before += new btBrowser._Click_Before_Handler(btSiglas__Click_Before);
            this.btSiglas._Click_After += new btBrowser._Click_After_Handler(btSiglas__Click_After);
            #endregion
            #region Eventos del control
            this.txtSigla.KeyDown += txtSigla_KeyDown;
            #endregion
            #endregion
        }
        /// <summary>
        /// Configuramos el datatable de las siglas antes de hacer el clic del botón
        /// </summary>
        private void btSiglas__Click_Before(ref bool tlOk)
        {
            #region Configuramos el DataTable de siglas
            // The table is handed over before each click so the browser lists the enum values.
            this.btSiglas._DatatablePersonalizado = _dtSiglas;
            #endregion
        }
        /// <summary>
        /// Después de hacer clic en el botón de Siglas, marcamos los campos de siglas
        /// </summary>
        private void btSiglas__Click_After(bool tlAceptar)
        {
            // Only a non-blank selected code replaces the text; otherwise the text stays as it
            // was.
            if (!string.IsNullOrWhiteSpace(this.btSiglas._Codigo))
            {
                this.txtSigla.Text = this.btSiglas._Codigo;
                //Hay que forzar el binding para que el Framework actualice el valor
                Binding oBinding = this.txtSigla.DataBindings["Text"];
                // Without a Text binding there is nothing to write, and only the text box changes.
                if (oBinding != null)
                    oBinding.WriteValue();
            }
        }
        #region Eventos del control
        /// <summary>
        /// Permimos utilizar F4 para lanzar la búsqueda de siglas
        /// </summary>
        private void txtSigla_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4)
            {
                // F4 opens the browser the same way a click on the button does.
                this.btSiglas.PerformClick();
            }
        }
        #endregion

    }
}
