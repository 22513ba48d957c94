/*
 * Binds the classification page to the client record behind `_ewMante` and handles its events.
 * `_Binding` raises the shared `_IsBinding` flag while it binds the route first and then the zone.
 * The route-change handler uses that flag to skip its zone check during binding. A committed
 * change of client type is checked against the client's country, may be reverted after a Yes/No
 * prompt, and is then sent to every observer in `_lisObservadoresCambioTipoCliente`. When a
 * country change arrives through `OnNext`, the type combo is refreshed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.cliente.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;

namespace brinoria.cliente.UserControls
{
    public partial class ClientesPaginaGeneralClasificacion : PaginaManteBase, ITabMante, IObservable<CambioTipoCliente>, IObserver<CambioPaisCliente>
    {
        #region Eventos Observable / Observador

        /// <summary>
        /// An observer that is already in the list is not added again, so subscribing twice still
        /// gives a single notification per change.
        /// </summary>
        public IDisposable Subscribe(IObserver<CambioTipoCliente> toObservador)
        {
            if (!_lisObservadoresCambioTipoCliente.Contains(toObservador))
            {
                _lisObservadoresCambioTipoCliente.Add(toObservador);
            }
            else
            {
                _lisObservadoresCambioTipoCliente[_lisObservadoresCambioTipoCliente.IndexOf(toObservador)] = toObservador;
            }

            return _lisObservadoresCambioTipoCliente as IDisposable;
        }

        /// <summary>
        /// Unsubscribing an observer that was never added does nothing.
        /// </summary>
        public void UnSubscribe(IObserver<CambioTipoCliente> toObservador)
        {
            if (_lisObservadoresCambioTipoCliente.Contains(toObservador))
            {
                _lisObservadoresCambioTipoCliente.Remove(toObservador);
            }
        }

        /// <summary>
        /// The country payload is not read; only the client-type combo is passed on to be refreshed
        /// from the client record.
        /// </summary>
        public void OnNext(CambioPaisCliente toCambioPaisCliente)
        {
            actualizarControlVisualConValorDeNegocio(ewcomboTipoCliente3005);
        }

        /// <summary>
        /// Completion and error signals from the country source are ignored.
        /// </summary>
        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }

        #endregion Eventos Observable / Observador

        /// <summary>
        /// A direct cast, so it throws `InvalidCastException` if the page was built with a mante
        /// that is not a `Cliente`.
        /// </summary>
        public Cliente _oCliente
        {
            get { return (Cliente)_ewMante; }
        }

        public string _Cliente
        {
            get { return _ewMante._Codigo; }
        }

        private void txtRuta__Codigo_Cambiado()
        {
            // The zone browser is limited to the current route, with single quotes doubled so that
            // route O'B gives ruta='O''B'. A null route gives ruta=''.
            txtZona._Browser_Condicion = "ruta='" + (txtRuta._Codigo ?? string.Empty).Replace("'", "''") + "'";

            if (!txtRuta.Visible || _IsBinding)//Si no está visible o estamos binedando no hacemos comprobación de zona
            {
                return;
            }

            // The zone is only validated when both a route and a zone are filled in.
            if (!string.IsNullOrWhiteSpace(txtRuta._Codigo) && !string.IsNullOrWhiteSpace(txtZona._Codigo))
            {
                // If route R1 lists zones Z1 and Z2 and the client has Z3, there is no match. The
                // user is warned, the client's zone is cleared, and the zone control is rebound to
                // the emptied value.
                if (new Ruta(txtRuta._Codigo)._ZonasRuta._Items.Where(x => x._Zona == txtZona._Codigo).Count() < 1)
                {
                    FUNCTIONS._MessageBox("Código de zona '" + txtZona._Codigo + "' inexistente.");
                    _oCliente._Zona = "";
                    bindearControlPropiedadMante(txtZona, _ewMante, "_Codigo", "_Zona");
                }
            }
        }

        private void ewcomboTipoCliente3005_SelectionChangeCommitted(object sender, EventArgs e)
        {
            var loCombo = sender as ewcombobox;
            // The CEE flag of the client's country is read from the PAISES table. `lcPaisActual`
            // holds the company's own country code, trimmed.
            var lbCeeActual = Convert.ToBoolean(DB.SQLValor("PAISES", "CODIGO", _oCliente._Pais, "CEE", "COMUNES"));
            var lcPaisActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_emppais")).ToString().Trim();

            // `SelectedValue` is the int "id" column of the combo's DataTable, which unboxes
            // directly to the enum.
            var lTipoCliNuevo = (Cliente.TipoCliente)ewcomboTipoCliente3005.SelectedValue;
            var lmensajeAviso = string.Empty;

            // The expected type is chosen in order: Nacional if the client is in the company's
            // country, Comunitario if the country is flagged CEE, otherwise Extracomunitario.
            // Answering No resets the combo to the expected type.
            if (!string.IsNullOrWhiteSpace(lcPaisActual) && lcPaisActual == _oCliente._Pais)
            {
                if (lTipoCliNuevo != Cliente.TipoCliente.Nacional)
                {
                    lmensajeAviso = "Según el país seleccionado, el tipo de cliente debería establecerse como Nacional."
                                                    + (_oCliente._Recargo ? Environment.NewLine + Environment.NewLine + "Este cambio desmarcará y desactivará la casilla de Recargo del cliente." : string.Empty);
                    if (FUNCTIONS._MessageBox(lmensajeAviso + Environment.NewLine + Environment.NewLine + "¿Desea realmente cambiar el tipo de cliente a " + lTipoCliNuevo.ToString() + "?", "Clientes",
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        loCombo.SelectedValue = (int)Cliente.TipoCliente.Nacional;
                    }
                }
            }
            else if (lbCeeActual)
            {
                if (lTipoCliNuevo != Cliente.TipoCliente.Comunitario)
                {
                    // In the CEE case, the recargo warning is added only when switching to
                    // Extracomunitario, not for every other type.
                    lmensajeAviso = "Según el país seleccionado, el tipo de cliente debería establecerse como Comunitario." + (lTipoCliNuevo == Cliente.TipoCliente.Extracomunitario && _oCliente._Recargo ? Environment.NewLine + Environment.NewLine + "Este cambio desmarcará y desactivará la casilla de Recargo del cliente." : string.Empty);

                    if (FUNCTIONS._MessageBox(lmensajeAviso + Environment.NewLine + Environment.NewLine + "¿Desea realmente cambiar el tipo de cliente a " + lTipoCliNuevo.ToString() + "?", "Cliente",
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        loCombo.SelectedValue = (int)Cliente.TipoCliente.Comunitario;
                    }
                }
            }
            else
            {
                if (lTipoCliNuevo != Cliente.TipoCliente.Extracomunitario)
                {
                    if (FUNCTIONS._MessageBox("Según el país seleccionado, el tipo de cliente debería establecerse como Extracomunitario." + Environment.NewLine + Environment.NewLine + "¿Desea realmente cambiar el tipo de cliente a " + lTipoCliNuevo.ToString() + "?", "Cliente",
                                 MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        loCombo.SelectedValue = (int)Cliente.TipoCliente.Extracomunitario;
                    }
                }
            }

            // This runs after any revert, so it sees the final selection. Any row after the first
            // clears Recargo and sets `_NoApli_Impuesto_Artic`.
            if (loCombo.SelectedIndex > 0)
            {
                _oCliente._Recargo = false;
                _oCliente._NoApli_Impuesto_Artic = true;
            }

            // The type sent to observers is the row position plus one, so the third row gives
            // value 3. This matches the combo only while the enum values run from 1 in the order
            // `Enum.GetValues` listed them.
            _lisObservadoresCambioTipoCliente.ForEach(loEle => loEle.OnNext(new CambioTipoCliente(this, (Cliente.TipoCliente)(loCombo.SelectedIndex + 1))));
        }

        #region Métodos del PaginaBase

        /// <summary>
        /// Code text boxes and the spinner use `_ReadOnly`, while the combo and checkboxes are
        /// disabled instead. `txtActividadERP` gets both.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtActividadERP._ReadOnly = llReadOnlyPaginas;
            txtRuta._ReadOnly = llReadOnlyPaginas;
            txtZona._ReadOnly = llReadOnlyPaginas;
            txtCanal._ReadOnly = llReadOnlyPaginas;
            ewsporden._ReadOnly = llReadOnlyPaginas;

            txtActividadERP.Enabled = !llReadOnlyPaginas;
            ewcomboTipoCliente3005.Enabled = !llReadOnlyPaginas;
            ewchContado.Enabled = !llReadOnlyPaginas;

            mtgActividades._ReadOnly = llReadOnlyPaginas;

            ewtxtCondicionesEntrega.ReadOnly = llReadOnlyPaginas;

            ewcheckboxLunes.Enabled = !llReadOnlyPaginas;
            ewcheckboxMartes.Enabled = !llReadOnlyPaginas;
            ewcheckboxMiercoles.Enabled = !llReadOnlyPaginas;
            ewcheckboxJueves.Enabled = !llReadOnlyPaginas;
            ewcheckboxViernes.Enabled = !llReadOnlyPaginas;
            ewcheckboxSabado.Enabled = !llReadOnlyPaginas;
            ewcheckboxDomingo.Enabled = !llReadOnlyPaginas;
        }

        public override void _Binding()
        {
            // The flag stops `txtRuta__Codigo_Cambiado` from validating or clearing the zone while
            // values are still being loaded.
            _IsBinding = true;

            // The `SelectedValue` binding is created on the first call only. Later calls just
            // re-read it from `_nTipoCliente`, which assumes it is the combo's first binding.
            if (ewcomboTipoCliente3005.DataBindings["SelectedValue"] != null)
            {
                ewcomboTipoCliente3005.DataBindings[0].ReadValue();
            }
            else
            {
                ewcomboTipoCliente3005.DataBindings.Add("SelectedValue", _ewMante, "_nTipoCliente", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            bindearControlPropiedadMante(txtActividadERP, _ewMante, "_Codigo", "_Actividad");

            bindearControlPropiedadMante(txtRuta, _ewMante, "_Codigo", "_Ruta");//bindeamos la ruta aquí para poder refrescar la siguiente linea que define la zona del cliente

            if (txtRuta.DataBindings.Count > 0)
            {
                txtRuta.DataBindings[0].ReadValue();
            }
            bindearControlPropiedadMante(txtZona, _ewMante, "_Codigo", "_Zona");

            if (txtZona.DataBindings.Count > 0)
            {
                txtZona.DataBindings[0].ReadValue();
            }

            // The zone is cleared and then set again so the last assignment is a real change of
            // value, even when the control already held that code.
            string lazone = _oCliente._Zona;

            txtZona._Codigo = "";
            txtZona._Codigo = lazone;

            bindearControlPropiedadMante(ewsporden, _ewMante, "Value", "_Orden");
            bindearControlPropiedadMante(txtCanal, _ewMante, "_Codigo", "_Canal");
            bindearControlPropiedadMante(ewchContado, _ewMante, "Checked", "_ClienteContado");
            bindearControlPropiedadMante(ewtxtCondicionesEntrega, _ewMante, "Text", "_CondicionesEntrega");

            //Bindeos para los dias de visita del cliente

            bindearControlPropiedadMante(ewcheckboxLunes, _ewMante, "Checked", "_Dia1");
            // `_Dia1` to `_Dia7` map Monday to Sunday in that order.
            bindearControlPropiedadMante(ewcheckboxMartes, _ewMante, "Checked", "_Dia2");
            bindearControlPropiedadMante(ewcheckboxMiercoles, _ewMante, "Checked", "_Dia3");
            bindearControlPropiedadMante(ewcheckboxJueves, _ewMante, "Checked", "_Dia4");
            bindearControlPropiedadMante(ewcheckboxViernes, _ewMante, "Checked", "_Dia5");
            bindearControlPropiedadMante(ewcheckboxSabado, _ewMante, "Checked", "_Dia6");
            bindearControlPropiedadMante(ewcheckboxDomingo, _ewMante, "Checked", "_Dia7");

            var loActividades = _oCliente._Actividades;

            _IsBinding = false;
        }

        #endregion Métodos del PaginaBase
    }
}
