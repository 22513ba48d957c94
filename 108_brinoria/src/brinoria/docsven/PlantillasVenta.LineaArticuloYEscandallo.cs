/*
 * Handles two ways of filling in a sales template line: choosing size, colour and quantity
 * combinations for the line's article through a dialog, and expanding a breakdown (escandallo)
 * article into component lines. _Show_Unidades_Tallas_Colores writes the first chosen combination
 * into the current line. It creates one sibling line through the parent collection for each
 * further combination. _Insertar_Articulos_Escandallo asks the user first, saves the parent, then
 * either updates existing component lines tagged with the group code plus "LIN" or inserts new
 * ones after the line's associated lines or at the end. The methods share the line's _oArticulo,
 * its _Escandallo code and the parent collection loParent.
 */
using System.Collections.Generic;
using brinoria.usuario;
using brinoria.docsven.Clases;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;
using brinoria.functions;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace brinoria.docsven
{
    public partial class PlantillasVenta : brinoria.ewbase.ewMante
    {
        public partial class LineasPlantilla : brinoria.ewbase.ewManteTRel<LineasPlantilla.LineaPlantilla, LineasPlantilla.Clave>
        {
            #region "   PlantillasVenta Linea"

            /// <summary>
            /// Clase LineaPlantilla
            /// </summary>
            public partial class LineaPlantilla : ILinTRel, IDocumentLinea
            {
                #region "   Metodos"

                /// <summary>
                /// Returns true when the dialog gives back at least one row. Otherwise it restores
                /// or blanks the size, colour and units and returns false.
                /// </summary>
                public virtual bool _Show_Unidades_Tallas_Colores(bool tlForzar = false)
                {
                    DataTable loTable = null;
                    bool llRetorna = true;
                    bool llArticuloEsta = true;

                    // The constructor reports through the out flag whether the article was found.
                    // If it was not, no dialog is shown and loTable stays null, which leads to the
                    // restore path below.
                    brinoria.formul.Forms.frmUnidadesTallasColores frm = new brinoria.formul.Forms.frmUnidadesTallasColores(_oArticulo, out llArticuloEsta);
                    if (llArticuloEsta)
                    {
                        // The line's current size, colour, units and boxes preload the dialog.
                        frm._Talla = _Talla;
                        frm._Color = _Color;
                        frm._Unidades = _Unidades;
                        frm._Cajas = _Cajas;

                        frm._ShowDialog();
                        if (frm.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            // The selection is read only on OK. A cancelled dialog leaves loTable
                            // null, which restores the old values.
                            loTable = frm._Tallas_Colores_Sel;
                        }
                    }

                    if (loTable != null && loTable.Rows.Count > 0)
                    {
                        LineasPlantilla.LineaPlantilla loLinea = new LineasPlantilla.LineaPlantilla();
                        bool llFirst = true;

                        foreach (DataRow loRow in loTable.Rows)
                        {
                            // Size and colour are padded to the dictionary field length for the
                            // extra lines. The first row instead stores the raw column text on
                            // this line.
                            string lcTallaAux = loRow["talla"].ToString().Trim().PadRight(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_talla));
                            string lcColorAux = loRow["color"].ToString().Trim().PadRight(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_color));
                            decimal lnUnidadesAux = Convert.ToDecimal(loRow["unidades"]);
                            // The first row goes into this line. Each value is written both to the
                            // tracked field's _NewVal and to its private backing field, so the two
                            // stay in step.
                            if (llFirst)
                            {
                                _oArticulo._Color = loRow["color"].ToString();
                                _oArticulo._Stock._Color = loRow["color"].ToString();
                                _cColor._NewVal = loRow["color"].ToString();
                                _privateColor = loRow["color"].ToString();
                                _oArticulo._Talla = loRow["talla"].ToString();
                                _oArticulo._Stock._Talla = loRow["talla"].ToString();
                                _cTalla._NewVal = loRow["talla"].ToString();
                                _privateTalla = loRow["talla"].ToString();

                                // When the dialog worked in boxes, the "unidades" column holds
                                // boxes and units are derived from it. For example, 3 boxes with
                                // _Unicaja 12 give 36 units.
                                if (frm._Cajas != 0)
                                {
                                    _nCajas._NewVal = Convert.ToDecimal(loRow["unidades"]);
                                    _privateCajas = Convert.ToDecimal(loRow["unidades"]);
                                    _nUnidades._NewVal = Convert.ToDecimal(loRow["unidades"]) * _oArticulo._Unicaja;
                                    _privateUnidades = Convert.ToDecimal(loRow["unidades"]) * _oArticulo._Unicaja;
                                }
                                else
                                {
                                    _nUnidades._NewVal = Convert.ToDecimal(loRow["unidades"]);
                                    _nUnidades._NewVal = lnUnidadesAux;
                                    _privateUnidades = lnUnidadesAux;
                                }

                                // For weighed articles the weight follows the units: 36 units at
                                // _Peso 0.5 give 18.
                                if (_oArticulo._Con_Peso)
                                {
                                    _nPeso._NewVal = Convert.ToDecimal(_nUnidades._NewVal) * _oArticulo._Peso;
                                    _privatePeso = Convert.ToDecimal(_nUnidades._NewVal) * _oArticulo._Peso;
                                }

                                llFirst = false;

                                // Prices are recalculated only when _Tipo_Desglose is not 2 and
                                // the line has no breakdown code, so lines carrying a code keep
                                // their prices.
                                if (_oArticulo._Tipo_Desglose != 2 && string.IsNullOrWhiteSpace(_Escandallo))
                                {
                                    //Si tiene escandallo en referencias o ampliacion, no recalculo los precios.
                                    _Recalcular_Precios("");
                                }
                            }
                            else
                            {
                                // Each further row gets a new line from the parent. The _OldVal
                                // fields are set to empty so every copied value differs from its
                                // old value.
                                loLinea = this.loParent._NewItem(-1);
                                loLinea._cArticulo._OldVal = string.Empty;
                                loLinea._cArticulo._NewVal = _oArticulo._Codigo;
                                loLinea._privateArticulo = _oArticulo._Codigo;
                                loLinea._oArticulo._Codigo = _oArticulo._Codigo;
                                loLinea._TipoIVA = "00";
                                loLinea._Definicion = _oArticulo._Nombre;
                                loLinea._cTalla._OldVal = string.Empty;
                                loLinea._cTalla._NewVal = lcTallaAux;
                                loLinea._privateTalla = lcTallaAux;
                                loLinea._oArticulo._Talla = lcTallaAux;
                                loLinea._oArticulo._Stock._Talla = lcTallaAux;
                                loLinea._cColor._OldVal = string.Empty;
                                loLinea._cColor._NewVal = lcColorAux;
                                loLinea._privateColor = lcColorAux;
                                loLinea._oArticulo._Color = lcColorAux;
                                loLinea._oArticulo._Stock._Color = lcColorAux;

                                if (frm._Cajas != 0)
                                {
                                    loLinea._nCajas._NewVal = Convert.ToDecimal(loRow["unidades"]);
                                    loLinea._privateCajas = Convert.ToDecimal(loRow["unidades"]);
                                    loLinea._nUnidades._NewVal = Convert.ToDecimal(loRow["unidades"]) * _oArticulo._Unicaja;
                                    loLinea._privateUnidades = Convert.ToDecimal(loRow["unidades"]) * _oArticulo._Unicaja;
                                }
                                else
                                {
                                    // The old units are set to zero, so the units read as a change
                                    // from zero.
                                    loLinea._nUnidades._OldVal = 0m;
                                    loLinea._nUnidades._NewVal = Convert.ToDecimal(loRow["unidades"]);
                                    loLinea._privateUnidades = Convert.ToDecimal(loRow["unidades"]);
                                }

                                if (_oArticulo._Con_Peso)
                                {
                                    loLinea._nPeso._NewVal = Convert.ToDecimal(loLinea._nUnidades._NewVal) * _oArticulo._Peso;
                                    loLinea._privatePeso = Convert.ToDecimal(loLinea._nUnidades._NewVal) * _oArticulo._Peso;
                                }
                                // The same price rule as for the first row, applied to the new
                                // line's own article and code.
                                if (loLinea._oArticulo._Tipo_Desglose != 2 && string.IsNullOrWhiteSpace(loLinea._Escandallo))
                                {
                                    //Si tiene escandallo en referencias, no recalculo los precios.
                                    loLinea._Recalcular_Precios("");
                                }
                            }
                        }

                        llRetorna = true;
                    }
                    else
                    {
                        // A null table means the dialog was cancelled or the article was not
                        // found, so the old values come back. An empty table (OK with nothing
                        // selected) blanks colour, size and units instead.
                        if (loTable == null)
                        {
                            _cColor._NewVal = _cColor._OldVal;
                            _privateColor = Convert.ToString(_cColor._OldVal);
                            _cTalla._NewVal = _cTalla._OldVal;
                            _privateTalla = Convert.ToString(_cTalla._OldVal); ;
                            _nUnidades._NewVal = _nUnidades._OldVal;
                            _privateUnidades = Convert.ToDecimal(_nUnidades._OldVal);
                        }
                        else
                        {
                            _cColor._NewVal = "";
                            _cTalla._NewVal = "";
                            _nUnidades._NewVal = 0;

                            _oArticulo._Color = "";
                            _oArticulo._Talla = "";
                        }
                        llRetorna = false;
                    }

                    return llRetorna;
                }

                /// <summary>
                /// Builds the suffix form of the breakdown code. With no code set, it stores "AMP"
                /// plus 14 random characters on the line. With a code set, it removes every "AMP"
                /// from it. The remaining text gets "AMP" appended, so a code of "AMPX9" returns
                /// "X9AMP".
                /// </summary>
                private string AsiAmpliacionDefinicion()
                {
                    string lcAux = string.Empty;
                    if (string.IsNullOrWhiteSpace(_Escandallo))
                    {
                        lcAux = FUNCTIONS._Random_Asi(14);
                        _Escandallo = ("AMP" + lcAux);
                    }
                    else
                    {
                        lcAux = _Escandallo.Replace("AMP", "");
                    }
                    lcAux = lcAux.Trim() + "AMP";
                    return lcAux;
                }

                public void _UpdateSilent(Dictionary<string, object> toValores)
                {
                }

                /// <summary>
                /// The _lSemaforoArticulo flag is set before the lookup and cleared after it. A
                /// call made while a lookup is running skips the search and returns true.
                /// </summary>
                private bool _Validar_Articulo(ref decimal tnUnidades, ref decimal tnPeso, ref decimal tnUniCaja, ref bool tlEsCodigoBarras, ref string tcNombreArticulo, IDocumentLinea toLinea, string tcCodigoCandidato = "")
                {
                    bool llResultado = true;
                    if (!_lSemaforoArticulo)
                    {
                        _lSemaforoArticulo = true;
                        brinoria.articulo.Articulo loArticulo = new brinoria.articulo.Articulo();
                        // The ref parameters carry the lookup's units, weight, units per box,
                        // barcode flag and name back to the caller.
                        loArticulo._Buscar_Articulo(ref tnUnidades, ref tnPeso, ref tnUniCaja, ref tlEsCodigoBarras, ref tcNombreArticulo, toLinea, tcCodigoCandidato);
                        // The line's article takes the found code, size and colour only when the
                        // lookup returned a non-blank code. Otherwise it is left unchanged.
                        if (!string.IsNullOrWhiteSpace(loArticulo._Codigo))
                        {
                            _oArticulo._Codigo = loArticulo._Codigo;
                            _oArticulo._Talla = loArticulo._Talla;
                            _oArticulo._Color = loArticulo._Color;
                        }

                        loArticulo = null;
                        _lSemaforoArticulo = false;
                    }
                    return llResultado;
                }

                /// <summary>
                /// Returns false when the line has no article, the article has no components, or
                /// the user declines. Otherwise it returns whether no associated "LIN" lines
                /// existed, which is the case in which new component lines are inserted.
                /// </summary>
                private bool _Insertar_Articulos_Escandallo(decimal tnUnidades, bool tlEsCaja = false)
                {
                    if (string.IsNullOrWhiteSpace(_oArticulo._Codigo)) return false;

                    DataTable loTable = new DataTable();
                    // A fresh 14-character code serves as the component group code when the line
                    // has no breakdown code of its own.
                    string lcNewAmpliacion = FUNCTIONS._Random_Asi(14);
                    bool llEscandalloAmpliacion = false;
                    bool llReferenciaVacia = true;
                    loTable = Articulos_Escandallo(tnUnidades, false);

                    if (loTable.Rows.Count == 0) return false;

                    // The default button is No, so confirming without choosing leaves the template
                    // without the breakdown.
                    if (FUNCTIONS._MessageBox("Es un artículo de tipo escandallo con desglose en documentos de venta." + Environment.NewLine +
                               "Puedes añadir a la plantilla el desglose o que solo se añada automáticamente en el momento de la generación de los documentos. " + Environment.NewLine + Environment.NewLine +
                               "¿Desea añadir el desglose en las líneas de la plantilla?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true) == DialogResult.No)
                    {
                        return false;
                    }

                    DialogResult loResult = DialogResult.None;
                    if (loTable.Rows.Count > 0 && !String.IsNullOrWhiteSpace(_Articulo))
                    {
                        // New component lines are allowed only when the line's code is empty or
                        // begins with "REG" or "AMP".
                        llEscandalloAmpliacion = _Escandallo.Trim().Length == 0 || _Escandallo.Substring(0, 3) == "REG" || _Escandallo.Substring(0, 3) == "AMP";
                        if (string.IsNullOrWhiteSpace(_Escandallo))
                        {
                            _Escandallo = lcNewAmpliacion.Trim();
                        }
                        else
                        {
                            // With an existing code, the group code is the part of _Escandallo
                            // starting at the position Posicion_Primer_Numero_String returns.
                            int posicion = Posicion_Primer_Numero_String(_Escandallo);
                            lcNewAmpliacion = _Escandallo.Substring(posicion).Trim();
                        }
                    }

                    // The parent is saved before looking up associated lines, so the query runs
                    // after the pending line changes are saved.
                    loParent._Save();

                    if (loTable.Rows.Count > 0)
                    {
                        // Counts the lines associated with this group and line whose breakdown
                        // code contains "LIN". Any such line means components are already present.
                        int Num = ((PlantillasVenta)this.loParent._ewMantePrincipal)._Consultar_Asociadas(lcNewAmpliacion.Trim(), _Linea).Where(lnlin => lnlin._Escandallo.Contains("LIN")).AsEnumerable().Count();

                        llReferenciaVacia = (Num <= 0);

                        if (Num > 0)
                        {
                            // loResult is still None at this point, so the update question is
                            // asked every time existing components are found.
                            if (loResult == DialogResult.None)
                            {
                                loResult = FUNCTIONS._MessageBox("Este producto dispone de desglose en venta.\n¿Desea actualizar los productos asociados?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button1, DialogResult.Yes, true);
                            }
                            if (loResult == DialogResult.Yes)
                            {
                                DataRow[] foRows;
                                string lcNewAmpl = lcNewAmpliacion;
                                // Existing component lines are matched first by code (group code
                                // plus "LIN") and then by article against the "componente" column.
                                // Single quotes are doubled so the article code is valid inside
                                // the Select filter.
                                foreach (LineasPlantilla.LineaPlantilla loline in ((LineasPlantilla)this._Parent)._Items)
                                {
                                    if (loline._cEscandallo.Trim() == (lcNewAmpl.Trim() + "LIN"))
                                    {
                                        foRows = loTable.Select("componente = '" + Convert.ToString(loline._Articulo).Replace("'", "''") + "' ");
                                        if (foRows.Count() > 0)
                                        {
                                            // Units are taken from the "uniescan2" column and the
                                            // weight is recalculated from them.
                                            loline._Unidades = (Convert.ToDecimal(foRows[0]["uniescan2"]));
                                            loline._Calcular_Peso(0);
                                        }
                                        foRows = null;
                                    }
                                }
                            }
                        }
                    }

                    /* Insertamos los artículos del escandallo */
                    if (loTable.Rows.Count > 0 & llEscandalloAmpliacion)
                    {
                        // New components are inserted only when no "LIN" lines were found and the
                        // line's code allows them. Existing components are updated above, never
                        // duplicated.
                        if (llReferenciaVacia)
                        {
                            int posicion = 0;
                            // The anchor is the _Linea of the last associated line, or this line's
                            // own number when it has none.
                            dynamic lvoAsociadas = _Lineas_Asociadas();
                            if (lvoAsociadas != null && lvoAsociadas.Count > 0)
                            {
                                posicion = (int)lvoAsociadas[lvoAsociadas.Count - 1]._Linea;
                            }
                            else
                            {
                                posicion = _Linea;
                            }
                            // The parent decides from the anchor position whether components can
                            // simply be appended at the end or must be inserted inside the list.
                            bool llInsertar = ((PlantillasVenta)this.loParent._ewMantePrincipal)._Puedo_Insertar_Linea_Final(posicion);

                            foreach (DataRow loRow in loTable.Rows)
                            {
                                // For an inserted component, _Linea is treated as a 1-based
                                // position. With anchor 4, the first component goes to index 4 and
                                // is numbered 5, and every line from index 4 onward moves up by
                                // one number. Each later row advances the position by one.
                                if (llInsertar == false) //INSERTAR EN POS
                                {
                                    posicion = posicion + 1;
                                    LineaPlantilla loItemSel = loParent._Items[posicion - 1];

                                    int IndDissel = loParent._Items.IndexOf(loItemSel);
                                    for (int j = loParent._Items.Count - 1; j >= IndDissel; j--)
                                    {
                                        loParent._Items[j]._Linea = loParent._Items[j]._Linea + 1;
                                    }
                                    loParent._InsertarEscandallo(IndDissel, loRow, lcNewAmpliacion);
                                    loParent._Items[IndDissel]._Linea = posicion;
                                }
                                else  //INSERTAR al final
                                {
                                    loParent._AnadirEscandallo(loRow, lcNewAmpliacion);
                                }
                                // The parent is saved and this line's weight recalculated after
                                // each component, not once at the end.
                                loParent._Save();
                                this._Calcular_Peso(0);
                            }
                        }
                    }
                    // The component table is released before the result is returned.
                    FUNCTIONS._DisposeDatatable(ref loTable);
                    return llReferenciaVacia;
                }

                #endregion
            }

            #endregion

        }
    }

}
