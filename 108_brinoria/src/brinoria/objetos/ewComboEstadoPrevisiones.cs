using brinoria.contabilidad;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace brinoria.objetos
{
    /// <summary>
    /// Desplegable para seleccionar el estado de las previsiones.
    /// </summary>
    public class ewComboEstadoPrevisiones : ewcombobox
    {
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ewComboEstadoPrevisiones" />.
        /// </summary>
        public ewComboEstadoPrevisiones()
        {
            InitializeComponent();
            DropDownStyle = ComboBoxStyle.DropDownList;
            // Filled in the constructor, so the list can be used without calling _Inicializar.
            RellenarEstados();
        }

        #region "~~~ PROPIEDADES ~~~"
        private eEstadoPrevisiones _eEstadoPrevisiones;
        /// <summary>
        /// Obtiene o establece el estado de previsiones seleccionado.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public eEstadoPrevisiones _EstadoPrevisiones
        {
            get { return _eEstadoPrevisiones; }
            set
            {
                _eEstadoPrevisiones = value;
                // Selecting by value raises SelectedValueChanged, which copies the code, the text
                // and the state back from the chosen row.
                SelectedValue = Convert.ToInt16(_eEstadoPrevisiones);
            }
        }

        private int _nCodigoEstado = 0;
        /// <summary>
        /// Obtiene el código del estado seleccionado.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _CodigoEstado
        {
            get { return _nCodigoEstado; }
            set
            {
                _nCodigoEstado = value;
                SelectedValue = _nCodigoEstado;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _NombreEstado;

        private bool _lModoPago = false;
        /// <summary>
        /// Obtiene o establece si estará en modo pago o no.
        /// </summary>
        public bool _ModoPago
        {
            get { return _lModoPago; }
            set
            {
                _lModoPago = value;
                // Rebuilds the list so that the Cobradas entry switches between "Pagadas" and its
                // description.
                RellenarEstados();
            }
        }
        #endregion

        #region "~~~ METODOS ~~~"
        private void RellenarEstados()
        {
            DataTable oDtEstados = new DataTable();
            oDtEstados.Columns.Add("codigo", typeof(int));
            oDtEstados.Columns.Add("nombre", typeof(string));
            oDtEstados.PrimaryKey = new DataColumn[] { oDtEstados.Columns["codigo"] };

            string cDescripcion = "";
            foreach (eEstadoPrevisiones eTipo in Enum.GetValues(typeof(eEstadoPrevisiones)))
            {
                // In payment mode, Cobradas is shown as "Pagadas". Every other value uses its
                // description text.
                cDescripcion = this._lModoPago && (eTipo == eEstadoPrevisiones.Cobradas) ? "Pagadas" : eTipo.__GetDescription();
                oDtEstados.Rows.Add(Convert.ToInt16(eTipo), cDescripcion);
            }
            ValueMember = "codigo";
            DisplayMember = "nombre";
            DataSource = oDtEstados;
            DropDownStyle = ComboBoxStyle.DropDownList;
            SelectedValueChanged += ewComboEstadoPrevisiones_SelectedValueChanged;
        }

        private void ewComboEstadoPrevisiones_SelectedValueChanged(object sender, EventArgs e)
        {
            if (SelectedItem != null)
            {
                DataRow oDr = ((DataRowView)SelectedItem).Row;
                _nCodigoEstado = Convert.ToInt16(oDr["codigo"]);
                _NombreEstado = Convert.ToString(oDr["nombre"]);
                // Parses the numeric code rather than the displayed text, so the state is found
                // whatever text is shown, including "Pagadas".
                _EstadoPrevisiones = (eEstadoPrevisiones)Enum.Parse(typeof(eEstadoPrevisiones), Convert.ToString(_nCodigoEstado));

            }
        }

        /// <summary>
        /// Método para inicializar el valor del combo a su valor inicial.
        /// </summary>
        public void _Inicializar()
        {
            // Rebuilding the list resets the selection to the first row.
            RellenarEstados();
        }
        #endregion

        /// <summary>
        /// Libera los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si se deben liberar los recursos administrados; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Inicializa los componentes del control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
