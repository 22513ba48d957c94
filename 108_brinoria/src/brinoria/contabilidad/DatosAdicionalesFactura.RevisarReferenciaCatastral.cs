using brinoria.interficies;
using brinoria.reports;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using CallaBex.SII.Interfaces;
using brinoria.contabilidad;
using brinoria.db;

namespace brinoria.contabilidad
{
    public partial class DatosAdicionalesFactura : IDatosAdicionalesFactura
	{
		/// <summary>
		/// Se busca la referencia catastral; si se encuentra, se añade a las referencias y se guardan los datos adicionales
		/// </summary>
		/// <param name="toCliPro">El objeto cliente proveedor</param>
		/// <param name="tnImporte">Importe de la referencia; si es cero se calcula a partir de la factura o del asiento</param>
		/// <returns>Verdadero si se ha añadido una referencia catastral</returns>
		public bool _RevisarReferenciaCatastral(object toCliPro = null, decimal tnImporte = 0)
        {

            string loReferencia = "";

            string lcCuenta = (dynamic)toCliPro != null ? ((dynamic)toCliPro)._Codigo : _Cuenta;

			//si se esta guardando el asiento no buscar referencia catastral
			if (lIsSave) { return false; }

            if (_oAsiento != null && _eOrigenDatos == eOrigenDatosAdicionalesFactura.SinOrigen)
            {
				_Load(_oAsiento);
            }

			//si no es un alta en el asiento o la factura no buscar referencia catastral ni actualizarla si ya esta buscada
			if( (_DatosGenerales._Operacion != 0) && (_DatosGenerales._Operacion != (int)eOperacionesAsientos.Arrendamientos) ) { return false; }

			// Si el asiento tiene alguna entrega no se les añadira una referencia catastral automáticamente.
			if (_oAsiento != null && ((Asientos)_oAsiento)._ExisteEntrega()) { return false; }

			//si la asignacion es automatica y la unica referencia no tiene importe, se borra
			if(_AsignacionAutomatica.GetValueOrDefault(true) && _DatosReferenciasCatastrales._Referencias.Count == 1 &&  _DatosReferenciasCatastrales._Referencias[0]._Importe == 0 )
            {
				// A lone automatic reference with no amount is deleted from storage and from the
				// list.
				_DatosReferenciasCatastrales._Referencias[0]._Delete();
				_DatosReferenciasCatastrales._Referencias.Clear();
			}

			//buscar mediante el importe total generado del asiento
			if (tnImporte == 0)
            {
                if (_oFactura != null)
                {
					// When no amount is passed, the invoice total takes priority over the entry's
					// forecast total.
					tnImporte = (decimal)((dynamic)_oFactura)._TotalImporte._Pie;
                }
                else if (_oAsiento != null) { tnImporte = _oAsiento._ImporteTotalPrevisiones(_Numero, lcCuenta); }
                //TTP 98777 en facturas NO llama a _ImporteTotalPrevisiones().
			}


			// A lone automatic reference whose amount no longer matches the recalculated total is
			// dropped, so a fresh one can be looked up below with the current amount.
			if (_AsignacionAutomatica.GetValueOrDefault(true) && _DatosReferenciasCatastrales._Referencias.Count == 1 && _DatosReferenciasCatastrales._Referencias[0]._Importe != tnImporte)
            {
				_DatosReferenciasCatastrales._Referencias[0]._Delete();
				_DatosReferenciasCatastrales._Referencias.Clear();
			}
			else
            {
				//comprobar la cuenta para todas las existentes
				foreach (AsientosDatosReferenciaCatastral loAsiento in _DatosReferenciasCatastrales._Referencias)
                {
					// References that are kept follow the current account, which is taken from the
					// client/supplier object when one is given and otherwise from _Cuenta.
					if (loAsiento._Cuenta != lcCuenta)
                    {
						loAsiento._Cuenta = lcCuenta;
						loAsiento._Save();
					}
				}
            }

			//si hay alguna referencia no intentar buscar mas
			if (_DatosReferenciasCatastrales._Referencias.Count > 0)
            {
				// A single reference with a zero base is given its amounts from tnImporte before
				// the copy is made.
				if (_DatosReferenciasCatastrales._Referencias.Count == 1 && _DatosReferenciasCatastrales._Referencias[0]._BImpo == 0)
                {
					IAsientosDatosReferenciaCatastral segunda = _DatosReferenciasCatastrales._Referencias[0];
					ImporteReferencias(ref segunda, tnImporte);
				}

				// The entry keeps its own clone of the references, so it is refreshed whether or
				// not any are left.
				if (_oAsiento != null) 
				  _oAsiento._DatosReferenciaCatastral = _oAsiento._ClonarReferenciaCatastral(_oDatosReferenciasCatastrales._Referencias);
				// Existing references are kept as they are; false is returned because nothing new
				// was added.
				return false;
			}
			else
			{ if ( _oAsiento != null ) _oAsiento._DatosReferenciaCatastral = _oAsiento._ClonarReferenciaCatastral(_oDatosReferenciasCatastrales._Referencias); }

			string  lcContext = "";

			// lcContext is passed by reference, so the lookup may fill it in.
			loReferencia = ObtenerReferenciaCatastral(ref lcContext, (dynamic)toCliPro);

			if (string.IsNullOrWhiteSpace(loReferencia)) { return false; }

			// Sólo comprobamos el tipo de operación cuando  la asignación es automática
			if (_oAsiento != null && _AsignacionAutomatica.GetValueOrDefault(true))
            {
				// With automatic assignment, the entry must accept the rental operation, the one
				// cadastral references belong to, or no reference is added.
				if (!((Asientos)_oAsiento)._ValidacionTipoOperacion((int)eOperacionesAsientos.Arrendamientos, out var lcMensaje)){ return false; }
			}

			if ((dynamic)_oFactura != null && _AsignacionAutomatica.GetValueOrDefault(true) && !((dynamic)_oFactura)._ValidacionTipoOperacionFactura(false)) { return false; }

			if (_DatosReferenciasCatastrales != null && !_ValidacionTipoOperacion((int)eOperacionesAsientos.Arrendamientos, _DatosReferenciasCatastrales, out var lcMensaje3)) { return false; }

			// The new reference is attached to the invoice when there is one, otherwise to the
			// entry.
			IAsientosDatosReferenciaCatastral loReferencia1 = new AsientosDatosReferenciaCatastral((dynamic)_oFactura != null ? (dynamic)_oFactura : _oAsiento);
			loReferencia1._Codigo = loReferencia;
			if(!string.IsNullOrWhiteSpace(loReferencia1._Codigo))
			{
				loReferencia1._Cuenta = lcCuenta;
				// The amount is passed as zero so that ImporteReferencias works it out for the new
				// reference.
				ImporteReferencias(ref loReferencia1, decimal.Zero);
				_DatosReferenciasCatastrales._Referencias.Add(loReferencia1);
			}


			// The operation becomes the rental one before saving, so the next call goes through
			// the operation check at the start again.
			_DatosGenerales._Operacion = (int)eOperacionesAsientos.Arrendamientos;
			_Save();

			return true;
        }
	}
}
