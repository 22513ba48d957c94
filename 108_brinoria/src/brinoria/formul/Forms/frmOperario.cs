/*
 * Maintenance form for an operator record, kept in the shared `_ewMante`, which every method casts
 * to `Operario`. `_Binding` binds the password box to `_Password`, builds a table of permission
 * options with their current values and shows it in the grid. It also sets the record's
 * `_ManteOperarios` flag, which `OnFormClosing` clears again. `_BloquearControles` copies the
 * read-only state onto the password box and the grid, and when locked it swaps in a box that shows
 * only mask characters. `_Guardar` checks the password, copies each grid checkbox back into the
 * matching property by code, rejects incompatible usual-sale combinations and only then calls the
 * base save.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Clases;
using brinoria.objetos;
using brinoria.objetos.UserControls;


namespace brinoria.formul.Forms
{
    public partial class frmOperario : FormMante
    {
        /// <summary>
        /// A field initializer, so it is evaluated once per form instance, before the constructor
        /// body runs; later changes to the global variable are not seen by this instance.
        /// </summary>
        bool _lTorbetro = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_torbetro"));

        public frmOperario()
        {
            InitializeComponent();

            // Set after `InitializeComponent`, so "OPERARIOS" replaces the "OPERARIO" assigned in
            // the designer code.
            _Pantalla = "OPERARIOS";
            _Relleno = '0';
            _ReiniciarAceptar = false;

        }

        protected override void _Binding()
        {
            // The base binding runs first so that `_ewMante` refers to the current record before
            // the password binding and permission values are read from it.
            base._Binding();

            // On a repeated call the existing `Text` binding is only re-read from the record;
            // adding a second binding to the same property would make WinForms throw.
            if (ewtextbox1.DataBindings["Text"] != null)
                ewtextbox1.DataBindings[0].ReadValue();
            else ewtextbox1.DataBindings.Add("Text", _ewMante, "_Password", true);

            // The cast throws if `_ewMante` is not an `Operario`. The `_ManteOperarios` flag set
            // here stays true until the form closes.
            Operario _oOperario = (Operario)_ewMante;
            _oOperario._ManteOperarios = true;
            // The grid columns are used by position elsewhere: index 0 is the permission code
            // (hidden), index 1 is the upper-cased name and index 2 is the checkbox value that
            // `_Guardar` reads back.
            DataTable _dtDatos = new DataTable();
            _dtDatos.Columns.Add("field", typeof(string));
            _dtDatos.Columns.Add("Opción", typeof(string));
            _dtDatos.Columns.Add("Activar", typeof(bool));
           

            // One `PermisoOperario` instance is reused: each block changes `_Codigo` and then
            // reads `_Codigo` and `_Nombre` for a new row. Rows appear in the order they are added
            // (01, 03, 04, 05, 07, 08, 09, 10, 11, 06, 14), not sorted by code.
            PermisoOperario _oPermiso = new PermisoOperario("01"); // Borrar y/o modificar líneas de venta
            _dtDatos.Rows.Add(new object[]{ _oPermiso._Codigo
                                          , _oPermiso._Nombre.ToUpper()
                                          , _oOperario._GetValorOpcion(_oPermiso._Codigo)});

            _oPermiso._Codigo = "03"; // Venta habitual TPV
            _dtDatos.Rows.Add(new object[]{ _oPermiso._Codigo
                                          , _oPermiso._Nombre.ToUpper()
                                          , _oOperario._GetValorOpcion(_oPermiso._Codigo)});


            _oPermiso._Codigo = "04"; // Venta habitual albarán
            _dtDatos.Rows.Add(new object[]{ _oPermiso._Codigo
                                          , _oPermiso._Nombre.ToUpper()
                                          , _oOperario._GetValorOpcion(_oPermiso._Codigo)});

            _oPermiso._Codigo = "05"; // Venta habitual factura
            _dtDatos.Rows.Add(new object[]{ _oPermiso._Codigo
                                          , _oPermiso._Nombre.ToUpper()
                                          , _oOperario._GetValorOpcion(_oPermiso._Codigo)});


            _oPermiso._Codigo = "07"; // Modificar descuentos
            _dtDatos.Rows.Add(new object[]{ _oPermiso._Codigo
                                          , _oPermiso._Nombre.ToUpper()
                                          , _oOperario._GetValorOpcion(_oPermiso._Codigo)});

            _oPermiso._Codigo = "08"; // Desarquear
            _dtDatos.Rows.Add(new object[]{ _oPermiso._Codigo
                                          , _oPermiso._Nombre.ToUpper()
                                          , _oOperario._GetValorOpcion(_oPermiso._Codigo)});

            _oPermiso._Codigo = "09"; // Vender con unidades totales a cero
            _dtDatos.Rows.Add(new object[]{ _oPermiso._Codigo
                                          , _oPermiso._Nombre.ToUpper()
                                          , _oOperario._GetValorOpcion(_oPermiso._Codigo)});

            _oPermiso._Codigo = "10"; // Vender con precio igual a cero
            _dtDatos.Rows.Add(new object[]{ _oPermiso._Codigo
                                          , _oPermiso._Nombre.ToUpper()
                                          , _oOperario._GetValorOpcion(_oPermiso._Codigo)});

            _oPermiso._Codigo = "11"; // Borrar y/o modificar cobros
            _dtDatos.Rows.Add(new object[]{ _oPermiso._Codigo
                                          , _oPermiso._Nombre.ToUpper()
                                          , _oOperario._GetValorOpcion(_oPermiso._Codigo)});


            // Added after "11", so it shows near the end of the grid; `_Guardar` maps rows by
            // code, so this position does not affect saving.
            _oPermiso._Codigo = "06"; // Modificar precios
            _dtDatos.Rows.Add(new object[]{ _oPermiso._Codigo
                                          , _oPermiso._Nombre.ToUpper()
                                          , _oOperario._GetValorOpcion(_oPermiso._Codigo) });

            _oPermiso._Codigo = "14"; // Modificar unidades
            _dtDatos.Rows.Add(new object[]{ _oPermiso._Codigo
                                          , _oPermiso._Nombre.ToUpper()
                                          , _oOperario._GetValorOpcion(_oPermiso._Codigo) });



            // Columns are configured only on the first binding. Later calls just swap in the new
            // table, and the earlier visibility, fill and read-only settings stay as they were.
            if (ewgrid1.DataSource == null)
            {
                ewgrid1.__ReadOnly();
                ewgrid1.DataSource = _dtDatos;
                ewgrid1.Columns[0].Visible = false;
                ewgrid1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgrid1.Columns[1].ReadOnly = true;
            }
            else ewgrid1.DataSource = _dtDatos;

            ewgrid1.Refresh();
        }


        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // The name box's read-only state, set by the base lock, is taken as the lock state for
            // the password box and the permission grid.
            bool lReadOnly = ewtextboxNombre.ReadOnly;

            ewtextbox1.ReadOnly = lReadOnly;

            // When locked, the real password box is hidden and the mask box shows one mask
            // character per password character. For example, "1234" becomes "●●●●", built by
            // padding an empty string to the password length.
            if (lReadOnly == true)
            {
                ewtxtcapa.Visible = true;
                ewtextbox1.Visible = false;

                ewtxtcapa.ReadOnly = true;
                ewtxtcapa.Text = "".PadLeft(ewtextbox1.Text.Length, ewtxtcapa._PasswordChar);

            }
            else {
                ewtxtcapa.Visible = false;
                ewtextbox1.Visible = true;
                

            }

            // The grid has no data source until `_Binding` has run, and column 1 does not exist
            // before then, so it is left alone.
            if (ewgrid1.DataSource != null)
            {
                ewgrid1.ReadOnly = lReadOnly;
                ewgrid1.Columns[1].ReadOnly = lReadOnly;
            }
        }



        protected override bool _Guardar()
        {
            // Steps run in a fixed order: password check, commit of grid edits, copy of
            // permissions, compatibility check, base save, then the information message. Any
            // failed check returns false before the base save.
            bool lRes = true;

            bool lValor = false;

            string cPassword = ewtextbox1.Text.ToString();

            bool lError = false;

            // An empty or whitespace-only password is accepted. Only a non-empty value that
            // `__IsNumeric` rejects blocks the save, and that value is checked untrimmed here,
            // unlike in `ewtextbox1_TextChanged`.
            if (string.IsNullOrWhiteSpace(cPassword)==false)
            {
                if (functions.ExtensionesFUNCTIONS.__IsNumeric(cPassword) == false)
                {
                    _MessageBox("No se puede guardar los datos. Revise el campo clave."
                              , MessageBoxButtons.OK
                              , MessageBoxIcon.Error);

                    return false;
                }
            }


            // Commits the cell still being edited, so a checkbox clicked just before saving is
            // included in the loop.
            ewgrid1.EndEdit();
            foreach (DataGridViewRow fila in ewgrid1.Rows)
            {
                lValor = Convert.ToBoolean(fila.Cells[2].Value);
                // The code comes from the hidden column 0. Each of the eleven codes added in
                // `_Binding` has a case here, so every row updates exactly one property.
                switch (Convert.ToString(fila.Cells[0].Value))
                {
                    case "01": //Borrar y/o modificar líneas de venta
                        ((Operario)_ewMante)._Permitir_Borrar_Modificar_Lineas = lValor;
                        break;
                    case "03": //Venta habitual TPV
                        ((Operario)_ewMante)._Venta_Habitual_Tickets = lValor;
                        break;
                    case "04": //Venta habitual albarán
                        ((Operario)_ewMante)._Venta_Habitual_Albaranes = lValor;
                        break;
                    case "05": //Venta habitual factura
                        ((Operario)_ewMante)._Venta_Habitual_Facturas = lValor;
                        break;
                    case "06": //Modificar precios
                        ((Operario)_ewMante)._Permitir_Modificar_Precios = lValor;
                        break;
                    case "07": //Modificar descuentos
                        ((Operario)_ewMante)._Permitir_Modificar_Descuentos = lValor;
                        break;
                    case "08": //Desarquear
                        ((Operario)_ewMante)._Permitir_DesArquear = lValor;
                        break;
                    case "09": //Vender con unidades totales a 0
                        ((Operario)_ewMante)._Permitir_Unidades_0 = lValor;
                        break;
                    case "10": //Vender con precios iguales a 0
                        ((Operario)_ewMante)._Permitir_Precios_0 = lValor;
                        break;
                    case "11": //Borrar y/o modificar cobros
                        ((Operario)_ewMante)._Permitir_Borrar_Modificar_Cobros = lValor;
                        break;
                    case "14": //Modificar unidades
                        ((Operario)_ewMante)._Permitir_Modificar_Unidades = lValor;
                        break;

                }

            }

            // At most one usual-sale option may be on. Tickets with albaranes or facturas is an
            // error, and so is albaranes with facturas: with Tickets=false, Albaranes=true,
            // Facturas=true, `lError` becomes true. The properties have already been written to
            // `_ewMante` when this rejection happens.
            if (((Operario)_ewMante)._Venta_Habitual_Tickets == true)
            {
                if (((Operario)_ewMante)._Venta_Habitual_Albaranes == true ||((Operario)_ewMante)._Venta_Habitual_Facturas == true)
                    lError = true;
            }
            else if (((Operario)_ewMante)._Venta_Habitual_Albaranes == true && ((Operario)_ewMante)._Venta_Habitual_Facturas == true)
                    lError = true;

            if (lError == true)
            {
                _MessageBox("Existen opciones de venta habitual incompatibles."
                          , MessageBoxButtons.OK
                          , MessageBoxIcon.Error);

                return false;
            }
               
    
            // `lRes` is still true at this point, so the result is exactly what the base save
            // returns.
            lRes = base._Guardar() && lRes;

            if (lRes == true)
            {

                // Shown only after a successful base save.
                _MessageBox("Se han realizado cambios sobre el operario " + _ewMante._Nombre + " que se aplicarán una vez se reinicie la aplicación y para aquellos usuarios que no sean el SUPERVISOR."
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Information);

            }

            return lRes;
        }

        private void ewtextbox1_TextChanged(object sender, EventArgs e)
        {
            // Text is trimmed here. The error icon is shown only for non-empty text that
            // `__IsNumeric` rejects; empty text clears any icon shown earlier.
            string cPassword = ((ewtextbox)sender).Text.Trim();
            string cError = string.Empty;

            if (functions.ExtensionesFUNCTIONS.__IsNumeric(cPassword) == false)
                cError = "El valor de la clave debe ser numérico";

            if (string.IsNullOrWhiteSpace(cPassword) == false && string.IsNullOrWhiteSpace(cError) == false)
                _ControlError(ewtextbox1, cError, ErrorIconAlignment.MiddleLeft);
            else
                _ControlError(ewtextbox1, "", ErrorIconAlignment.MiddleLeft);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Resets the flag set in `_Binding` before the base closing logic runs, unless no
            // record is loaded.
            Operario _oOperario = (Operario)_ewMante;
            if (_oOperario != null)
                _oOperario._ManteOperarios = false;
       
            base.OnFormClosing(e);
        }

        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);

            // Added after the base items. The last index refers to the item just added, which is
            // then named and given its click handler.
            toMenuStrip.Items.Add("Imprimir tarjeta");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "Imprimirtarjeta";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += ltsiImprimirTarjeta_Click;

        }

        void ltsiImprimirTarjeta_Click(object sender, EventArgs e)
        {
            Operario _oOperario = (Operario)_ewMante;
            if (_oOperario != null)
                _oOperario._Imprimir_Tarjeta(false);
           
        }
              


    }


}
