/*
 * Shows a client's bank accounts in the mtgBancos grid, which is attached to the client's
 * DatosBancarios relation, and keeps that data consistent while the user edits it. The constructor
 * wires the grid events, stores the client entity and owning form, then attaches the grid and adds
 * an "EdiCta" button column. Changes to the preferred-order flag, bank, address, postal code or
 * town are pushed to subscribed observers as CambioDatosBancosCliente. The button opens the IBAN
 * dialog, rejects duplicate accounts and writes the result back to the row. Deleting a row is
 * refused while a SEPA mandate points at that account line.
 */
using brinoria.formul;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.usuario;
using brinoria.cliente.Forms;
using brinoria.functions;
using brinoria.objetos.UserControls;

namespace brinoria.cliente.UserControls
{
    /// <summary>
    /// Representa un componente del tipo usercontrol con los elementos basicos para la ficha del maestro
    /// </summary>
    public partial class ClientesPaginaCondiPagoDatosBancarios : brinoria.formul.UserControls.PaginaManteBase, ITabMante, IObservable<CambioDatosBancosCliente>
    {
        #region ---DATO MIEMBRO
        /// <summary>
        /// When true, _Binding attaches the grid to the relation and adds the edit column if they
        /// are not yet set up.
        /// </summary>
        public bool _FromCuentasContables = false;
        // Lista de objetos observadores
        protected List<IObserver<CambioDatosBancosCliente>> _lisObservadoresCambioDatosBancosCliente = new List<IObserver<CambioDatosBancosCliente>>();
        #endregion
        #region ---METODOS
        /// <summary>
        /// Adds the observer only if it is not already in the list, so each registered observer
        /// receives one OnNext per notification.
        /// </summary>
        public IDisposable Subscribe(IObserver<CambioDatosBancosCliente> toObservador)
        {
            // Check whether observer is already registered. If not, add it
            if (!_lisObservadoresCambioDatosBancosCliente.Contains(toObservador))
            {
                _lisObservadoresCambioDatosBancosCliente.Add(toObservador);
            }
            else
            {
                _lisObservadoresCambioDatosBancosCliente[_lisObservadoresCambioDatosBancosCliente.IndexOf(toObservador)] = toObservador;
            }
            
            return (object)_lisObservadoresCambioDatosBancosCliente as IDisposable;
        }
        /// <summary>
        /// An observer that is not registered is ignored.
        /// </summary>
        public void UnSubscribe(IObserver<CambioDatosBancosCliente> toObservador)
        {
            if (_lisObservadoresCambioDatosBancosCliente.Contains(toObservador))
            {
                _lisObservadoresCambioDatosBancosCliente.Remove(toObservador);
            }
        }

        /// <summary>
        /// Casts _ewMante to Cliente; an entity of another type makes this throw
        /// InvalidCastException, and most handlers below depend on it.
        /// </summary>
        public Cliente _oCliente
        {
            get
            {
                return (Cliente)_ewMante;
            }
        }

        public string _Cliente
        {
            get
            {
                return _ewMante._Codigo;
            }
        }
        #endregion
        #region ---CONSTRUCTORES

        /// <summary>
        /// Builds only the designer layout: no events are wired and _ewMante stays unset, so
        /// _oCliente returns null here.
        /// </summary>
        public ClientesPaginaCondiPagoDatosBancarios() : base()
        {
            InitializeComponent();
        }

        public ClientesPaginaCondiPagoDatosBancarios(brinoria.ewbase.ewMante toCliente, brinoria.formul.FormBase loForm = null) : base()
        {
            InitializeComponent();

            // In design mode there is no client entity, so event wiring and grid setup are
            // skipped.
            if (!this.DesignMode)
            {
                // Handlers are wired before _ewMante is set; they read it only when they fire.
                eventosControles();
                _ewMante = toCliente;
                _oForm = loForm;
                // Must run after _ewMante is assigned, because it reads _oCliente.
                constructorVarios();
            }
        }
        #endregion
        #region ---METODOS

        private void constructorVarios()
        {
            // On screens 900 px tall or less the panel and grid lose 85 px each, e.g. the grid
            // goes from 438 to 353.
            if (Screen.PrimaryScreen.Bounds.Height <= 900)
            {
                ewpaneDatosBancarios.Height -= 85;
                mtgBancos.Height -= 85;
            }
            Cliente.DatosBancarios loDatosBancarios = _oCliente._TRelDatosBancarios;
            // Account numbers are masked only when the form is read-only and the current user
            // lacks the special option checked here.
            if (_oForm != null && _oForm._ReadOnly && !Usuario._This._Opcesp("0069"))
            {
                loDatosBancarios._OfuscarCuenta = true;
            }
            // A grid already attached to the relation is kept rather than replaced.
            if (loDatosBancarios._Grid == null)
            {
                loDatosBancarios._Grid = mtgBancos;
            }
            _ConfigurarGrid();
        }

        /// <summary>
        /// Adds the "..." edit button column and fixes the column widths. Each call inserts another
        /// "EdiCta" column, which is why _Binding checks for it first. The named columns must
        /// already exist, because the name indexer returns null for an unknown column.
        /// </summary>
        private void _ConfigurarGrid()
        {
            Mantegrid.ewDataGridViewButtonColumn loColumnaBtnEdiCta = new Mantegrid.ewDataGridViewButtonColumn();
            loColumnaBtnEdiCta.Name = "EdiCta";
            loColumnaBtnEdiCta.HeaderText = "";
            loColumnaBtnEdiCta.Text = "...";
            loColumnaBtnEdiCta.UseColumnTextForButtonValue = true;
            loColumnaBtnEdiCta.Width = 20;
            loColumnaBtnEdiCta._NoParar = true;
            loColumnaBtnEdiCta.ToolTipText = "Edición de cuenta";
            // Insert throws ArgumentOutOfRangeException if the grid has fewer than three columns
            // at this point.
            mtgBancos._Grid.Columns.Insert(3, loColumnaBtnEdiCta);

            mtgBancos._Grid.Columns["_Orden"].Width = 60;
            mtgBancos._Grid.Columns["_Banco"].Width = 145;
            mtgBancos._Grid.Columns["_Cuenta"].Width = 210;
            mtgBancos._Grid.Columns["_Direccion"].Width = 145;
            mtgBancos._Grid.Columns["_CodPos"].Width = 75;
            mtgBancos._Grid.Columns["_Poblacion"].Width = 220;
            mtgBancos._Grid.Columns["_Provincia"].Width = 220;

            mantegridAjustesColumnas(mtgBancos);
        }

        /// <summary>
        /// Each call adds another subscription to these events, so it runs once per instance, from
        /// the constructor.
        /// </summary>
        protected override void eventosControles()
        {
            mtgBancos._Grid.CellValueChanged += new DataGridViewCellEventHandler(mtgBancos_CellValueChanged);
            mtgBancos._Grid.CurrentCellDirtyStateChanged += new EventHandler(mtgBancos_CurrentCellDirtyStateChanged);
            mtgBancos._Grid.CellContentClick += new DataGridViewCellEventHandler(mtgBancos_CellContentClick);
            mtgBancos._Row_Delete_Before += new Mantegrid._Row_Delete_Before_Handler(mtgBancos__Row_Delete_Before);
        }

        /// <summary>
        /// Only reacts to the _Orden check column. While the cell is dirty, Value still holds the
        /// committed state. A checked flag therefore cannot be unchecked by clicking it: the edit
        /// is cancelled. An unchecked one is committed at once so CellValueChanged fires without
        /// leaving the cell.
        /// </summary>
        private void mtgBancos_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (mtgBancos._Grid.Columns[mtgBancos._Grid.CurrentCell.ColumnIndex].Name == "_Orden" && mtgBancos._Grid.IsCurrentCellDirty)
            {
                if (Convert.ToBoolean(mtgBancos._Grid.Rows[mtgBancos._Grid.CurrentCell.RowIndex].Cells[mtgBancos._Grid.CurrentCell.ColumnIndex].Value))
                {
                    mtgBancos._Grid.CancelEdit();
                }
                else
                {
                    mtgBancos._Grid.EndEdit(DataGridViewDataErrorContexts.Commit);
                    _lisObservadoresCambioDatosBancosCliente.ForEach(loEle => { loEle.OnNext(new CambioDatosBancosCliente(this, _oCliente._TRelDatosBancarios)); });
                }
            }
        }

        /// <summary>
        /// Keeps _Orden exclusive: with three rows, checking row 2 clears rows 1 and 3 and sets row
        /// 2. _Cuenta and _Provincia edits are not broadcast to observers.
        /// </summary>
        private void mtgBancos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Cliente.DatosBancarios.DatoBancario loDatoBancarioActual = (Cliente.DatosBancarios.DatoBancario)mtgBancos._Grid.Rows[e.RowIndex].DataBoundItem;
            string lcColumnaName = mtgBancos._Grid.Columns[e.ColumnIndex].Name;
            if(lcColumnaName == "_Orden" || lcColumnaName == "_Banco" || lcColumnaName == "_Direccion" || lcColumnaName == "_CodPos" || lcColumnaName == "_Poblacion")
            {
                // ToList copies the list, but not the items, so clearing _Orden on them changes
                // the client's own records.
                List<Cliente.DatosBancarios.DatoBancario> loListaDatosBancarios = (List<Cliente.DatosBancarios.DatoBancario>)((Cliente)_ewMante)._TRelDatosBancarios._Items.ToList();
                if(lcColumnaName == "_Orden")
                {
                    foreach (Cliente.DatosBancarios.DatoBancario loDatoBanco in loListaDatosBancarios)
                    {
                        loDatoBanco._Orden = false;
                    }
                    loDatoBancarioActual._Orden = true;
                }
                _lisObservadoresCambioDatosBancosCliente.ForEach(loEle => { loEle.OnNext(new CambioDatosBancosCliente(this, _oCliente._TRelDatosBancarios)); });
            }
            // Repaints so the flags cleared on other rows show immediately.
            mtgBancos._Grid.Refresh();
        }

        private void mtgBancos__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            if (tdgvRowDelete == null) { return; }
            tlOk = true;
            Cliente.DatosBancarios.DatoBancario loBancoSeleccionado = (Cliente.DatosBancarios.DatoBancario)tdgvRowDelete.DataBoundItem;
            int lnNumBanco = loBancoSeleccionado._Linia;
            Boolean lbExisTeEnMandatosSEPAAsignado = _oCliente._TRelMandatos._Items.Where(x => !string.IsNullOrWhiteSpace(x._Mandato) 
                                                     && x._Banc_Cli == lnNumBanco).Count() > 0;
            if (lbExisTeEnMandatosSEPAAsignado)
            {
                FUNCTIONS._MessageBox("No está permitido eliminar este registro de cuenta bancaria puesto que se ha detectado algún mandato SEPA que tiene esta cuenta bancaria seleccionada como cuenta bancaria del mandato." + Environment.NewLine
                                     + Environment.NewLine + "No se puede eliminar la cuenta bancaria.", "Datos bancarios");
                tlOk = false;
            }
        }

        private void mtgBancos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgvBanco = (DataGridView)sender;
            // Acts only on a button column, a data row (header clicks have RowIndex -1) and a grid
            // that is not read-only.
            if (dgvBanco.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0 && !dgvBanco.ReadOnly)
            {
                // The dictionary carries the row's account fields into frmIBAN by ref and carries
                // the edited values back out.
                Dictionary<string, object> ldcDicCtaBanco = new Dictionary<string, object>();
                Cliente.DatosBancarios.DatoBancario loDatosBancariosActual = (Cliente.DatosBancarios.DatoBancario)mtgBancos._Grid.Rows[e.RowIndex].DataBoundItem;
                ldcDicCtaBanco.Add("cliente", _oCliente._Codigo);
                ldcDicCtaBanco.Add("cuentaiban", loDatosBancariosActual._CuentaIban);
                ldcDicCtaBanco.Add("swift", loDatosBancariosActual._Swift);
                ldcDicCtaBanco.Add("tipocta", "IBAN");
                ldcDicCtaBanco.Add("ctabanco", loDatosBancariosActual._CtaBanco);
                ldcDicCtaBanco.Add("ctasucur", loDatosBancariosActual._CtaSucur);
                ldcDicCtaBanco.Add("digcon", loDatosBancariosActual._DigCon);
                ldcDicCtaBanco.Add("ctacuenta", loDatosBancariosActual._CtaCuenta);
                ldcDicCtaBanco.Add("iban", loDatosBancariosActual._Iban);
                // With no IBAN prefix yet, it is seeded from the country letter code plus four
                // spaces. The country is the client's, or the company's when the client has none,
                // and "ES" is used when the letter code is blank.
                if(string.IsNullOrWhiteSpace(Convert.ToString(ldcDicCtaBanco["iban"])))
                {
                    string lcPais = "";
                    string lcPaisEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_emppais"));
                    lcPais = _oCliente._Pais;
                    lcPais = string.IsNullOrWhiteSpace(lcPais) ? lcPaisEmpresa : lcPais;
                    Paises loDatosPais = new Paises(lcPais);

                    // BIC/SWIFT e IBAN son relativos al país del cliente. (Si este campo no esta informado el BIC/SWIFT sera el del país de la empresa)
                    string lcLetraPais = loDatosPais._Letra.Trim().PadRight(2 );
                    lcLetraPais = string.IsNullOrWhiteSpace(lcLetraPais) ? "ES" : lcLetraPais;
                    ldcDicCtaBanco["iban"] = lcLetraPais + new string(' ', 2).PadRight(4);
                }
                frmIBAN loFrmIBAN = new frmIBAN(ref ldcDicCtaBanco,true);
                Boolean lbEsMandato = false;
                // Concatenated prefix and account are checked against processed mandates; the
                // result and the lbEsMandato flag set by ref are handed to the dialog before it is
                // shown.
                loFrmIBAN._IbanMandadoProcesado = _oCliente._IbanMandatoProcesado(Convert.ToString(ldcDicCtaBanco["iban"]) + Convert.ToString(ldcDicCtaBanco["cuentaiban"]), ref lbEsMandato);
                loFrmIBAN._IbanMandato = lbEsMandato;
                loFrmIBAN._ShowDialog();

                // Comprobamos que la Cuenta bancaria actual no esta ya declarada
                Boolean lbCuentaDeclarada_Previamente = cuentaBancariaYaDeclarada(loDatosBancariosActual._Linia, ldcDicCtaBanco);
                if(lbCuentaDeclarada_Previamente)
                {
                    FUNCTIONS._MessageBox("Ya existe un registro de cuenta bancaria en este cliente con este mismo nº de cuenta." + Environment.NewLine
                                             + Environment.NewLine + Convert.ToString(ldcDicCtaBanco["iban"]) + Convert.ToString(ldcDicCtaBanco["cuentaiban"]), "Datos bancarios");
                    return;
                }
                // Padding to 50 characters lets the 4/4/2/10 substrings below, which need 20
                // characters, succeed even for a short or empty account. An empty account leaves
                // all four parts blank.
                ldcDicCtaBanco["cuentaiban"] = Convert.ToString(ldcDicCtaBanco["cuentaiban"]).PadRight(50);

                loDatosBancariosActual._TipoCta = Convert.ToString(ldcDicCtaBanco["tipocta"]);
                loDatosBancariosActual._Iban = Convert.ToString(ldcDicCtaBanco["iban"]);
                loDatosBancariosActual._CuentaIban = Convert.ToString(ldcDicCtaBanco["cuentaiban"]);
                loDatosBancariosActual._Swift = Convert.ToString(ldcDicCtaBanco["swift"]);
                loDatosBancariosActual._CtaBanco = Convert.ToString(ldcDicCtaBanco["cuentaiban"]).Substring(0, 4);
                loDatosBancariosActual._CtaSucur = Convert.ToString(ldcDicCtaBanco["cuentaiban"]).Substring(4, 4);
                loDatosBancariosActual._DigCon = Convert.ToString(ldcDicCtaBanco["cuentaiban"]).Substring(8, 2);
                loDatosBancariosActual._CtaCuenta = Convert.ToString(ldcDicCtaBanco["cuentaiban"]).Substring(10, 10);
                _oCliente._TRelDatosBancarios._Refresh("_Cuenta");

                // SI se indica orden de visualizacion
                if (loDatosBancariosActual._Orden)
                {
                    _lisObservadoresCambioDatosBancosCliente.ForEach(loEle => { loEle.OnNext(new CambioDatosBancosCliente(this, _oCliente._TRelDatosBancarios)); });
                }
                // Reloads the mandates' copy of the client's accounts so they see the new number.
                _oCliente._TRelMandatos._CargarCuentasBancariasCliente();
                _oCliente._TRelMandatos._RefrescarCuentasBancarias = true;
            }
        }

        /// <summary>
        /// Compares the trimmed prefix+account text against every other line, skipping the one
        /// being edited by _Linia. Trim removes the 50-character padding stored on existing rows,
        /// so "ES12" + "2100..." matches the same stored account. Spaces inside the text still
        /// count.
        /// </summary>
        private bool cuentaBancariaYaDeclarada(int tnLiniaActualizada, Dictionary<string, object> toDicBancoActualizado)
        {
            bool lbCuentaBancariaDeclarada_previamente = false;
            string lcIbanCuentaActualizada = (Convert.ToString(toDicBancoActualizado["iban"]) + Convert.ToString(toDicBancoActualizado["cuentaiban"])).Trim();
            string lcIbanCuenta_previa = "";

            foreach(Cliente.DatosBancarios.DatoBancario loCtaBanco in _oCliente._TRelDatosBancarios._Items)
            {
                if(loCtaBanco._Linia != tnLiniaActualizada)
                {
                    lcIbanCuenta_previa = (loCtaBanco._Iban + loCtaBanco._CuentaIban).Trim();
                    if(lcIbanCuentaActualizada == lcIbanCuenta_previa)
                    {
                        lbCuentaBancariaDeclarada_previamente = true;
                        break;
                    }
                }
            }
            return lbCuentaBancariaDeclarada_previamente;
        }
        #endregion
        #region ---REIMPLEMENTACION

        /// <summary>
        /// Read-only state is applied to the grid only.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            mtgBancos._ReadOnly = llReadOnlyPaginas;
        }

        /// <summary>
        /// Used when the page is opened from cuentas contables: it attaches the grid if the
        /// relation has none, and adds the edit column only when "EdiCta" is missing, so a page
        /// configured by the constructor does not get a second button column.
        /// </summary>
        public override void _Binding()
        {
            // Pagina datos bancarios
            Cliente.DatosBancarios loDatosBancarios = _oCliente._TRelDatosBancarios;
            if (_FromCuentasContables && loDatosBancarios._Grid == null)
            {
                loDatosBancarios._Grid = mtgBancos;
            }
            // Si es llamada desde cuentas contables
            if (_FromCuentasContables && !mtgBancos._Grid.Columns.Contains("EdiCta"))
            {
                _ConfigurarGrid();
            }
        }
        #endregion

    }
}
