/*
 * Sets up and keeps in step the controls of the user control that edits the data of a corrective
 * invoice. OnCreateControl runs ConfigurarControles once for the fixed layout: icon, tooltip,
 * labels, currency captions, e-invoice panels and spinner ranges. It then runs EstadoControles,
 * which sets which fields are editable from _ReadOnly, the txtARectificar code and the
 * last-invoice checkbox. _OrigenDatosVenta decides whether the invoice data come from the sales
 * side. Several other members build on that answer: the checkbox visibility, the multiple-invoice
 * tab and the handler that resets e-invoice data when the code moves from "2" to "1".
 */
using brinoria.contabilidad;
using brinoria.@global;
using brinoria.functions;
using brinoria.images.Properties;
using brinoria.interficies;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad.UserControls
{
    public partial class DatosFacturaRectificativa : System.Windows.Forms.UserControl
    {
        #region Métodos
        /// <summary>
        /// Runs before EstadoControles, which recomputes ewchkUltFra.Visible and
        /// txtFactura._ReadOnly with stricter rules, so the values set here are only a starting
        /// point.
        /// </summary>
        private void ConfigurarControles()
        {
            //
            // ewInfoFra
            //

            this.ewInfoFra.Image = Resources.info_16;

            //
            // ewToolTipDatos
            //
            this.ewToolTipDatos.SetToolTip(this.ewInfoFra, "La factura introducida no existe en " + System.Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));

            //
            // ewllblIVA
            //
            ewlabelIVA.Text = "Cuota " + _cIva + ":";

            // Starts locked; EstadoControles unlocks it only when the computed isEditable is true.
            this.txtFactura._ReadOnly = true;

            // The currency captions are shown only for multicurrency entries, and then each one
            // shows the company currency symbol.
            var lPropiedadMultidivisa = this._lAsientoMultidivisa;
            this.ewllbBaseDivisa.Visible = lPropiedadMultidivisa;
            this.ewlabelIVADivisa.Visible = lPropiedadMultidivisa;
            this.ewlabelRecargoDivisa.Visible = lPropiedadMultidivisa;
            if (lPropiedadMultidivisa)
            {
                this.ewllbBaseDivisa.Text = _cSimboloDivisaEmpresa;
                this.ewlabelIVADivisa.Text = _cSimboloDivisaEmpresa;
                this.ewlabelRecargoDivisa.Text = _cSimboloDivisaEmpresa;
            }

            // Without e-invoicing the e-invoice checkbox, title, reason panel, field and label are
            // hidden, and the control's Height is cut by 100 to close the gap.
            if (!Convert.ToBoolean(EW_GLOBAL._Empresa._EFactura))
            {
                this.ewchkUltFra.Visible = false;
                this.ewPanelTituloFacturaE.Visible = false;
                this.ewpanelRazon.Visible = false;
                this.txtFraeRazon.Visible = false;
                this.ewlabelRazon.Visible = false;
                this.Height -= 100;
            }
            else
            {
                // With e-invoicing, the last-invoice checkbox is offered only for sales-side data.
                this.ewchkUltFra.Visible = this._OrigenDatosVenta();
            }

            // EWFACT_39092
            ConfigurarNumericUpdown(this.ewnumericupdownBase);
            // All three spinners share the decimals and range of _oMascaraImport.
            ConfigurarNumericUpdown(this.ewnumericupdownIVA);
            ConfigurarNumericUpdown(this.ewnumericupdownRecargo);
        }

        /// <summary>
        ///     Realiza configuracion de los controles en función de su estado
        /// </summary>
        private void EstadoControles()
        {
            // Code "2" in txtARectificar is the case the later rules call incomplete.
            bool isIncomplete = txtARectificar._Codigo == "2";

            this.txtTipo._ReadOnly = _ReadOnly;
            this.txtARectificar._ReadOnly = _ReadOnly;

            // Comprobar si mostrar checkbox Última factura
            this.ewchkUltFra.Visible = EW_GLOBAL._Empresa._EFactura &&
                                       !_lVariasFacRec && _OrigenDatosVenta() &&
                                       txtARectificar._Codigo == "2";

            // Habilitar el Checkbox solo si no es solo lectura y el tipo  es incompleto
            this.ewchkUltFra.Enabled = !_ReadOnly && isIncomplete;

            // Example: with _ReadOnly false and code "2" but the checkbox unchecked, this gives
            // false, so the invoice number, browse button, dates and year stay locked. Any code
            // other than "2" gives true unless the control is read-only.
            bool isEditable = !_ReadOnly && (!isIncomplete || (isIncomplete && this.ewchkUltFra.Checked));

            this.txtFactura._ReadOnly = !isEditable;
            this.btBrowFacturasSII.Enabled = isEditable;

            this.ewdateFechaFactura.Enabled = isEditable;
            this.ewdateFechaOper.Enabled = isEditable;
            this.ewtextboxAny.Enabled = isEditable;

            this.ewnumericupdownBase._ReadOnly = _ReadOnly;
            // Convert.ToInt32 of a bool yields 1 or 0, so a read-only spinner gets an increment of
            // 0 and its arrows no longer change the value.
            this.ewnumericupdownBase.Increment = Convert.ToInt32(!_ReadOnly);

            this.ewnumericupdownIVA._ReadOnly = _ReadOnly;
            this.ewnumericupdownIVA.Increment = Convert.ToInt32(!_ReadOnly);

            this.ewnumericupdownRecargo._ReadOnly = _ReadOnly;
            this.ewnumericupdownRecargo.Increment = Convert.ToInt32(!_ReadOnly);

            this.mtgVariasFacturasOriginales._ReadOnly = _ReadOnly;

            // Si no se marca la última factura, se desmarca en todas las facturas originales
            if (isIncomplete && !ewchkUltFra.Checked && this._oDatosRectificativa is DatosRectificativa dr && dr._VariasFacturasOrigen != null)
            {
                // Clears _UltFact on every original invoice so none keeps the last-invoice mark
                // once the checkbox is unchecked.
                dr._VariasFacturasOrigen._Items.ToList().ForEach(f => f._UltFact = false);
            }

            // Volver a poner el color de los controles

            this.ewLeyendaNoExiste.BackColor = System.Drawing.Color.FromArgb(0, 96, 167);
            // The message takes the product name from the global variable "wc_nameproducto", as
            // the tooltip does.
            this.ewNoExiste.Text = "La factura introducida no existe en " +
                                   System.Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));

            // Repaints both date pickers after their Enabled state may have changed.
            this.EstadoFecha();
        }

        private void EstadoFecha()
        {
            this.ewdateFechaFactura.Refresh();
            this.ewdateFechaOper.Refresh();
        }

        /// <summary>
        /// True only when several corrected invoices are allowed, the code is "2" and the data are
        /// sales-side. EstadoFacturaOrigen uses it to pick the tab.
        /// </summary>
        private bool _ShowManteRelFacturas()
        {
            bool isIncomplete = txtARectificar._Codigo == "2";
            bool isSubstitute = txtTipo._Codigo == "S";

            return _lVariasFacRec && isIncomplete && _OrigenDatosVenta();
        }

        /// <summary>
        /// IvaReper and C_FactuVen count as sales. Iva_Exen counts only when _lIvaExentoVentas is
        /// set on the cast DatosAdicionalesFactura. Any other origin, or no additional data,
        /// returns false.
        /// </summary>
        public bool _OrigenDatosVenta()
        {
            if (_oDatosAdicionalesFactura != null)
            {
                switch (_oDatosAdicionalesFactura._OrigenDatos)
                {
                    case eOrigenDatosAdicionalesFactura.IvaReper:
                    case eOrigenDatosAdicionalesFactura.C_FactuVen:
                        return true;
                    case eOrigenDatosAdicionalesFactura.Iva_Exen:
                        return ((DatosAdicionalesFactura)this._oDatosAdicionalesFactura)._lIvaExentoVentas;
                }
            }
            return false;
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Runs before the code changes and reacts only to a move from "2" to "1". If the grid
        /// holds rows and the user answers No, with No as the default button, tlOk is set to false
        /// and the change is cancelled.
        /// </summary>
        private void TxtARectificar__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (tcValorCandidato == "1" && txtARectificar._Codigo == "2")
            {
                // Si hay facturas añadidas
                if (this.mtgVariasFacturasOriginales._Grid.Rows.Count > 0 &&
                    DialogResult.No == FUNCTIONS._MessageBox(
                        "Si se cambia de 'Varias Facturas' a 'Una factura' se borrarán todas las facturas originales introducidas. " +
                        "¿Desea continuar?",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button2,
                        DialogResult.No, true, ""
                    ))
                {
                    tlOk = false;
                    return;
                }

                // For e-invoicing on sales data, the last-invoice mark is cleared both on the
                // checkbox and in _oDatosRectificativa._FEUltFra.
                if (Convert.ToBoolean(EW_GLOBAL._Empresa._EFactura) && this._OrigenDatosVenta())
                {
                    this.ewchkUltFra.Checked = false;
                    this._oDatosRectificativa._FEUltFra = false;
                }


                this.SetDataFacturaE(null);
            }
        }
        /// <summary>
        /// Leaves tlOk as received, so every candidate type code is accepted.
        /// </summary>
        private void TxtTipo__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
        }
        /// <summary>
        /// When the multiple-invoice view does not apply, the simple tab is shown and any list of
        /// original invoices is emptied. The null-conditional call skips the empty when there is no
        /// list.
        /// </summary>
        private void EstadoFacturaOrigen()
        {
            if (_ShowManteRelFacturas())
            {
                tabFacturaOriginalMultiple.BackColor = this.BackColor;
                ewTCFacturaOriginal.SelectedTab = tabFacturaOriginalMultiple;
            }
            else
            {
                tabFacturaOriginalSimple.BackColor = this.BackColor;
                ewTCFacturaOriginal.SelectedTab = tabFacturaOriginalSimple;

                ((DatosRectificativa)this._oDatosRectificativa)._VariasFacturasOrigen?._DeleteItemAll();
            }
        }

        /// <summary>
        /// The increment of 1 set here is overridden in EstadoControles, which sets it to 0 for
        /// read-only.
        /// </summary>
        private void ConfigurarNumericUpdown(NumericUpDown toNumericUpDown)
        {
            toNumericUpDown.DecimalPlaces = this._oMascaraImport._Num_Decimales;
            toNumericUpDown.Maximum = this._oMascaraImport._Rango_Max;
            toNumericUpDown.Minimum = this._oMascaraImport._Rango_Min;
            toNumericUpDown.Increment = 1;
            toNumericUpDown.ThousandsSeparator = false;
            toNumericUpDown.TextAlign = HorizontalAlignment.Right;
        }

        /// <summary>
        /// "S" matches after trimming and upper-casing, so " s" also gives "Rectificación íntegra".
        /// Every other code gives "Rectificación por diferencias".
        /// </summary>
        private string ObtenerDescripcionTipo()
        {
            string cDescripcion = "";

            if (txtTipo._Codigo.Trim().ToUpper() == "S")
            {
                cDescripcion = "Rectificación íntegra";
            }
            else
            {
                cDescripcion = "Rectificación por diferencias";
            }

            return cDescripcion;
        }

        private string ObtenerDescripcionRazon()
        {
            string cDescripcion = "";

            var cCodigo = this.txtFraeRazon._Codigo;
            DataTable dtTable = this.txtFraeRazon._DataTable;
            // The primary key on "codigo" is set on every call so that Rows.Find can look the code
            // up. The method returns the trimmed "nombre", or an empty string when no row matches.
            dtTable.PrimaryKey = new DataColumn[] { dtTable.Columns["codigo"] };
            var dtRow = dtTable.Rows.Find(cCodigo);

            if (dtRow != null)
            {
                cDescripcion = System.Convert.ToString(dtRow["nombre"]).Trim();
            }

            return cDescripcion;
        }

        /// <summary>
        ///     Obtener la fecha de operación si es diferencia del original y aún no se han introducido las dos fechas
        /// </summary>
        private void FechaRectificacion()
        {
            // Looks up the date only when an SII invoice is set, no correction date is stored yet
            // and the entry's document is not empty.
            if (!string.IsNullOrWhiteSpace(_DatosRectificativa._SIIFactura) &&
                !_DatosRectificativa._SIIFechaRecti.HasValue &&
                this._oAsiento != null && !this._oAsiento._Documento_Vacio())
            {

                Asientos vAsi = (Asientos)this._oAsiento;
                // Purchase invoice entries search the "ivasopor" series; every other entry type
                // uses "ivareper".
                var cSerieIva = vAsi._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra ? "ivasopor" : "ivareper";

                var dFechaRectificacion = vAsi._FechaFacturaRectificacionSII(cSerieIva,
                    vAsi._Empresa,
                    _DatosRectificativa._SIIEjercicio,
                    _DatosRectificativa._SIIFactura,
                    this._oDatosAdicionalesFactura._Cuenta
                );

                // A found date is stored in _SIIFechaRecti and shown in the invoice date picker.
                // Because of the HasValue check above, this runs at most once per stored date.
                if (dFechaRectificacion.HasValue)
                {
                    this._DatosRectificativa._SIIFechaRecti = dFechaRectificacion;
                    this.ewdateFechaFactura.Value = dFechaRectificacion.Value;
                    this.EstadoFecha();
                }
            }
        }



        #endregion

        protected override void OnCreateControl()
        {
            // Returns without setup while the control is hidden and not being disposed, and also
            // in the designer. The setup steps run in a fixed order: layout, state, event
            // subscriptions, then descriptions.
            if ((IsDisposed == false && Disposing == false) && Visible == false) return;
            if (DesignMode == true) return;
            base.OnCreateControl();

            //Obtención de las descripciones si existe un código de enlace
            ConfigurarControles();
            EstadoControles();
            SubscripcionEventos();
            Descripciones();
        }


    }
}
