using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using brinoria.objetos;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Printer picker whose codes are the names of installed printers, shown as a three-column
    /// grid. It has no maintenance screen.
    /// </summary>
    public class txtImpresora : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        private DataTable _dtImpresoras;
        /// <summary>
        /// Guards against the empty row being added twice.
        /// </summary>
        private bool _lValorVacioAdded;

        #region Código generado por el Diseñador de Windows Forms

        private System.ComponentModel.IContainer components;

        public txtImpresora()
        {
            //IMPORTANTE
            this.InitializeComponent();
        }

        /// <summary>
        /// Setting this to true once the table exists appends one empty row. Setting it to false
        /// never removes that row.
        /// </summary>
        public override bool _Valor_Vacio
        {
            get
            {
                return base._Valor_Vacio;
            }
            set
            {
                base._Valor_Vacio = value;
                //añadimos el valor vacio al datatable si su propiedad lVacio = TRUE y no se ha añadido todavia
                if (value == true && _lValorVacioAdded == false && _DataTable != null)
                {
                    _DataTable.Rows.Add("");
                    // Sorting by Nombre puts the empty row first, since an empty string orders
                    // before any name. ToTable returns a new sorted table, which replaces
                    // _DataTable.
                    _DataTable.DefaultView.Sort = "Nombre ASC";
                    _DataTable = _DataTable.DefaultView.ToTable();
                    _lValorVacioAdded = true;
                }
            }
        }
        #region Added methods

        /**
         * Metodo del componente que configura los datos de la impresora
         **/

        private void Preparar_Datatable()
        {
            _dtImpresoras = new DataTable();
            _dtImpresoras.Columns.Add("Nombre", typeof(System.String));

            // The empty row is added before the printers so that it comes first. Printers follow
            // in the order InstalledPrinters returns them.
            if (_Valor_Vacio)
            {
                _dtImpresoras.Rows.Add("");
                _lValorVacioAdded = true;
            }

            // With no printers installed, the table holds only the optional empty row.
            foreach (String impresora in PrinterSettings.InstalledPrinters)
            {
                _dtImpresoras.Rows.Add(impresora);
            }

            // Code and description are the same value: the printer name.
            _Clave = "Nombre";
            this._DataTable = _dtImpresoras;

            this._Mostrar_Mante = false;
            this._Tactil = false;
            this._Codigo = "";
            this._Alto_Filas = 80;
            this._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Grid;
            this._Grid_Columnas = 3;
            this._Expandir = false;

            // Configuracion browse
            this._Browser_Datatable_Personalizado = _dtImpresoras;
            this._Browser_Clave = "Nombre";
            this._Browser_Campo_Predet = "Nombre";
            this._Browser_Titulo = "Impresoras disponibles";
            this._Browser_Titulos_Campos = "Nombre";
        }

        #endregion

        /// <summary>
        ///     Asignar propiedades iniciales
        /// </summary>
        /// <remarks></remarks>
        protected override void _Cargar_Propiedades()
        {
            // Preparar al Datatable
            if (!DesignMode)
                this.Preparar_Datatable();

            // In the designer Preparar_Datatable is skipped, so _dtImpresoras, _DataTable and the
            // browser table stay null.
            _Clave = "Nombre";
            this._DataTable = _dtImpresoras;

            this._Mostrar_Mante = false;
            this._Tactil = false;
            this._Codigo = "";
            this._Alto_Filas = 80;
            //Numero de columnas para tipgrid
            this._Grid_Columnas = 3;
            this._Expandir = false;

            this._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Grid;

            // Configuracion browse
            this._Browser_Datatable_Personalizado = _dtImpresoras;
            this._Browser_Clave = "Nombre";
            this._Browser_Campo_Predet = "Nombre";
            this._Browser_Titulo = "Impresoras disponibles";
            this._Browser_Titulos_Campos = "Nombre";
        }

        /// <summary>
        ///     Método para asignar el Datasource del combo con el tipo de visua usados por defecto
        ///     El mismo método se ha de usar antes de asignar un datasource distinto al Datasource por defecto
        /// </summary>
        /// <param name="toCombo">Es el ewcombobox que hay que enlazar con la fuente de datos</param>
        /// <remarks></remarks>
        protected override void _Set_Custom_Combo_DataSource(ewcombobox toCombo)
        {
            // The combo binds to _dtImpresoras, not _DataTable. Display and value are both the
            // printer name.
            toCombo.DataSource = _dtImpresoras.DefaultView;
            toCombo.DisplayMember = "Nombre";
            toCombo.ValueMember = "Nombre";
            toCombo.SelectedValueChanged += toCombo_SelectedValueChanged;
        }



        private void toCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (sender != null && sender is ewcombobox)
            {
                // Convert.ToString turns a null SelectedValue into an empty code.
                ewcombobox loCombo = (ewcombobox)sender;
                //Siempre hay que poner la clave del datatable de txtcontrol pq si hay una seleccion en los combos visuales, se tiene que actualizar el codigo del control
                this._Codigo = Convert.ToString(loCombo.SelectedValue);
            }
        }

        /// <summary>
        ///     Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

    }
}
