/*
 * Code-and-label picker for supported order counters. Its browser list is loaded once from the
 * ORD_SOPM table of the GESTION database, with an extra '00' general-counter row added at the top.
 * _Cargar_Propiedades sets the lookup and browser settings and, outside design mode, loads that
 * list. Before a code change is accepted, the typed code is checked against the same list. The
 * wc_iva global read in the constructor is written into the label of the '00' row.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.OleDb;

using brinoria.txtbox.UserControls;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.txtbox;

namespace brinoria.txtbox.UserControls
{
    public class txtContadorOrdenSoportado : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        private IContainer components;
        private string _cIva = string.Empty;
        public txtContadorOrdenSoportado()
        {
            // Llamada necesaria para el Diseñador
            InitializeComponent();
            _Mostrar_Browser = true;
            _Mostrar_Mante = false;
            _Mostrar_Mensaje = true;
            if (!base.DesignMode)
            {
                // _cIva is read here because it goes into the label of the '00' row that
                // CargarDataTable builds.
                _cIva = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iva"));
                // Validation is wired only at run time, so the designer never reaches the lookup
                // below.
                _Codigo_Cambiado_Before += txtContadorOrdenSoportado__Codigo_Cambiado_Before;
            }
        }

        /// <summary>
        /// Obtiene y carga los valores del browser
        /// </summary>
        private void CargarDataTable()
        {
            // Loads only while _DataTable is null, so later calls keep the first list.
            if (_DataTable == null)
            {
                DataTable loDataTable = new DataTable();
                // Each name is shown as '(code) name', the same format as the '00' row added
                // below.
                brinoria.db.DB.SQLExec("SELECT  codigo, '(' + codigo + ') '+ nombre as nombre FROM " + brinoria.db.DB.SQLDatabase("GESTION", "ORD_SOPM") + " ORDER BY codigo",
                                      ref loDataTable);

                // Agregamos el contador general
                DataRow newRow = loDataTable.NewRow();
                newRow["codigo"] = "00";
                newRow["nombre"] = "(00) Contador general de " + _cIva + " soportado";
                // Inserted at position 0 so the general counter comes first even though the query
                // is ordered by codigo.
                loDataTable.Rows.InsertAt(newRow, 0);

                _DataTable = loDataTable;
                _Browser_Datatable_Personalizado = _DataTable;
                _PrimeraVez = true;
                _Refresh();
            }
        }

        private void txtContadorOrdenSoportado__Codigo_Cambiado_Before(ref bool tlOk)
        {
            string lcCodigo = ewtextbox.Text;
            // Si no estamos en alguno de estos 3 casos: vacío, todos y el datatable no es nulo
            if (!(string.IsNullOrWhiteSpace(lcCodigo) || lcCodigo == "Todos") && _Browser_Datatable_Personalizado != null)
            {
                DataRow[] loRows = _Browser_Datatable_Personalizado.Select("codigo = '" + lcCodigo.Replace("'", "''") + "'");
                if (loRows != null && loRows.Count() == 0)
                {
                    FUNCTIONS._MessageBox("El contador de orden soportado no existe.", "Validar el código de orden soportado",
                                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tlOk = false;
                }
            }
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Clave = "codigo";
            // Two characters, the width of the '00' row and of the codes compared in the
            // validation handler.
            _Len = 2;
            _Expandir = false;
            _Mensaje_No_Existe = "El contador de orden soportado no existe";
            _Mostrar_Mante = false;
            _Esconder_Label = false;

            _Browser_Clave = "codigo";
            _Browser_Campo_Predet = "codigo";
            _Browser_Campos = "codigo,nombre";
            _Browser_Titulos_Campos = "Código,Nomnre";
            _Browser_Titulo = "Listado de contadores de orden soportado";

            _TooltipBrowser = "Consultar contadores de orden soportado";

            // Si no estamos en modo diseño
            if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_designmode", true)))
            {
                CargarDataTable();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
