using brinoria.contabilidad;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public class ewComboEsquemaSEPA : ewcombobox
    {
        private IContainer components;

        /// <summary>
        /// Inicializa una nueva instancia de la clase
        /// <see cref="ewComboEsquemaSEPA" />.
        /// </summary>
        public ewComboEsquemaSEPA()
        {
            InitializeComponent();
        }

        #region "~~~ PROPIEDADES ~~~"
        private TipoEsquemaRemesaSepa _eTipoSEPA;
        /// <summary>
        /// Obtiene o establece el tipo de Esquema SEPA seleccionado.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TipoEsquemaRemesaSepa _TipoSEPA
        {
            get { return _eTipoSEPA; }
            set
            {
                _eTipoSEPA = value;
                // Selecting by value raises SelectedValueChanged, whose handler writes the code,
                // name and type back from the chosen row.
                SelectedValue = Convert.ToInt16(_eTipoSEPA);
            }
        }

        private int _nCodigoSEPA = 0;
        /// <summary>
        /// Obtiene o establece el código SEPA del esquema seleccionado.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _CodigoSEPA
        {
            get { return _nCodigoSEPA; }
            set
            {
                _nCodigoSEPA = value;
                SelectedValue = _nCodigoSEPA;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _NombreSEPA;

        private bool _lModoRemesa = false;
        /// <summary>
        /// Obtiene o establece si el modo de uso está dentro de la remesa SEPA, es decir, elimina la opción Todos.
        /// </summary>
        public bool _ModoRemesa
        {
            get { return _lModoRemesa; }
            set
            {
                _lModoRemesa = value;
                RellenarEsquemas();
            }
        }
        #endregion


        #region "~~~ METODOS ~~~"

        /// <summary>
        /// Rellena la lista de esquemas SEPA >> https://www.europebilbao.org/index.php/servicios-app/gestion-bancaria/gestion-de-operaciones/remesas-como-se-pagan/
        /// El Esquema B2B (Business to Business) es el pago a proveedores por empresas , que en cualquier caso requiere el conocimiento por ambas
        /// partes y la firma de un Mandato.  
        /// El Esquema B2B (Business to Business) es el cobro a clientes que son empresas , que en cualquier caso requiere el conocimiento por ambas
        /// partes y la firma de un Mandato. 
        /// El Esquema Básico se utiliza tanto para el pago de proveedores como para el cobro a clientes particulares que no sean empresas. Necesita 
        /// conocimiento por ambas partes y siempre se requiere la firma del Mandato por el deudor (el que paga). 
        /// El Esquema SDD CORE Unificado cubre las necesidades del Esquema Básico y de B2B.  
        /// </summary>
        private void RellenarEsquemas()
        {
            DataTable oDtEsquemas = new DataTable();
            oDtEsquemas.Columns.Add("codigo", typeof(int));
            oDtEsquemas.Columns.Add("nombre", typeof(String));
            oDtEsquemas.PrimaryKey = new DataColumn[] { oDtEsquemas.Columns["codigo"] };

            string cDescripcion = "";
            foreach (TipoEsquemaRemesaSepa eTipo in Enum.GetValues(typeof(TipoEsquemaRemesaSepa)))
            {
                cDescripcion = Enum.GetName(typeof(TipoEsquemaRemesaSepa), eTipo);

                if (!_ModoRemesa && eTipo == TipoEsquemaRemesaSepa.Ninguno)
                {
                    cDescripcion = "Todos";
                }

                // The code column is the primary key, so every enum value must have a distinct
                // number.
                oDtEsquemas.Rows.Add(Convert.ToInt16(eTipo), cDescripcion);
            }
            // ValueMember and DisplayMember are set before DataSource so that the new table binds
            // with the right columns.
            ValueMember = "codigo";
            DisplayMember = "nombre";
            DataSource = oDtEsquemas;
            DropDownStyle = ComboBoxStyle.DropDownList;
            SelectedValueChanged += EwComboEsquemaSEPA_SelectedValueChanged;
        }

        private void EwComboEsquemaSEPA_SelectedValueChanged(object sender, EventArgs e)
        {
            if (SelectedItem != null)
            {
                DataRow oDr = ((DataRowView)SelectedItem).Row;
                _nCodigoSEPA = Convert.ToInt16(oDr["codigo"]);
                _NombreSEPA = Convert.ToString(oDr["nombre"]);

                // Si no está en modo remesa y está marcado como Todos, la propiedad TipoSEPA se bloquea a Ninguno
                // que será el modo Todos
                if (!_ModoRemesa && _NombreSEPA.Trim().ToLower() == "todos")
                {
                    _TipoSEPA = TipoEsquemaRemesaSepa.Ninguno;
                    return;
                }

                _TipoSEPA = (TipoEsquemaRemesaSepa)Enum.Parse(typeof(TipoEsquemaRemesaSepa), _NombreSEPA);

            }
        }

        /// <summary>
        /// Inicializa el valor del combo a su valor inicial.
        /// </summary>
        public void _Inicializar()
        {
            // Rebuilding the list resets the selection to the first row of the new table.
            RellenarEsquemas();
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> if managed resources should be
        /// disposed; otherwise, <see langword="false"/>.
        /// </param>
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
    }
}
