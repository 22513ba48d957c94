/*
 * Handles choosing units, sizes and colours for a transformation delivery note line, then saving
 * and checking that line. _Show_Unidades_Tallas_Colores opens the units/sizes/colours dialog. It
 * writes the first chosen combination onto the current line and creates a new line in the parent
 * collection for each further combination. After each one it saves the whole main document through
 * guardarLinea. guardarLinea relies on the main document's _lSemaforoGuardarLinea flag to skip
 * nested saves and puts the grid cell selection back afterwards. The size and colour checks look
 * values up in the article tables, and cost comes first from extensions, then from the article.
 */
#region Using Directives
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.articulo;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.objetos.UserControls;
using CallaBex.S50.Fabricacion.DataAccess;
using brinoria.@global;
using CallaBex.S50.Fabricacion.Visual.Forms;
using brinoria.interficies;
using CallaBex.S50.Fabricacion.Negocio.Clases;
#endregion

namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
    public partial class AlbaranTransformacion : DocumentoBase, IDocLineaFabricacion, IDocumentLinea
    {
        #region Class AlbaranTransformacionDetalle : ewManteTRel

        public partial class AlbaranTransformacionDetalle : ewManteTRel<AlbaranTransformacionDetalle.Linia, AlbaranTransformacionDetalle.Clave>
        {

            #region Members

            #region Class Linia : ILinTRel

            public partial class Linia : ILinTRel, IDocLineaFabricacion, IDocumentLinea
            {
                /// <summary>
                /// Returns true only when the dialog gives back at least one row. In that case the
                /// current line takes the first row's size, colour and units, and every other row
                /// becomes a new line. A cancelled dialog, an article with no sizes or colours, or
                /// an empty selection returns false and either restores or clears the line's size,
                /// colour and units.
                /// </summary>
                public virtual bool _Show_Unidades_Tallas_Colores(bool tlForzar = false)
                {
                    #region Variables
                    DataTable dtbTallasColores = null;
                    bool llRet = true;
                    #endregion
                    bool llArticuloTallasColores = true;
                    // Obtenemos las tallas y colores del artículo del detalle
                    frmUnidadesTallasColores ofrmUnidadesTallasColores = new frmUnidadesTallasColores(_oArticulo, out llArticuloTallasColores);
                    // When the out flag says the article has no sizes or colours, the dialog is
                    // never shown. The table stays null, so the later null branch restores the old
                    // size, colour and units.
                    if (llArticuloTallasColores)
                    {
                        ofrmUnidadesTallasColores._Talla = this._Talla;
                        ofrmUnidadesTallasColores._Color = this._Color;
                        ofrmUnidadesTallasColores._Unidades = this._Unidades;
                        ofrmUnidadesTallasColores._ShowDialog();
                        // If the dialog is not accepted and the line still lacks a size or a
                        // colour, only the units are restored and the method leaves at once. If
                        // both are already filled, the table stays null and the null branch below
                        // also restores them.
                        if (ofrmUnidadesTallasColores.DialogResult == DialogResult.OK)
                        {
                            dtbTallasColores = ofrmUnidadesTallasColores._Tallas_Colores_Sel;
                        }
                        else if (string.IsNullOrWhiteSpace(this._Talla) || string.IsNullOrWhiteSpace(this._Color))
                        {
                            this._nUnidades._NewVal = this._nUnidades._OldVal;
                            return false;
                        }
                    }

                    if (dtbTallasColores != null && dtbTallasColores.Rows.Count > 0)
                    {
                        // This object is only a placeholder: each later row replaces it with
                        // _NewItem, so the warehouse values set on it in the first pass do not
                        // carry over. tcAlmacen is what keeps the current line's warehouse for the
                        // split lines.
                        Linia lineaTemporal = new Linia();
                        bool llPrimeraLinea = true;
                        string tcAlmacen = string.Empty;
                        foreach (DataRow row in dtbTallasColores.Rows)
                        {
                            // Size and colour are trimmed and padded to the configured field
                            // length, so a length of 3 turns "M" into "M  ". The first row writes
                            // the raw cell values instead; only the split lines use these padded
                            // values.
                            string lcTalla = row["talla"].ToString().Trim().PadRight(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_talla));
                            string lcColor = row["color"].ToString().Trim().PadRight(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_color));
                            decimal lnUnidades = Convert.ToDecimal(row["unidades"]);
                            if (llPrimeraLinea)
                            {
                                // De la linea principal solo tenemos que actualizar la talla, el color y las unidades (el resto de campos se obtienen al indicar el Artículo).
                                this._oArticulo._Color = row["color"].ToString();
                                this._oArticulo._Stock._Color = row["color"].ToString();
                                this._cColor._NewVal = row["color"].ToString();
                                this._privateColor = row["color"].ToString();
                                this._oArticulo._Talla = row["talla"].ToString();
                                this._oArticulo._Stock._Talla = row["talla"].ToString();
                                this._cTalla._NewVal = row["talla"].ToString();
                                this._privateTalla = row["talla"].ToString();
                                lineaTemporal._cAlmacen._OldVal = string.Empty;
                                lineaTemporal._cAlmacen._NewVal = this._Almacen;
                                tcAlmacen = this._Almacen;
                                this._nUnidades._NewVal = Convert.ToDecimal(row["unidades"]);
                                this._nUnidades._NewVal = lnUnidades;
                                this._privateUnidades = lnUnidades;
                                Decimal lnUnidadesOld = Convert.ToDecimal(this._nUnidades._OldVal);
                                // Weight is recomputed only for articles sold by weight: 4 units
                                // of an article with weight 2.5 give 10.
                                if (this._oArticulo._Con_Peso)
                                {
                                    this._nPeso._NewVal = Convert.ToDecimal(this._nUnidades._NewVal) * this._oArticulo._Peso;
                                }

                                this._Acabado = false;
                                // Cost is recalculated after the size, colour and units are set,
                                // so it is based on the updated line.
                                this._Recalcular_Coste();
                                // The parent's _llIsEscandallo flag is on only while the save runs
                                // and is switched off right after. The same pattern is used for
                                // the split lines.
                                this.loParent._llIsEscandallo = true;
                                this.guardarLinea();
                                this.loParent._llIsEscandallo = false;
                                llPrimeraLinea = false;
                            }
                            else
                            {
                                #region Lineas partida
                                // Each further row becomes a new item of the parent collection,
                                // requested with index -1. It copies the article code, warehouse
                                // and article name from the current line.
                                lineaTemporal = this.loParent._NewItem(-1);
                                lineaTemporal._cArticulo._OldVal = string.Empty;
                                lineaTemporal._cArticulo._NewVal = this._oArticulo._Codigo;
                                lineaTemporal._privateArticulo = this._oArticulo._Codigo;
                                // MAE_ART: an article object of its own, so the size and colour set
                                // below do not change this line's article.
                                lineaTemporal._oArticulo = new Articulo(this._oArticulo._Codigo, "", "");
                                // Talla
                                lineaTemporal._cTalla._OldVal = string.Empty;
                                lineaTemporal._cTalla._NewVal = lcTalla;
                                lineaTemporal._privateTalla = lcTalla;
                                lineaTemporal._oArticulo._Talla = lcTalla;
                                lineaTemporal._oArticulo._Stock._Talla = lcTalla;
                                // Color
                                lineaTemporal._cColor._OldVal = string.Empty;
                                lineaTemporal._cColor._NewVal = lcColor;
                                lineaTemporal._privateColor = lcColor;
                                lineaTemporal._oArticulo._Color = lcColor;
                                lineaTemporal._oArticulo._Stock._Color = lcColor;
                                // Almacen
                                lineaTemporal._cAlmacen._OldVal = string.Empty;
                                lineaTemporal._cAlmacen._NewVal = tcAlmacen;
                                lineaTemporal._privateAlmacen = tcAlmacen;

                                lineaTemporal._privateNombre = this._oArticulo._Nombre;
                                // Unidades + Nuevo
                                lineaTemporal._nUnidades._OldVal = 0m;
                                lineaTemporal._nUnidades._NewVal = Convert.ToDecimal(row["unidades"]);
                                lineaTemporal._privateUnidades = Convert.ToDecimal(row["unidades"]);
                                lineaTemporal._Acabado = false;
                                // The split line's cost comes from its own article object, for the
                                // shared warehouse and the new line's date. It does not go through
                                // _Recalcular_Coste, so extensions are not consulted here.
                                lineaTemporal._Coste = lineaTemporal._oArticulo._Coste(tcAlmacen, lineaTemporal._Fecha);
                                this.loParent._llIsEscandallo = true;
                                // guardarLinea is called on the current line, but it works through
                                // loParent and saves the whole main document.
                                this.guardarLinea();
                                this.loParent._llIsEscandallo = false;
                                string tcTextoErrorExtension = string.Empty;
                                // Extension handling of the units runs on the new line after the
                                // document has been saved.
                                CallaBex.S50.Fabricacion.Negocio.Clases.ExtensionesFabricacionExt.__Gestion_Delegada_Ext_Unidades(lineaTemporal, lineaTemporal._Unidades, ref tcTextoErrorExtension);
                                #endregion
                            }
                        }
                        llRet = true;
                    }
                    else
                    {
                        // A null table means nothing was accepted, so the previous values are
                        // restored. A table with no rows means an empty selection, so size and
                        // colour are cleared and units set to 0.
                        if (dtbTallasColores == null)
                        {
                            // El usuario ha cancelado la selección de tallas y colores.
                            this._cColor._NewVal = this._cColor._OldVal;
                            this._cTalla._NewVal = this._cTalla._OldVal;
                            this._nUnidades._NewVal = this._nUnidades._OldVal;
                        }
                        else
                        {
                            // Limpiamos las celdas de talla y color, y el campo de unidades volerían a 0.
                            this._cColor._NewVal = string.Empty;
                            this._cTalla._NewVal = string.Empty;
                            this._nUnidades._NewVal = 0;
                            this._oArticulo._Color = string.Empty;
                            this._oArticulo._Talla = string.Empty;
                        }

                        llRet = false;
                    }

                    return llRet;
                }

                /// <summary>
                /// Saves the whole main document, but only when the parent is not loading, the grid
                /// has a current cell and no save is already running. The main document's
                /// _lSemaforoGuardarLinea flag is set for the duration of the save. Any call that
                /// arrives while it is set does nothing.
                /// </summary>
                private void guardarLinea()
                {
                    if (!this.loParent._bIsLoading && this.loParent._Grid != null && ((Mantegrid)this.loParent._Grid)._Grid.CurrentCell != null && !((AlbaranTransformacion)this.loParent._ewMantePrincipal)._lSemaforoGuardarLinea)
                    {
                        ((AlbaranTransformacion)this.loParent._ewMantePrincipal)._lSemaforoGuardarLinea = true;
                        // The current cell's row and column are read before saving, and that same
                        // cell is selected again once _Save returns.
                        int lnCellRowIndex = ((Mantegrid)this.loParent._Grid)._Grid.CurrentCell.RowIndex;
                        int lnCellColumnIndex = ((Mantegrid)this.loParent._Grid)._Grid.CurrentCell.ColumnIndex;
                        ((AlbaranTransformacion)this.loParent._ewMantePrincipal)._Save();
                        ((Mantegrid)this.loParent._Grid)._Grid.Rows[lnCellRowIndex].Cells[lnCellColumnIndex].Selected = true;
                        ((AlbaranTransformacion)this.loParent._ewMantePrincipal)._lSemaforoGuardarLinea = false;
                    }
                }

                /// <summary>
                /// An empty or whitespace size counts as valid. Otherwise the size is padded to the
                /// parent's size length and looked up in ART_TALL for this article in the COMUNES
                /// database. If no match is found, the error message is set on the main document
                /// and false is returned.
                /// </summary>
                private bool Validar_Talla(string tcTalla)
                {
                    bool llRet = true;
                    if (!string.IsNullOrWhiteSpace(tcTalla))
                    {
                        tcTalla = tcTalla.Trim().PadRight(this.loParent._nLongTalla);
                        if (string.IsNullOrWhiteSpace(Convert.ToString(this.loParent._transformacionDA.SQLValor("ART_TALL", new string[] { "ARTICULO", "TALLA" }, new object[] { this._Articulo, tcTalla }, "TALLA", "COMUNES"))))
                        {
                            ((AlbaranTransformacion)this.loParent._ewMantePrincipal)._Error_Message = "La talla indicada no está definida para este artículo."; // NO_TRAD
                            llRet = false;
                        }
                    }

                    return llRet;
                }

                /// <summary>
                /// Same check as Validar_Talla, against ART_COLO and padded to the parent's colour
                /// length. An empty colour is accepted.
                /// </summary>
                private bool Validar_Color(string tcColor)
                {
                    bool llRet = true;
                    if (!string.IsNullOrWhiteSpace(tcColor))
                    {
                        tcColor = tcColor.Trim().PadRight(this.loParent._nLongColor);
                        if (string.IsNullOrWhiteSpace(Convert.ToString(this.loParent._transformacionDA.SQLValor("ART_COLO", new string[] { "ARTICULO", "COLOR" }, new object[] { this._Articulo, tcColor }, "COLOR", "COMUNES"))))
                        {
                            ((AlbaranTransformacion)this.loParent._ewMantePrincipal)._Error_Message = "El color indicado no está definido para este artículo."; // NO_TRAD
                            llRet = false;
                        }
                    }

                    return llRet;
                }

                /// <summary>
                /// Extensions get the first chance to set the cost. Only when they return false,
                /// and the line has an article code, is the cost taken from the article for the
                /// line's warehouse and date.
                /// </summary>
                internal void _Recalcular_Coste()
                {
                    if (!ExtensionesFabricacionExt.__ObtenerCosteLineaDesdeExtensiones(this))
                    {
                        if (!string.IsNullOrWhiteSpace(this._Articulo))
                        {
                            this._Coste = this._oArticulo._Coste(this._Almacen, this._Fecha);
                        }
                    }
                }

                #region ITableRelations

                /// <summary>
                /// For a line with an article, units are set to null and weight to 0 before
                /// _Update_Stock runs. The result then comes from the extension delete. A line
                /// without an article code is treated as deleted and returns true.
                /// </summary>
                public bool _Delete()
                {
                    bool llRet = true;
                    if (this._oArticulo != null && !string.IsNullOrWhiteSpace(this._oArticulo._Codigo))
                    {
                        this._nUnidades._NewVal = null;
                        this._nPeso._NewVal = 0;
                        this._Update_Stock();
                        llRet = ExtensionesFabricacionExt.__Delete_Extendido(this);
                    }
                    return llRet;
                }
                /// <summary>
                /// Always returns true; the line does not save itself here, and guardarLinea saves
                /// through the main document instead.
                /// </summary>
                public bool _Save()
                {
                    return true;
                }
                /// <summary>
                /// Calls _Update on each tracked field (article, warehouse, date, size, colour,
                /// units, weight) and resets the finished-changed flag to false.
                /// </summary>
                internal void _UpdateEwCampos()
                {
                    this._cArticulo._Update();
                    this._cAlmacen._Update();
                    this._dFecha._Update();
                    this._cTalla._Update();
                    this._cColor._Update();

                    this._nUnidades._Update();
                    this._nPeso._Update();

                    this._lAcabadoCambiado = false;
                }

                #endregion
            }

            #endregion

            #endregion
        }
        #endregion

        #region Delegados

        /// <summary>
        /// Message callbacks that receive a message text and a title and return a bool.
        /// </summary>
        public delegate bool _DisplayMessageAlmacenLinea(string message, string title);
        public delegate bool _DisplayMessageArticuloBaja(string message, string title);
        public delegate bool _DisplayMessageBorrarDocumentoEjercicioAnterior(string message, string title);
        public delegate bool _DisplayMessageDuplicarPartes(string message, string title);
        public delegate bool _DisplayMessageMantenerComponentes(string message, string title);

        #endregion
    }
}
