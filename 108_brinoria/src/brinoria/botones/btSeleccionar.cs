using brinoria.formul.Forms;
using brinoria.images;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones
{
    /// <summary>
    /// Generic button for choosing a row of _Datatable in a form or a drop-down menu and raising
    /// _Elemento_Seleccionado with it.
    /// </summary>
    public class btSeleccionar : brinoria.objetos.ewbutton
    {
        #region PROPIEDADES

        //Variables
        private DataTable _dtDatosOrigen;
        private int _nMultiSelectIndex = -1;

        private DataRow _drFilaSeleccionada;
        public delegate void Delegar_Elemento_Seleccionado(DataRow toRowSel);

        private bool _lMostrar_en_Formulario = true;
        /// <summary>
        /// The field starts false, matching the default declared in the designer attribute.
        /// </summary>
        private bool _lModo_Consulta = false;


        //Propiedades

        [Bindable(true)]
        [Category("Varios")]
        [DefaultValue(null)]
        [Description("Datos sobre los que hacer la selección.")]
        [Localizable(false)]
        [Browsable(true)]
        public DataTable _Datatable
        {
            get { return _dtDatosOrigen; }
            set { _dtDatosOrigen = value; }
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
        [DefaultValue(false)]
        [Description("Establece los botones disponibles (Aceptar - Cancelar o Salir) y la configuración en función de si esta en modo consulta. El modo consulta NO DISPARA EVENTO DE SELECCION DE ELEMENTO")]
        [Localizable(false)]
        [Browsable(true)]
        public bool _Modo_Consulta
        {
            get { return _lModo_Consulta; }
            set { _lModo_Consulta = value; }
        }



        //Constructor

        public btSeleccionar()
        {

            Text = "";
            _Tooltip = "Botón de selección";
            

            Click += new System.EventHandler(Evento_btSeleccionar_Click);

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

        public delegate void _Click_After_Handler(object sender, DataRow toRowSel);
        public event _Click_After_Handler _Click_After;

        public event Delegar_Elemento_Seleccionado _Elemento_Seleccionado;

        #endregion EVENTOS

        //METODOS

        public void Evento_btSeleccionar_Click(object sender, System.EventArgs e)
        {
            //Variables
            bool tlOk = true;

            //Antes de la carga
            if (_Click_Before != null)
                _Click_Before(this, ref tlOk);

            // The source check comes after _Click_Before so a handler can still fill _Datatable;
            // with no rows neither the selection nor _Click_After happens.
            if (_dtDatosOrigen==null || _dtDatosOrigen.Rows.Count==0)
                return;

            if (tlOk)
            {

                if (_Mostrar_en_Formulario)
                {
                    //Mostrar String Selector en formulario
                    Mostrar_Formulario(_dtDatosOrigen);

                    //Después de la carga
                    if (_Click_After != null)
                        _Click_After(this, _drFilaSeleccionada);
                }
                else
                {
                    // UMostrar String Selector en formulario contextual
                    //Creamos el menú contextual
                    this.ContextMenuStrip = Montar_ContextMenuStrip(_dtDatosOrigen);

                    //Calculamos la posición del menú
                    System.Drawing.Point pt = new System.Drawing.Point(0, this.Height);
                    // Opens the menu just below the button's bottom-left corner.
                    pt = this.PointToScreen(pt);
                    this.ContextMenuStrip.Show(pt);
                }
            }
        }

        //Métodos
        private void Evento_Codigo_Elegido(object sender, System.EventArgs e)
        {
            // Handles a menu item click: the item Name holds the row index given by
            // Montar_ContextMenuStrip.
            System.Windows.Forms.ToolStripMenuItem cur = (System.Windows.Forms.ToolStripMenuItem)sender;

            //Seleccionamos el código del indice elegido
            _nMultiSelectIndex = System.Convert.ToInt32(cur.Name);

            //Montamos y devolvemos el string del elemento seleccionado
            if (_nMultiSelectIndex < _dtDatosOrigen.Rows.Count)
                _drFilaSeleccionada = _dtDatosOrigen.Rows[_nMultiSelectIndex];

            // The source is replaced by an empty table after the row is taken, so _Datatable must
            // be set again before the next click.
            _nMultiSelectIndex = -1;
            _dtDatosOrigen = new DataTable();
            
            //Evento de elemento seleccionado
            _Evento_Elemento_Seleccionado();

            //Después de la carga
            if (_Click_After != null)
                _Click_After(this, _drFilaSeleccionada);

        }

        protected void _Evento_Elemento_Seleccionado()
        {
            if (_Elemento_Seleccionado != null)
                _Elemento_Seleccionado(_drFilaSeleccionada);
        }
        /// <summary>
        /// Muestra los datos sobre los que se hace la selección en un formulario
        /// </summary>
        protected virtual void Mostrar_Formulario(DataTable toDatosOrigen)
        {
            if (toDatosOrigen != null && toDatosOrigen.Rows.Count > 0)
            {
                var loSeleccionar = new Seleccionar();
                loSeleccionar._DataTable = toDatosOrigen;
                loSeleccionar._Titulo = "Direcciones de envío";
                loSeleccionar._Ajustar_Alto_A_Registros = true;
                loSeleccionar.Width = 800;
                if (_Tactil)
                    loSeleccionar._TipoFormulario = brinoria.formul._TiposFormulario.Tactil;

                //Añadimos en el datatable la propiedad de NO visualizar. Esta sería la
                //manera de saber que en la segunda columna hay que filtrar el dato para que no se vea
                toDatosOrigen.Columns["linea"].ExtendedProperties["NoVisible"] = true;
                // Without an accept button the dialog does not return OK, so consultation mode
                // never raises the selection event.
                if (_lModo_Consulta)
                {
                    loSeleccionar._Boto_Aceptar = false;
                    loSeleccionar._Texto_Cancelar = "Salir";
                }


                loSeleccionar._ShowDialog();

                if (loSeleccionar.DialogResult == DialogResult.OK)
                {
                    _drFilaSeleccionada = loSeleccionar._DataRowSelect;
                    _Evento_Elemento_Seleccionado();
                }
                loSeleccionar = null;
            }
            else
            {
                ((brinoria.formul.FormBase)this.FindForm())._MessageBox("El cliente no tiene direcciones asignadas.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

        }

        /// <summary>
        /// Montar strip
        /// </summary>
        /// <param name="_dtDatosOrigen">Datos que se van a recorrer para cargar el strip</param>
        protected virtual ContextMenuStrip Montar_ContextMenuStrip(DataTable _dtDatosOrigen)
        {
            System.Windows.Forms.ContextMenuStrip loStrip = new ContextMenuStrip();
            int i = 0;
            int nColCount = _dtDatosOrigen.Columns.Count;
            foreach (DataRow drRow in _dtDatosOrigen.Rows)
            {
                //Creamos un menú para cada búsqueda
                ToolStripMenuItem toTool = new System.Windows.Forms.ToolStripMenuItem();
                toTool.Name = i.ToString();
                //Text = es lo que se muestra por pantalla; el Tag guarda la concatenación de todas las columnas
                for (int j = 0; j < nColCount; j++)
                {
                    // Example: values "A1 " and "Norte" give the text "A1 - Norte"; the separator
                    // is not added after the last column.
                    toTool.Text = toTool.Text + drRow[j].ToString().TrimEnd();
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

            return loStrip;
        }
    }
}
