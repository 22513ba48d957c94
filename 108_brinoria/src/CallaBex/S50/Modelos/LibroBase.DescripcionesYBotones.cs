using System;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Microsoft.CSharp.RuntimeBinder;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using brinoria.empresa;
using brinoria.interficies;


namespace CallaBex.S50.Modelos
{
	public partial class LibroBase : ILibro, IDisposable
	{
		// ======================================================================
		// FUNCIONES COMUNES
		// ======================================================================

		#region FUNCIONES COMUNES

		protected void _ColumnaSeguraCambioTipoEnvio()
		{
			// Builds the editable "Tipo envío" combo with every TipoEnvioModelos value as an
			// option. It is added through _AddColumnaSegura, not _AddColumna.
			ILibroColumnaComboValor loTiposEnvioCambio = new LibroColumnaComboValor();
			loTiposEnvioCambio._Load<TipoEnvioModelos>();
			ILibroColumnaDef _ColTipoEnvio = new LibroColumnaDefBase
			{
				_Titulo = "* Tipo envío",
				_TituloImpresion = "Tipo env.",
				_Tipo = TipoColumnaModelos.Combo,
				_Propiedad = CamposModelos.TipoEnvio,
				_PosiblesValores = loTiposEnvioCambio,
				_Readonly = false,
				_BackColor = Color.Lime
			};
			// Registered as a "segura" column, unlike the read-only columns below, which use
			// _AddColumna.
			this._AddColumnaSegura(_ColTipoEnvio);
		}

		/// <summary>
		/// Same option list as the "Tipo envío" column, but bound to CamposModelos.ProximoEnvio. It
		/// also stays editable and is painted lime like the other editable column.
		/// </summary>
		protected void _ColumnaSeguraCambioProximoEnvio()
		{
			ILibroColumnaComboValor loTiposEnvioCambio = new LibroColumnaComboValor();
			loTiposEnvioCambio._Load<TipoEnvioModelos>();
			ILibroColumnaDef _ColTipoEnvio = new LibroColumnaDefBase
			{
				_Titulo = "* Próximo envío",
				_TituloImpresion = "Próx. env.",
				_Tipo = TipoColumnaModelos.Combo,
				_Propiedad = CamposModelos.ProximoEnvio,
				_PosiblesValores = loTiposEnvioCambio,
				_Readonly = false,
				_BackColor = Color.Lime
			};
			this._AddColumnaSegura(_ColTipoEnvio);
		}

		/// <summary>
		/// Read-only combo with no built-in field of its own. Each row's value is read from the
		/// custom property named "_TipoOperacionAsientoSeguros", so that member name must match
		/// exactly.
		/// </summary>
		public void _ColumnaTipoOperacionAsientosSeguros()
		{
			ILibroColumnaComboValor loTiposOperacionAsientosSeguros = new LibroColumnaComboValor();
			loTiposOperacionAsientosSeguros._Load<TipoOperacionAsientosSeguros>();
			ILibroColumnaDef _ColTipoOperacion = new LibroColumnaDefBase
			{
				_Titulo = "Tipo operación asientos",
				_Tipo = TipoColumnaModelos.Combo,
				_Propiedad = CamposModelos.Personalizado,
				_PropiedadNombrePersonalizado = "_TipoOperacionAsientoSeguros",
				_PosiblesValores = loTiposOperacionAsientosSeguros,
				_Readonly = true
			};
			this._AddColumna(_ColTipoOperacion);
		}

		/// <summary>
		/// Display-only text column. With _ColumnaImprimible set to false it is left out of
		/// printing, so it needs no _TituloImpresion.
		/// </summary>
		protected void _ColumnaTipoFacturaRectificativa()
		{
			ILibroColumnaDef _ColTipoFacturaRectificativa = new LibroColumnaDefBase
			{
				_Titulo = "Tipo rectificativa",
				_Tipo = TipoColumnaModelos.Text,
				_Propiedad = CamposModelos.TipoFacturaRectificativaDatos,
				_ColumnaImprimible = false,
				_Width = 165,
				_Readonly = true
			};
			this._AddColumna(_ColTipoFacturaRectificativa);
		}
		#endregion


		// ======================================================================
		// FUNCIONES DESCRIPCIONES
		// ======================================================================

		#region FUNCIONES DESCRIPCIONES

		protected void _DescripcionFacturasAnterioresInclusionSII()
		{
			// Each legend pairs a caption with the colour used for rows in that state. Keep these
			// colours consistent with whatever colours are assigned to the rows.
			ILibroDescripcionFila loDescripcion = new LibroDescripcionFilaBase
			{
				_Texto = "Anteriores inclusión en SII",
				_Color = Color.CadetBlue
			};
			this._AddDescripcion(loDescripcion);
		}
		protected void _DescripcionRechazadasFueraPlazo()
		{
			ILibroDescripcionFila loDescripcion = new LibroDescripcionFilaBase
			{
				_Texto = "Rechazadas o fuera de plazo",
				_Color = Color.Red
			};
			this._AddDescripcion(loDescripcion);
		}

		protected void _DescripcionAceptadasConErrores()
		{
			ILibroDescripcionFila loDescripcion = new LibroDescripcionFilaBase
			{
				_Texto = "Aceptadas con errores",
				_Color = Color.Orange
			};
			this._AddDescripcion(loDescripcion);
		}

		protected void _DescripcionAceptadas()
		{
			ILibroDescripcionFila loDescripcion = new LibroDescripcionFilaBase
			{
				_Texto = "Aceptadas",
				_Color = Color.Green
			};
			this._AddDescripcion(loDescripcion);
		}
		#endregion


		// ======================================================================
		// FUNCIONES BOTONES
		// ======================================================================

		#region FUNCIONES BOTONES

		/// <summary>
		/// Ver el asiento de la fila seleccionada.
		/// </summary>
		protected void _BotonAsiento()
		{
			ILibroBoton loBoton = new LibroBotonBase
			{
				_Texto = "Ver Asiento",
				_Key = NavegacionModelos.Asiento
			};
			this._AddBoton(loBoton);
		}

		/// <summary>
		/// Ver la factura de venta de la fila seleccionada.
		/// </summary>
		protected void _BotonFacturaVenta()
		{
			ILibroBoton loBoton = new LibroBotonBase
			{
				_Texto = "Ver Factura",
				_Key = NavegacionModelos.FacturaVenta
			};
			this._AddBoton(loBoton);
		}

		/// <summary>
		/// Ver la factura de compra de la fila seleccionada.
		/// </summary>
		protected void _BotonFacturaCompra()
		{
			ILibroBoton loBoton = new LibroBotonBase
			{
				_Texto = "Ver Factura",
				_Key = NavegacionModelos.FacturaCompra
			};
			this._AddBoton(loBoton);
		}

		/// <summary>
		/// Ver el factura de la fila seleccionada.
		/// </summary>
		protected void _BotonFactura()
		{
			ILibroBoton loBoton = new LibroBotonBase
			{
				_Texto = "Ver Factura",
				_Key = NavegacionModelos.Factura
			};
			this._AddBoton(loBoton);
		}

		/// <summary>
		/// Ver la ficha del cliente de la fila seleccionada.
		/// </summary>
		protected void _BotonCliente()
		{
			ILibroBoton loBoton = new LibroBotonBase
			{
				_Texto = "Ver Cliente",
				_Key = NavegacionModelos.Cliente
			};
			this._AddBoton(loBoton);
		}

		/// <summary>
		/// Ver la ficha del proveedor de la fila seleccionada.
		/// </summary>
		protected void _BotonProveedor()
		{
			ILibroBoton loBoton = new LibroBotonBase
			{
				_Texto = "Ver Proveedor",
				_Key = NavegacionModelos.Proveedor
			};
			this._AddBoton(loBoton);
		}

		/// <summary>
		/// Ver la ficha de la cuenta de la fila seleccionada.
		/// </summary>
		protected void _BotonCuenta()
		{
			ILibroBoton loBoton = new LibroBotonBase
			{
				_Texto = "Ver Cuenta",
				_Key = NavegacionModelos.Cuenta
			};
			this._AddBoton(loBoton);
		}

		/// <summary>
		/// Ver los albaranes pendientes de facturar de la fila seleccionada.
		/// </summary>
		protected void _BotonAlbaranesPedientesFacturar()
		{
			// _PonerEnBotonMas puts this action under the "more" button instead of showing it as a
			// button of its own.
			ILibroBoton loBoton = new LibroBotonBase
			{
				_Texto = "Ver albaranes pendientes de facturar",
				_Key = NavegacionModelos.AlbaranesPendientesFacturar,
				_PonerEnBotonMas = true
			};
			this._AddBoton(loBoton);
		}

		/// <summary>
		/// Ver la partida de inventario de la fila seleccionada.
		/// </summary>
		protected void _BotonPartidaInventario()
		{
			ILibroBoton loBoton = new LibroBotonBase
			{
				_Texto = "Ver Partida inventario",
				_Key = NavegacionModelos.PartidaInventario
			};
			this._AddBoton(loBoton);
		}

		/// <summary>
		/// Ver el historial de la fila seleccionada.
		/// </summary>
		protected void _BotonHistorial()
		{
			// The history button is added only when there is at least one history table. A null or
			// empty list means the book gets no "Ver Historial" button at all.
			if ((_lstTablasHistorial != null) && (_lstTablasHistorial.Count > 0))
			{
				ILibroBoton loBoton = new LibroBotonBase
				{
					_Texto = "Ver Historial",
					_Key = NavegacionModelos.Historial
				};
				this._AddBoton(loBoton);
			}
		}

		/// <summary>
		/// Ir a la sede electrónica
		/// </summary>
		protected void _BotonSedeElectronica()
		{
			ILibroBoton loBoton = new LibroBotonBase
			{
				_Texto = "Sede Electrónica",
				_Key = NavegacionModelos.SedeElectronica
			};
			this._AddBoton(loBoton);
		}

		/// <summary>
		/// Ir a la factura del cliente o proveedor de la fila seleccionada para verificar datos de contado
		/// </summary>
		protected void _BotonDatosContado()
		{
			ILibroBoton loBoton = new LibroBotonBase
			{
				_Texto = "Modificar datos de contado",
				_Key = NavegacionModelos.DatosContado,
				_PonerEnBotonMas = true
			};
			this._AddBoton(loBoton);
		}

		/// <summary>
		/// Aplicar registro previo a los registro seleccionados
		/// </summary>
		protected void _BotonAplicarRegistroPrevio()
		{
			ILibroBoton loBoton = new LibroBotonBase
			{
				_Texto = "Aplicar registro previo en registros seleccionados",
				_Key = NavegacionModelos.AplicarRegistroPrevio,
				_PonerEnBotonMas = true
			};
			this._AddBoton(loBoton);
		}

		/// <summary>
		/// Reiniciar Estado a Pdte generar Registros para poder volver a cargar en fichero
		/// </summary>
		protected void _BotonReiniciarEstado()
		{
			// This goes in the "more" button too, like the other actions that change records
			// rather than only navigating.
			ILibroBoton loBoton = new LibroBotonBase
			{
				_Texto = "Reiniciar estado AEAT",
				_Key = NavegacionModelos.ReiniciarEstado,
				_PonerEnBotonMas = true
			};
			this._AddBoton(loBoton);
		}
		#endregion


		// ======================================================================
		// FUNCIONES GENERICAS
		// ======================================================================

		#region FUNCIONES GENERICAS

		/// <summary>
		/// Regulariza la cadena de caracteres: quita los puntos, sustituye corchetes y comillas por espacios, ajusta la longitud y la pasa a mayúsculas
		/// </summary>
		/// <param name="tcValor">Cadena a regularizar</param>
		/// <param name="tnLongitud">Longitud a la que se quiere regularizar</param>
		/// <param name="tlSuprimirNumeros">Indica si se suprimen los números</param>
		/// <returns></returns>
		protected internal string _FormatoString(string tcValor, int tnLongitud = 0, bool tlSuprimirNumeros = false)
		{
			// tcValor must not be null, because the first Replace call would throw. Every dot is
			// removed, so "S.L." becomes "SL".
			tcValor = tcValor.Replace(".", "");

			string loCad = tcValor = Regex.Replace(tcValor, "[ÁÉÍÓÚÀÈÌÒÙÄËÏÖÜÂÊÎÔÛ]", m => "AEIOUAEIOUAEIOUAEIOU"["ÁÉÍÓÚÀÈÌÒÙÄËÏÖÜÂÊÎÔÛ".IndexOf(m.Value.ToUpperInvariant()[0])].ToString(), RegexOptions.IgnoreCase);
			loCad = Regex.Replace(tcValor, "()|_*#·'%&@/=$,.;:!?¡¿{}ºª`^´¨¦+", "");
			// Square brackets and double quotes are turned into spaces rather than removed, so the
			// string length does not change here.
			tcValor = tcValor.Replace('[', ' ');
			tcValor = tcValor.Replace(']', ' ');
			tcValor = tcValor.Replace('"', ' ');
			if (tlSuprimirNumeros)
			{
				loCad = Regex.Replace(tcValor, "0123456789", "");
			}

			int loP;
			for (loP = 2; loP <= 10; loP++)
			{
				var loEspPicture = " ";
				loCad = Regex.Replace(tcValor, loEspPicture.PadLeft(loP), loEspPicture);
			}

			// Applies only when a positive length is given. The value is trimmed and then
			// right-padded to that length, so "ab " with length 5 becomes "ab   ". A value longer
			// than tnLongitud is not cut.
			if (tnLongitud > 0)
			{
				tcValor = tcValor.Trim().PadRight(tnLongitud);
			}

			// Pasarlo a mayúsculas
			loCad = tcValor.ToUpper();

			// The value returned is tcValor after dot removal, accent replacement, bracket and quote
			// replacement and optional padding, converted to upper case.
			return loCad;
		}

		//----------------------------------------------------------------------------------------------------
		/// <summary>
		/// Asigna el valor de los campos personalizados
		/// </summary>
		/// <param name="toFila">Objeto a rellenar</param>
		/// <param name="tdrFila">Registro de la tabla de los datos de la fiscalidad del asiento</param>
		//----------------------------------------------------------------------------------------------------
		protected internal virtual void _AsignarValores(DatosIVABase toFila, DataRow tdrFila)
		{
			// Fills each calculated field of the row, one after another in this fixed order.
			// Overrides that change the set of fields should keep or call this sequence.
			this._AsignarEstado(toFila);

			this._AsignarTerritorio(toFila);

			this._AsignarTipoEnvio(toFila);

			this._AsignarEstadoAEAT(toFila);

			this._AsignarProximoEnvio(toFila);

			this._AsignarClaveOperacion(toFila);

			this._AsignarTipoOperacion(toFila);

			this._AsignarCausaOperacionNoSujeta(toFila);

			this._AsignarCausaOperacionSujetaExenta(toFila);

			this._AsignarPeriodo(toFila);

			this._AsignarAutorizacion(toFila);

			this._AsignarColor(toFila);

			this._AsignarConfiguracionModelosTipoIva(toFila);
		}

		#endregion


		// ======================================================================
		// METODOS IDisposable
		// ======================================================================

		#region METODOS IDisposable
		/*************************************************************************/
		/******* Liberar memoria instanciada al eliminar la clase ********************/
		/*************************************************************************/

		protected virtual void Dispose(bool disposing)
		{
			// disposedValue makes repeated Dispose calls no-ops, so _LiberarMemoria runs at most
			// once.
			if (!disposedValue)
			{
				if (disposing)
				{
					this._LiberarMemoria();
				}
				disposedValue = true;
			}
		}

		public void Dispose()
		{
			// No cambie este código. Coloque el código de limpieza en el método 'Dispose(disposing As Boolean)'.
			Dispose(true);
			// The finalizer is suppressed because managed cleanup has already run through
			// Dispose(true).
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Hook for derived classes to release their own resources. It is empty here.
		/// </summary>
		protected virtual void _LiberarMemoria()
		{
		}
		#endregion
	}
}
