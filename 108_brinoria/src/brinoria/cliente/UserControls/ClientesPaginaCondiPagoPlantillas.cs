/*
 * Shows a customer's sales templates in the upper grid and, for the template selected there, that
 * template's lines in the lower grid. Each line's boxes, units and weight are replaced by the
 * customer's own figures when exactly one matching record exists. The constructor wires the grid
 * events and stores the customer and form, then Inicializar builds both grids' columns and loads
 * templates before lines through the customer's _TRelPlantillasVenta and
 * _TRelPlantillasVentaLineas collections, which get the grids attached. A selection change in the
 * upper grid goes to _Refrescar_Detalle, which makes that template current and reloads its lines.
 * The button opens the selected template's maintenance, reloads the templates and queues a step
 * that returns focus to the same template and column.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;

#endregion

namespace brinoria.cliente.UserControls
{
    /// <summary>
    /// Página de plantillas de venta del cliente
    /// </summary>
    public partial class ClientesPaginaCondiPagoPlantillas : PaginaManteBase, ITabMante
    {
        #region Propiedades

        #region _From

        /// <summary>
        ///     Propiedad para saber si la página está en el formulario de cuentas contables
        /// </summary>
        public bool _FromCuentasContables 
        {
            get
            {
                // True only when a form was passed in and its Name is exactly
                // "frmCuentasContables"; with no form, as after the parameterless constructor, it
                // is false.
                return _oForm != null && _oForm.Name == "frmCuentasContables";
            }
        }
        #endregion
        #region _Grid

        /// <summary>
        ///     Propiedad para plantillas
        /// </summary>
        public ewgrid _Grid
        {
            get { return ewgridPlantillas; }
            // The setter only swaps the field: the handlers attached by eventosControles and the
            // control placed by InitializeComponent stay with whichever grid was in the field at
            // that time.
            set { ewgridPlantillas = value; }
        }
        #endregion

        #region Grid Plantillas
     
        /// <summary>
        ///     Propiedad para plantillas detalle
        /// </summary>
        public ewgrid _GridDetalle
        {
            get { return ewgridPlantillasDetalle; }
            // As with _Grid, replacing this field does not move the RowPrePaint handler or the
            // control shown on screen.
            set { ewgridPlantillasDetalle = value; }
        }
        #endregion

        /// <summary>
        /// Propiedad que devuelve el cliente actual
        /// </summary>
        public Cliente _oCliente
        {
            // A direct cast of the shared _ewMante, so every data step here needs a Cliente stored
            // first; any other ewMante type throws InvalidCastException on first use.
            get { return (Cliente)_ewMante; }
        }

        /// <summary>
        /// Propiedad que devuelve el codigo del cliente actual
        /// </summary>
        public string _Cliente
        {
            // This code is the Cliente value that each lookup in BuscarPlantillaCliente filters
            // on.
            get { return _ewMante._Codigo; }
        }
        #endregion

        #region Campos
        /// <summary>
        /// Read once per instance, before any constructor body runs, so it is already set when
        /// CrearEstructuraPlantillaLineas decides whether to add the Talla and Color columns; a
        /// null variable converts to false.
        /// </summary>
        private readonly bool _lUsaTallaColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        #endregion

        #region Constructores
        /// <summary>
        ///     Constructor por defecto
        /// </summary>
        public ClientesPaginaCondiPagoPlantillas()
        {
            // Builds only the designer controls: no customer, form, event wiring or data load
            // happens here.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor que se inicializa con el cliente y el formulario de la página
        /// </summary>
        /// <param name="toCliente">Cliente para plantilla</param>
        /// <param name="loForm">Formulario que contiene la página</param>
        public ClientesPaginaCondiPagoPlantillas(ewMante toCliente, FormBase loForm = null)
        {
            InitializeComponent();
            // When DesignMode is true the event wiring and data load are skipped, leaving only the
            // designed layout.
            if (!DesignMode)
            {
                // Handlers are attached before any data is loaded, so any selection change raised
                // while Inicializar fills the grids already reaches _Refrescar_Detalle.
                eventosControles();
         
                // The customer must be stored before Inicializar, because every load step reads it
                // through _oCliente.
                _ewMante = toCliente;
                _oForm = loForm;
                Inicializar();
            }
        }
        #endregion

        #region Métodos

        #region Inicializar
        /// <summary>
        /// Inicializa el userControl de plantillas
        /// </summary>
        private void Inicializar()
        {
            // The lower title reads "Detalle Concepto" when EsAsesorContable is true and "Detalle
            // Artículo" otherwise.
            TituloArticulosConceptos._Titulo = "Detalle " + ( !EsAsesorContable() ? "Artículo" : "Concepto");
            // Columns are created before data is loaded, and the templates are loaded before their
            // lines.
            CrearEstructuraPlantilla();
            CrearEstructuraPlantillaLineas();
            CargarDatosPlantilla();
            CargarDatosPlantillaLineas();
        }
        #endregion
        #region Eventos controles

        /// <summary>
        /// Creacion de los eventos
        /// </summary>
        protected override void eventosControles()
        {
            // Each handler is removed before being added, so calling eventosControles again still
            // leaves one subscription per event rather than two.
            ewgridPlantillas.SelectionChanged -= EwgridPlantillas_SelectionChanged;
            ewgridPlantillas.SelectionChanged += EwgridPlantillas_SelectionChanged;

            ewgridPlantillas.RowPrePaint -= EwgridPlantillas_RowPrePaint;
            ewgridPlantillas.RowPrePaint += EwgridPlantillas_RowPrePaint;

            ewgridPlantillasDetalle.RowPrePaint -= EwgridPlantillasDetalle_RowPrePaint;
            ewgridPlantillasDetalle.RowPrePaint += EwgridPlantillasDetalle_RowPrePaint;
        }

        /// <summary>
        /// Evento para poner el grid de las líneas de la plantilla Detalle con el ancho automático de las columnas
        /// </summary>
        /// <param name="sender">Origen del evento</param>
        /// <param name="e">Argumentos del evento</param>
        private void EwgridPlantillasDetalle_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            //Consigo Poner Todas las columnas como si tuvieran Autosize = fill
            ewgridPlantillasDetalle.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            
            // Only data rows, with an index of zero or more, get styled.
            if (e.RowIndex >= 0)
            {
                // Start from the system colours, replaced by the grid's own cell colours when it
                // has styles applied.
                PlantillasVentaLineas.PlantillaVentaLineas plantILLA = (PlantillasVentaLineas.PlantillaVentaLineas)ewgridPlantillasDetalle.Rows[e.RowIndex].DataBoundItem;
                Color colorFuente = SystemColors.ControlText;
                Color colorFondo = SystemColors.Window;

                //Si el grid tiene estilos propios aplicados
                if (ewgridPlantillasDetalle._AplicarEstilos)
                {
                    colorFuente = ewgridPlantillasDetalle._ColorFuenteCelda;
                    colorFondo = ewgridPlantillasDetalle._ColorFondoCelda;
                }
                FontStyle estiloFuente = FontStyle.Regular;
                // A line with a definition but no VAT type counts as a concept: for example
                // _Definicion filled and _TipoIVA blank gives italic blue text on the window
                // colour, overriding any grid style, while an article line stays regular.
                if (!string.IsNullOrWhiteSpace(plantILLA._Definicion) && string.IsNullOrWhiteSpace(plantILLA._TipoIVA)) // Es concepto
                {
                    estiloFuente = FontStyle.Italic;
                    colorFuente = Color.Blue;
                    colorFondo = SystemColors.Window;
                }
                // A font is only created when the cell's differs from the grid's in name, size or
                // style, so no paint leaves an unused Font behind.
                Font fuente = ewgridPlantillasDetalle.Rows[e.RowIndex].Cells["_Definicion"].Style.Font;
                Font fuenteGrid = ewgridPlantillasDetalle.DefaultCellStyle.Font;
                // Example: on the first paint the cell font is null, so one font is built from the
                // grid default with the chosen style; later paints with the same style, size and
                // name reuse it.
                if (fuente == null || fuente.Style != estiloFuente || fuente.Size != fuenteGrid.Size || fuente.Name != fuenteGrid.Name)
                {
                    ewgridPlantillasDetalle.Rows[e.RowIndex].Cells["_Definicion"].Style.Font = new Font(fuenteGrid, estiloFuente);
                }
                // Colours are written only when they differ, so repeated paints of an unchanged
                // row do not reassign the row style.
                if (colorFuente != ewgridPlantillasDetalle.Rows[e.RowIndex].DefaultCellStyle.ForeColor)
                {
                    ewgridPlantillasDetalle.Rows[e.RowIndex].DefaultCellStyle.ForeColor = colorFuente;
                }
                if (colorFondo != ewgridPlantillasDetalle.Rows[e.RowIndex].DefaultCellStyle.BackColor)
                {
                    ewgridPlantillasDetalle.Rows[e.RowIndex].DefaultCellStyle.BackColor = colorFondo;
                }
            }
        }

        /// <summary>
        /// Runs before each row of the template grid is painted and reapplies the same sizing that
        /// CargarDatosPlantilla sets.
        /// </summary>
        private void EwgridPlantillas_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            //Ajusta las columnas al contenido y la del nombre al ancho restante
            ewgridPlantillas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            // Needs a column named "_Nombre" at paint time; the column indexer throws if there is
            // none.
            ewgridPlantillas.Columns["_Nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }
        #endregion

        /// <summary>
        /// Comprueba si es asesoria Contable
        /// </summary>
        /// <returns></returns>

        private bool EsAsesorContable()
        {
            // Convert.ToInt32 turns a null variable into 0, so a missing setting counts as no
            // advisory number.
            var numeroDeAsesoria = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            // Either condition suffices: _Solucion 1 gives true whatever the variable holds, while
            // _Solucion 2 with a variable of 0 gives false and the "Artículo" title.
            return EW_GLOBAL._Solucion == 1 || numeroDeAsesoria > 0;
        }

        #region CrearEstructuraPlantilla
        /// <summary>
        /// Crear la estructura de las plantillas tipo venta
        /// </summary>
        private void CrearEstructuraPlantilla()
        {
            ewgridPlantillas.Columns.Clear();
            ewgridPlantillas.AutoGenerateColumns = false;
            ewgridPlantillas.ReadOnly = true;

            using (ewDataGridViewTextBoxColumn loColumnPlantilla = new ewDataGridViewTextBoxColumn())
            {
                loColumnPlantilla.Name = "PLANTILLA";
                loColumnPlantilla.HeaderText = "Plantilla";
                loColumnPlantilla.ValueType = typeof (string);
                loColumnPlantilla.Visible = true;
                loColumnPlantilla._NoParar = false;
                loColumnPlantilla.ReadOnly = true;
                loColumnPlantilla.ToolTipText = "Plantilla";
                loColumnPlantilla.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;


                ewgridPlantillas.Columns.Add(loColumnPlantilla);
            }

            using (ewDataGridViewTextBoxColumn loColumnNombre = new ewDataGridViewTextBoxColumn())
            {
                loColumnNombre.Name = "NOMBREPLANTILLA";
                loColumnNombre.HeaderText = "Nombre";
                loColumnNombre.ValueType = typeof (string);
                loColumnNombre.Visible = true;
                loColumnNombre._NoParar = false;
                loColumnNombre.ReadOnly = true;
                // Nombre takes the width left over once the other columns size to their displayed
                // cells.
                loColumnNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                loColumnNombre.ToolTipText = "Nombre plantilla";
                ewgridPlantillas.Columns.Add(loColumnNombre);
            }

            using (ewDataGridViewTextBoxColumn loColumnDivisa = new ewDataGridViewTextBoxColumn())
            {
                loColumnDivisa.Name = "DIVISA";
                loColumnDivisa.HeaderText = "Divisa";
                loColumnDivisa.ValueType = typeof(string);
                loColumnDivisa.Visible = true;
                loColumnDivisa._NoParar = false;
                loColumnDivisa.ReadOnly = true;
                loColumnDivisa.ToolTipText = "Divisa";
                loColumnDivisa.DisplayIndex = 3;
                loColumnDivisa.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                ewgridPlantillas.Columns.Add(loColumnDivisa);
            }
        }
        #endregion
        #region Crear estructura plantillas detalle
        /// <summary>
        /// Crear la estructura de las líneas de las plantillas tipo venta
        /// </summary>
        private void CrearEstructuraPlantillaLineas()
        {
            ewgridPlantillasDetalle.Columns.Clear();
            ewgridPlantillasDetalle.AutoGenerateColumns = false;
            ewgridPlantillasDetalle.ReadOnly = true;

            using (ewDataGridViewTextBoxColumn loColumnArticulo = new ewDataGridViewTextBoxColumn())
            {
                loColumnArticulo.Name = "ARTICULO";
                loColumnArticulo.HeaderText = "Artículo";
                loColumnArticulo.ValueType = typeof (string);
                loColumnArticulo.Visible = true;
                loColumnArticulo._NoParar = false;
                loColumnArticulo.ReadOnly = true;
                loColumnArticulo.Width = 75;
                loColumnArticulo.ToolTipText = "Artículo";

                ewgridPlantillasDetalle.Columns.Add(loColumnArticulo);
            }

            using (ewDataGridViewTextBoxColumn loColumnDefinicion = new ewDataGridViewTextBoxColumn())
            {
                loColumnDefinicion.Name = "DEFINICION";
                loColumnDefinicion.HeaderText = "Definición";
                loColumnDefinicion.ValueType = typeof (string);
                loColumnDefinicion.Visible = true;
                loColumnDefinicion._NoParar = false;
                loColumnDefinicion.ReadOnly = true;
                loColumnDefinicion.Width = 200;
                loColumnDefinicion.ToolTipText = "Definición";
                ewgridPlantillasDetalle.Columns.Add(loColumnDefinicion);
            }

            // Talla and Color exist only when wl_color was true, so this grid's column count
            // differs between setups.
            if (_lUsaTallaColor)
            {
                using (ewDataGridViewTextBoxColumn loColumnTalla = new ewDataGridViewTextBoxColumn())
                {
                    loColumnTalla.Name = "TALLA";
                    loColumnTalla.HeaderText = "Talla";
                    loColumnTalla.ValueType = typeof (string);
                    loColumnTalla.Visible = true;
                    loColumnTalla._NoParar = false;
                    loColumnTalla.ReadOnly = true;
                    loColumnTalla.Width = 70;
                    loColumnTalla.ToolTipText = "Talla";
                    ewgridPlantillasDetalle.Columns.Add(loColumnTalla);
                }
                using (ewDataGridViewTextBoxColumn loColumnColor = new ewDataGridViewTextBoxColumn())
                {
                    loColumnColor.Name = "COLOR";
                    loColumnColor.HeaderText = "Color";
                    loColumnColor.ValueType = typeof (string);
                    loColumnColor.Visible = true;
                    loColumnColor._NoParar = false;
                    loColumnColor.ReadOnly = true;
                    loColumnColor.Width = 70;
                    loColumnColor.ToolTipText = "Color";
                    ewgridPlantillasDetalle.Columns.Add(loColumnColor);
                }
            }
            
            using (DataGridViewNumericUpDownColumn loColumnCajas = new DataGridViewNumericUpDownColumn())
            {
                loColumnCajas.Name = "CAJAS";
                loColumnCajas.HeaderText = "Cajas";
                loColumnCajas.ValueType = typeof (int);
                loColumnCajas.Visible = true;
                loColumnCajas._NoParar = false;
                loColumnCajas.ReadOnly = true;
                loColumnCajas.Width = 90;
                loColumnCajas.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Cajas and Unidades use the unit mask for display, Peso and Calcular the weight
                // mask, and Precio and both discounts the amount mask.
                loColumnCajas.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                loColumnCajas.ThousandsSeparator = false;
                loColumnCajas.ToolTipText = "Número de cajas";
                ewgridPlantillasDetalle.Columns.Add(loColumnCajas);
            }

            using (DataGridViewNumericUpDownColumn loColumnUnidades = new DataGridViewNumericUpDownColumn())
            {
                loColumnUnidades.Name = "UNIDADES";
                loColumnUnidades.HeaderText = "Unidades";
                loColumnUnidades.ValueType = typeof (int);
                loColumnUnidades.Visible = true;
                loColumnUnidades._NoParar = false;
                loColumnUnidades.ReadOnly = true;
                loColumnUnidades.Width = 90;
                loColumnUnidades.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                loColumnUnidades.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                loColumnUnidades.ThousandsSeparator = false;
                loColumnUnidades.ToolTipText = "Unidades";
                ewgridPlantillasDetalle.Columns.Add(loColumnUnidades);
            }

            using (DataGridViewNumericUpDownColumn loColumnPeso = new DataGridViewNumericUpDownColumn())
            {
                loColumnPeso.Name = "PESO";
                loColumnPeso.HeaderText = "Peso";
                loColumnPeso.ValueType = typeof (int);
                loColumnPeso.Visible = true;
                loColumnPeso._NoParar = false;
                loColumnPeso.ReadOnly = true;
                loColumnPeso.Width = 90;
                loColumnPeso.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                loColumnPeso.DefaultCellStyle.Format = _oMascaraPeso._Mascara_Net;
                loColumnPeso.ThousandsSeparator = false;
                loColumnPeso.ToolTipText = "Peso";
                ewgridPlantillasDetalle.Columns.Add(loColumnPeso);
            }

            using (DataGridViewNumericUpDownColumn loColumnCalcular = new DataGridViewNumericUpDownColumn())
            {
                loColumnCalcular.Name = "CALCULAR";
                loColumnCalcular.HeaderText = "Calcular";
                loColumnCalcular.ValueType = typeof (int);
                loColumnCalcular.Visible = true;
                loColumnCalcular._NoParar = false;
                loColumnCalcular.ReadOnly = true;
                loColumnCalcular.Width = 50;
                loColumnCalcular.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                loColumnCalcular.DefaultCellStyle.Format = _oMascaraPeso._Mascara_Net;
                loColumnCalcular.ThousandsSeparator = false;
                loColumnCalcular.ToolTipText = "Calcular";
                ewgridPlantillasDetalle.Columns.Add(loColumnCalcular);
            }

            using (DataGridViewNumericUpDownColumn loColumnPrecio = new DataGridViewNumericUpDownColumn())
            {
                loColumnPrecio.Name = "PRECIO";
                loColumnPrecio.HeaderText = "Precio";
                loColumnPrecio.ValueType = typeof (decimal);
                loColumnPrecio.Visible = true;
                loColumnPrecio._NoParar = false;
                loColumnPrecio.ReadOnly = true;
                loColumnPrecio.Width = 120;
                loColumnPrecio.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                loColumnPrecio.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                loColumnPrecio.ThousandsSeparator = false;
                loColumnPrecio.ToolTipText = "Precio";
                ewgridPlantillasDetalle.Columns.Add(loColumnPrecio);
            }

            using (DataGridViewNumericUpDownColumn loColumnDescuento1 = new DataGridViewNumericUpDownColumn())
            {
                loColumnDescuento1.Name = "DESCUENTO1";
                loColumnDescuento1.HeaderText = "Dto1";
                loColumnDescuento1.ValueType = typeof (decimal);
                loColumnDescuento1.Visible = true;
                loColumnDescuento1._NoParar = false;
                loColumnDescuento1.ReadOnly = true;
                loColumnDescuento1.Width = 120;
                loColumnDescuento1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                loColumnDescuento1.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                loColumnDescuento1.ThousandsSeparator = false;
                loColumnDescuento1.ToolTipText = "Descuento 1";
                ewgridPlantillasDetalle.Columns.Add(loColumnDescuento1);
            }

            using (DataGridViewNumericUpDownColumn loColumnDescuento2 = new DataGridViewNumericUpDownColumn())
            {
                loColumnDescuento2.Name = "DESCUENTO2";
                loColumnDescuento2.HeaderText = "Dto2";
                loColumnDescuento2.ValueType = typeof (decimal);
                loColumnDescuento2.Visible = true;
                loColumnDescuento2._NoParar = false;
                loColumnDescuento2.ReadOnly = true;
                loColumnDescuento2.Width = 120;
                loColumnDescuento2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                loColumnDescuento2.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                loColumnDescuento2.ThousandsSeparator = false;
                loColumnDescuento2.ToolTipText = "Descuento 2";
                ewgridPlantillasDetalle.Columns.Add(loColumnDescuento2);
            }

            using (ewDataGridViewTextBoxColumn loColumnTarifa = new ewDataGridViewTextBoxColumn())
            {
                loColumnTarifa.Name = "TARIFA";
                loColumnTarifa.HeaderText = "Tarifa";
                loColumnTarifa.ValueType = typeof (string);
                // Tarifa is added to the grid but hidden from view.
                loColumnTarifa.Visible = false;
                loColumnTarifa._NoParar = false;
                loColumnTarifa.ReadOnly = true;
                loColumnTarifa.Width = 70;
                loColumnTarifa.ToolTipText = "Color";
                ewgridPlantillasDetalle.Columns.Add(loColumnTarifa);
            }

            // Under Fill the widths set above no longer fix the column sizes; the grid shares its
            // full width among the visible columns.
            ewgridPlantillasDetalle.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }
        #endregion

        #region Cargar datos Plantilla
        /// <summary>
        /// Mete los datos en el grid de las plantillas
        /// </summary>
        private void CargarDatosPlantilla()
        {
            PlantillasVenta oPlantillas = _oCliente._TRelPlantillasVenta;
            // The grid is attached only when the collection has none, so a grid set earlier, for
            // example by _Binding, is kept.
            if (oPlantillas._Grid == null)
            {
                oPlantillas._Grid = ewgridPlantillas;
            }

            // Loading comes after the grid is attached, so the collection already has its grid
            // when _Load runs.
            _oCliente._TRelPlantillasVenta._Load(); 

            ewgridPlantillas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            // Like the RowPrePaint handler, this needs a column named "_Nombre".
            ewgridPlantillas.Columns["_Nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            ewgridPlantillas.Refresh();
        }
        #endregion

        #region Cargar datos Plantilla Líneas
        /// <summary>
        /// Metodo que carga los datos de las líneas de la plantilla, con sus detalles
        /// </summary>
        private void CargarDatosPlantillaLineas()
        {
            PlantillasVentaLineas oPlantillasDetalle = _oCliente._TRelPlantillasVentaLineas;
            // Same attach-once rule as for the templates, here with the detail grid.
            if (oPlantillasDetalle._Grid == null)
            {
                oPlantillasDetalle._Grid = ewgridPlantillasDetalle;
            }

            // This runs again each time the selected template changes, since _Refrescar_Detalle
            // calls this method.
            _oCliente._TRelPlantillasVentaLineas._Load();  

            // Each loaded line may have its quantities replaced by the customer's own record, one
            // query per line: a template with 12 lines runs 12 queries.
            foreach (PlantillasVentaLineas.PlantillaVentaLineas lineaPlantilla in _oCliente._TRelPlantillasVentaLineas._Items) 
            {
                BuscarPlantillaCliente(lineaPlantilla);
            }

            ewgridPlantillasDetalle.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// Metodo que busca si la plantilla detalle tiene un Peso, unidades y cajas diferente a cero en el cliente
        /// </summary>
        /// <param name="lineaPlantilla">Lineas de la plantilla</param>
        private void BuscarPlantillaCliente(PlantillasVentaLineas.PlantillaVentaLineas lineaPlantilla)
        {
            DataTable loPlantillaCliente = new DataTable();
            // Matches PLANCLIART rows on template, customer, article, size and colour; each value
            // passes through DB.SQLString before being joined into the text.
            string lcSQL_Select = " SELECT CAJAS, UNIDADES, PESO "
                                  + " FROM " + DB.SQLDatabase("GESTION", "PLANCLIART")
                                  + " WHERE " + "Plantilla = " + DB.SQLString(lineaPlantilla._Plantilla) 
                                  + " And " + "Cliente = " + DB.SQLString(_Cliente) 
                                  + " AND " + "Articulo = " + DB.SQLString(lineaPlantilla._Articulo) 
                                  + " AND " + "Talla = " + DB.SQLString(lineaPlantilla._Talla) 
                                  + " AND " + "Color = " + DB.SQLString(lineaPlantilla._Color);

            DB.SQLExec(lcSQL_Select, ref loPlantillaCliente);

            // Only a single match is applied: with no row, or with several, the line keeps the
            // values _Load gave it.
            if (loPlantillaCliente.Rows.Count == 1)
            {
                // If a column holds a fraction, Convert.ToInt32 rounds to the nearest integer with
                // ties to even, so 2.5 becomes 2 and 3.5 becomes 4; a DBNull value throws
                // InvalidCastException.
                lineaPlantilla._Cajas = Convert.ToInt32(loPlantillaCliente.Rows[0]["CAJAS"]);
                lineaPlantilla._Unidades = Convert.ToInt32(loPlantillaCliente.Rows[0]["UNIDADES"]);
                lineaPlantilla._Peso = Convert.ToInt32(loPlantillaCliente.Rows[0]["PESO"]);
            }
        }
        #endregion
        #region Eventos plantillas

        #region EW Grid Plantillas - SelectionChanged
        /// <summary>
        /// Método para cuando se seleccione el registro de _oEwgridPlantillas, para saber los detalles de la plantilla concreta
        /// </summary>
        /// <param name="sender">Origen del evento</param>
        /// <param name="e">Argumentos del evento</param>
        private void EwgridPlantillas_SelectionChanged(object sender, EventArgs e)
        {
            // With no current cell, for example on an emptied grid, nothing is refreshed.
            if (ewgridPlantillas.CurrentCell == null)
            {
                return;
            }
            
            // The current row's bound item is cast to a template and its code passed on as text.
            _Refrescar_Detalle(((PlantillasVenta.PlantillaVenta)ewgridPlantillas.CurrentRow.DataBoundItem)._Plantilla.ToString());
        }

        #endregion

        #region Refrescar_Detalle Plantilla
        /// <summary>
        /// Cargamos la plantilla elegida recorriendo la lista de plantillas y refrescando sus líneas
        /// </summary>
        /// <param name="plantilla">Dato de la plantilla</param>
        private void _Refrescar_Detalle(string plantilla)
        {
            // The reload is skipped when the chosen template is already current, so repeated
            // selection events on the same row do not reload its lines and rerun their queries.
            if (_oCliente._TRelPlantillasVenta._CurrentItem == null || _oCliente._TRelPlantillasVenta._CurrentItem._Plantilla != plantilla)
            {
                BindingList<PlantillasVenta.PlantillaVenta> loItems = _oCliente._TRelPlantillasVenta._Items;

                if (loItems.Count > 0)
                {
                    for (int lnPosicion = 0; lnPosicion < loItems.Count; lnPosicion++)
                    {
                        // Linear search by code: only the first template with a matching code is
                        // used, and when none matches nothing changes.
                        if (loItems[lnPosicion]._Plantilla == plantilla)
                        {
                            // The current item is set before the lines are loaded, so
                            // CargarDatosPlantillaLineas runs with the new template already
                            // current.
                            _oCliente._TRelPlantillasVenta._CurrentItem = loItems[lnPosicion];
                            CargarDatosPlantillaLineas();
                            // Currency and rate are copied onto the lines collection after loading
                            // and before its grid configuration is refreshed.
                            _oCliente._TRelPlantillasVentaLineas._Divisa = _oCliente._TRelPlantillasVenta._CurrentItem._Divisa;
                            _oCliente._TRelPlantillasVentaLineas._Tarifa = _oCliente._TRelPlantillasVenta._CurrentItem._Tarifa;
                            _oCliente._TRelPlantillasVentaLineas._RefrescarConfiguracionGrid();

                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region btVerPlantilla_Click
        /// <summary>
        /// Evento que abre el mantenimiento de la plantilla seleccionada y refresca los datos al volver
        /// </summary>
        /// <param name="sender">Objetos de envía el evento</param>
        /// <param name="e">Argumentos del evento</param>
        private void BtVerPlantilla_Click(object sender, EventArgs e)
        {
            // Without a current cell the button does nothing.
            if (ewgridPlantillas.CurrentCell != null)
            {
                // Template code, column name and column index are saved before the dialog opens,
                // because RefrescarDatosPlantillas unbinds and reloads the grid and the current
                // cell is lost.
                string plantilla = Convert.ToString(ewgridPlantillas.CurrentCell.OwningRow.Cells["_Plantilla"].Value);
                string nombreColumna = ewgridPlantillas.CurrentCell.OwningColumn.Name;
                int indiceColumna = ewgridPlantillas.CurrentCell.ColumnIndex;
                // The refresh and focus restore below run only after _Show has returned.
                new brinoria.docsven.PlantillasVenta(plantilla) { _ForzarShowDialog = true }._Show();
                
                RefrescarDatosPlantillas();
                RestaurarFocoEnCeldaEspecificaSimple(plantilla, nombreColumna, indiceColumna);
            }
        }

        /// <summary>
        /// Restaura el foco en la celda de la plantilla indicada
        /// </summary>
        private void RestaurarFocoEnCeldaEspecificaSimple(string codigoPlantilla, string nombreColumna, int indiceColumna)
        {
            // BeginInvoke queues the work on the UI thread to run after the click handler has
            // finished, so it acts on the grid as reloaded.
            this.BeginInvoke(new Action(() =>
            {
                try
                {
                    // Nothing happens if the grid cannot take focus or has no rows.
                    if (ewgridPlantillas.CanFocus && ewgridPlantillas.Rows.Count > 0)
                    {
                        // Buscar y seleccionar la plantilla
                        foreach (DataGridViewRow row in ewgridPlantillas.Rows)
                        {
                            // Matches on the "_Plantilla" cell text; a null cell value never
                            // matches, and only the first matching row is used.
                            if (row.Cells["_Plantilla"].Value?.ToString() == codigoPlantilla)
                            {
                                ewgridPlantillas.Focus();
                                
                                // Intentar por nombre de columna primero
                                if (ewgridPlantillas.Columns.Contains(nombreColumna))
                                {
                                    // Column choice falls back in order: saved name, then saved
                                    // index if still in range, then the first cell. Example: name
                                    // gone and saved index 5 on a row of 3 cells selects cell 0.
                                    ewgridPlantillas.CurrentCell = row.Cells[nombreColumna];
                                }
                                // Si no funciona, usar índice de columna
                                else if (indiceColumna >= 0 && indiceColumna < row.Cells.Count)
                                {
                                    ewgridPlantillas.CurrentCell = row.Cells[indiceColumna];
                                }
                                // Si todo falla, usar primera columna
                                else
                                {
                                    ewgridPlantillas.CurrentCell = row.Cells[0];
                                }
                                
                                row.Selected = true;
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged rather than thrown, since this runs from the message loop
                    // after the click handler has returned.
                    DB.Registrar_Error(ex);
                }
            }));
        }
        #endregion

        #region RefrescarDatosPlantillas
        /// <summary>
        /// Refresco de las plantillas en pantalla
        /// </summary>
        private void RefrescarDatosPlantillas()
        {
            try
            {
                // Both grids are unbound first; DataGridView rows cannot be cleared while the grid
                // is bound, and the detail clear below relies on that.
                ewgridPlantillas.DataSource = null;
                ewgridPlantillasDetalle.DataSource = null;

                // The item list is emptied so _Load starts from an empty list.
                _oCliente._TRelPlantillasVenta._Items.Clear();
                _oCliente._TRelPlantillasVenta._Load();

                // CargarDatosPlantilla attaches the grid if needed and calls _Load once more
                // before setting the column sizing.
                CargarDatosPlantilla();
                // The detail grid is left empty here; its lines are loaded again only through
                // _Refrescar_Detalle.
                ewgridPlantillasDetalle.Rows.Clear();

                ewgridPlantillas.Refresh();
                ewgridPlantillasDetalle.Refresh();
            }
            catch (Exception ex)
            {
                // Any failure is logged and the grids stay as far as the refresh got.
                DB.Registrar_Error(ex);
            }
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Only makes sure each collection has its grid and empties the detail grid when there are
        /// no templates; no data is loaded here.
        /// </summary>
        public override void _Binding()
        {
            PlantillasVenta oPlantillas = _oCliente._TRelPlantillasVenta;
            if (oPlantillas._Grid == null)
            {
                oPlantillas._Grid = ewgridPlantillas;
            }

            // With no templates there are no lines to show, so the detail grid is unbound and then
            // cleared, in that order because a bound grid's rows cannot be cleared.
            if (oPlantillas._Items.Count == 0)
            {
                ewgridPlantillasDetalle.DataSource = null;
                ewgridPlantillasDetalle.Rows.Clear();
            }
            else
            {
                // Otherwise the lines collection gets the detail grid if it has none, and the
                // detail rows are left as they are.
                PlantillasVentaLineas oPlantillasDetalles = _oCliente._TRelPlantillasVentaLineas;
                if (oPlantillasDetalles._Grid == null)
                {
                    oPlantillasDetalles._Grid = ewgridPlantillasDetalle;
                }
            }
        }
    }
}
