/*
 * Invoice-date property whose setter trims the value to its date part and may reject a change
 * through a validation call. It then stores the date and, for direct invoices without a separate
 * operation date, copies it into _Fecha.
 */
using System;
using brinoria.docventatpv;
using System.Data.Common;
using brinoria.functions;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.docsven
{
    public partial class obveVanCabFRA : obveVanCabTPV
    {
        [ExcludeFromCodeCoverage]
        //Fecha Fac
        public DateTime? _FechaFac
        {
            get { return _dFechaFac; }
            set
            {
                bool bCambiar = false;
                // Dropping the time makes 10:30 and 18:00 on one day equal, so bCambiar stays
                // false.
                if (value.HasValue)
                {
                    DateTime fecha = value.Value;
                    value = fecha.Date;
                }
                bCambiar = _dFechaFac != value;

                if (_oDocVentaRef._MostrarMensajes)
                {
                    if (_FacturaDirecta && bCambiar && _dFechaFac != null && value != null &&
                        !FUNCTIONS._Validar_Facturas_Posteriores(Convert.ToDateTime(value), _Factura.Substring(0, 2), _oDocVentaRef._LinkForm))
                    {
                        // When validation fails, the form is refreshed and the previous date is
                        // kept.
                        _oDocVentaRef._Refrescar_Form();
                        return;
                    }
                }
                _dFechaFac = value;
                if (bCambiar && _FacturaDirecta && !_DiferenteFechaOperacion)
                {
                    _Fecha = Convert.ToDateTime(value);
                    // Only an operation date that is still null gets filled, so one already set is
                    // kept.
                    if (_oDocVentaRef._DatosAdicionalesFactura != null && _oDocVentaRef._DatosAdicionalesFactura._DatosGenerales != null && _oDocVentaRef._DatosAdicionalesFactura._DatosGenerales._FechaOperacion == null)
                    {
                        _oDocVentaRef._DatosAdicionalesFactura._DatosGenerales._FechaOperacion = value;
                    }
                }
            }
        }
    }
}
