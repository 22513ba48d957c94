/*
 * Exposes the form-bound fields of a purchase document line and decides whether the line must be
 * inserted or updated. Most setters build or update an ewCampo holding the old and new value. When
 * it reports a change, they raise a line event on the owning document through _oDocumentoRef,
 * passing the field identifier, the line and that ewCampo. The client setter also looks the code
 * up in the client records, rejects unknown codes with a message box and restores the previous
 * code. _InsertUpdateLinea compares the document's current row for the line with the snapshot kept
 * from its previous call, then replaces that snapshot.
 */
using brinoria.articulo;
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.enumerations;
using brinoria.functions;
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, ILineaOrdenable, IDocumentoLineaExtensiones
        {
            #region CamposFormulario

            #region Doc_Caja
            /// <summary>
            /// Número de cajas
            /// </summary>
            public decimal _Doc_Caja
            {
                get
                {
                    return _nDoc_Caja;
                }
                set
                {
                    // The ewCampo is built before the assignment so it holds both values;
                    // assigning the value the field already has raises no event.
                    ewCampo oOldCampo = new ewCampo(_nDoc_Caja, value);
                    _nDoc_Caja = value;
                    if (oOldCampo._Changed()) _oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Doc_Caja, this, oOldCampo);
                }
            }
            #endregion

            #region Cliente

            /// <summary>
            /// Código del cliente
            /// </summary>
            public string _Cliente
            {
                get
                {
                    return _cCliente;
                }
                set
                {
                    string cOldVal = "";
                    cOldVal = _cCliente;
                    // Null is stored as an empty string, so setting null on an empty client counts
                    // as no change.
                    _cCliente = value == null ? String.Empty : value;
                    if (cOldVal != _cCliente)
                    {
                        // A blank or whitespace-only code clears the name without any lookup, and
                        // the blank code itself is kept.
                        if (String.IsNullOrWhiteSpace(_cCliente))
                        {
                            _cNombreCliente = "";
                        }
                        else
                        {
                            // The typed text is converted with _Numero_A_Codigo_Cliente and
                            // _Punto_Por_Ceros before the lookup; the using block disposes the
                            // Cliente once the name and code have been read.
                            using (Cliente oCliLin = new Cliente(FUNCTIONS._Punto_Por_Ceros(FUNCTIONS._Numero_A_Codigo_Cliente(_cCliente), 0)))
                            {
                                // An empty name on the loaded client is taken to mean the code
                                // does not exist.
                                if (String.IsNullOrWhiteSpace(oCliLin._Nombre))
                                {
                                    _oDocumentoRef._MessageBox("El código de cliente no existe.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                    // The code is restored but the event below is still raised,
                                    // with the old code as both the old and the new value.
                                    _cCliente = cOldVal;
                                }
                                else
                                {
                                    // The code is stored as returned by the client record rather
                                    // than as typed, so the converted form is what the line keeps.
                                    _cCliente = oCliLin._Codigo;
                                    _cNombreCliente = oCliLin._Nombre;
                                }
                            }
                        }

                        // This runs for every incoming value that differed from the stored one,
                        // including the rejected and blank cases, and carries the final stored
                        // code.
                        ewCampo oOldCampo = new ewCampo(cOldVal, _cCliente);
                        _oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Cliente, this, oOldCampo);
                    }
                }
            }


            /// <summary>
            /// Nombre del cliente
            /// </summary>
            public string _Nombre_Cliente
            {
                get
                {
                    return _cNombreCliente;
                }

            }
            #endregion

            #region ControlBorradoInterno
            /// <summary>
            /// Checkbox que indica si en la linea está activo el control del borrado interno de líneas
            /// </summary>
            public bool _ControlBorradoInterno
            {
                get
                {
                    return _lControlBorradoInterno;
                }

                set
                {
                    _lControlBorradoInterno = value;
                }
            }
            #endregion

            #region UsaSeries
            /// <summary>
            /// Checkbox que indica el artículo que se ha escrito dispone de series
            /// </summary>
            public virtual bool _UsaSeries
            {
                get
                {
                    return _lUsaSeries;
                }

                set
                {
                    ewCampo oOldCampo = new ewCampo(_lUsaSeries, value);
                    _lUsaSeries = value;
                    if (oOldCampo._Changed()) _oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.CompraSer, this, oOldCampo);
                }
            }
            #endregion

            #region UnidadesConSerie
            /// <summary>
            /// Variable virtual para control en el proyecto que lo herede
            /// </summary>
            public virtual int _UnidadesConSerie { get { return 0; } set { } }
            #endregion

            #region UsaLotes
            /// <summary>
            /// Checkbox que indica el artículo que se ha escrito dispone de lotes
            /// </summary>
            public virtual bool _UsaLotes
            {
                get
                {
                    // Without an article the getter returns false whatever was last set.
                    if (_oArti != null)
                    {
                        // With an article, each read recomputes the flag from the article for the
                        // line's date and overwrites the cached field, so a value stored by the
                        // setter is replaced on the next read.
                        _lUsaLotes = _oArti._Con_Lotes(_Fecha);
                        return _lUsaLotes;
                    }
                    else
                        return false;
                }

                set
                {
                    ewCampo oOldCampo = new ewCampo(_lUsaLotes, value);
                    _lUsaLotes = value;
                    // The event compares against the cached field, which may have been refreshed
                    // by the last read of the getter rather than by an earlier set.
                    if (oOldCampo._Changed()) _oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.UsaLotes, this, oOldCampo);
                }
            }
            #endregion
            #region LinkForm
            /// <summary>
            /// Indica si el documento de la línea tiene activo el link de formulario
            /// </summary>
            public virtual bool _LinkForm
            {
                get
                {
                    // The flag comes from the owning document, not from the line.
                    return _oDocumentoRef._LinkForm;
                }
            }
            #endregion
            #region Localizacion
            /// <summary>
            /// Dirección de la localización
            /// </summary>
            public string _Localizacion
            {
                get
                {
                    // The location is read from the article on every access; the line stores no
                    // value of its own.
                    return _oArticulo._Ubicacion;
                }
            }
            #endregion

            #region Traspasando
            /// <summary>
            /// Variable pública interna que indica el estatus de traspaso
            /// </summary>
            public bool _Traspasando { get { return _lTraspasando; } set { _lTraspasando = value; } }
            #endregion

            #region Traspasar_Extensiones
            /// <summary>
            /// Objeto de tipo genérico con las extensiones a traspasar
            /// </summary>
            public object _Traspasar_Extensiones { get { return _oTraspasar_Extensiones; } set { _oTraspasar_Extensiones = value; } }

            #endregion
            #region Servidas
            /// <summary>
            /// Número de unidades servidas
            /// </summary>
            public decimal _Servidas
            {
                get
                {
                    // _nServidas is an ewCampo whose new value may be null; it is set to 0 here so
                    // the conversion returns 0 instead of failing.
                    if (_nServidas._NewVal == null)
                    {
                        _nServidas._NewVal = 0.0M;
                    }
                    return Convert.ToDecimal(_nServidas._NewVal);
                }

                set
                {
                    // Setting the null new value to 0 first gives the old value a number for the
                    // comparison below.
                    if (_nServidas._NewVal == null)
                    {
                        _nServidas._NewVal = 0.0M;
                    }

                    // Moving the current value into the old slot makes _Changed compare the
                    // previous amount with the new one. For example, 5 followed by 8 gives old 5
                    // and new 8; setting 8 again gives old 8 and new 8, so no event.
                    _nServidas._OldVal = _nServidas._NewVal;
                    _nServidas._NewVal = value;
                    // Handlers receive the object returned by _Clonar, not _nServidas itself.
                    ewCampo oOldCampo = _nServidas._Clonar();
                    if (_nServidas._Changed()) _oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Servidas, this, oOldCampo);
                }
            }
            #endregion
            #region Caja_Serv
            /// <summary>
            /// Número de cajas servidas
            /// </summary>
            public decimal _CajaServ
            {
                get
                {
                    // Same lazy zero default as for the units served, applied to the boxes served.
                    if (_nCajaserv._NewVal == null)
                    {
                        _nCajaserv._NewVal = 0.0M;
                    }
                    return Convert.ToDecimal(_nCajaserv._NewVal);
                }

                set
                {
                    if (_nCajaserv._NewVal == null)
                    {
                        _nCajaserv._NewVal = 0.0M;
                    }

                    // Same old and new shift as for the units served, so setting an equal box
                    // count raises no event.
                    _nCajaserv._OldVal = _nCajaserv._NewVal;
                    _nCajaserv._NewVal = value;
                    ewCampo oOldCampo = _nCajaserv._Clonar();
                    if (_nCajaserv._Changed()) _oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.CajasServidas, this, oOldCampo);
                }
            }
            #endregion
            #endregion

            #region InsertUpdate
            /// <summary>
            /// Control del movimiento del la línea
            /// </summary>
            protected void _InsertUpdateLinea()
            {
                // The document builds the row that represents this line in its current state.
                DataRow drLineaAux = _oDocumentoRef._DatarowLinea(this);

                // A null snapshot means the line has not been through this method yet, so it is
                // treated as new.
                if (_drLineaCopia != null)
                {
                    // DataRowComparer.Default compares the column values of the two rows. Any
                    // differing value marks the line for update and stamps the header's
                    // modification time.
                    if (!DataRowComparer.Default.Equals(_drLineaCopia, drLineaAux))
                    {
                        _eInsertUpdate = eTipoActualizacionDocumento.Update;
                        _oDocumentoRef._Cabecera._Modified = DateTime.Now;
                    }
                    else _eInsertUpdate = eTipoActualizacionDocumento.Nothing;
                }
                else
                {
                    // A new line also stamps the header, so adding a line marks the document as
                    // modified.
                    _eInsertUpdate = eTipoActualizacionDocumento.Insert;
                    _oDocumentoRef._Cabecera._Modified = DateTime.Now;
                }

                _drLineaCopia = null;
                // The snapshot becomes the row just built. A first call therefore gives Insert, a
                // second call with nothing changed gives Nothing, and a call after any field edit
                // gives Update.
                _drLineaCopia = drLineaAux;
            }
            #endregion
        }
    }
}
