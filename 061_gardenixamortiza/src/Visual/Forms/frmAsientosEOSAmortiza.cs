/*
 * Extends an accounting-entries form with handling of the identification key of an asset that
 * comes from an inventory item. `_Init` finds the accept button, a data button and the two grids
 * by name, then hooks their events. After the data button runs, the visible rows of both grids
 * receive the key looked up from their entry number, and each row is saved. Before accept
 * completes, the user must confirm if the first keyed row's value differs from that lookup;
 * answering No cancels. Both handlers share `ObtenerDatosEOS`, which merges the expense-grid rows
 * ahead of the income-grid rows, and `ObtenerClaveIdBienPartida`, which resolves the key with two
 * data-access queries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using gardenix.amortiza.DataAccess.Clases;
using gardenix.amortiza.DataAccess.Interfaz;
using brinoria.botones;
using brinoria.contabilidad;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace gardenix.amortiza.Visual.Forms
{
    /// <summary>
    /// Wraps the form passed in, which the constructor casts to `frmAsientosEOS`, and adds the
    /// asset-key checks on top of it.
    /// </summary>
    public class frmAsientosEOSAmortiza : frmBaseAmortiza
    {
        /// <summary>
        /// The same form instance passed to the base constructor, typed so that its `_MessageBox`
        /// can show the confirmation.
        /// </summary>
        private frmAsientosEOS frmAsientosEOSAmor;
        private btDocAceptar _btAceptar;
        /// <summary>
        /// Looked up in `_Init` under the control name "btBorrar"; its after-click event drives the
        /// key fill-in.
        /// </summary>
        private ewbutton _btObtenerDatos;
        private Mantegrid _mtgIngresos;
        private Mantegrid _mtgGastos;
        /// <summary>
        /// Source of both lookups in `ObtenerClaveIdBienPartida`; injectable through the second
        /// constructor.
        /// </summary>
        private IAsientosEOSAmortizaDA _asientosEOSAmortizaDA;
        #region Constructores

        /// <summary>
        /// Uses a new `AsientosEOSAmortizaDA` as the data-access object.
        /// </summary>
        public frmAsientosEOSAmortiza(IFormBase _toFormBase) : this(_toFormBase, new AsientosEOSAmortizaDA()) { }

        public frmAsientosEOSAmortiza(IFormBase _toFormBase, IAsientosEOSAmortizaDA asientosEOSAmortizaDA) : base(_toFormBase) 
        {
            // Throws `InvalidCastException` when the form passed in is not a `frmAsientosEOS`.
            frmAsientosEOSAmor = (frmAsientosEOS)_toFormBase;
            _asientosEOSAmortizaDA = asientosEOSAmortizaDA;
        }

        #endregion

        #region Métodos de FormBase

        public override void _Init()
        {
            // Typed `dynamic` so that one variable can hold each control found, whatever its type;
            // the `is` checks below decide which field gets it.
            var loControl = null as dynamic;

            loControl = _FindControl("btDocAceptar1");
            if (loControl != null && loControl is btDocAceptar)
            {
                _btAceptar = (btDocAceptar)loControl;
            }
            loControl = _FindControl("btBorrar");
            if (loControl != null && loControl is ewbutton)
            {
                _btObtenerDatos = (ewbutton)loControl;
            }
            loControl = _FindControl("mtgIngresos");
            if (loControl != null && loControl is Mantegrid)
            {
                _mtgIngresos = (Mantegrid)loControl;
            }
            loControl = _FindControl("mtgGastos");
            if (loControl != null && loControl is Mantegrid)
            {
                _mtgGastos = (Mantegrid)loControl;
            }

            // Runs after the lookups, because `SuscripcionEventos` only hooks the controls that
            // were found.
            this.SuscripcionEventos();
        }

        #endregion

        #region Suscripción a Eventos

        private void SuscripcionEventos()
        {
            if (_btAceptar != null)
                _btAceptar.OnClickInvalidate += new ewbutton.OnClickInvalidate_Handler(_btAceptar_OnClickInvalidate);
            if (_btObtenerDatos != null)
                _btObtenerDatos.OnClickAfter += _btObtenerDatos_OnClickAfter;
        }

        private void _btObtenerDatos_OnClickAfter(object sender, EventArgs e)
        {

            // Passing false keeps rows whose key is still blank, because those rows are the ones
            // to fill in.
            var loListaAsientosDatos = this.ObtenerDatosEOS(false);

            if (loListaAsientosDatos != null && loListaAsientosDatos.Count() > 0)
            {

                // When the first line's account starts with "2", the entry number is taken from
                // the second line instead; a list with only one line uses that line.
                var lcAsi = loListaAsientosDatos[0]._Cuenta.StartsWith("2") && loListaAsientosDatos.Count() > 1
                                               ? loListaAsientosDatos[1]._Asi : loListaAsientosDatos[0]._Asi;

                var lcClaveId = this.ObtenerClaveIdBienPartida(lcAsi);

                // With no key found, nothing is changed or saved.
                if (string.IsNullOrWhiteSpace(lcClaveId))
                {
                    return;
                }

                //En la clave de identificación del bien del inventario se ha metido la métrica de la clave de identificación del bien del ultimo asiento de compra/venta (cuenta acreedora o deudora) que existiera.
                //Seteamos al campo _ClaveIdentificacionBien la métrica por la si la modifica el usuario, se le pregunte antes de guardar.
                foreach (var loAsientosDatos in loListaAsientosDatos)
                {
                    loAsientosDatos._ClaveIdentificacionBien = lcClaveId;
                    loAsientosDatos._Save();                    
                }
            }
        }

        /// <summary>
        /// Runs before accept completes; setting `tlCancel` to true stops it.
        /// </summary>
        private void _btAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // Passing true keeps only non-deleted rows that already have a key, so `lcAsi` may
            // come from a different row than in the data-button handler.
            var loListaAsientosDatos = this.ObtenerDatosEOS(true);

            if (loListaAsientosDatos != null && loListaAsientosDatos.Count() > 0)
            {
                // Picks the entry number with the same first-line/second-line rule as
                // `_btObtenerDatos_OnClickAfter`.
                var lcAsi = loListaAsientosDatos[0]._Cuenta.StartsWith("2") && loListaAsientosDatos.Count() > 1
                                              ? loListaAsientosDatos[1]._Asi : loListaAsientosDatos[0]._Asi;

                // Only the first qualifying row's key is compared; keys on later rows are not
                // checked.
                var lcClaveId = loListaAsientosDatos[0]._ClaveIdentificacionBien;
                
                var lcClaveIdPartida = this.ObtenerClaveIdBienPartida(lcAsi);

                // Prompts only when the item has a key and the row's key differs, for example "A1"
                // against "A2"; an empty lookup result never prompts.
                if (!string.IsNullOrWhiteSpace(lcClaveIdPartida) && lcClaveId != lcClaveIdPartida)
                {
                    var lcMensaje = "Se va a modificar la clave de identificación de un bien procedente de una partida de inventario. " +
                                    "No va a coincidir este dato en asientos con el inventario.";

                    var loRespuesta = frmAsientosEOSAmor._MessageBox(lcMensaje + Environment.NewLine + Environment.NewLine +
                                                                    "¿Desea continuar?",
                                                                    System.Windows.Forms.MessageBoxButtons.YesNo,
                                                                    System.Windows.Forms.MessageBoxIcon.Question,
                                                                    System.Windows.Forms.MessageBoxDefaultButton.Button2,
                                                                    System.Windows.Forms.DialogResult.No);
                    // Only an explicit No cancels. Button2, which is No, is the default button.
                    if (loRespuesta == System.Windows.Forms.DialogResult.No)
                    {
                        tlCancel = true;
                    }
                }
            }
        }

        #endregion

        #region Logica

        /// <summary>
        /// Returns expense-grid rows first, then income-grid rows, skipping rows flagged
        /// `_DeleteEOS`. With `tlConClaveIdBien` set, rows with a blank key are also skipped.
        /// Returns null, not an empty list, when no row qualifies in either grid, so callers must
        /// check for null. Example: expenses hold one deleted row and income holds two live rows,
        /// so the result holds just the two income rows.
        /// </summary>
        private List<IAsientosDatosEOS> ObtenerDatosEOS(bool tlConClaveIdBien)
        {
            BindingList<IAsientosDatosEOS> loListaAsientosDatosGasto = null;
            BindingList<IAsientosDatosEOS> loListaAsientosDatosIngreso = null;

            IEnumerable<IAsientosDatosEOS> loQueryAsientosDatos = null;
            List<IAsientosDatosEOS> loListaAsientosDatos = null;

            //Obtenemos los datos de los dos grids.
            if (_mtgGastos != null)
            {
                // The grid's data source must be a `BindingList<IAsientosDatosEOS>`; another type
                // throws on the cast, while a null source leaves the list null.
                loListaAsientosDatosGasto = (BindingList<IAsientosDatosEOS>)_mtgGastos._Grid.DataSource;
            }
            if (_mtgIngresos != null)
            {
                loListaAsientosDatosIngreso = (BindingList<IAsientosDatosEOS>)_mtgIngresos._Grid.DataSource;
            }

            if (loListaAsientosDatosGasto != null)
            {
                if (tlConClaveIdBien)
                {
                    loQueryAsientosDatos = loListaAsientosDatosGasto.Where(loEle => !string.IsNullOrWhiteSpace(loEle._ClaveIdentificacionBien) && !loEle._DeleteEOS);
                }
                else
                {
                    loQueryAsientosDatos = loListaAsientosDatosGasto.Where(loEle => !loEle._DeleteEOS);
                }
                
                if (loQueryAsientosDatos != null && loQueryAsientosDatos.Count() > 0)
                {
                    loListaAsientosDatos = loQueryAsientosDatos.ToList();
                }
            }
            if (loListaAsientosDatosIngreso != null)
            {
                if (tlConClaveIdBien)
                {
                    loQueryAsientosDatos = loListaAsientosDatosIngreso.Where(loEle => !string.IsNullOrWhiteSpace(loEle._ClaveIdentificacionBien) && !loEle._DeleteEOS);
                }
                else
                {
                    loQueryAsientosDatos = loListaAsientosDatosIngreso.Where(loEle => !loEle._DeleteEOS);
                }

                // Appends to the expense rows when there are any, which keeps expense rows at the
                // front for the index checks in the callers.
                if (loQueryAsientosDatos != null && loQueryAsientosDatos.Count() > 0)
                {
                    if (loListaAsientosDatos != null)
                    {
                        loListaAsientosDatos.AddRange(loQueryAsientosDatos.ToList());
                    }
                    else
                    {
                        loListaAsientosDatos = loQueryAsientosDatos.ToList();
                    }                    
                }
            }

            loListaAsientosDatosGasto = null;
            loListaAsientosDatosIngreso = null;
            loQueryAsientosDatos = null;

            return loListaAsientosDatos;
        }

        /// <summary>
        /// Resolves the asset key in two steps. It reads "referencia" and "cuenta" from the first
        /// item row found for the entry, then looks up the key from them, within the company read
        /// from the global "wc_empresa".
        /// </summary>
        private string ObtenerClaveIdBienPartida(string tcAsi)
        {
            var lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            DataTable loTablaAsientos = _asientosEOSAmortizaDA.ObtenerPartidaPorAsi(lcEmpresa, tcAsi);
            var lcReferencia = string.Empty;
            var lcIdCuenta = string.Empty;

            if (loTablaAsientos != null && loTablaAsientos.Rows.Count > 0)
            {
                lcReferencia = Convert.ToString(loTablaAsientos.Rows[0]["referencia"]);
                lcIdCuenta = Convert.ToString(loTablaAsientos.Rows[0]["cuenta"]);
            }

            // The table is released before the second query, since only the two copied strings are
            // needed afterwards.
            brinoria.functions.FUNCTIONS._DisposeDatatable(loTablaAsientos);

            if (!string.IsNullOrWhiteSpace(lcReferencia))
            {
                return _asientosEOSAmortizaDA.ObtenerClaveIdBien(lcEmpresa, lcIdCuenta, lcReferencia);
            }

            // An empty string is returned both when no item row exists and when its reference is
            // blank.
            return string.Empty;
        }

        #endregion
    }
}
