/*
 * Prepares the series dialog for one document line. It places the buttons, shows the article
 * picture and works out how many units still need series. It also decides whether deleting is
 * allowed, binds the article, size and colour boxes, fills the grid and sets the warranty date.
 * Preparar_Formulario runs these steps in order and calls the helpers below. Those helpers share
 * _nUnidadesDeseadas and the line's code list, so the units must be computed before the delete
 * check runs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.formul.Forms;
using brinoria.articulo;
using brinoria.usuario;
using brinoria.docventatpv;

using brinoria.interficies;
using brinoria.reports;

using System.Resources;


namespace brinoria.serie.Forms
{
    public partial class frmGesSerie : FormDialog
    {
        #region Metodos
        /// <summary>
        /// Preparar el formulario
        /// </summary>
        private void Preparar_Formulario()
        {

            #region Salir, Cancelar y Aceptar
            // If _oLinVenDetSeries is null, the method returns before any setup, so no button,
            // binding or grid is set up.
            if (_oLinVenDetSeries == null) return;
            this._oFlowBotones.Controls.Add(btSalir1);
            this._oFlowBotones.Controls.Add(btDocCancelar1);
            this._oFlowBotones.Controls.Add(btDocAceptar1);
            #endregion

            #region Articulo (Esquina superior izquierda)

            Articulo _oArticulo = new Articulo(_LinVenDetSeries._Lineas._Articulo);
            //Añadimos la foto si hay
            System.Data.DataTable _oDataFotos = new System.Data.DataTable();
            // The first column of the first image row is used as the picture's location. With no
            // rows, a built-in "not available" image is shown instead.
            _oDataFotos = _oArticulo._Recuperar_Imagenes();
            if (_oDataFotos.Rows.Count != 0)
            {
                _oPictureboxArticulo.ImageLocation = _oDataFotos.Rows[0].ItemArray[0].ToString();
            }
            else
            {
                _oPictureboxArticulo.Image = images.Properties.Resources.picture_no_available;

            }

            this._oPictureboxArticulo.SizeMode = PictureBoxSizeMode.StretchImage;

            #endregion

            #region Imagenes de los botones

            this.btIniciar.Image = images.Properties.Resources.add_line_16;
            this.btborrar.Image = images.Properties.Resources.BorrarUltLin_16_;

            this.btIniciar.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btborrar.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.btIniciar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btborrar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.btIniciar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btborrar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;

            #endregion

            #region Calculo del numero de lineas

            // Math.Abs makes a negative quantity count as that many units to assign.
            this._nUnidadesDeseadas = Math.Abs(Convert.ToInt32(this._LinVenDetSeries._Lineas._Unidades));

            int traspasadas = 0;
            if (Es_Una_Linea_Traspasable_NoSeriada())
            {
                // For a transferable line that is not a deposit line, the target is the total
                // units minus those already served. It is then capped at the units to transfer
                // when that figure is set. Example: units -5, served 2, to transfer 2 gives 5,
                // then 3, then 2. With nothing to transfer it stays 3.
                traspasadas = Math.Abs(Convert.ToInt32(((ILineaTraspasable)_LinVenDetSeries._Lineas)._Traspasar_Unidades));

                this._nUnidadesDeseadas = this._nUnidadesDeseadas - Math.Abs(Convert.ToInt32(((ILineaTraspasable)_LinVenDetSeries._Lineas)._Servidas));
                if (traspasadas < _nUnidadesDeseadas && traspasadas != 0) _nUnidadesDeseadas = traspasadas;

                // The warranty is taken from the first code only when the list has entries and
                // that first code is not blank.
                if (_LinVenDetSeries._lisCodigos.Count > 0 && !string.IsNullOrWhiteSpace(_LinVenDetSeries._lisCodigos.FirstOrDefault()._Codigo))
                {
                    this._Garantia = _LinVenDetSeries._lisCodigos.FirstOrDefault()._Garantia;
                }

            }

            // This runs after _nUnidadesDeseadas is final, because the check compares against it.
            Evaluar_Boton_Borrado_Activo();

            #endregion

            // Deletion is also switched off unless the user code, trimmed and upper-cased, is
            // SUPERVISOR or _Opcesp("0050") returns true. Either this check or the unit check can
            // disable the button.
            if (Usuario._This._Codigo.TrimEnd().ToUpper() != "SUPERVISOR"
                && Usuario._This._Opcesp("0050") == false)
            {
                btborrar.Enabled = false;
            }

            #region Artaculo



            this._obtBrowSeries.Image = images.Properties.Resources.search_16;
            _obtBrowSeries.Text = "";
            _obtBrowSeries._Tooltip = "Consulta de series";

            this._obtManteSerie.Image = images.Properties.Resources.maintenance_16;
            this._obtManteSerie.Text = "";
            this._obtManteSerie._Tooltip = "Información de la serie";

            #endregion


            // The grid is prepared before the bindings and the warranty setup.
            Preparar_Grid();

            #region Preparar array valores Articulo, Talla, Color
            this._otxtArticulo.DataBindings.Clear();
            // Formatting is enabled on each binding, so the boxes show the line's article, size
            // and colour.
            this._otxtArticulo.DataBindings.Add("_Codigo", this._LinVenDetSeries._Lineas, "_Articulo", true);

            this._otxtTalla.DataBindings.Clear();
            this._otxtTalla.DataBindings.Add("_Codigo", this._LinVenDetSeries._Lineas, "_Talla", true);

            this._otxtColor.DataBindings.Clear();
            this._otxtColor.DataBindings.Add("_Codigo", this._LinVenDetSeries._Lineas, "_Color", true);
            #endregion


            //Iniciar garantia
            Articulo _oArti = new Articulo(this._otxtArticulo._Codigo);
            // Without a stored warranty date, the control's current value is moved forward by the
            // article's warranty days. Otherwise the stored value is converted and shown.
            if (_dGarantia == null)
            {
                this._oDateGarantia.Value = this._oDateGarantia.Value.AddDays(_oArti._Garantia);
            }
            else
            {
                this._oDateGarantia.Value = Convert.ToDateTime(this._dGarantia);
            }
            #region Activar Control de Garantia

            // The starting warranty date is kept in _dControlGarantia.
            _dControlGarantia = this._oDateGarantia.Value;

            #endregion

            #region Formatos de tamaño del Formuliario
            // The form grows and shrinks to fit its content and cannot be resized, maximised or
            // minimised.
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;

            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            #endregion


        }

        #region Evento Saber el PVP de la Referencia segun la tarifa
        /// <summary>
        /// Evento Saber el PVP de la Referencia segun la tarifa
        /// </summary>
        void TxtTarifa__Codigo_Cambiado()
        {

            // Only lines that implement IDocCompraLin get a price. The price comes from the
            // article's tariff for the code in _otxtTarifa and is formatted with the sale-price
            // mask.
            if (_oLinVenDetSeries._Lineas != null &&
                _oLinVenDetSeries._Lineas is IDocCompraLin == true)
            {
                decimal _nPvp = ((IDocCompraLin)_oLinVenDetSeries._Lineas)._oArticulo._Precios._ObtenerPrecioTarifa(_otxtTarifa._Codigo);

                var _sTextoFormato = Convert.ToString(brinoria.global.EW_GLOBAL._GetMascaraNet(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_precioven));

                this._otxtPvp.Text = _nPvp.ToString(_sTextoFormato);
            }

        }
        #endregion

        /// <summary>
        /// Evalua si el boton de borrado estara activo o no
        /// </summary>
        private void Evaluar_Boton_Borrado_Activo()
        {
            // Only non-empty codes are counted. Example: 3 units wanted with 2 codes filled
            // disables deleting. With 4 filled, the button is left as it was, because this method
            // never enables it.
            if (this._nUnidadesDeseadas >= this._LinVenDetSeries._lisCodigos.Count(ele => !String.IsNullOrEmpty(ele._Codigo)))
            {
                btborrar.Enabled = false;
            }
        }

        /// <summary>
        /// Comprueba si la linea que queremos sacar las series es de un documento traspasable no tipo deposito pero si serie
        /// </summary>
        /// <returns></returns>
        private bool Es_Una_Linea_Traspasable_NoSeriada()
        {
            // Returns true only for a line that implements ILineaTraspasable and is neither a
            // purchase deposit line nor a sale deposit line.
            bool _es_compra = !(this._LinVenDetSeries._Lineas is brinoria.docscompra.ewDocCompraLinDEPOSITO);
            bool _es_venta = !(this._LinVenDetSeries._Lineas is brinoria.docsven.obveVanLinDEPOSITO);

            return (this._LinVenDetSeries._Lineas is ILineaTraspasable) && (_es_compra) && (_es_venta);
        }

        /// <summary>
        /// Prepara el grid
        /// </summary>
        private void Preparar_Grid()
        {
            // The grid is read-only when no entry in the list has a code.
            bool esSoloLectura = _LinVenDetSeries._lisCodigos
                                                    .Where(loSerie => !string.IsNullOrEmpty(loSerie._Codigo))
                                                    .Count() == 0;



            // The columns are built with the read-only flag before the list is bound as the data
            // source.
            Preparar_Grid_CrearColumnas(esSoloLectura);
            _oManteGrid._Grid.DataSource = _LinVenDetSeries._lisCodigos;
            _obtCambiarSerie.Enabled = !esSoloLectura;

            if (!esSoloLectura)
            {
                // Availability is looked up only for the filled codes, and only when at least one
                // exists.
                _dicDisponibilidad = Serie._Disponibles(_LinVenDetSeries._lisCodigos.Where(loSerie => !string.IsNullOrEmpty(loSerie._Codigo)).Select(loEle => loEle._Codigo).ToList());
            }
        }

        #endregion
    }
}
