/*
 * Supplier-maintenance page that shows the supplier type, the delivery conditions and a grid of
 * activities. The constructor that takes a maintenance object fills the type combo from the
 * `TipoProveedor` enum, attaches the activities grid and reads the tax label. When the user
 * commits a type, the handler checks it against the `_RECC` flag and the supplier's country
 * (empty, equal to the company country, or marked `CEE` in `PAISES`). It may ask for confirmation
 * and revert the choice, clears `_Recargo` for values 2 and 3, and notifies `CambioTipoProveedor`
 * observers. It then checks the tax type and sends error-icon requests to `RealizarAccionEnPagina`
 * observers. `_Binding` ties the combo and the text box to the same `_ewMante` object.
 */
using brinoria.docscompra.Forms;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using brinoria.db;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.formul;

namespace brinoria.docscompra.UserControls
{
    public partial class ProveedorPaginaGeneralClasificacion : brinoria.formul.UserControls.PaginaManteBase, ITabMante, IObservable<RealizarAccionEnPagina>, IObservable<CambioTipoProveedor>
    {
        /// <summary>
        /// Observer lists kept in subscription order; each notification walks a list with
        /// `ForEach`, so observers are called in the order they subscribed.
        /// </summary>
        protected List<IObserver<CambioTipoProveedor>> _lisObservadoresCambioTipoProveedor = new List<IObserver<CambioTipoProveedor>>();
        protected List<IObserver<RealizarAccionEnPagina>> _lisObservadoresRealizarAccionEnPagina = new List<IObserver<RealizarAccionEnPagina>>();

        #region Observadores de tipo de proveedor
        /// <summary>
        /// An observer already in the list is not added a second time, so it gets a single `OnNext`
        /// per change; the else branch writes the same element back. Observers leave through
        /// `UnSubscribe`.
        /// </summary>
        public IDisposable Subscribe(IObserver<CambioTipoProveedor> toObservador)
        {
            if(!_lisObservadoresCambioTipoProveedor.Contains(toObservador))
            {
                _lisObservadoresCambioTipoProveedor.Add(toObservador);
            }
            else
            {
                _lisObservadoresCambioTipoProveedor[_lisObservadoresCambioTipoProveedor.IndexOf(toObservador)] = toObservador;
            }
            return _lisObservadoresCambioTipoProveedor as IDisposable;
        }

        /// <summary>
        /// Removing an observer that was never subscribed does nothing.
        /// </summary>
        public void UnSubscribe(IObserver<CambioTipoProveedor> toObservador)
        {
            if(_lisObservadoresCambioTipoProveedor.Contains(toObservador))
            {
                _lisObservadoresCambioTipoProveedor.Remove(toObservador);
            }
        }
        #endregion

        #region Observadores de eventos sobre la página
        /// <summary>
        /// Same rule as the supplier-type list: no duplicates, and each observer gets a single
        /// `OnNext` per action.
        /// </summary>
        public IDisposable Subscribe(IObserver<RealizarAccionEnPagina> toObservador)
        {
            if (!_lisObservadoresRealizarAccionEnPagina.Contains(toObservador))
            {
                _lisObservadoresRealizarAccionEnPagina.Add(toObservador);
            }
            else
            {
                _lisObservadoresRealizarAccionEnPagina[_lisObservadoresRealizarAccionEnPagina.IndexOf(toObservador)] = toObservador;
            }
            return _lisObservadoresRealizarAccionEnPagina as IDisposable;
        }

        public void UnSubscribe(IObserver<RealizarAccionEnPagina> toObservador)
        {
            if (_lisObservadoresRealizarAccionEnPagina.Contains(toObservador))
            {
                _lisObservadoresRealizarAccionEnPagina.Remove(toObservador);
            }
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// A plain cast, so it throws `InvalidCastException` if `_ewMante` holds another `ewMante`
        /// type. It yields null while `_ewMante` is unset.
        /// </summary>
        public Proveedor _oProveedor
        {
            get
            {
                return (Proveedor)_ewMante;
            }
        }

		/// <summary>
        /// Devuelve el codigo del Proveedor
        /// </summary>
        public string _Proveedor
        {
            get { return this._ewMante._Codigo; }
        }
        #endregion

        /// <summary>
        /// Tax name used inside the confirmation text; it stays "IVA" unless the global `wc_iva`
        /// holds a non-blank value.
        /// </summary>
        private string _lc_iva = "IVA";

        /// <summary>
        /// Builds only the controls: no data source, no events and no combo items, so it is suited
        /// to the designer only.
        /// </summary>
        public ProveedorPaginaGeneralClasificacion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: `_ewMante` must be assigned before `constructorVarios`, because that
        /// method reads `_oProveedor._Actividades`. The event is hooked only outside design mode.
        /// </summary>
        public ProveedorPaginaGeneralClasificacion(ewMante toProveedor, FormBase loForm = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                eventosControles();
                _ewMante = toProveedor;
                _oForm = loForm;
                constructorVarios();
            }
        }

        /// <summary>
        /// The combo's rows follow `Enum.GetValues` order, which is ascending by value. Because
        /// `ValueMember` is `id`, `SelectedValue` is a boxed int, which the handler unboxes with
        /// `(int)`.
        /// </summary>
        private void constructorVarios()
        {
            DataTable ldt_data = new DataTable();
            ldt_data.Columns.Add("id", typeof(int));
            ldt_data.Columns.Add("nombre", typeof(string));

            foreach (Proveedor.TipoProveedor val in Enum.GetValues(typeof(Proveedor.TipoProveedor)))
            {
                ldt_data.Rows.Add(new object[] { (int)val, FUNCTIONS._GetEnumDescription(val) });
            }

            ewcomboListado300506.DataSource = ldt_data;
            ewcomboListado300506.ValueMember = "id";
            ewcomboListado300506.DisplayMember = "nombre";

            //Actividades
            ewPanelTituloActividades.Visible = true;
            ewpanelActividades.Visible = true;

            // A grid already attached to the activities object is kept; only a null one is
            // replaced with this page's grid.
            Proveedor.Actividades loActividades = _oProveedor._Actividades;
            if (loActividades._Grid == null)
            {
                loActividades._Grid = mtgActividades;
            }

            //Ajustes Skit
            mtgActividades._Grid.Columns["_Actividad"].Width = 100;
            mtgActividades._Grid.Columns["_Nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // `Convert.ToString` of a missing variable gives an empty string, so the default label
            // survives.
            string lc_iva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
            if (!string.IsNullOrWhiteSpace(lc_iva))
            {
                _lc_iva = lc_iva;
            }
        }

        /// <summary>
        /// `SelectionChangeCommitted` fires only on a user choice, so the handler can set
        /// `SelectedValue` itself without re-entering.
        /// </summary>
        protected override void eventosControles()
        {
            ewcomboListado300506.SelectionChangeCommitted += ewcomboListado300506_SelectionChangeCommitted;
        }

        private void ewcomboListado300506_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ewcombobox loCombo = sender as ewcombobox;
            // A value of 0 or less is forced to 1 before it is read as a type.
            if((int)ewcomboListado300506.SelectedValue <= 0)
            {
                ewcomboListado300506.SelectedValue = 1;
            }

            bool lb_continuar = true;
            Proveedor.TipoProveedor ln_tipo = (Proveedor.TipoProveedor)ewcomboListado300506.SelectedValue;

            // Reads the `CEE` column of the supplier's country row in `PAISES`, converted to bool.
            bool lb_pais_UE = Convert.ToBoolean(DB.SQLValor("PAISES", "CODIGO", _oProveedor._Pais, "CEE", "COMUNES"));
            string lc_pais_empresa = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_emppais")).ToString().Trim();

            // With `_RECC` set, any type other than `Nacional` is refused. The method returns
            // early, so `_Recargo` is untouched and no observer is notified.
            if (_oProveedor._RECC && ln_tipo != Proveedor.TipoProveedor.Nacional)
            {
                FUNCTIONS._MessageBox("No puede marcar el proveedor como " + ln_tipo.ToString() + " porque este proveedor esta acogido al criterio de caja", "Proveedores");
                loCombo.SelectedValue = 1;
                return;
            }

            // With no country, a non-`Nacional` type marks `txtPais` with an error and turns off
            // the tax checks below. `_Recargo` clearing and the type-change notification still
            // run.
            if (string.IsNullOrWhiteSpace(_oProveedor._Pais))
            {
                if (ln_tipo != Proveedor.TipoProveedor.Nacional)
                {
                    _lisObservadoresRealizarAccionEnPagina.ForEach(loEle =>
                    {
                        loEle.OnNext(new RealizarAccionEnPagina(this, "MostrarIconoError", "txtPais"));
                    });
                    lb_continuar = false;
                }
            }
            else
            {
                // The supplier's country equals the company country, so `Nacional` is expected;
                // answering No reverts the combo to 1.
                if (!string.IsNullOrWhiteSpace(lc_pais_empresa) && lc_pais_empresa == _oProveedor._Pais)
                {
                    if (ln_tipo != Proveedor.TipoProveedor.Nacional)
                    {
                        if (FUNCTIONS._MessageBox("Según el país seleccionado, el tipo de proveedor debería establecerse como Nacional." + (_oProveedor._Recargo ? Environment.NewLine + Environment.NewLine + "Este cambio desmarcará y desactivará la casilla de Recargo del proveedor." : "") + Environment.NewLine + Environment.NewLine + "¿Desea realmente cambiar el tipo de proveedor a " + ln_tipo.ToString() + "?", "Proveedores", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                        {
                            loCombo.SelectedValue = 1;
                        }
                    }
                }
                else
                {
                    // For an EU country `Comunitario` is expected and No reverts to 2. The
                    // `_Recargo` warning is shown only when the choice is `Extracomunitario`.
                    if (lb_pais_UE)
                    {
                        if (ln_tipo != Proveedor.TipoProveedor.Comunitario)
                        {
                            if (FUNCTIONS._MessageBox("Según el país seleccionado, el tipo de proveedor debería establecerse como Comunitario." + ((ln_tipo == Proveedor.TipoProveedor.Extracomunitario) && _oProveedor._Recargo ? Environment.NewLine + Environment.NewLine + "Este cambio desmarcará y desactivará la casilla de Recargo del proveedor." : "") + Environment.NewLine + Environment.NewLine + "¿Desea realmente cambiar el tipo de proveedor a " + ln_tipo.ToString() + "?", "Proveedores", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                            {
                                loCombo.SelectedValue = 2;
                            }
                        }
                    }
                    else
                    {
                        // For a non-EU country `Extracomunitario` is expected and No reverts to 3.
                        if (ln_tipo != Proveedor.TipoProveedor.Extracomunitario)
                        {
                            if (FUNCTIONS._MessageBox("Según el país seleccionado, el tipo de proveedor debería establecerse como Extracomunitario." + Environment.NewLine + Environment.NewLine + "¿Desea realmente cambiar el tipo de proveedor a " + ln_tipo.ToString() + "?", "Proveedores", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                            {
                                loCombo.SelectedValue = 3;
                            }
                        }
                    }
                }
            }

            // Tested after any revert. Example: for an EU country the user picks
            // `Extracomunitario`, answers No, and the combo goes to 2, so `_Recargo` is still
            // cleared.
            if ((int)loCombo.SelectedValue == 3 || (int)loCombo.SelectedValue == 2) //Extracomunitario o comunitario, si es nacional no habría que tocar nada
            {
                _oProveedor._Recargo = false;
            }

            // The type is taken as `SelectedIndex` + 1 rather than from `SelectedValue`. The two
            // agree when the enum values run consecutively from 1, since the rows were added in
            // `GetValues` order.
            _lisObservadoresCambioTipoProveedor.ForEach(loEle =>
            {
                loEle.OnNext(new CambioTipoProveedor(this, (Proveedor.TipoProveedor)(loCombo.SelectedIndex + 1)));
            });

            if (lb_continuar)
            {
                // Read again because the combo may have been reverted above.
                ln_tipo = (Proveedor.TipoProveedor)ewcomboListado300506.SelectedValue;

                // A `Comunitario` supplier with a tax type set asks for confirmation; No empties
                // `_TipoIVA`.
                if (ln_tipo == Proveedor.TipoProveedor.Comunitario && !string.IsNullOrWhiteSpace(_oProveedor._TipoIVA))
                {
                    if (FUNCTIONS._MessageBox("Los proveedores comunitarios no deberían tener asignado tipo de " + _lc_iva + ", ya que se aplicará el " + _lc_iva + " equivalente comunitario asociado a cada tipo de " + _lc_iva + " de los artículos en el momento de su compra. ¿ Está seguro de asignar al proveedor comunitario este tipo de " + _lc_iva + " ?", "Proveedores", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        _oProveedor._TipoIVA = "";
                        return;
                    }
                }
                else if (string.IsNullOrWhiteSpace(_oProveedor._TipoIVA) && ln_tipo == Proveedor.TipoProveedor.Extracomunitario)
                {
                    _lisObservadoresRealizarAccionEnPagina.ForEach(loEle =>
                    {
                        loEle.OnNext(new RealizarAccionEnPagina(this, "MostrarIconoError", "txtTipoIva"));
                    });
                    return;
                }
            }
        }

        /// <summary>
        /// The combo and text box are disabled and the grid made read-only together, from one flag.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            ewcomboListado300506.Enabled = !llReadOnlyPaginas;
            ewtxtCondicionesEntrega.ReadOnly = llReadOnlyPaginas;
            ewtxtCondicionesEntrega.Enabled = !llReadOnlyPaginas;
            mtgActividades._ReadOnly = llReadOnlyPaginas;
        }

        /// <summary>
        /// On a second call the existing bindings are reread with `ReadValue` instead of being
        /// added again, which would throw for a duplicate property. `ReadValue` reads from the
        /// object bound the first time. `DataBindings[0]` is taken as that same binding.
        /// </summary>
        public override void _Binding()
        {
            if (ewcomboListado300506.DataBindings["SelectedValue"] != null)
            {
                ewcomboListado300506.DataBindings[0].ReadValue();
            }
            else
            {
                // `OnPropertyChanged` writes a committed type to `_nTipoProveedor` at once, so the
                // handler's checks see it.
                ewcomboListado300506.DataBindings.Add("SelectedValue", _ewMante, "_nTipoProveedor", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (ewtxtCondicionesEntrega.DataBindings["Text"] != null)
            {
                ewtxtCondicionesEntrega.DataBindings[0].ReadValue();
            }
            else
            {
                // The text box uses the default update mode, writing `_CondicionesEntrega` when
                // the control validates.
                ewtxtCondicionesEntrega.DataBindings.Add("Text", _ewMante, "_CondicionesEntrega", true);
            }
        }

        /// <summary>
        /// Returns null for any name.
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            return null;
        }
    }
}
