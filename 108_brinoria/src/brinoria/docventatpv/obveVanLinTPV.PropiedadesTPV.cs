/*
 * Adds point-of-sale behaviour to a sales document line: units, the count of units with serial
 * numbers, and the reserved, delivered and points fields. Setting units first passes a
 * subscription check, then refuses zero or a sign change on lines with assigned series, then hands
 * off to _ValidacionUnidades. That method gates on stock, writes the base value, and then updates
 * points, the min/max quantity check, additional documents, served quantities and the repaint. The
 * reserved, delivered and points setters raise a change event through the owning document only
 * when the value really differs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.images;
using brinoria.reports;
using CallaBex.SII.Interfaces;
using CallaBex.S50.Update;
using brinoria.docsven;

namespace brinoria.docventatpv
{
    public partial class obveVanLinTPV : brinoria.docsven.Docsven.obveVanLin
    {
        #region Propiedades específicas del TPV

        public override decimal _Unidades
        {
            get
            {
                return base._Unidades;
            }
            set
            {

                String cMensaje = String.Empty;

                // If the subscription is invalid, the message is stored on the document and the
                // value is dropped. A message box appears only when the document is linked to a
                // form.
                if (!ExtensionesOperacionesExtendidas.__Suscripcion_Valida(this, ref cMensaje))
                {
                    _oDocVentaRef._Mensaje_Error = cMensaje;

                    if (_oDocVentaRef._LinkForm)
                        _oDocVentaRef._MessageBox(cMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);

                    return;
                }

                int UnidConSerie = _UnidadesConSerie;
                // This guard is skipped while transferring or cloning, so those flows can set any
                // quantity on lines with series.
                if (UnidConSerie != 0 && !_Traspasando && !_oDocVentaRef._ClonandoLinea)
                {
                    // With series, the value is truncated before the check. For example, 0.6
                    // becomes 0 and is rejected. With 2 units in series, -1 is also rejected
                    // because the sign would flip.
                    if ((_UsaSeries ? System.Math.Truncate(value) : value) == 0 || (UnidConSerie > 0 && value < 0) || (UnidConSerie < 0 && value > 0))
                    {
                        cMensaje = "No se puede cambiar el signo ni poner las unidades a 0 en artículos con ";
                        if (_oArti != null && _oArti._EsMontaje)
                        {
                            cMensaje += "montajes asignados. Borre la línea o quite los montajes asignados.";
                        }
                        else
                        {
                            cMensaje += "series asignadas. Borre la línea o quite las series asignadas.";
                        }

                        _oDocVentaRef._MessageBox(cMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);

                        return;
                    }
                }
                
                // Lines with series only accept whole units. Lines without series are marked
                // billable right away.
                if (_UsaSeries)
                {
                    value = System.Math.Truncate(value);
                }
                else
                {
                    _LineaFacturable = true;
                }
                
                // The current base value is passed as the old units so stock validation can work
                // from the difference.
                _ValidacionUnidades(base._Unidades, value, true);
            }
        }

        protected override bool _ValidacionUnidades(Decimal tnUnidadesOld, Decimal tnUnidades, Boolean tlActualizar = true)
        {
            // When stock validation fails, nothing is written or recalculated and the method
            // returns false.
            if (_Validar_Stock(tnUnidadesOld, tnUnidades, ""))
            {
                bool lActualizadas = (tnUnidadesOld != tnUnidades);
			
                if (tlActualizar)
                {
                    base._Unidades = tnUnidades;
				
                    // The comparison is checked again after the assignment, because the base
                    // setter may not keep the requested value.
                    lActualizadas = (base._Unidades == tnUnidades);
                }

                if (lActualizadas)
                {
                    if (_lPuntos)
                    {
                        _nPuntos = _oArticulo._Calcular_Puntos(tnUnidades);
                    }

                    //Antes de guardar debemos obtener si hubiera mínimo de venta en el artículo
                    this._ValidaCantidadMinMax(tnUnidades - Convert.ToDecimal(_nUnidades._OldVal));
                }

                // Runs whenever stock passes, even if the units did not change.
                _AdicionalesDocumentos();

                if (lActualizadas)
                {
                    _Gestion_Servidas(false);
                }

                if (_UsaSeries)
                {
                    // A line with series that reaches zero units and no series becomes billable
                    // again, and the whole document's billable state is re-evaluated.
                    if (tnUnidades == 0 && _nUnidadesConSerie == 0)
                    {
                        _LineaFacturable = true;
                        _Evaluar_Documento_Facturable();
                    }

                    _oDocVentaRef._Pintar_Linea(this);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Devuelve el número de unidades de la línea que tienen series asignadas.
        /// </summary>
        public override int _UnidadesConSerie
        {
            get
            {
                // Articles without series always report 0 and never query the detail.
                if (_oArticulo == null || !_oArticulo._UsaSeries)
                {
                    return 0;
                }

                System.Data.DataTable dt = new System.Data.DataTable();
                if (ExtensionesVentasExt.__Obtener_Detalle(this, ref dt))
                {
                    int contador = 1;

                    if (_Unidades < 0)
                    {
                        contador = -1;
                    }

                    // The number of detail rows takes the sign of the line's units. For example, 3
                    // rows on a line with -3 units gives -3. If the detail lookup fails, the
                    // result is 0.
                    return contador * dt.Rows.Count;
                }
                return 0;
            }
            set
            {
                base._UnidadesConSerie = value;
            }
        }
        /// <summary>
        /// A plain wrapper around _cTraspaso that raises no change event, unlike the properties
        /// below.
        /// </summary>
        public String _Traspaso
        {
            get
            {
                return _cTraspaso;
            }
            set
            {
                _cTraspaso = value;
            }
        }
        public bool _Reservado
        {
            get
            {
                return _lReservado;
            }
            set
            {
                // The ewCampo is built from the old and new values before the field is
                // overwritten. When the event fires, handlers already see the new value.
                ewCampo _oCampo = new ewCampo(_lReservado, value);
                _lReservado = value;
                if (_oCampo._Changed())
                {
                    // dispara el evento de cambio del valor de campo
                    _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.Reservado, this, _oCampo);
                }
            }
        }
        public bool _Entregado
        {
            get
            {
                return _lEntregado;
            }
            set
            {
                // Same pattern as _Reservado: the field is stored first, and the line event is
                // raised only if the value changed.
                ewCampo _oCampo = new ewCampo(_lEntregado, value);
                _lEntregado = value;
                if (_oCampo._Changed())
                {
                    // dispara el evento de cambio del valor de campo
                    _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.Entregado, this, _oCampo);
                }
            }
        }
        public Decimal _Puntos
        {
            get
            {
                return _nPuntos;
            }
            set
            {
                // The points setter follows the same pattern. _ValidacionUnidades writes _nPuntos
                // directly, so recalculated points do not raise this event.
                ewCampo _oCampo = new ewCampo(_nPuntos, value);
                _nPuntos = value;
                if (_oCampo._Changed())
                {
                    // dispara el evento de cambio del valor de campo
                    _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.Puntos, this, _oCampo);
                }
            }
        }
        #endregion
    }
}
