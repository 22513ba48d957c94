/*
 * Declares the user-interface side of a browser screen: column titles and visibility, the grid,
 * the linked IBrowserData and form, image columns, selection state, and the conditions that gate
 * selecting or unmarking rows. Callers can filter, print, refresh, select a row by key and move
 * focus to the search box. They can also listen to _SelectedCellValueChanged.
 */
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;

namespace brinoria.interficies
{
    public interface IBrowserUI
    {
        string _Titulo  // Titulo del Browser
        {
            get;
            set;
        }

        string _Campos_No_Visibles  // Campos no visibles
        {
            get;
            set;
        }

        string _Titulos_Campos  // Titulos De Los campos
        {
            get;
            set;
        }

        string _Titulos_Campos_No_Visibles  // Títulos de los campos que pueden ser cambados de visible a no visible
        {
            get;
            set;
        }

        bool _Seleccion_Multiple // Permite la selección multiple de fila
        {
            get;
            set;
        }

        string NombreMantenimiento
        {
            get;
            set;
        }

        /// <summary>
        /// The data object behind the grid; it can be swapped through this setter, while the grid
        /// itself is exposed read-only as _Grid.
        /// </summary>
        IBrowserData _BrowserData
        {
            get;
            set;
        }

        brinoria.formul.FormBase _FormBase
        {
            get;
            set;
        }

        Dictionary<string, Image> _ListImagesFields
        {
            get;
            set;
        }

        Dictionary<string, string> _ColumnsImageField
        {
            get;
            set;
        }

        Dictionary<string, object> _Codigo_List
        {
            get;
            set;
        }

        Dictionary<string, object> _Codigo_List_Desmarcado
        {
            get;
            set;
        }

        /// <summary>
        /// _Todo_Seleccionado, _Maximo and _Minimo have no setter, so only the implementation
        /// changes them.
        /// </summary>
        bool _Todo_Seleccionado
        {
            get;
        }

        string _Maximo
        {
            get;
        }

        string _Minimo
        {
            get;
        }

        /// <summary>
        /// Each selection or unmark condition has a matching message property.
        /// </summary>
        string _CondicionSeleccionar
        {
            get;
            set;
        }

        string _CondicionSeleccionarMensaje
        {
            get;
            set;
        }

        string _CondicionDesmarcar
        {
            get;
            set;
        }

        string _CondicionDesmarcarMensaje
        {
            get;
            set;
        }

        object Tag
        {
            get;
            set;
        }

        DataGridView _Grid
        {
            get;
        }

        brinoria.formul.Clases.Browser _Browser
        {
            get;
            set;
        }

        bool _IsLoading
        {
            get;
            set;
        }

        bool _EsRerescando
        {
            get;
            set;
        }

        bool _ResetFiltros
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the selection as a dictionary keyed by string.
        /// </summary>
        Dictionary<string, Object> _ObtenerSelection();

        /// <summary>
        /// This overload takes the control that triggered the filter and the index of the selected
        /// column; the parameterless overload takes neither.
        /// </summary>
        void _Filtrar(Control sender, int selectedcolumn);
       
        void _Filtrar();
      
        /// <summary>
        /// Takes a Report.ReportAction that tells the implementation what to do with the printed
        /// report.
        /// </summary>
        void _Imprimir(Report.ReportAction reportaction);

        void _Refrescar();


        /// <summary>
        /// Seleccionar en el Grid de forma manual la Linea con la clave indicada
        /// </summary>
        /// <param name="codigo">Campo Clave del registro a seleccionar</param>
        void _SeleccionarLinea(string codigo);
        
        void _SetFocusBusqueda();

        event SelectedCellValueChangedEventHandler _SelectedCellValueChanged;
    }
}
