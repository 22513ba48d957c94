/*
 * Controls the lines of a sales document and locks the document while it is in use. Line-focus
 * events are raised through a guard that blocks re-entry for the same line and column. Line
 * numbers are renumbered in the data table and duplicates are resolved in memory. Operator and
 * user permission checks show a warning when they fail. Related lines are found through their
 * _Escandal codes. Navigation hooks save the current document or load the next one, and
 * _Bloquear_Documento writes the in-use key through _loEnUso and the keycopy column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.interficies;
using brinoria.usuario;
using brinoria.docventatpv;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>, IGestionDocumental
                                                                     where _TipoDocCab : IDocVentaCab
                                                                     where _TipoDocLin : IDocVentaLin
                                                                     where _TipoDocPie : IDocVentaPie
        {
            /// <summary>
            /// Raises _Event_Camps_Lin_Focus_Change once for each line and column pair. The pair is
            /// added to _LlistaCampsLin before the handler runs and removed after it, so a nested
            /// call for the same pair returns at once. Calls for other pairs still go through.
            /// </summary>
            protected internal void _Dispara_Event_Lin_Focus(CampsDocVentaLin teColumna, dynamic toLinia, int tnNumLinAnterior, int tnNumLinActual, bool tlSituar)
            {
                //Evitar que s'entre en bucle infinit de events, ja que quan s'invoca una grid i s'inicialitza la columna indicada (Per exemple Linía) dispara de nou l'event de focus de la pròpia columna.
                if (_Event_Camps_Lin_Focus_Change != null)
                {
                    string _teColumna = toLinia._Linea.ToString() + teColumna.ToString();

                    if (_LlistaCampsLin.Contains(_teColumna))
                        return;

                    // If the handler throws, the Remove below never runs, and later focus events
                    // for this pair are ignored.
                    _LlistaCampsLin.Add(_teColumna);
                    _Event_Camps_Lin_Focus_Change(teColumna, toLinia, tnNumLinAnterior, tnNumLinActual, tlSituar);
                    _LlistaCampsLin.Remove(_teColumna);
                }
            }

            /// <summary>
            /// Changes a line's number in the data table from tnLineaAnterior to tnLinAct and
            /// stamps MODIFIED. Sales invoices are skipped here, so their line moves are not
            /// written by this method.
            /// </summary>
            protected internal virtual void _Save_Linea(int tnLineaAnterior, int tnLinAct)
            {
                //No guardar las modificaciones hechas hasta realizar un Acepta. Solo guardar el cambio de línea
                if (_TipoDocumento != eTipoDocumento.FacturaVenta)
                {
                    DB.SQLExec("Update " + DB.SQLDatabase("GESTION", _cTablaDatos) + " Set linia = " + DB.SQLString(tnLinAct, 0) + " , MODIFIED = " + DB.SQLString(DateTime.Now, 0) + "  Where empresa = " + DB.SQLString(_Empresa, 0) + " and   numero = " + DB.SQLString(_Numero, 0) + " and letra = " + DB.SQLString(_Letra, 0) + "  and linia = " + DB.SQLString(tnLineaAnterior, 0));
                }
            }


            /// <summary>
            /// Makes the line number tnLinea unique again when more than one line in _Lineas
            /// carries it. The first line in list order keeps the number. Each later duplicate is
            /// given _Maximo_Numero_Linea(true) + 1, and _nLinMax is updated at the same time.
            /// </summary>
            protected internal void _Revisar_Lineas_Repetidas(int tnLinea)
            {

                if (_Lineas.AsEnumerable().Where(lnlinia => lnlinia._Linea == tnLinea).Count() > 1)
                {
                    bool lbMantenerlo = false;

                    foreach (_TipoDocLin oLin in _Lineas)
                    {
                        if (oLin._Linea == tnLinea)
                        {
                            if (!lbMantenerlo)
                            {
                                lbMantenerlo = true;
                            }
                            else
                            {

                                // If the maximum reflects the line just renumbered, lines numbered
                                // 1,2,2,2 become 1,2,3,4.
                                _nLinMax = _Maximo_Numero_Linea(true) + 1;
                                oLin._Linea = _nLinMax;
                            }
                        }
                    }

                }
            }

            /// <summary>
            /// Returns true when at least one line other than tnLinea has a non-empty _Definicion
            /// or a non-blank _TipoIva. A _Definicion made only of spaces still counts, but a blank
            /// _TipoIva does not. With the default -1, no real line is excluded, and an empty
            /// _Lineas gives false.
            /// </summary>
            protected internal bool _HayLineasArticulos(int tnLinea = -1)
            {
                bool _lbLineasOK = true;

                //miro que tengo líneas con definición o tipo Iva cumplimentados.
                if (_Lineas.ToList().Where(lnLin => (!string.IsNullOrEmpty(lnLin._Definicion) || !string.IsNullOrWhiteSpace(lnLin._TipoIva)) && lnLin._Linea != tnLinea).Count() > 0)
                    _lbLineasOK = true;
                else
                    _lbLineasOK = false;

                return _lbLineasOK;
            }

            /// <summary>
            /// Runs before navigating to another document. An empty document lets the move go ahead
            /// without saving. A valid one is saved first, and an invalid one cancels the move by
            /// setting tlOk to false.
            /// </summary>
            protected void _Navegacion__ValorActual_Change_Before(ref bool tlOk)
            {
                if (_Documento_Vacio())
                    return;

                if (_Es_Valido(false))
                {
                    _Save();
                }
                else
                    tlOk = false;
            }

            /// <summary>
            /// Runs after navigation has chosen a new key. _oNavegacion._Clave holds three
            /// comma-separated field names, and their values are read from teClave in that order
            /// into lcClave, lcEmp and lcNum.
            /// </summary>
            protected virtual void _Navegacion__ValorActual_Change_After(Dictionary<string, object> teClave)
            {
                string lcClave = "";
                string lcNum = "";
                string lcEmp = "";

                string[] _lcAux;
                _lcAux = _oNavegacion._Clave.Split(',');

                lcClave = teClave[_lcAux[0]].ToString();
                lcEmp = teClave[_lcAux[1]].ToString();
                lcNum = teClave[_lcAux[2]].ToString();

                // When the open document has a number and _Abandonar_Documento(true) returns
                // false, the navigator is sent back to the current document's key and nothing new
                // is loaded.
                if ((!string.IsNullOrWhiteSpace(_Numero)) && !_Abandonar_Documento(true))
                {
                    Dictionary<string, object> oClave = new Dictionary<string, object>();

                    _lcAux = _oNavegacion._Clave.Split(',');
                    oClave.Add(_lcAux[0], _Empresa);
                    oClave.Add(_lcAux[1], _Letra);
                    oClave.Add(_lcAux[2], _Numero);

                    _oNavegacion._GoTo(oClave);
                }
                else
                {
                    // Only when linked to the form is the target checked before loading. The
                    // concrete subclass picks the document type code passed to
                    // _ControlesCargaDocumentoVentaConCabeceraSinLineas.
                    if (_LinkForm)
                    {
                        string _lcTipoDoc = string.Empty;
                        string _Codigo = string.Empty;

                        if (this is obveVanPRESUP)
                        {
                            _lcTipoDoc = "PRESUVEN";
                        }
                        else if (this is obveVanDEPOSITO)
                        {
                            _lcTipoDoc = "DEPOVEN";
                        }
                        else if (this is obveVanPED)
                        {
                            _lcTipoDoc = "PEDIVEN";
                        }
                        else if (this is obveVanTPV)
                        {
                            // For TPV documents, the character at index 9 of the number decides
                            // between a ticket ("T") and a delivery note.
                            if (lcNum.Substring(9, 1) == "T")
                            {
                                _lcTipoDoc = "TICKET";
                            }
                            else
                            {
                                _lcTipoDoc = "ALBAVEN";
                            }
                        }
                        else if (this is obveVanFRA)
                        {
                            _lcTipoDoc = "FACTUVEN";
                        }

                        // Invoices use the company plus the number as the code only when
                        // _llFactSer is set, and the bare number otherwise. Every other type
                        // always prefixes the company.
                        if (this is obveVanFRA)
                        {
                            _lcTipoDoc = "FACTUVEN";
                            if (_llFactSer)
                            {
                                _Codigo = lcEmp + lcNum;
                            }
                            else
                            {
                                _Codigo = lcNum;
                            }
                        }
                        else
                        {
                            _Codigo = lcEmp + lcNum;
                        }

                        FUNCTIONS._ControlesCargaDocumentoVentaConCabeceraSinLineas(_lcTipoDoc, _Codigo, out bool _lHuboIncidencia);
                        // If an incident was reported, the method returns without calling _Load,
                        // and the previous document stays in memory.
                        if (_lHuboIncidencia)
                        {
                            return;
                        }
                    }
                    _Load(lcClave, lcNum, lcEmp, "GESTION");
                }
            }

            protected internal virtual void _Abandonar_Documento_After()
            {
            }

            /// <summary>
            /// Decides whether the loaded document must be read-only. If the Before add-on hook
            /// returns true, the method returns false straight away.
            /// </summary>
            protected virtual bool _Validar_Solo_Lectura()
            {
                bool lbReadOnly = false;
                if (_Addons_Validar_Solo_Lectura(TipoExecute.Before))
                {
                    return lbReadOnly;
                }

                // A null _Exportar or the 1899-01-01 placeholder means not exported. Any other
                // date makes the document read-only without asking the After hook.
                lbReadOnly = (_Cabecera._Exportar != null && _Cabecera._Exportar != new DateTime(1899, 01, 01));
                if (!lbReadOnly)
                {
                    lbReadOnly = _Addons_Validar_Solo_Lectura(TipoExecute.After);
                }
                return lbReadOnly;
            }


            /// <summary>
            /// Only ever sets _lModificado to true and never clears it. Changes reported while
            /// _bDescarregantDocument is set are ignored.
            /// </summary>
            public void _Control_Modificado(bool tlModificado)
            {
                if (tlModificado && !this._bDescarregantDocument)
                {
                    _lModificado = tlModificado;
                }            
            }

            /// <summary>
            /// Checks whether the header's operator may make the change named by tcModi, and shows
            /// tcTexto when they may not. Nothing is checked unless the document is linked to the
            /// form, has an operator, the change is flagged as a modification and there are lines.
            /// In those cases it returns true.
            /// </summary>
            protected internal bool _Control_Operario(string tcModi, string tcTexto, bool tlModificado, int tnLinea = -1)
            {
                bool _lbOperarioOk = true;
                bool _lbNoPermitir = false;
                bool _lbTieneTipoIva = true;

                if (_LinkForm)
                {
                    if (!String.IsNullOrWhiteSpace(_Cabecera._Operario))
                    {
                        if (tlModificado && _Lineas.Count() > 0)
                        {
                            // With a line number, a missing line or a line without an IVA type
                            // sets _lbNoPermitir. That skips the switch below, so the result stays
                            // true and no message appears.
                            if (tnLinea != -1)
                            {
                                _TipoDocLin oLinea = _FindLinea(tnLinea);

                                if (oLinea != null)
                                {
                                    _lbTieneTipoIva = !string.IsNullOrWhiteSpace(oLinea._TipoIva);
                                    _lbNoPermitir = !_lbTieneTipoIva;
                                }
                                else
                                {
                                    _lbTieneTipoIva = false;
                                    _lbNoPermitir = true;
                                }

                                if (_lbTieneTipoIva)
                                {
                                    if (tcModi == "MOD_PRECIOS" || tcModi == "PRECIOS_0")
                                    {
                                        // Only blocks when the operator can neither change prices
                                        // nor use zero prices and the line's price is zero.
                                        if (!_Cabecera._oOperario._Permitir_Modificar_Precios && (!_Cabecera._oOperario._Permitir_Precios_0 && oLinea._Precio == Decimal.Zero))
                                        {
                                            _lbNoPermitir = true;
                                        }
                                    }

                                    if (tcModi == "MOD_LINEAS" || tcModi == "UNIDADES_0")
                                    {
                                        // Only blocks when the operator can neither edit lines nor
                                        // use zero units and the line has zero units.
                                        if (!_Cabecera._oOperario._Permitir_Borrar_Modificar_Lineas)
                                            if (!_Cabecera._oOperario._Permitir_Unidades_0 && oLinea._Unidades == Decimal.Zero)
                                                _lbNoPermitir = true;
                                    }
                                }
                            }

                            // Each code in the switch maps to one operator flag. Codes not listed
                            // leave the result true.
                            if (!_lbNoPermitir)
                            {
                                switch (tcModi)
                                {
                                    case "MOD_LINEAS":
                                        if (!_Cabecera._oOperario._Permitir_Borrar_Modificar_Lineas)
                                        {
                                            _lbOperarioOk = false;
                                        }
                                        break;
                                    case "MOD_PRECIOS":
                                        // _lbTieneTipoIva stays true when no line was given, so
                                        // the price check then depends only on the operator flag.
                                        if (!_Cabecera._oOperario._Permitir_Modificar_Precios && _lbTieneTipoIva)
                                        {
                                            _lbOperarioOk = false;
                                        }
                                        break;
                                    case "MOD_DTOS":
                                        if (!_Cabecera._oOperario._Permitir_Modificar_Descuentos)
                                        {
                                            _lbOperarioOk = false;
                                        }
                                        break;
                                    case "UNIDADES_0":
                                        if (!_Cabecera._oOperario._Permitir_Unidades_0)
                                        {
                                            _lbOperarioOk = false;
                                        }

                                        break;
                                    case "PRECIOS_0":
                                        if (!_Cabecera._oOperario._Permitir_Precios_0)
                                        {
                                            _lbOperarioOk = false;
                                        }
                                        break;
                                }

                                if (!_lbOperarioOk)
                                {
                                    _MessageBox(tcTexto, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                }
                            }
                        }
                    }
                }
                return _lbOperarioOk;
            }

            /// <summary>
            /// Checks a user permission by its access code. Only "0018" and "0039" are handled, and
            /// for each one a true result from _oUsuario._Opcesp refuses the change and shows its
            /// warning. Any other code returns true.
            /// </summary>
            protected internal virtual bool _Control_Usuario(string tcAcceso)
            {
                bool llUsuarioOK = true;
                String lcAviso = String.Empty;

                switch (tcAcceso)
                {
                    case "0018":
                        if (_oUsuario._Opcesp(tcAcceso))
                        {
                            lcAviso = "El usuario no tiene permisos para modificar el pronto pago.";
                            llUsuarioOK = false;
                        }
                        break;
                    case "0039":
                        if (_oUsuario._Opcesp(tcAcceso))
                        {
                            lcAviso = "El usuario no tiene permisos para modificar formas de pago en albaranes de venta.";

                            llUsuarioOK = false;
                        }
                        break;

                }

                if (!llUsuarioOK && !string.IsNullOrWhiteSpace(lcAviso))
                {
                    _MessageBox(lcAviso, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                return llUsuarioOK;
            }

            /// <summary>
            /// Removes the REG, AMP and TYC markers from tcEscandal. It then returns every other
            /// line whose _Escandal contains what remains. For example, "REG12" becomes "12", which
            /// matches "AMP12", "LIN12" and also "123", because the test is a substring match. A
            /// marker-only code gives an empty list.
            /// </summary>
            protected internal List<IDocVentaLin> _Consultar_Asociadas(string tcEscandal, int tnLinea)
            {
                List<IDocVentaLin> _llLineasAsociadas = new List<IDocVentaLin>();

                tcEscandal = tcEscandal.Replace("REG", "").Replace("AMP", "").Replace("TYC", "").Trim();

                if (!string.IsNullOrWhiteSpace(tcEscandal))
                    _llLineasAsociadas = _Lineas.Where(lnLin => !string.IsNullOrWhiteSpace(lnLin._Escandal)
                                                      && lnLin._Escandal.Contains(tcEscandal)
                                                      && lnLin._Linea != tnLinea).ToList().ConvertAll<IDocVentaLin>(lnLin => lnLin);

                return _llLineasAsociadas;
            }

            /// <summary>
            /// Finds the main line of a group. After removing LIN, REG, AMP and TYC, a line matches
            /// when its trimmed _Escandal equals the bare code or the code with an AMP or REG
            /// prefix. For example, "LIN12" matches "12", "AMP12" or "REG12". The first match in
            /// _Lineas order is returned, or null when there is none.
            /// </summary>
            protected internal IDocVentaLin _LineaPrincipal(string tcEscandal, int tnLinea)
            {
                IDocVentaLin _LineaPrincipal = null;
                if (!string.IsNullOrWhiteSpace(tcEscandal))
                {
                    tcEscandal = tcEscandal.Replace("LIN", "").Replace("REG", "").Replace("AMP", "").Replace("TYC", "").Trim();
                    String clEsacndalAmp = "AMP" + tcEscandal.Trim();
                    String lcEscandalReg = "REG" + tcEscandal.Trim();

                    if (!string.IsNullOrWhiteSpace(tcEscandal))
                    {
                        List<_TipoDocLin> _llLineasAsociadas = _Lineas.Where(lnLin => !string.IsNullOrWhiteSpace(lnLin._Escandal)
                                                              && (lnLin._Escandal.Trim() == tcEscandal.Trim()
                                                              || lnLin._Escandal.Trim() == clEsacndalAmp.Trim()
                                                              || lnLin._Escandal.Trim() == lcEscandalReg.Trim())
                                                              && lnLin._Linea != tnLinea).ToList();
                        if (_llLineasAsociadas != null && _llLineasAsociadas.Count > 0)
                        {
                            _LineaPrincipal = _llLineasAsociadas.First();
                            return _LineaPrincipal;
                        }

                    }
                }

                return _LineaPrincipal;
            }

            /// <summary>
            /// Returns the other lines whose _Escandal contains the bare code with AMP either
            /// before or after it. For example, "REG12" looks for "AMP12" or "12AMP".
            /// </summary>
            protected internal List<IDocVentaLin> _Consultar_Asociadas_Definicion(string tcEscandal, int tnLinea)
            {
                List<IDocVentaLin> _llLineasAsociadas = new List<IDocVentaLin>();

                tcEscandal = tcEscandal.Replace("REG", "").Replace("AMP", "").Replace("TYC", "").Trim();
                String clEsacndalAmp = tcEscandal + "AMP";
                tcEscandal = "AMP" + tcEscandal;

                if (!string.IsNullOrWhiteSpace(tcEscandal))
                    _llLineasAsociadas = _Lineas.Where(lnLin => !string.IsNullOrWhiteSpace(lnLin._Escandal)
                                                      && (lnLin._Escandal.Contains(tcEscandal) || lnLin._Escandal.Contains(clEsacndalAmp))
                                                      && lnLin._Linea != tnLinea).ToList().ConvertAll<IDocVentaLin>(lnLin => lnLin);

                return _llLineasAsociadas;
            }


            /// <summary>
            /// Builds the in-use key as _lcAny, the company, the number right-aligned to 10
            /// characters and the letter. _Bloquear_Documento must build the same layout, or locks
            /// set by one would not match the other. For example, number "57" is padded to eight
            /// spaces followed by "57".
            /// </summary>
            protected virtual void _Comprovar_KeyCopy(string tcEmpresa, string tcNumero, string tcLetra = "")
            {
                _loEnUso._Clave = _lcAny.Trim() + tcEmpresa + tcNumero.Trim().PadLeft(10) + tcLetra.Trim();
                _loEnUso._Tipo = _cTablaCab;
            }


            /// <summary>
            /// Sets or releases the in-use lock for this document, and for TPV documents turned
            /// into invoices, the lock on the invoice too. Nothing happens until both the company
            /// and the number are set.
            /// </summary>
            public virtual void _Bloquear_Documento(bool tlBloqueo)
            {
                if (string.IsNullOrWhiteSpace(_Empresa) || string.IsNullOrWhiteSpace(_Numero))
                {
                    return;
                }

                // Locking happens when the document is opened from the form, or when an invoice is
                // being loaded outside the form and the current lock is not already held. A null
                // _loEnUso is not locked.
                if (_LinkForm ||
                    (_LoadFacturaVenta && !_LinkForm && (_loEnUso != null && !_loEnUso._EnUso)))
                {
                    // Same key layout as _Comprovar_KeyCopy.
                    _loEnUso._Clave = _lcAny.Trim() + _Empresa + _Numero.Trim().PadLeft(10) + _Letra.Trim();
                    _loEnUso._Tipo = _cTablaCab;
                    // The lock is changed through _loEnUso with _lcKeyCopy as the owner.
                    _loEnUso._CambiarBloqueo(tlBloqueo, false, _lcKeyCopy);

                    // The keycopy column gets _lcKeyCopy when locking and an empty string when
                    // unlocking. "modified = modified" keeps the row's modified time unchanged.
                    string keycpy = tlBloqueo ? _lcKeyCopy : "";

                    DB.SQLExec("Update " + DB.SQLDatabase("GESTION", _cTablaCab) + " Set keycopy = " + DB.SQLString(keycpy, 0) + ", modified = modified" + " Where empresa = " + DB.SQLString(_Empresa, 0) + " and " +
                            " numero = " + DB.SQLString(_Numero, 10, ' ', true) + " and letra = " + DB.SQLString(_Letra, 2));

                    // For a TPV document that is not a ticket and already has an invoice number,
                    // the linked invoice is locked as well. This is not done when an invoice load
                    // is in progress.
                    if (this is obveVanTPV && _TipoDocumento != eTipoDocumento.Ticket)
                    {
                        //Si es una conversió de tiquet a factura no s'ha de posar keycopy a Factuven
                        //Si se esta realizando una conversión de TPV a Factura, no realizar el Lock sobre Factuven
                        if (!string.IsNullOrWhiteSpace(_Cabecera._Factura) && !_LoadFacturaVenta)
                        {
                            //Comprovar si serie facurtura utilitzada
                            string _lcAux = string.Empty, _lcLetraSerie = string.Empty;
                            // When wl_serfact is on, the first two characters of _Factura are the
                            // series and the rest is the number. The key puts the number first, so
                            // "AB000123" gives a key ending in "000123AB".
                            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact")))
                            {
                                _lcAux = _Cabecera._Factura.Substring(2);
                                _lcLetraSerie = _Cabecera._Factura.Substring(0, 2);
                            }
                            else
                            {
                                _lcAux = _Cabecera._Factura;
                                _lcLetraSerie = string.Empty;
                            }


                            _loEnUsoFactura._Clave = _lcAny.Trim() + _Empresa + _lcAux + _lcLetraSerie;
                            _loEnUsoFactura._Tipo = EnUso.TiposEnUso.FACTUVEN.ToString();

                            // A lock is only taken when the invoice is not already in use. On
                            // release it is freed only when this instance is the one editing it,
                            // so another user's lock is left as it is.
                            if (tlBloqueo)
                            {
                                if (!_loEnUsoFactura._EnUso)
                                {
                                    _loEnUsoFactura._CambiarBloqueo(true, false, _lcKeyCopy);
                                }
                            }
                            else
                            {
                                if (_loEnUsoFactura._Editando)
                                {
                                    _loEnUsoFactura._CambiarBloqueo(false, false, _lcKeyCopy);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
