/*
 * Exposes the point-of-sale header fields of a sales document as properties over backing fields.
 * Most setters first tell the owning document, through _Control_Modificado, whether the new value
 * differs from the stored one, and only then store it. Some setters also cause follow-up work: a
 * bank change reassigns the mandate, enabling the display configures the terminal display, a new
 * invoice number reloads seals, and the seller setter assigns seller and operator.
 */
using Microsoft.CSharp.RuntimeBinder;
using brinoria.interficies;
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace brinoria.docventatpv
{
	public partial class obveVanCabTPV : brinoria.docsven.Docsven.obveVanCab, IMarcaFacturable
	{
		#region CAMPS SINTETIC
		/// <summary>
		/// The change test runs before the assignment, so it compares against the old value;
		/// setting the same value passes false.
		/// </summary>
		public bool _Traspasar_Central
		{
			get { return _lTraspasar_Central; }
			set
			{
				_oDocVentaRef._Control_Modificado(!(_lTraspasar_Central == value));
				_lTraspasar_Central = value;
			}
		}
		public int _Arqueo
		{
			get { return _nArqueo; }
			set
			{
				_oDocVentaRef._Control_Modificado(!(_nArqueo == value));
				_nArqueo = value;
			}
		}
		public bool _Imprimir_Tiquet
		{
			get { return _lImprimir_Tiquet; }
			set
			{
				_oDocVentaRef._Control_Modificado(!(_lImprimir_Tiquet == value));
				_lImprimir_Tiquet = value;
			}
		}
		public bool _Imprimir_Albaran
		{
			get { return _lImprimir_Albaran; }
			set
			{
				_oDocVentaRef._Control_Modificado(!(_lImprimir_Albaran == value));
				_lImprimir_Albaran = value;
			}
		}
		public virtual bool _Facturable
		{
			get { return _lFacturable; }
			set
			{
				_oDocVentaRef._Control_Modificado(!(_lFacturable == value));
				_lFacturable = value;
				// The Facturable event is raised only when the owner is a full obveVanTPV, and
				// it is raised after the new value is stored.
				if (_oDocVentaRef is obveVanTPV)
					_oDocVentaRef._Dispara_Event_Cab_TPV(brinoria.docsven.CampsDocVentaCab.Facturable, null);
			}
		}
		public decimal _Coste
		{
			get { return _nCoste; }
			set
			{
				_oDocVentaRef._Control_Modificado(_nCoste != value);
				_nCoste = value;
			}
		}
		public decimal _Puntos
		{
			get { return _nPuntos; }
			set
			{
				_oDocVentaRef._Control_Modificado(_nPuntos != value);
				_nPuntos = value;
			}
		}
		public decimal _Cot_punt
		{
			get { return _nCot_punt; }
			set
			{
				_oDocVentaRef._Control_Modificado(_nCot_punt != value);
				_nCot_punt = value;
			}
		}
		public int _Banc_Cli
		{
			get { return _nBanc_Cli; }
			set
			{
				// Only a real change of bank reassigns the mandate, and this setter never reports
				// a modification to the owning document.
				bool lCambios = (_nBanc_Cli != value);
				_nBanc_Cli = value;
				if (lCambios)
				{
					_AsignarMandato();
				}
			}
		}
		public bool _Display
		{
			get { return _lDisplay; }
			set
			{
				// Enabling with no display on the terminal calls the notification and stores false
				// instead; disabling skips every terminal check.
				if (value)
				{
					if (((brinoria.tpv.Clases.Terminal)brinoria.@global.EW_GLOBAL._Terminal)._Display != null)
					{
						// The document form is attached to the display only when the document is
						// linked to a form and a debugger is attached.
						if (_oDocVentaRef._LinkForm && Debugger.IsAttached)
						{
							((brinoria.tpv.Clases.Terminal)brinoria.@global.EW_GLOBAL._Terminal)._Display._Form = _oDocVentaRef._oForm;
						}
						((brinoria.tpv.Clases.Terminal)brinoria.@global.EW_GLOBAL._Terminal)._Display._Divisa = _oDivisa;
					}
					else
					{
						_Notificar_falta_de_display();
						value = false;
					}
				}
				_lDisplay = value;
			}
		}
		public override string _Factura
		{
			get { return base._Factura; }
			set
			{
				// The base setter runs first, so reloading seals and the e-invoice state see the
				// new number, and only for form-linked documents.
				base._Factura = value;
				if (_oDocVentaRef._LinkForm)
				{
					_Cargar_Sellos(false);
					Estado_Facturado_FacturaE();
				}
			}
		}
		public override string _Vendedor
		{
			get { return base._Vendedor; }
			set
			{
				// _Asignar_Vendedor runs only on a change and before storing, while
				// Aplicar_Vendedor_Operario runs on every set, after storing.
				if (base._Vendedor != value)
					_Asignar_Vendedor(value);
				base._Vendedor = value;
				Aplicar_Vendedor_Operario();
			}
		}
		public bool _Recc
		{
			get { return _lRecc; }
			set
			{
				_oDocVentaRef._Control_Modificado(!(_lRecc == value));
				_lRecc = value;
			}
		}
		public decimal _TpcRetNoFi
		{
			get { return _nTpcRetNoFi; }
			// Unlike its neighbours, this setter reports no modification.
			set { _nTpcRetNoFi = value; }
		}
		public string _Mandato
		{
			get { return _cMandato; }
			set
			{
				// Both sides are trimmed, so a value differing only by surrounding spaces counts
				// as unchanged but is still stored untrimmed.
				_oDocVentaRef._Control_Modificado(!(_cMandato.Trim().Equals(value.Trim())));
				_cMandato = value;
			}
		}
		#endregion
		/// <summary>
		/// No modification is reported when the order is set.
		/// </summary>
		public string _Pedido { get { return _cPedido; } set { _cPedido = value; } }

    }

}
