/*
 * Holds one sales document of generic header, line and foot types, and exposes state that forms,
 * printing and reports read. Header, line list and foot are created lazily on first read. The lock
 * state in _loEnUso counts only while a form is linked through _oForm. Read-only status is either
 * queried on every read or cached after the first read, depending on _llOptimizaSoloLectura. Both
 * message-box overloads forward to a wider overload that takes a MessageBoxAutomatico.
 */
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static brinoria.docsven.Docsven;

namespace brinoria.docsven
{
	public partial class Docsven
	{
		public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>, IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDisposable, IDivisaOperable, IDivisaOperableTipoCambio, IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades where _TipoDocCab : IDocVentaCab where _TipoDocLin : IDocVentaLin where _TipoDocPie : IDocVentaPie
		{
			#region VARIABLES_INTERNAS
			internal string _cAsi;
			protected string _lMensaje_Error;
			protected string _cKeyCopy;
			protected _TipoDocCab _oCabecera;
			protected BindingList<_TipoDocLin> _lisLineas;
			protected _TipoDocPie _oPie;
			protected internal dynamic _oForm;
			protected string _cFormImp;
			protected internal EnUso _loEnUso;
			protected internal bool _llOptimizaSoloLectura;
			/// <summary>
			/// Cache for _Solo_Lectura, used only when _llOptimizaSoloLectura is true; null means
			/// no value has been computed yet.
			/// </summary>
			protected internal bool? _llSoloLectura;
			protected internal bool _lRefreshForm;
			#endregion
			private bool _bCarregantDocGuardat;
			private bool _bDescarregantDocument;
			private bool _lBorrandoDocumento;
			private bool _llSoloLecturaDisabled;
			private bool _lMostrarMensajes;

			#region PROPIEDADES_DE_CLASE
			public string _Empresa { get; set; }
			public virtual string _Letra { get; set; } = "";
			public virtual string _Numero { get; set; } = "";
			/// <summary>
			/// Builds a new list on every read from global settings, naming report fields to hide;
			/// nothing is cached, so a changed setting shows up on the next read.
			/// </summary>
			public virtual List<string> _ReportNonVisibleFields
			{
				get
				{
					var noVisibleFields = new List<string>();

					if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")))
					{
						noVisibleFields.Add(string.Format("PESO"));
					}

					if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
					{
						noVisibleFields.Add(string.Format("COLOR"));
					}

					if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
					{
						noVisibleFields.Add(string.Format("TALLA"));
					}

					if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")))
					{
						noVisibleFields.Add(string.Format("CAJAS"));
					}

					if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra")))
					{
						noVisibleFields.Add(string.Format("OBRA"));
					}

					// For example, a setting of 0 hides both DTO1 and DTO2, 1 hides only DTO2, and
					// any other value hides neither.
					switch (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_vAlbDtos")))
					{
						case 0:
							noVisibleFields.Add(string.Format("DTO1"));
							noVisibleFields.Add(string.Format("DTO2"));
							break;
						case 1:
							noVisibleFields.Add(string.Format("DTO2"));
							break;
						default:
							break;
					}

					return noVisibleFields;
				}
			}
			public string _FormImp
			{
				get
				{
					return this._cFormImp;
				}
				set
				{
					this._cFormImp = value;
				}
			}
			public string _Asi
			{
				get
				{
					return _cAsi;
				}
			}
			public bool _EnUso
			{
				get
				{
					// _Comprovar_KeyCopy is called with company, number and letter before the lock
					// state is read, and on every read.
					_Comprovar_KeyCopy(_Empresa, _Numero, _Letra);
					// True only when a form is linked, the lock object exists, it reports in use
					// and it is not being edited.
					return _LinkForm && _loEnUso != null && _loEnUso._EnUso && !_loEnUso._Editando;
				}
				set
				{
					// Without a linked form or lock object, the assigned value is ignored.
					if (_LinkForm && _loEnUso != null)
					{
						_loEnUso._CambiarBloqueo(value, false, "");
					}
				}
			}
			public string _MensajeEnUso
			{
				get
				{
					if (_loEnUso != null)
					{
						return _loEnUso._MensajeEnUso("documento");
					}
					else
					{
						return "";
					}
				}
			}
			public string _MensajeAvisoEnUso
			{
				get
				{
					if (_loEnUso != null)
					{
						return _loEnUso._MensajeAvisoEnUso("documento");
					}
					else
					{
						return "";
					}
				}
			}
			public string _KeyCopy
			{
				get
				{
					return _cKeyCopy;
				}
			}
			public bool _CarregantDocGuardat
			{
				get
				{
					return _bCarregantDocGuardat;
				}
				set
				{
					_bCarregantDocGuardat = value;
				}
			}
			public bool _DescarregantDocument
			{
				get
				{
					return _bDescarregantDocument;
				}
				set
				{
					_bDescarregantDocument = value;
				}
			}
			public bool _BorrandoDocumento { get { return _lBorrandoDocumento; } }
			public virtual bool _Solo_Lectura
			{
				get
				{
					// With caching off, _ConsultarSoloLectura runs on every read. With caching on,
					// it runs once, and later reads return the stored value until _llSoloLectura
					// is cleared.
					if (!_llOptimizaSoloLectura || (_llOptimizaSoloLectura && !_llSoloLectura.HasValue))
					{
						bool valor = _ConsultarSoloLectura();
						if (_llOptimizaSoloLectura)
						{
							_llSoloLectura = valor;
						}
						return valor;
					}
					else
					{
						return Convert.ToBoolean(_llSoloLectura);
					}
				}
			}
			/// <summary>
			/// The setter also calls ActivaOptimizacionSoloLectura with false every time it is
			/// assigned.
			/// </summary>
			public bool _Solo_Lectura_disabled { get { return _llSoloLecturaDisabled; } set { _llSoloLecturaDisabled = value; ActivaOptimizacionSoloLectura(false); } }
			public bool _LinkForm
			{
				get
				{
					if (_oForm != null)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
			public bool _MostrarMensajes { get { return _lMostrarMensajes; } set { _lMostrarMensajes = value; } }

			public bool OmitirMensajes { get; set; } = false;
			public bool _RefreshForm { get { return _lRefreshForm; } set { _lRefreshForm = value; } }

			public string _Mensaje_Error
			{
				get
				{
					return _lMensaje_Error;
				}
				set
				{
					_lMensaje_Error = value;
				}
			}

			public _TipoDocCab _Cabecera
			{
				get
				{
					if (this._oCabecera == null)
					{
						// The header type must have a constructor that accepts this document,
						// because it is passed to Activator.CreateInstance.
						_oCabecera = (_TipoDocCab)Activator.CreateInstance(typeof(_TipoDocCab), this);
						// The change handler is attached only here, on lazy creation. A header
						// assigned through the setter gets no subscription.
						if (_oCabecera is System.ComponentModel.INotifyPropertyChanged)
						{
							((System.ComponentModel.INotifyPropertyChanged)_oCabecera).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(DocVenta_PropertyChanged);
						}
					}
					return this._oCabecera;
				}
				set
				{
					this._oCabecera = value;
				}
			}
			public BindingList<_TipoDocLin> _Lineas
			{
				get
				{
					// Never returns null: an empty BindingList is created on demand, and the same
					// happens after the setter assigns null.
					if (_lisLineas == null)
					{
						_lisLineas = new BindingList<_TipoDocLin>();
					}

					return _lisLineas;
				}
				set
				{
					_lisLineas = value;
				}
			}

			public _TipoDocPie _Pie
			{
				get
				{
					if (this._oPie == null)
					{
						// As with the header, the foot type needs a constructor that takes this
						// document, but no change handler is attached.
						_oPie = (_TipoDocPie)Activator.CreateInstance(typeof(_TipoDocPie), this);
					}
					return this._oPie;
				}
				set
				{
					this._oPie = value;
				}
			}

			/// <summary>
			/// The document's total as the deposits screen (frmEntregasCuenta) and the till's
			/// collections (CobrosTickets) read it, _TotalDocumento._Pie: the total of its foot.
			/// </summary>
			public TotalDocumentoPie _TotalDocumento => new TotalDocumentoPie { _Pie = _Pie._TotalDocumento };
			public class TotalDocumentoPie { public decimal _Pie { get; set; } }
			#endregion
			#region METODOS_DE_CLASE

			public DialogResult _MessageBox(String tcMensaje, MessageBoxButtons toBotones = MessageBoxButtons.OK, MessageBoxIcon toIcono = MessageBoxIcon.None, MessageBoxDefaultButton toBotonDefecto = MessageBoxDefaultButton.Button1, DialogResult toResultadoDefecte = DialogResult.None)
			{
				// Shows the message with an empty guid and a new MessageBoxAutomatico.
				return _MessageBox(tcMensaje, toBotones, toIcono, toBotonDefecto, toResultadoDefecte, new MessageBoxAutomatico(), "");
			}

			public DialogResult _MessageBox(String tcMensaje, MessageBoxButtons toBotones, MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto, DialogResult toResultadoDefecte, string tcGuid)
			{
				{
					// Same forwarding as the shorter overload, but with the caller's guid passed
					// through.
					return _MessageBox(tcMensaje, toBotones, toIcono, toBotonDefecto, toResultadoDefecte, new MessageBoxAutomatico(), tcGuid);
				}
			}
			#endregion
		}
	}
}
