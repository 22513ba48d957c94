using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using brinoria.interficies;
using brinoria.ewbase;

namespace brinoria.docsven {
	public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin, 
			brinoria.interficies.IDocumentLinea,
			brinoria.interficies.IDocumentoLineaExtensiones,
			brinoria.interficies.ILineaOrdenable {

            #region Metodos Implementados

            // Campo con implementacion por defecto de Libreria
			[DebuggerHidden()]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public decimal _Importe {
				// A null new value is replaced by 0 and kept, so later reads and the conversion
				// never see null; reading this property can therefore modify the underlying field.
				get {
					// Inicializacion de Campos
					if ((Object)this._nImporte._NewVal == null) this._nImporte._NewVal=0.0M;
					// Finalizacion del get
					return Convert.ToDecimal(this._nImporte._NewVal);
				}
			}

            // Campo con implementacion por defecto de Libreria
            [DebuggerHidden()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public decimal _ImporteIva
            {
                // Same rule as the amount: a null VAT-inclusive amount becomes 0 on first read and
                // stays 0 until set.
                get
                {
                    // Inicializacion de Campos
                    if (this._nImporteIva._NewVal == null) this._nImporteIva._NewVal = 0.0M;
                    // Finalizacion del get
                    return Convert.ToDecimal(this._nImporteIva._NewVal);
                }
            }

            // Campo con implementacion por defecto de Libreria
            [DebuggerHidden()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public decimal _ImporteDivisa
            {
                // A null foreign-currency amount is stored as 0 before conversion, so callers
                // always get a number.
                get
                {
                    // Inicializacion de Campos
                    if (this._nImporteDivisa._NewVal == null) this._nImporteDivisa._NewVal = 0.0M;
                    // Finalizacion del get
                    return Convert.ToDecimal(this._nImporteDivisa._NewVal);
                }
            }

            // Campo con implementacion por defecto de Libreria
            [DebuggerHidden()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public decimal _ImporteDivisaIva
            {
                // A null foreign-currency VAT amount is stored as 0 before conversion, so callers
                // always get a number.
                get
                {
                    // Inicializacion de Campos
                    if (this._nImporteDivisaIva._NewVal == null) this._nImporteDivisaIva._NewVal = 0.0M;
                    // Finalizacion del get
                    return Convert.ToDecimal(this._nImporteDivisaIva._NewVal);
                }
            }

			// Campo con implementacion por defecto de Libreria
			[DebuggerHidden()]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public decimal _Comision {
				get {
					return this._nComision;
				}
				// The old and new values are captured before assignment, so the owning document
				// receives both when notified; the event only fires when they differ, so
				// reassigning the same commission is silent.
				set {
					// Guarda el contenido del campo antes de modificar
					brinoria.ewbase.ewCampo cmpOldVal = new brinoria.ewbase.ewCampo(this._nComision , value);
					// Guarda el nuevo valor en el campo
					this._nComision = value;
					// Compara si ha sufrido modificaciones
					if (cmpOldVal._Changed()) {
						// Generando Evento                                
						((dynamic)this._oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.Comision , this , cmpOldVal);
					}
				}
			}

			// Campo con implementacion por defecto de Libreria
			[DebuggerHidden()]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public decimal _ImpCom {
				get {
					return this._nImpCom;
				}
				set {
					// Guarda el contenido del campo antes de modificar
					brinoria.ewbase.ewCampo cmpOldVal = new brinoria.ewbase.ewCampo(this._nImpCom , value);
					// Guarda el nuevo valor en el campo
					this._nImpCom = value;
					// Compara si ha sufrido modificaciones
					if (cmpOldVal._Changed()) {
						// Generando Evento                                
						((dynamic)this._oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.ImpCom , this , cmpOldVal);
					}
				}
			}

			// Campo con implementacion por defecto de Libreria
			[DebuggerHidden()]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public string _Escandal {
				get {
					return this._cEscandal;
				}
				// Old and new values are compared trimmed, so a change that only adds or removes
				// surrounding spaces stores the new text but raises no event; a null value throws
				// before anything is stored.
				set {
					// Guarda el contenido del campo antes de modificar
					brinoria.ewbase.ewCampo cmpOldVal = new brinoria.ewbase.ewCampo(this._cEscandal.Trim() , value.Trim());
					// Guarda el nuevo valor en el campo
					this._cEscandal = value;
					// Compara si ha sufrido modificaciones
					if (cmpOldVal._Changed()) {
						// Generando Evento                                
						((dynamic)this._oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.Escandal , this , cmpOldVal);
					}
				}
			}

			// Campo integer con implementacion por defecto de Libreria
			[DebuggerHidden()]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public int _TipoPrec {
				get {
					return this._nTipoPrec;
				}
				// The new price type is stored before the document is notified, so handlers
				// reading the line already see the new value.
				set {
					// Guarda el contenido del campo antes de modificar
					brinoria.ewbase.ewCampo cmpOldVal = new brinoria.ewbase.ewCampo(this._nTipoPrec , value);
					// Guarda el nuevo valor en el campo
					this._nTipoPrec = value;
					// Compara si ha sufrido modificaciones
					if (cmpOldVal._Changed()) {
						// Generando Evento                                
						((dynamic)this._oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.TipoPrec , this , cmpOldVal);
					}
				}
			}

			[DebuggerHidden()]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public decimal _Coste_Lineal {
				get {
					decimal vLineal = 0;
                    // With no owning document the weight flag cannot be read, so the cost is
                    // always cost times units.
                    if (this._oDocVentaRef != null)
                    {
						// When the owning document weighs by weight, cost is per weight unit, so
						// the line cost is cost times weight; a zero weight falls back to units,
						// so a weighted line with no weight entered still gets a cost, e.g. cost
						// 2.50 with weight 0 and 4 units gives 10.00.
						if (((dynamic)this._oDocVentaRef)._llPeso) {
							if (this._Peso != 0) vLineal = this._Coste * this._Peso;
							else vLineal = this._Coste * this._Unidades;
						} else {
							vLineal = this._Coste * this._Unidades;
						}
					}
					else vLineal = this._Coste * this._Unidades;
                    // The result is never stored or notified; it is recomputed from cost, weight
                    // and units on every read.
                    return vLineal;
				}
			}

			// Campo integer con implementacion por defecto de Libreria
			[DebuggerHidden()]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public int _Doc {
				get {
					return this._nDoc;
				}
				// The event is raised through a dynamic call, so an owning document without this
				// method fails only at run time, and a null document reference throws once a value
				// actually changes.
				set {
					// Guarda el contenido del campo antes de modificar
					brinoria.ewbase.ewCampo cmpOldVal = new brinoria.ewbase.ewCampo(this._nDoc , value);
					// Guarda el nuevo valor en el campo
					this._nDoc = value;
					// Compara si ha sufrido modificaciones
					if (cmpOldVal._Changed()) {
						// Generando Evento                                
						((dynamic)this._oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.Doc , this , cmpOldVal);
					}
				}
			}

			// Campo integer con implementacion por defecto de Libreria
			[DebuggerHidden()]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public int _Doc_Lin {
				get {
					return this._nDoc_Lin;
				}
				set {
					// Guarda el contenido del campo antes de modificar
					brinoria.ewbase.ewCampo cmpOldVal = new brinoria.ewbase.ewCampo(this._nDoc_Lin , value);
					// Guarda el nuevo valor en el campo
					this._nDoc_Lin = value;
					// Compara si ha sufrido modificaciones
					if (cmpOldVal._Changed()) {
						// Generando Evento
						((dynamic)this._oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.Doc_Lin , this , cmpOldVal);
					}
				}
			}

			// Campo con implementacion por defecto de Libreria
			[DebuggerHidden()]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public string _Doc_Num {
				get {
					return this._cDoc_Num;
				}
				// Trimmed comparison as for other text fields: padding-only changes to the origin
				// document number are stored without notifying the document, and null throws.
				set {
					// Guarda el contenido del campo antes de modificar
					brinoria.ewbase.ewCampo cmpOldVal = new brinoria.ewbase.ewCampo(this._cDoc_Num.Trim() , value.Trim());
					// Guarda el nuevo valor en el campo
					this._cDoc_Num = value;
					// Compara si ha sufrido modificaciones
					if (cmpOldVal._Changed()) {
						// Generando Evento
						((dynamic)this._oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.Doc_Num , this , cmpOldVal);
					}
				}
			}

			// Campo con implementacion por defecto de Libreria
			[DebuggerHidden()]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public decimal _Doc_Unid {
				get {
					return this._nDoc_Unid;
				}
				// Notifies the owning document only when the origin units actually change.
				set {
					// Guarda el contenido del campo antes de modificar
					brinoria.ewbase.ewCampo cmpOldVal = new brinoria.ewbase.ewCampo(this._nDoc_Unid , value);
					// Guarda el nuevo valor en el campo
					this._nDoc_Unid = value;
					// Compara si ha sufrido modificaciones
					if (cmpOldVal._Changed()) {
						// Generando Evento
						((dynamic)this._oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.Doc_Unid , this , cmpOldVal);
					}
				}
			}

			// Campo con implementacion por defecto de Libreria
			[DebuggerHidden()]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public decimal _Doc_Caja {
				get {
					return this._nDoc_Caja;
				}
				// Notifies the owning document only when the origin box count actually change.
				set {
					// Guarda el contenido del campo antes de modificar
					brinoria.ewbase.ewCampo cmpOldVal = new brinoria.ewbase.ewCampo(this._nDoc_Caja , value);
					// Guarda el nuevo valor en el campo
					this._nDoc_Caja = value;
					// Compara si ha sufrido modificaciones
					if (cmpOldVal._Changed()) {
						// Generando Evento
						((dynamic)this._oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.Doc_Caja , this , cmpOldVal);
					}
				}
			}

            [DebuggerHidden()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool _Traspasando {
                get {
                    return this._lTraspasando;
                }

                // Plain flag with no change event; setting it never notifies the owning document.
                set {
                    this._lTraspasando = value;
                }
            }

            [DebuggerHidden()]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public object _Traspasar_Extensiones {
                get {
                    return this._oTraspasar_Extensiones;
                }

                // Stored as given, with no change event and no type check.
                set {
                    this._oTraspasar_Extensiones = value;
                }
            }

            [DebuggerHidden()]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public bool _ControlBorradoInterno {
				get {
					return this._lControlBorradoInterno;
				}
				// Plain flag with no change event, unlike the tracked fields above.
				set {
					this._lControlBorradoInterno = value;
				}
			}

			// Campo con implementacion por defecto de Libreria
			[DebuggerHidden()]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public string _Serie {
				get {
					return this._cSerie;
				}
				// Stored without trimming or a change event, unlike the tracked text fields.
				set {
					this._cSerie = value;
				}
			}
			[DebuggerHidden()]
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public virtual int _UnidadesConSerie
            {
                get
                {
                    // Reads 0 whenever series are not in use, even if a count was stored earlier;
                    // the stored count is kept and shows again once series are used.
                    return this._UsaSeries ? this._nUnidadesConSerie : 0;
                }

                // The value is stored as given even while series are off, so it may reappear
                // later.
                set
                {
                    this._nUnidadesConSerie = value;
                }
            }
            #endregion
        }
	}
}
