/*
 * A small image button that lists a customer's addresses and reports the row the user picks. The
 * customer comes from _Cliente or, when that is null, is built from _Cliente_Codigo on click.
 * Changing the code drops that cached object. The table from _Direcciones is shown in a
 * Seleccionar dialog or as a context menu under the button, depending on _Mostrar_en_Formulario. A
 * pick stores the row in _drFilaSeleccionada and raises _Elemento_Seleccionado, then _Click_After.
 * In the menu path both fire later, from the item's click handler, not from the button click.
 */
using brinoria.cliente;
using brinoria.formul.Forms;
using brinoria.images;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones
{
    public class btDireccionesGenerico : brinoria.objetos.ewbutton
    {
        #region PROPIEDADES

        //Variables
        private string _cCliente_Codigo = string.Empty;
        /// <summary>
        /// Row position of the chosen menu item, parsed from the item's Name. It is back at -1 once
        /// the pick is handled.
        /// </summary>
        private int _nMultiSelectIndex = -1;
        /// <summary>
        /// Reloaded from the customer on each accepted click, and replaced with an empty table
        /// after a menu pick.
        /// </summary>
        private DataTable _dtDirecciones = new DataTable();
        /// <summary>
        /// True selects the dialog path, false the context menu path.
        /// </summary>
        private bool _lMostrar_en_Formulario = true;
        /// <summary>
        /// The field starts true, matching the default declared in the designer attribute.
        /// </summary>
        private bool _lModo_Consulta = true;

        //Propiedades

        public string _Cliente_Codigo
        {
            get { return _cCliente_Codigo; }
            // A different code drops the cached customer, so the next click rebuilds it from the
            // new code. Assigning the same code keeps the existing object.
            set { if (_cCliente_Codigo != value) _oCliente = null; _cCliente_Codigo = value; }
        }

        private brinoria.cliente.Cliente _oCliente;

        /// <summary>
        /// When this object is set, the click uses it and ignores _Cliente_Codigo, which is read
        /// only while this is null.
        /// </summary>
        [Bindable(true)]
        [Category("Varios")]
        [DefaultValue(null)]
        [Description("Objeto cliente asociado.")]
        [Localizable(false)]
        [Browsable(true)]
        public brinoria.cliente.Cliente _Cliente
        {
            get { return _oCliente; }
            set { _oCliente = value; }
        }

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue(true)]
        [Description("Establece si se visualizarán los resultados en un formulario o un menú contextual")]
        [Localizable(false)]
        [Browsable(true)]
        public bool _Mostrar_en_Formulario
        {
            get { return _lMostrar_en_Formulario; }
            set { _lMostrar_en_Formulario = value; }
        }

        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue(true)]
        [Description("Establece los botones disponibles y la configuración en función de si esta en modo consulta")]
        [Localizable(false)]
        [Browsable(true)]
        public bool _Modo_Consulta
        {
            get { return _lModo_Consulta; }
            set { _lModo_Consulta = value; }
        }


        /// <summary>
        /// Last chosen row, set by an OK in the dialog or by a menu pick, and passed to both
        /// selection events.
        /// </summary>
        private DataRow _drFilaSeleccionada;
        public delegate void Delegar_Elemento_Seleccionado(DataRow toRowSel);

        //Constructor

        public btDireccionesGenerico()
        {
            Image = brinoria.images.Properties.Resources.Direccion_17x17;
            Text = "";
            _Tooltip = "Direcciones del cliente";
            Size = new System.Drawing.Size(26, 24);
            Click += new System.EventHandler(Evneto_btDireccionesGenerico_Click);
        }

        #endregion

        //Eventos

        #region EVENTOS

        //Eventos
        /// <summary>
        /// Delegate que define los parametros del evento _Click_Before
        /// </summary>
        public delegate void _Click_Before_Handler(object sender, ref bool tlOk);
        /// <summary>
        /// Evento que salta antes de ejecutar el _Click
        /// </summary>
        public event _Click_Before_Handler _Click_Before;

        /// <summary>
        /// In the dialog path it is raised right after the dialog closes, with _drFilaSeleccionada
        /// as it stands then. In the menu path it is raised only from the item click, not when the
        /// menu opens.
        /// </summary>
        public delegate void _Click_After_Handler(object sender, DataRow toRowSel);
        public event _Click_After_Handler _Click_After;

        /// <summary>
        /// Raised only when a row is actually chosen: OK in the dialog, or any menu item.
        /// </summary>
        public event Delegar_Elemento_Seleccionado _Elemento_Seleccionado;

        #endregion EVENTOS


        //METODOS

        public void Evneto_btDireccionesGenerico_Click(object sender, System.EventArgs e)
        {
            //Conidicones
            bool tlOk = true;

            //Before Event
            if (_Click_Before != null)
                _Click_Before(this, ref tlOk);

            //Si no hay código de Cliente o un Objeto Cliente válido no continuo con el evento
            if (string.IsNullOrWhiteSpace(_cCliente_Codigo) && _oCliente == null)
                return;

            //Si el objeto cliente está vacío. Lo rellenamos con los datos de la propiedad código de cliente
            if (_oCliente == null)
                _oCliente = new Cliente(_cCliente_Codigo);


            // The customer check above runs before tlOk is read. With neither a code nor an
            // object, the click returns silently even if Before handlers approved it. After a
            // veto, the customer object may already have been built.
            if (tlOk)
            {
                //rellenar tabla
                _dtDirecciones = _oCliente._Direcciones();

                if (_Mostrar_en_Formulario)
                {
                    //Mostrar String Selector en formulario
                    Mostrar_Direcciones(_dtDirecciones);

                    if (_Click_After != null)
                        _Click_After(this, _drFilaSeleccionada);
                }
                else
                {
                    // UMostrar String Selector en formulario contextual
                    //Creamos el menú contextual
                    System.Windows.Forms.ContextMenuStrip loStrip = new ContextMenuStrip();


                    // i numbers the items, so each item's Name is its row position, which
                    // Evento_Codigo_Elegido parses back into an index.
                    int i = 0;
                    // Every column, including linea, goes into the menu text; only the dialog path
                    // hides linea.
                    int nColCount = _dtDirecciones.Columns.Count;
                    foreach (DataRow drRow in _dtDirecciones.Rows)
                    {
                        //Creamos un menú para cada búsqueda
                        ToolStripMenuItem toTool = new System.Windows.Forms.ToolStripMenuItem();
                        toTool.Name = i.ToString();
                        //Text = es lo que se muestra por pantalla; el Tag guarda la concatenación de todas las columnas
                        for (int j = 0; j < nColCount; j++)
                        {
                            // Example: a row with linea 1, street "Mayor 5  " and city "Lugo"
                            // gives "1 - Mayor 5 - Lugo". Trailing spaces are trimmed, and no
                            // separator follows the last column.
                            toTool.Text = toTool.Text + drRow[j].ToString().TrimEnd();
                            // ?. turns the initial null Tag into an empty string, so Tag ends up
                            // with the same text as Text.
                            toTool.Tag = toTool.Tag?.ToString() + drRow[j].ToString().TrimEnd();
                            if (j < nColCount - 1)
                            {
                                toTool.Text = toTool.Text + " - ";
                                toTool.Tag = toTool.Tag?.ToString() + " - ";
                            }
                        }

                        toTool.Click += new System.EventHandler(Evento_Codigo_Elegido);
                        loStrip.Items.Add(toTool);
                        i++;
                    }

                    // As the button's ContextMenuStrip, this menu also appears on later
                    // right-clicks.
                    this.ContextMenuStrip = loStrip;
                    // (0, Height) is the button's bottom-left corner in client coordinates.
                    // Converted to screen coordinates, it places the menu just below the button.
                    System.Drawing.Point pt = new System.Drawing.Point(0, this.Height);
                    pt = this.PointToScreen(pt);
                    this.ContextMenuStrip.Show(pt);
                }
            }
        }

        private void Evento_Codigo_Elegido(object sender, System.EventArgs e)
        {
            // The cast holds because only items built in the click handler subscribe here.
            System.Windows.Forms.ToolStripMenuItem cur = (System.Windows.Forms.ToolStripMenuItem)sender;
           
            //Seleccionamos el código del indice elegido
            _nMultiSelectIndex = System.Convert.ToInt32(cur.Name);

            //Montamos y devolvemos el string del elemento seleccionado
            if (_nMultiSelectIndex < _dtDirecciones.Rows.Count)
                _drFilaSeleccionada = _dtDirecciones.Rows[_nMultiSelectIndex];

            // Reset once the row is kept in _drFilaSeleccionada; the next accepted click reloads
            // the table from the customer.
            _nMultiSelectIndex = -1;
            _dtDirecciones = new DataTable();

            //Evento de elemento seleccionado
            _Evento_Elemento_Seleccionado();

            if (_Click_After != null)
                _Click_After(this, _drFilaSeleccionada);

        }

        /// <summary>
        /// Protected so derived buttons can raise the same selection event with the current row.
        /// </summary>
        protected void _Evento_Elemento_Seleccionado()
        {
            if (_Elemento_Seleccionado != null)
                _Elemento_Seleccionado(_drFilaSeleccionada);
        }

        //Métodos

        /// <summary>
        /// Muestra las direcciones en un formulario
        /// </summary>
        private void Mostrar_Direcciones(DataTable toDirecciones)
        {

            // A null or empty table shows an information message through the owning FormBase
            // instead of opening the dialog.
            if (toDirecciones != null && toDirecciones.Rows.Count > 0)
            {
                var loSeleccionar = new Seleccionar();
                loSeleccionar._DataTable = toDirecciones;
                loSeleccionar._Titulo = "Direcciones de envío";
                loSeleccionar.Height = 400;
                loSeleccionar.Width = 800;
                // When _Tactil is set, the dialog uses the touch form type.
                if (_Tactil)
                    loSeleccionar._TipoFormulario = brinoria.formul._TiposFormulario.Tactil;

                //Añadimos en el datatable la propiedad de NO visualizar
                toDirecciones.Columns["linea"].ExtendedProperties.Add("NoVisible", true);

                // With _lModo_Consulta, which is true by default, the accept button is hidden and
                // the cancel button reads Salir.
                if (_lModo_Consulta)
                {
                    loSeleccionar._Boto_Aceptar = false;
                    loSeleccionar._Texto_Cancelar = "Salir";
                }


                loSeleccionar._ShowDialog();

                // Only an OK result copies the row and raises _Elemento_Seleccionado. Any other
                // result leaves _drFilaSeleccionada unchanged.
                if (loSeleccionar.DialogResult == DialogResult.OK)
                {
                    _drFilaSeleccionada =  loSeleccionar._DataRowSelect;
                    _Evento_Elemento_Seleccionado();
                    
                }

                loSeleccionar = null;

            }
            else
            {
                ((brinoria.formul.FormBase)this.FindForm())._MessageBox("El cliente no tiene direcciones asignadas.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

        }

    }
}
