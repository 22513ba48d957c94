using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.functions;

namespace brinoria.docscompra.UserControls
{
    /// <summary>
    /// Clase que representa el ewComobox que gestiona los esquemas de pago para la exportación del fichero SEPA
    /// </summary>
    public class ewComboEsquemaSEPAPagos : brinoria.objetos.ewcombobox
    {
        #region Variables
        private brinoria.contabilidad.TipoEsquemaRemesaSepaPagos _eTipoSEPA;
        private int _nCodigoSEPA;
        /// <summary>
        /// Display text of the selected row ("No"/"Sí" in check mode, the enum name otherwise).
        /// Written only by the selection handler.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _NombreSEPA;
        private bool _lModoRemesa;
        private IContainer components;
        #endregion

        #region Propiedades
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public brinoria.contabilidad.TipoEsquemaRemesaSepaPagos _TipoSEPA
        {
            get { return _eTipoSEPA; }
            set
            {
                _eTipoSEPA = value;
                // Selects the row whose codigo is the numeric value of the enum member.
                SelectedValue = Convert.ToInt16(_eTipoSEPA);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _CodigoSEPA
        {
            get { return _nCodigoSEPA; }
            set
            {
                _nCodigoSEPA = value;
                // Stores the code and selects the row with that codigo value.
                SelectedValue = _nCodigoSEPA;
            }
        }

        /// <summary>
        /// Si el control esta  en modo Remesa
        /// </summary>
        public bool _ModoRemesa
        {
            get
            {
                return _lModoRemesa;
            }
            set
            {
                _lModoRemesa = value;
                RellenarEsquemas();
            }
        }
        #endregion
        #region Constructores
        public ewComboEsquemaSEPAPagos()
        {
            InitializeComponent();
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Método que rellena la lista de esquemas.
        /// </summary>
        private void RellenarEsquemas()
        {
            DataTable table = new DataTable();
            table.Columns.Add("codigo", typeof(Int32));
            table.Columns.Add("nombre", typeof(string));

            // codigo is the key, so two enum members with the same numeric value would make
            // Rows.Add throw a ConstraintException.
            table.PrimaryKey = new DataColumn[] { (table.Columns["codigo"]) };
            string sNombreEsquema = "";

            foreach (brinoria.contabilidad.TipoEsquemaRemesaSepaPagos esquema in Enum.GetValues(typeof(brinoria.contabilidad.TipoEsquemaRemesaSepaPagos)))
            {
                sNombreEsquema = Enum.GetName(typeof(brinoria.contabilidad.TipoEsquemaRemesaSepaPagos), esquema);
                if (!_ModoRemesa)
                {
                    //Cambiamos los valores para el modo check
                    if (esquema == brinoria.contabilidad.TipoEsquemaRemesaSepaPagos.Ninguno)
                    {
                        sNombreEsquema = "No";
                    }
                    else
                    {
                        if (esquema == brinoria.contabilidad.TipoEsquemaRemesaSepaPagos.SEPA_SCT)
                            sNombreEsquema = "Sí";
                    }
                }

                if (!_ModoRemesa || (_ModoRemesa && esquema != brinoria.contabilidad.TipoEsquemaRemesaSepaPagos.Todos))
                {
                        table.Rows.Add(Convert.ToInt16(esquema), sNombreEsquema);
                }
            }


            this.ValueMember = "codigo";
            this.DisplayMember = "nombre";
            this.DataSource = table;
            // DropDownList allows no free text, so the selected text is always one of the names
            // added above.
            this.DropDownStyle = ComboBoxStyle.DropDownList;

            // The handler keeps the fields in step with the user's choice.
            this.SelectedValueChanged += new EventHandler(EwComboEsquemaSEPA_SelectedValueChanged);
        }

        /// <summary>
        /// Evento que se produce al seleccionar un item.
        /// </summary>
        private void EwComboEsquemaSEPA_SelectedValueChanged(object sender, EventArgs e)
        {
            if (SelectedItem != null)
            {
                // SelectedItem is a DataRowView because DataSource is a DataTable.
                DataRow rowEsquema = ((DataRowView)SelectedItem).Row;
                _nCodigoSEPA = Convert.ToInt16(rowEsquema["codigo"]);
                _NombreSEPA = Convert.ToString(rowEsquema["nombre"]);

                if (_ModoRemesa)
                {
                    // In remittance mode the text is the enum name, so Enum.Parse recovers the
                    // member. Assigning through the property also sets SelectedValue.
                    _TipoSEPA = (brinoria.contabilidad.TipoEsquemaRemesaSepaPagos)Enum.Parse(typeof(brinoria.contabilidad.TipoEsquemaRemesaSepaPagos), _NombreSEPA);
                    return;
                }

                //En modo check se traducen los valores
                if (_NombreSEPA.Trim().ToLower() == "no")
                {
                    _TipoSEPA = brinoria.contabilidad.TipoEsquemaRemesaSepaPagos.Ninguno;
                    return;
                }

                if (_NombreSEPA.Trim().ToLower() == "sí")
                {
                    _TipoSEPA = brinoria.contabilidad.TipoEsquemaRemesaSepaPagos.SEPA_SCT;
                    return;
                }

                _TipoSEPA = brinoria.contabilidad.TipoEsquemaRemesaSepaPagos.Todos;
            }
        }

        /// <summary>
        /// Método que da de alta la lista de esquemas
        /// </summary>
        public void _Inicializar()
        {
            // Builds the list in the current mode, so set _ModoRemesa before relying on the mode.
            RellenarEsquemas();
        }
        #endregion

        #region Diseñador
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion
    }
}
