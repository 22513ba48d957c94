/*
 * Shows a supplier's discounts: three general percentage fields bound to the maintenance object,
 * and a grid of segmented discounts backed by its `_TRelDescuen` list. The two-argument
 * constructor wires the grid events, stores the maintenance object and form, then sizes the grid
 * columns; this order matters because the column setup reads the supplier. `_Binding` connects or
 * refreshes the three fields, and `_BloquearControles` switches the whole page to read-only. While
 * a record is edited or created, the column-change handler locks the article, brand, family and
 * subfamily cells against one another. Sorting from the grid's filter panel rebuilds the bound
 * list and rebinds the grid.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docscompra.UserControls
{
    public partial class ProveedorPaginaDescuentos : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante
    {
        #region propiedades
        /// <summary>
        /// Obtiene el proveedor casteado de _ewMante
        /// </summary>
        public Proveedor _oProveedor
        {
            // The cast throws InvalidCastException if `_ewMante` holds anything other than a
            // `Proveedor`.
            get { return (Proveedor)this._ewMante; }
        }

        /// <summary>
        /// Obtiene el código del proveedor actual
        /// </summary>
        public string _Proveedor
        {
            // The parameterless constructor does not assign `_ewMante` here, so this getter
            // depends on `_ewMante` being set elsewhere first.
            get { return this._ewMante._Codigo; }
        }

        #endregion

        #region Constructor

        //*****************************************************************************************
        // Nombre: ProveedorPaginaDescuentos
        // Descripcion: Constructor por defecto
        //*****************************************************************************************
        public ProveedorPaginaDescuentos()
        {
            InitializeComponent();
        }


        //*****************************************************************************************
        // Nombre: ProveedorPaginaDescuentos
        // Descripcion: Constructor que recibe un objeto de derivado de ewmante y un formulario asociado
        //*****************************************************************************************
        public ProveedorPaginaDescuentos(brinoria.ewbase.ewMante toProveedor, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                // Handlers are attached before `_ewMante` is assigned; this works because they
                // read `_ewMante` only when the events fire.
                this.eventosControles();
                this._ewMante = toProveedor;
                this._oForm = loForm;
                // This must follow the assignment of `_ewMante`, because `constructorVarios` reads
                // the supplier through `_oProveedor`.
                this.constructorVarios();
            }
        }

        //*****************************************************************************************
        // Nombre: constructorVarios
        // Descripcion: Constructor para el tratamiento de variables dentro 
        //de las imagenes de los descuentos
        //*****************************************************************************************
        private void constructorVarios()
        {
            // Referencio columnas para que tengan el filtro desde cabecera
            this.mtgDescuen._Grid._FiltrarPorColumna = true;

            // Aviso a la mantegrid de sus columnas.

            Proveedor.Descuentos loDtos = this._oProveedor._TRelDescuen;
            // The grid is assigned only when none is set yet, so an existing grid link on the
            // discount list is kept.
            if (loDtos._Grid == null)
            {
                loDtos._Grid = this.mtgDescuen;
            }

            // Carga los valores para a las variables globales para las cabezeras del Grid
            short lnDtosVentas = Convert.ToInt16(brinoria.global.EW_GLOBAL._GetVariable("wn_cAlbDtos"));

            // Pone valor en el tamaño de las columnas
            this.mtgDescuen._Grid.Columns["_Articulo"].Width = 150;
            // The _Marca column is sized only when _lTorbetro is false.
            if (!_lTorbetro)
            {
                this.mtgDescuen._Grid.Columns["_Marca"].Width = 70;
            }
            // `Columns[name]` returns null for an unknown name, so each width line throws
            // NullReferenceException if the grid lacks that column.
            this.mtgDescuen._Grid.Columns["_Familia"].Width = 80;
            this.mtgDescuen._Grid.Columns["_Subfamilia"].Width = 90;
            this.mtgDescuen._Grid.Columns["_Definicion"].Width = 200;
            this.mtgDescuen._Grid.Columns["_Pvp"].Width = 90;
            if (lnDtosVentas > 0)
            {
                this.mtgDescuen._Grid.Columns["_Dto1"].Width = 80;
            }
            if (lnDtosVentas > 1)
            {
                this.mtgDescuen._Grid.Columns["_Dto2"].Width = 80;
            }
            this.mtgDescuen._Grid.Columns["_Unimin"].Width = 85;
            this.mtgDescuen._Grid.Columns["_Unimax"].Width = 85;
            this.mtgDescuen._Grid.Columns["_Fecha_ini"].Width = 100;
            this.mtgDescuen._Grid.Columns["_Fecha_fin"].Width = 100;
        }


        #endregion

        #region eventosControles

        /// <summary>
        /// Each call adds the three handlers again, so calling this twice would run every handler
        /// twice per event.
        /// </summary>
        protected override void eventosControles()
        {
            this.mtgDescuen._Grid._Event_CalendarCell_a_Null += new brinoria.objetos.ewgrid._CalendarCell_a_Null_Handler(this.eventoCalendarCell_a_Null);
            this.mtgDescuen._ColChange += new brinoria.objetos.UserControls.Mantegrid._ColChange_Handler(this.mtgDescuen__ColChange);
            this.mtgDescuen._Grid._SortByColumnInPanelFilter += new brinoria.objetos.ewgrid._SortByColumnInPanelFilter_Handler(EventoDeGrid__SortByColumnInPanelFilter);
        }

        private void EventoDeGrid__SortByColumnInPanelFilter(string sortColumnName, System.ComponentModel.ListSortDirection sortDirection)
        {
            // Sorting is skipped entirely for an empty column name, an unknown column, or fewer
            // than two rows; in those cases the grid is not rebound either.
            if (string.IsNullOrWhiteSpace(sortColumnName)) return;
            if (!this.mtgDescuen._Grid.Columns.Contains(sortColumnName)) return;
            if (this.mtgDescuen._Grid.Rows.Count < 2) return;
            // The grid column name is mapped to the bound property through `DataPropertyName`, so
            // sorting works even when the column name and the property name differ.
            var propertyName = this.mtgDescuen._Grid.Columns[sortColumnName].DataPropertyName;
            var propiedades = typeof(Proveedor.Descuentos.Descuento).GetProperties();
            // If no `Descuento` property matches, the list keeps its order, but the grid is still
            // rebound at the end.
            if (propiedades.Any(p => p.Name.Equals(propertyName)))
            {
                var propiedad = propiedades.FirstOrDefault(p => p.Name.Equals(propertyName));
                // The keys are compared as objects, so the property's values must be comparable.
                // For example, `_Dto1` values 5, 2 and 10 sorted ascending become 2, 5, 10.
                if (sortDirection.Equals(System.ComponentModel.ListSortDirection.Ascending))
                {
                    ((Proveedor)this._ewMante)._TRelDescuen._Items = new System.ComponentModel.BindingList<Proveedor.Descuentos.Descuento>(((Proveedor)this._ewMante)._TRelDescuen._Items.OrderBy(x => propiedad.GetValue(x)).ToList());
                }
                else
                {
                    ((Proveedor)this._ewMante)._TRelDescuen._Items = new System.ComponentModel.BindingList<Proveedor.Descuentos.Descuento>(((Proveedor)this._ewMante)._TRelDescuen._Items.OrderByDescending(x => propiedad.GetValue(x)).ToList());
                }
            }
            // A new `BindingList` replaced `_Items`, and the grid still points at the old one
            // until `DataSource` is set again.
            mtgDescuen._Grid.DataSource = ((Proveedor)this._ewMante)._TRelDescuen._Items;
        }
        //*****************************************************************************************
        // Nombre: mtgDescuen__ColChange
        // Descripcion: Evento de salto de columna en el mante grid
        //*****************************************************************************************
        private void mtgDescuen__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            if (tdgvCurrentCel == null)
            {
                return;
            }
            // Outside editing or new-entry states, the cell keeps its current read-only flag and
            // no TAB is sent.
            if (this._ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro && this._ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                return;
            }
            DataGridViewRow dgvwrRow = this.mtgDescuen._Grid.Rows[tdgvCurrentCel.RowIndex];
            if (dgvwrRow == null)
            {
                return;
            }
            Proveedor.Descuentos.Descuento loDto = (Proveedor.Descuentos.Descuento)dgvwrRow.DataBoundItem;

            // Column indexes 0–3 are taken as article, brand, family and subfamily. Each cell
            // locks when any of the other three fields has text; null fields concatenate as empty.
            // For example, with `_Familia` set to "A", column 0 becomes read-only.
            switch (tdgvCurrentCel.ColumnIndex)
            {
                case 0:
                    tdgvCurrentCel.ReadOnly = (!string.IsNullOrWhiteSpace(loDto._Familia + loDto._Subfamilia + loDto._Marca));//Si esta informado algún campo no se puede modificar articulo-0
                    break;
                case 1:
                    tdgvCurrentCel.ReadOnly = (!string.IsNullOrWhiteSpace(loDto._Articulo + loDto._Familia + loDto._Subfamilia));//Si esta informado algún campo no se puede modificar marca-1
                    break;
                case 2:
                    tdgvCurrentCel.ReadOnly = (!string.IsNullOrWhiteSpace(loDto._Articulo + loDto._Subfamilia+ loDto._Marca));//Si esta informado algún campo no se puede modificar Familia-2
                    break;
                case 3:
                    tdgvCurrentCel.ReadOnly = (!string.IsNullOrWhiteSpace(loDto._Articulo + loDto._Familia+ loDto._Marca));//Si esta informado algún campo no se puede modificar Subfamilia-3
                    break;
            }
            // Sending TAB moves focus past locked cells and `_Definicion`, which raises this
            // handler again for the next cell.
            if (tdgvCurrentCel.ReadOnly || this.mtgDescuen._Grid.Columns[tdgvCurrentCel.ColumnIndex].Name == "_Definicion")
            {
                SendKeys.Send("{TAB}");
            }
        }


        private void eventoCalendarCell_a_Null(object sender, ref DateTime tdData)
        {
            // `DateTime.MinValue` is treated as an empty date and replaced with the current date
            // and time. The result is then written back into the sender, which must be a
            // `DataGridViewCell`.
            if (DateTime.MinValue == Convert.ToDateTime(tdData))
            {
                tdData = DateTime.Now;
            }
            ((DataGridViewCell)sender).Value = tdData;
        }

        #endregion

        #region metodos

        //*****************************************************************************************
        // Nombre: _BloquearControles
        // Descripcion: Metodo para bloquear controles de la pagina.
        //*****************************************************************************************
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // One flag drives all four controls, so the general fields and the grid always lock
            // together.
            this.ewnuDto1._ReadOnly = llReadOnlyPaginas;
            this.ewnuDto2._ReadOnly = llReadOnlyPaginas;
            this.ewnuDtoPP._ReadOnly = llReadOnlyPaginas;
            this.mtgDescuen._ReadOnly = llReadOnlyPaginas;
        }

        //*****************************************************************************************
        // Nombre: _Binding
        // Descripcion: Hace el binding con los datos propios de esta ventana.
        //*****************************************************************************************
        public override void _Binding()
        {
            // Descuentos generales
            if (this.ewnuDtoPP.DataBindings["Value"] != null)
            {
                // On repeat calls, the existing binding is refreshed from the supplier instead of
                // being added again. This relies on the `Value` binding being at index 0.
                this.ewnuDtoPP.DataBindings[0].ReadValue();
            }
            else
            {
                // Formatting is enabled so the supplier's `_ProntoPago` value is converted to the
                // control's `Value` type.
                this.ewnuDtoPP.DataBindings.Add("Value", this._ewMante, "_ProntoPago", true);
            }
            if (this.ewnuDto1.DataBindings["Value"] != null)
            {
                this.ewnuDto1.DataBindings[0].ReadValue();
            }
            else
            {
                // The field is bound to `_Dto1` on the same maintenance object as the
                // prompt-payment field.
                this.ewnuDto1.DataBindings.Add("Value", this._ewMante, "_Dto1", true);
            }
            if (this.ewnuDto2.DataBindings["Value"] != null)
            {
                this.ewnuDto2.DataBindings[0].ReadValue();
            }
            else
            {
                // The field is bound to `_Dto2`; all three general fields share `_ewMante` as
                // their data source.
                this.ewnuDto2.DataBindings.Add("Value", this._ewMante, "_Dto2", true);

            }

            // Descuentos por artículo-marca-dtos
            Proveedor.Descuentos loDtos = this._oProveedor._TRelDescuen;

        }

        //*****************************************************************************************
        // Nombre: _ObtenerDato
        // Descripcion: Obtiene un dato de esta ventana.
        //*****************************************************************************************
        public override object _ObtenerDato(string tcNombreDato)
        {
            // Returns null for every requested name.
            return null;
        }
        #endregion

    }
}
