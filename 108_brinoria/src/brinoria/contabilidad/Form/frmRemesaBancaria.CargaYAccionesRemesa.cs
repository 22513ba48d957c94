/*
 * Sets up and drives the bank remittance document window: it styles the toolbar, grid and options
 * menu and sizes the form, loads a document by binding and locking controls under a loading flag,
 * and reacts to toolbar, grid and menu events. Every event handler works on the shared _oRemesa
 * object, the lines grid mantegridLinies and the company currency _cMonedaEmpresa. Viewing entries
 * goes from the options menu through _oRemesa's entries table to either one entry window or a
 * read-only selection list that reopens until the user leaves it. The grid handlers colour
 * foreign-currency lines and lock key cells once a line is complete.
 */
using brinoria.botones;
using brinoria.contabilidad.UserControls;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.Form
{
    public partial class frmRemesaBancaria : FormBaseDocumento
    {
        /// <summary>
        /// Assigns toolbar icons, shortcuts and tooltips, fixes the grid layout and adds the
        /// "verasiento" option. It sizes the form last, once every other setting is in place. It is
        /// virtual, so a derived form can replace the whole setup.
        /// </summary>
        protected virtual void ajustesVisualesFormulario()
        {
            // inicialización de las imágenes de los botones correspondientes de la parte izquierda superior del formulario
            this.ewbtBuscar.Image = brinoria.images.Properties.Resources.zoom;
            this.ewbtCerrarAbrir.Image = brinoria.images.Properties.Resources._24_blocked;
            this.ewbtContabDescontab.Image = brinoria.images.Properties.Resources.sales;
            this.ewbtGenerarSepa.Image = brinoria.images.Properties.Resources.accounting_entry_preset;
            this.ewbtOpciones.Image = brinoria.images.Properties.Resources.settings;

            //// Atajos de teclado para botones de herramientas ///////////////////////////////////////////////////////
            ewbtBuscar._TeclaRapida = brinoria.formul.TeclasRapidas.Control_U;
            ewbtBuscar._Tooltip = "Buscar remesa (Ctrl+U)";
            ewbtCerrarAbrir._TeclaRapida = brinoria.formul.TeclasRapidas.Control_C;
            ewbtCerrarAbrir._Tooltip = "Cerrar remesa (Ctrl+C)";
            ewbtContabDescontab._TeclaRapida = brinoria.formul.TeclasRapidas.Control_T;
            ewbtContabDescontab._Tooltip = "Contabilizar remesa (Ctrl+T)";
            ewbtGenerarSepa._TeclaRapida = brinoria.formul.TeclasRapidas.Control_P;
            ewbtGenerarSepa._Tooltip = "Generación y visualización fichero SEPA (Ctrl+P)";
            ewbtOpciones._TeclaRapida = brinoria.formul.TeclasRapidas.Control_O;
            ewbtOpciones._Tooltip = "Opciones remesa (Ctrl+O)";


            // Users cannot reorder or resize the columns and rows of the lines grid, so its layout
            // stays as the form defines it.
            this.mantegridLinies._Grid.AllowUserToOrderColumns = false;
            this.mantegridLinies._Grid.AllowUserToResizeColumns = false;
            this.mantegridLinies._Grid.AllowUserToResizeRows = false;

            // The item just added is always the last one, so Items.Count - 1 addresses it for its
            // name, click handler, visibility and tooltip; adding another item between these lines
            // would send those settings to the wrong entry.
            _oMenuOpciones.Items.Add("Ver asientos remesa");
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Name = "verasiento";
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Click += new EventHandler(presentarListaAsientosRemesa);
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].Visible = true;
            _oMenuOpciones.Items[_oMenuOpciones.Items.Count - 1].ToolTipText = "Mostrar resumen de asientos generados en la contabilización de la remesa.";

            ajustarTamanyoFormulario();
        }

        #region IFormCRUD implementation
        public void _Cargar_Documento()
        {
            // Parameterless entry point that delegates to the overload, passing false.
            _Cargar_Documento(false);
        }

        public void _CargarDocumento()
        {
            // _CargandoDocumento stays true while binding, locking and refreshing notes, so
            // handlers that test it can tell a load apart from user edits; it is cleared only
            // after all three steps.
            _CargandoDocumento = true;
            _EstadoDocumento = EstadosDocumento.HayDocumento;

            _Binding();
            _Bloquear_Controles();
            _Refrescar_Observaciones();

            _CargandoDocumento = false;
        }

        public virtual void _Refresh()
        {
            // Recomputes button captions, then totals, then stamps, so all three reflect the
            // current _oRemesa state.
            refrescarTextoBotones();
            refrescarTotales();
            refrescarSellos();
        }

        #endregion

        /// <summary>
        /// Shows the remittance's accounting entries. A remittance from the previous year is
        /// refused with a warning. Otherwise the entries table is fetched: a failure shows
        /// _Error_Message, an empty table shows a message, more than one row opens a selection
        /// list, and exactly one row opens that entry directly.
        /// </summary>
        private void presentarListaAsientosRemesa(object sender, EventArgs e)
        {
            // Como ya sabemos que no hay remesas contabilizadas en ejercicios posteriores al que está cargado en el menú inicial, 
            // la función que devuelve el dataTable de los asientos de la remesa SÓLO busca en el ejercicio actual.
            // Por lo tanto, para evitar cargarnos datos de otros ejercicios, si estamos situados en una remesa del ejercicio anterior,
            // simplemente se advierte al usuario y se deja seguir con el mantenimiento de la remesa, sin posibilidad de consultar asientos. 
            // MNT_itlAqdEwCld-967
            if (_oRemesa._RemesaEjercicioAnterior)
            {
                FUNCTIONS._MessageBox("Está situado en una remesa que no se cargó en el ejercicio predeterminado." + Environment.NewLine + 
                                      Environment.NewLine + 
                                      "No se permite consultar los asientos de la remesa.", 
                                      "Remesa bancaria", 
                                      MessageBoxButtons.OK, 
                                      MessageBoxIcon.Hand, 
                                      MessageBoxDefaultButton.Button1);

                return;
            }
            else
            {
                DataTable _dtAsientos;
                bool _ok = _oRemesa._ObtenerDtAsientosRemesa(out _dtAsientos);

                if (!_ok)
                {
                    FUNCTIONS._MessageBox(_oRemesa._Error_Message, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }

                // _ok is already known to be true at this point, so only the row count decides
                // this branch.
                if(_ok && _dtAsientos.Rows.Count == 0)
                {
                    FUNCTIONS._MessageBox("No se pudo obtener el/los asiento/s asociado/s a la remesa.", "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (_dtAsientos.Rows.Count > 1)
                {
                    // Collects the distinct years across the rows. The year column is hidden only
                    // when every row shares one year. For example, years X, X, Y give two distinct
                    // values, so the column stays visible.
                    List<string> _files = _dtAsientos.AsEnumerable().Select(loRow => Convert.ToString(loRow["EJERCICIO"])).Distinct().ToList();
                    _dtAsientos.Columns["ejercicio"].ExtendedProperties.Add("NoVisible", _files.Count == 1);
                    // asi and empresa are hidden from the list but remain in each row, because
                    // empresa is read back when an entry is loaded.
                    _dtAsientos.Columns["asi"].ExtendedProperties.Add("NoVisible", true);
                    _dtAsientos.Columns["empresa"].ExtendedProperties.Add("NoVisible", true);

                    //formateamos el campo IMPORTE que es tipo MONEY que es number y en .net pasa algo como esto 14000,0275223234 que no nos interesa y solo queremos el str(primeros dos decimales)
                    ewMascara _mImporte = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);
                    // Display masks: the entry number gets digit grouping and the amount gets the
                    // grand-total mask, so amounts show with that mask's decimals rather than the
                    // raw stored value.
                    ewMascara _mNumAsiento = new ewMascara("999,999,999");
                    _dtAsientos.Columns["numero"].ExtendedProperties.Add("Mascara", _mNumAsiento._Mascara_Net);
                    _dtAsientos.Columns["importe"].ExtendedProperties.Add("Mascara", _mImporte._Mascara_Net);

                    // The list is read-only and resizable. It is at least 400x250, never larger
                    // than the primary screen, and its height follows the number of rows.
                    Seleccionar loArtSelect = new Seleccionar();

                    loArtSelect._Boto_Aceptar = true;
                    loArtSelect.MinimumSize = new Size(400, 250);
                    loArtSelect.MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                    loArtSelect._Ajustar_Alto_A_Registros = true;
                    loArtSelect._HeightMin = 250;
                    loArtSelect._Texto_Cancelar = "&Salir";
                    loArtSelect._ReadOnly = true;
                    loArtSelect._Solo_lectura = true;
                    loArtSelect._Redimensionable = true;
                    loArtSelect._MultipleSeleccion = true;
                    loArtSelect._Titulo = "Asientos de la remesa";
                    loArtSelect._Texto_Aceptar = "&Ver asiento"; // "Ver asiento"                
                    loArtSelect._DataTable = _dtAsientos;

                    // Column sizing is applied once the list has loaded, because the grid columns
                    // only exist after loading.
                    loArtSelect._AfterLoadEvent += loFormSeleccionar__AfterLoadEvent;

                    // The list reopens after each viewed entry. The loop ends only when the dialog
                    // closes without OK, or with OK but no selected row.
                    bool _cancelar = false;
                    do
                    {
                        loArtSelect._ShowDialog();

                        if (loArtSelect.DialogResult == DialogResult.OK && loArtSelect._DataRowSelect != null)
                        {
                            DataRow _asientoSeleccionado = loArtSelect._DataRowSelect;
                            Asientos _asientoCargar = new Asientos();

                            // The entry is loaded by company, number and year taken from the
                            // selected row; when _Load returns false nothing is shown and the list
                            // simply reopens.
                            if (_asientoCargar._Load(Convert.ToString(_asientoSeleccionado["empresa"]), Convert.ToInt32(_asientoSeleccionado["numero"]), Convert.ToString(_asientoSeleccionado["ejercicio"])))
                            {
                                _asientoCargar._Show();
                            }

                        }
                        else
                        {
                            _cancelar = true;
                        }

                    } while (!_cancelar);
                }
                else

                {
                    string _asi = Convert.ToString(_dtAsientos.Rows[0]["asi"]);

                    // With a single entry, it is opened straight from _oRemesa._Asi with the
                    // default origin type, skipping the list.
                    Asientos _asientoCargar = new Asientos(_oRemesa._Asi, eTipoOrigenAsiento.Defecto);
                    _asientoCargar._Show();
                }
            }

        }

        /// <summary>
        /// Number, date and amount fit their displayed cells, and the accounts column fills the
        /// remaining width; all four column names must exist in the entries table.
        /// </summary>
        private void loFormSeleccionar__AfterLoadEvent(object sender)
        {
            //Ajustamos el tamaño de las columnas

            Seleccionar _loSeleccionar = (Seleccionar)sender;
            _loSeleccionar._Grid.Columns["numero"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            _loSeleccionar._Grid.Columns["fecha"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            _loSeleccionar._Grid.Columns["cuentas"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            _loSeleccionar._Grid.Columns["importe"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        }
        private void ewbtCerrarAbrir_Click(object sender, EventArgs e)
        {
            // After the close or open action, button captions and stamps are refreshed, and
            // control locking is reapplied so editability follows the new state.
            refrescarTextoBotones();
            refrescarSellos();

            _Bloquear_Controles();       //habilita 
        }

        private void ewbtContabDescontab_Click(object sender, EventArgs e)
        {
            // Only captions and stamps are refreshed here; control locking is left as it was.
            refrescarTextoBotones();
            refrescarSellos();
        }

        private void ewbtGenerarSepa_Click(object sender, EventArgs e)
        {
            // Same refresh and relock sequence as the close/open button.
            refrescarTextoBotones();
            refrescarSellos();

            _Bloquear_Controles();       //habilita 
        }

        private void mantegridLinies__Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            brinoria.objetos.UserControls.Mantegrid _mantegridLinies = this.mantegridLinies;
            ewgrid _gridRemesa = _mantegridLinies._Grid;
            // Each bound item is cast to IRemesaBancariaLineaPrevision, so every row in the grid
            // must be bound to such a line.
            DataGridViewRow _rowGrid = _gridRemesa.Rows[e.RowIndex];
            IRemesaBancariaLineaPrevision _oLineaRemesa = (IRemesaBancariaLineaPrevision)_rowGrid.DataBoundItem;

            // A line is painted green only when its currency is set and differs from the company
            // currency; a blank currency counts as the company's own.
            if (!String.IsNullOrWhiteSpace(_oLineaRemesa._Divisa) && _oLineaRemesa._Divisa != _cMonedaEmpresa)
            {
                _gridRemesa.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(128, 255, 156);
            }

        }

        private void mantegridLinies_Grid_Enter(object sender, EventArgs e)
        {
            // Entering the grid reapplies control locking before any editing starts.
            _Bloquear_Controles();
        }

        /// <summary>
        /// Runs only when the grid is editable. On payment remittances, the invoice, order and
        /// account cells become read-only once a line has all three filled; on collection
        /// remittances the same applies to invoice and order. For example, a line with an invoice
        /// but order 0 stays editable.
        /// </summary>
        private void mantegridLinies_Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (mantegridLinies._Grid.CurrentCell == null) { return; };

            if (!mantegridLinies._ReadOnly)
            {
                int _Index_Columna_Entrada = mantegridLinies._Grid.CurrentCell.RowIndex;

                //Comprovem la columna que te el focus
                if (_oRemesa._TipoRemesaBancaria == TipoRemesaBancaria.Pago)
                {
                    // Columns are compared by index, so the grid must contain columns named
                    // _Factura, _Orden and, for payments, _Cuenta.
                    if (mantegridLinies._Grid.CurrentCell.ColumnIndex == mantegridLinies._Grid.Columns["_Factura"].Index
                        || mantegridLinies._Grid.CurrentCell.ColumnIndex == mantegridLinies._Grid.Columns["_Orden"].Index
                        || mantegridLinies._Grid.CurrentCell.ColumnIndex == mantegridLinies._Grid.Columns["_Cuenta"].Index)
                    {
                        IRemesaBancariaLineaPrevision _oLinea = (IRemesaBancariaLineaPrevision)mantegridLinies._Grid.CurrentRow.DataBoundItem;

                        mantegridLinies._Grid.CurrentCell.ReadOnly =
                            (!string.IsNullOrWhiteSpace(_oLinea._Factura) && _oLinea._Orden != 0 && !string.IsNullOrWhiteSpace(_oLinea._Cuenta));
                    }
                }
                else //TipoRemesaBancaria.Cobro
                {
                    if (mantegridLinies._Grid.CurrentCell.ColumnIndex == mantegridLinies._Grid.Columns["_Factura"].Index
                        || mantegridLinies._Grid.CurrentCell.ColumnIndex == mantegridLinies._Grid.Columns["_Orden"].Index)
                    {
                        IRemesaBancariaLineaPrevision _oLinea = (IRemesaBancariaLineaPrevision)mantegridLinies._Grid.CurrentRow.DataBoundItem;

                        mantegridLinies._Grid.CurrentCell.ReadOnly =
                            (!string.IsNullOrWhiteSpace(_oLinea._Factura) && _oLinea._Orden != 0);
                    }
                }
            }
        }

        /// <summary>
        /// ajusta el tamaño del formulario
        /// </summary>
        private void ajustarTamanyoFormulario()
        {
            // Screens of at least 1280x768 get a fixed size centred in the working area; smaller
            // screens get a maximised window. For example, on a 1920x1080 screen with a 1920x1040
            // working area, the height is over 800, so the form is 1280x800 with Left 320 and Top
            // 120.
            if ((Screen.PrimaryScreen.Bounds.Width >= 1280) && (Screen.PrimaryScreen.Bounds.Height >= 768))
            {
                if (Screen.PrimaryScreen.Bounds.Height > 800)
                {
                    this.Size = new Size(1280, 800);
                }
                else
                {
                    // Screen heights from 768 to 800 inclusive use the shorter 1280x768 size.
                    this.Size = new Size(1280, 768);
                }

                //Posicionamiento del formulario en el centro de la pantalla
                this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
                this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;

            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }
        private void remesaBancaria_Error_Message_LineaRemesa_After(string tcMissatge)
        {
            // A line error is shown only when it is non-empty, no load is in progress and the
            // record is being displayed. It is then cleared so it is not shown again; messages
            // raised during a load or an edit stay pending.
            if (!string.IsNullOrWhiteSpace(tcMissatge))
            {
                if (!Documento._IsLoading && Documento._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    FUNCTIONS._MessageBox(tcMissatge, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    _oRemesa._Error_Message_LineaRemesa = "";
                }
            }
        }

        private string obtenerTextoNumerosAsientos()
        {
            // Builds the stamp text from the remittance's entry numbers and lists at most six. For
            // example, eight entries numbered 1 to 8 give "Remesa contabilizada en los asientos:
            // 1, 2, 3, 4, 5, 6 ...". An empty table leaves "Remesa contabilizada en el asiento:".
            DataTable _dtAsientos;
            string _sTextoNumeroAsiento = "Remesa contabilizada en ";

            // ya sabemos que si ha llegado a contabilizarse la remesa tenemos la información de sus asientos
            _oRemesa._ObtenerDtAsientosRemesa(out _dtAsientos, true);

            _sTextoNumeroAsiento += _dtAsientos.Rows.Count > 1 ? "los asientos" : "el asiento";
            _sTextoNumeroAsiento += ":";

            int i = 0;
            foreach (DataRow _asiento in _dtAsientos.Rows)
            {
                // Each number is appended as " n,", so the text always ends in a comma after at
                // least one number.
                _sTextoNumeroAsiento += " " + Convert.ToString(_asiento["numero"]).Trim() + ",";

                i++;

                // Stops after the sixth number; i then equals 6 and signals that the list may have
                // been cut short.
                if (i == 6)
                {
                    break;
                }
            }

            // eliminamos posible última coma añadida
            if (_sTextoNumeroAsiento.Substring(_sTextoNumeroAsiento.Length - 1, 1) == ",")
            {
                // Removes the final comma, so "... 5, 6," becomes "... 5, 6".
                _sTextoNumeroAsiento = _sTextoNumeroAsiento.Substring(0, _sTextoNumeroAsiento.Length - 1);
            }

            // Si en HOMR se muestran X puntos indicadores del final del texto es 
            // para indicar que no es el texto completo que tiene los asiento generados.
            if ((i == 6) && (_dtAsientos.Rows.Count > 6))
            {
                // The ellipsis is added only when the loop stopped at six and more rows exist, so
                // exactly six entries show no ellipsis.
                _sTextoNumeroAsiento += " ...";
            }
            return _sTextoNumeroAsiento;
        }

        /// <summary>
        /// Método para seleccionar una remesa
        /// </summary>
        private string seleccionarRemesa()
        {
            // Stays empty unless the remittance type is Cobro or Pago. The browse button matching
            // the type is clicked from code, its _Codigo is read, and the using block disposes the
            // button afterwards.
            string _sCodigoRemesa = "";

            //dependiendo del tipo de remesa llamamos a un tipo de browse u otra
            switch (_oRemesa._TipoRemesaBancaria)
            {
                case TipoRemesaBancaria.Cobro:
                    using (btBrowRemesaCobro _btBrowRemesaCobro = new btBrowRemesaCobro())
                    {
                        _btBrowRemesaCobro.PerformClick();
                        _sCodigoRemesa = _btBrowRemesaCobro._Codigo;
                    }
                    break;
                case TipoRemesaBancaria.Pago:
                    using (btBrowRemesaPago _btBrowRemesaPago = new btBrowRemesaPago())
                    {
                        _btBrowRemesaPago.PerformClick();
                        _sCodigoRemesa = _btBrowRemesaPago._Codigo;
                    }
                    break;
            }
            return _sCodigoRemesa;
        }

        private bool teclaValida(Keys teKey)
        {
            // Accepts top-row digits unless Shift alone is held, numpad digits, and Delete, Back,
            // End, Home, Left, Right, Return, Escape and Tab. Shift+5 is rejected, while
            // Ctrl+Shift+5 passes, because ModifierKeys then equals neither Shift nor any value
            // compared here.
            if ((teKey < Keys.D0 || teKey > Keys.D9) || ModifierKeys == Keys.Shift)
                if ((teKey < Keys.NumPad0 || teKey > Keys.NumPad9))
                    if (teKey != Keys.Delete && teKey != Keys.Back && teKey != Keys.End && teKey != Keys.Home && teKey != Keys.Right && teKey != Keys.Left && teKey != Keys.End && teKey != Keys.Return && teKey != Keys.Escape && teKey != Keys.Tab)
                        return false;

            return true;
        }

        private void mantegridLinies__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            // After a deletion that empties the grid, control locking is reapplied; focus then
            // moves to row 0 in every case.
            if (mantegridLinies._Grid.RowCount == 0)
                _Bloquear_Controles();

            focusGridLineas(mantegridLinies,0);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container only when disposing explicitly, then
            // hands off to the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
