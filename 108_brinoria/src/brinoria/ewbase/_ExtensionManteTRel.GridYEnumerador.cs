/*
 * Builds column definitions for a TRel maintenance grid and keeps the bound line objects in step
 * with edits made in that grid. Each _AddCampoTRel overload creates an ewCampoTRel and registers
 * it under its property name in both manteTRelBase._ListDefCampos and the principal maintenance's
 * _ListDefCampos. Visible fields get column order numbers from OrdenAddon. _Configurar_Grid then
 * adds a text box column for each visible definition in the base list. When a cell changes outside
 * loading, its bound column name is looked up in the principal list and resolved again through the
 * base, and the value is written to the row's bound item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using brinoria.enumerations;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.functions;

namespace brinoria.ewbase
{
    public partial class _ExtensionManteTRel<_LinTRel, _ClaveTRel> : IExtensionManteTRel, IManteTRel, IDisposable, ITraspasoSiguienteEjercicio, IEnumerable<ILinTRel> where _LinTRel : ILinTRel where _ClaveTRel : IClaves
    {
        // Esta Clase sirve como extension del control de MantenimientoTRel estándar.
        // De este modo podremos añadir o quitar métodos usados comunmente o en algún mantenimiento de tipología TRel.

        protected ewCampoTRel _AddCampoTRel(
            string tcPropiedadLinTRel,
            string tcCampoTabla,
            ewCampoTRel.Visible teVisible,
            ewCampoTRel.Updatable teUpdatable,
            ewCampoTRel.Editable teEditable,
            System.Windows.Forms.DataGridViewAutoSizeColumnMode teAutoSize,
            string tcTitulo = "",
            gridColumnsTypes teTipoColumna = gridColumnsTypes.Texto,
            Object toMascara = null,
            List<Object> toComboValues = null,
            string tcTextButton = ""
            )
        {
            // Creamos el campo ...
            ewCampoTRel oNew = new ewCampoTRel();
            oNew._Nombre = tcPropiedadLinTRel;
            oNew._CampoTabla = tcCampoTabla;

            oNew._Visible = teVisible == ewCampoTRel.Visible.Si;
            oNew._Updatable = teUpdatable == ewCampoTRel.Updatable.Si;
            oNew._Editable = teEditable == ewCampoTRel.Editable.Si;

            // An empty title falls back to the property name, so a field registered as "Importe"
            // with no title is shown as "Importe".
            if (tcTitulo == "")
            {
                oNew._Titulo = tcPropiedadLinTRel;
            }
            else
            {
                oNew._Titulo = tcTitulo;
            }
            oNew._TipoColumna = teTipoColumna;
            oNew._oewManteTRel = this;

            // This overload sizes the column through the auto size mode and leaves the fixed width
            // at zero.
            oNew._AnchoColumna = 0;
            oNew._AutoModeSizeColumna = teAutoSize;

            oNew._ComboValues = toComboValues;
            oNew._TextButton = tcTextButton;

            // An ewMascara is kept as the mask and a string as a format string; a mask of any
            // other type is ignored.
            if (toMascara != null)
            {
                if (toMascara is ewMascara)
                {
                    oNew._Mascara = (ewMascara)toMascara;
                }
                else if (toMascara is string)
                {
                    oNew._FormatString = toMascara.ToString();
                }
            }

            // The field takes the maintenance's table only when it has none of its own.
            if (string.IsNullOrWhiteSpace(oNew._Tabla)) { oNew._Tabla = this._Tabla; }


            // Only visible fields with no order yet consume a number, e.g. with OrdenAddon at 10
            // two visible fields get 10 and 20 and the counter ends at 30, while hidden fields
            // leave it unchanged.
            if (oNew._Visible && oNew._ColumnOrder == 0)
            {
                oNew._ColumnOrder = OrdenAddon;
                OrdenAddon += 10;
            }

            // .. y lo añadimos a la coleccion de campos del mantTRel Base
            manteTRelBase._ListDefCampos.Add(tcPropiedadLinTRel, oNew);
            // Y a su vez a los del mante que hace de auxiliar para poder acceder al campo desde el .ini
            ((dynamic)ManteTRelPrincipal)._ListDefCampos.Add(tcPropiedadLinTRel, oNew);

            // Both dictionaries hold this same instance, so later changes made through the
            // returned field are seen from either one. A repeated property name makes
            // Dictionary.Add throw before this point.
            return oNew;
        }

        /// <summary>
        /// Same steps as the other overload, but it takes a fixed column width and does not set
        /// _AutoModeSizeColumna.
        /// </summary>
        protected ewCampoTRel _AddCampoTRel(
            string tcPropiedadLinTRel,
            string tcCampoTabla,
            ewCampoTRel.Visible teVisible,
            ewCampoTRel.Updatable teUpdatable,
            ewCampoTRel.Editable teEditable,
            string tcTitulo = "",
            gridColumnsTypes teTipoColumna = gridColumnsTypes.Texto,
            Object toMascara = null,
            decimal tnAnchoColumna = 0.0m,
            List<Object> toComboValues = null,
            string tcTextButton = ""

            )
        {
            // Creamos el campo ...
            ewCampoTRel oNew = new ewCampoTRel();
            oNew._Nombre = tcPropiedadLinTRel;
            oNew._CampoTabla = tcCampoTabla;

            oNew._Visible = teVisible == ewCampoTRel.Visible.Si;
            oNew._Updatable = teUpdatable == ewCampoTRel.Updatable.Si;
            oNew._Editable = teEditable == ewCampoTRel.Editable.Si;

            if (tcTitulo == "")
            {
                oNew._Titulo = tcPropiedadLinTRel;
            }
            else
            {
                oNew._Titulo = tcTitulo;
            }
            oNew._TipoColumna = teTipoColumna;
            oNew._oewManteTRel = this;

            oNew._AnchoColumna = tnAnchoColumna;

            oNew._ComboValues = toComboValues;
            oNew._TextButton = tcTextButton;

            if (toMascara != null)
            {
                if (toMascara is ewMascara)
                {
                    oNew._Mascara = (ewMascara)toMascara;
                }
                else if (toMascara is string)
                {
                    oNew._FormatString = toMascara.ToString();
                }
            }

            if (string.IsNullOrWhiteSpace(oNew._Tabla)) { oNew._Tabla = this._Tabla; }


            if (oNew._Visible && oNew._ColumnOrder == 0)
            {
                oNew._ColumnOrder = OrdenAddon;
                OrdenAddon += 10;
            }

            // .. y lo añadimos a la coleccion de campos del mantTRel Base
            manteTRelBase._ListDefCampos.Add(tcPropiedadLinTRel, oNew);
            // Y a su vez a los del mante que hace de auxiliar para poder acceder al campo desde el .ini
            ((dynamic)ManteTRelPrincipal)._ListDefCampos.Add(tcPropiedadLinTRel, oNew);

            return oNew;
        }

        /// <summary>
        /// Call this after all fields are registered; fields added later get no column, and hidden
        /// fields never get one.
        /// </summary>
        public virtual void _Configurar_Grid()
        {
            foreach (KeyValuePair<string, ewCampoTRel> poCampo in manteTRelBase._ListDefCampos)
            {
                if (poCampo.Value._Visible)
                {
                    ((dynamic)ManteTRelPrincipal)._addTextBoxCol(poCampo.Value);
                }
            }
        }

        public virtual void _LoadItems(DataTable datatableinicial)
        {
            // Sin implementación, dejamos que sea el DLL el que indique qué hacer tras
            //  ... la invocación a los métodos de rellenar la grid.
        }

        /// <summary>
        /// Delegates to FUNCTIONS._GetPropiedades with this object, the principal maintenance and
        /// an empty list of required properties.
        /// </summary>
        public Dictionary<string, object> _GetPropiedades(BindingList<_LinTRel> items)
        {
            List<string> lstPropiedadesRequeridas = new List<string>();

            return brinoria.functions.FUNCTIONS._GetPropiedades(this, lstPropiedadesRequeridas, _ewMantePrincipal, null);
        }

        private void localgrid_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, which has no bound item to update.
            if (e.RowIndex == -1) 
            { 
                return; 
            }

            // Si se está cargando la grid...
            if (_bIsLoading)
            {
                // No hacemos nada más.
                return;
            }

            // Si es un valor a actualizar
            brinoria.objetos.ewgrid oGrid = (brinoria.objetos.ewgrid)sender;
            System.Windows.Forms.DataGridViewCell oCelda = oGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // The bound column name is used as the key into the principal list, which is keyed by
            // property name. The lookup therefore only matches columns whose DataPropertyName
            // equals a registered property name.
            string cCampoTabla = oCelda.OwningColumn.DataPropertyName;

            if (((dynamic)ManteTRelPrincipal)._ListDefCampos.ContainsKey(cCampoTabla))
            {
                ewCampoTRel oDef = (ewCampoTRel)((dynamic)ManteTRelPrincipal)._ListDefCampos[cCampoTabla];
                // The definition is re-resolved in the base by its table field. If the base has no
                // match, nothing is written.
                oDef = manteTRelBase.GetDefCampoFromFieldName(oDef._CampoTabla);
                if (oDef != null)
                {
                    // Recojo el registro de detalle actual
                    ILinTRel oTRel = (ILinTRel)oGrid.Rows[e.RowIndex].DataBoundItem;
                    // The cell value is copied to the named property of the row's bound line
                    // through the base maintenance.
                    manteTRelBase.SetPropertyValue(oTRel, oDef._Nombre, oCelda.Value);
                }
            }
        }
        private void localgrid_VisibleChanged(object sender, EventArgs e)
        {
            // The grid is refreshed only when it becomes visible, not when it is hidden.
            if(((ewgrid)sender).Visible)
            {
                _Refrescar_Grid();
            }
        }

        public BindingList<_LinTRel> _Items
        {
            // Returns the base maintenance's list itself, so adding or removing items here changes
            // the base.
            get { return manteTRelBase._Items; }
        }

        public Dictionary<string, object> _Addons { get; set; }

        public AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; set; }

        #region IEnumerable Members
        public IEnumerator<ILinTRel> GetEnumerator()
        {
            foreach (_LinTRel elem in _Items)
            {
                // A null item fails this test and ends the whole enumeration, so lines after it
                // are not returned.
                if (!(elem is ILinTRel))
                {
                    yield break;
                }
                yield return elem;
            }
        }
        /// <summary>
        /// The non-generic enumerator walks the list directly and does not stop at null items.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _Items.GetEnumerator();
        }
        #endregion
    }
}
