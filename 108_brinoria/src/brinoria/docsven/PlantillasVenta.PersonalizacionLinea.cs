/*
 * Holds one editable line of the client-by-article personalization grid in the sales template
 * form. Units, weight, boxes, size and colour live both in private backing fields and in ewCampo
 * old/new value pairs. Setting units rescales the weight. Outside parent loading, it may also open
 * the size/colour units dialog for articles that use sizes and colours. The first selected row is
 * written onto this line, and each further row becomes a new line taken from the parent's
 * _NewItem. With no rows selected, size, colour and units are rolled back or cleared, and the
 * setter re-reads units from the field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class PlantillasVenta : ewMante
    {
        public partial class PersonalizacionesArtCli : ewManteTRel<PersonalizacionesArtCli.PersonalizacionArtCli, PersonalizacionesArtCli.Clave>
        {

            public partial class PersonalizacionArtCli : ILinTRel
            {
                /// <summary>
                /// These settings are read from the global variables once, when each line object is
                /// built, so a change to them later only affects lines created afterwards.
                /// </summary>
                readonly string _empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                readonly bool _trabajaConCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
                readonly bool _trabajaConPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
                readonly bool _trabajaConTallaColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
                /// <summary>
                /// Enabled when either of the two global flags is true.
                /// </summary>
                internal bool _llAmDefCom = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_amdefcom")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ampven"));
                internal brinoria.articulo.Articulo _oArticulo = new brinoria.articulo.Articulo();
                internal brinoria.cliente.Cliente _oCliente = new brinoria.cliente.Cliente();
                protected internal ewCampo _nCajas = new ewCampo();
                protected internal ewCampo _nUnidades = new ewCampo();
                protected internal ewCampo _nPeso = new ewCampo();
                protected internal ewCampo _cTalla = new ewCampo();
                protected internal ewCampo _cColor = new ewCampo();
                protected internal ewCampo _cArticulo = new ewCampo();
                protected internal ewCampo _cCliente = new ewCampo();

                private string _cPlantilla = "";
                private string _privateArticulo = "";
                private string _cDefinicion = "";
                private string _privateCliente = "";
                private string _cNombre = "";
                private string _privateTalla = "";
                private string _privateColor = "";
                /// <summary>
                /// The default user is the global user name with "_NET" appended; the _Usuario
                /// setter can replace it.
                /// </summary>
                private string _cUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";

                public decimal _Unidades
                {
                    get
                    {
                        return _privateUnidades;
                    }
                    set
                    {
                        // Assigning the same value does nothing, so rebinding an unchanged value
                        // neither rescales the weight nor opens the dialog.
                        if (_privateUnidades != value)
                        {
                            // lnPsoUnd is the weight of one unit, and the new total weight is the
                            // new units times it; it stays zero when the article has no weight.
                            decimal lnPsoUnd = 0;

                            if (_oArticulo._Con_Peso)
                            {
                                // The decimal constructor with all-zero parts and scale 1 gives
                                // 0.0, so a weighted article starts with zero per-unit weight.
                                lnPsoUnd = Convert.ToDecimal(new decimal(0, 0, 0, false, 1));
                                // With no weight yet, the per-unit weight comes from the article's
                                // "peso" field; dots are turned into commas before
                                // Convert.ToDecimal, which parses with the current culture.
                                if (_Peso == 0)
                                {
                                    string lcPso = string.IsNullOrWhiteSpace(_oArticulo._Codigo) ? "" : Convert.ToString(_oArticulo._Campo("peso")).Trim();
                                    if (!string.IsNullOrWhiteSpace(lcPso))
                                    {
                                        lnPsoUnd = Convert.ToDecimal(lcPso.Replace(".", ","));
                                    }
                                }
                                else
                                {
                                    // Otherwise the per-unit weight is derived from the current
                                    // line: weight 10 over 4 old units gives 2.5, so setting 6
                                    // units below makes the weight 15. With 0 old units the whole
                                    // weight is taken as one unit's weight.
                                    lnPsoUnd = (Convert.ToDecimal(_privateUnidades) == 0) ? _Peso : _Peso / Convert.ToDecimal(_privateUnidades);
                                }


                                _Peso = value * lnPsoUnd;
                            }


                            _privateUnidades = value;

                            // While the parent is loading, only the backing field is set, so
                            // loaded rows do not update the field's new value or open the dialog.
                            if (!loParent._bIsLoading)
                            {
                                _privateUnidades = value;
                                _nUnidades._NewVal = value;
                                bool tlTallaColorVacios = string.IsNullOrWhiteSpace(_Talla) || string.IsNullOrWhiteSpace(_Color);

                                // Gathers the parent's line information for this article,
                                // comparing against the trimmed article code.
                                List<InformacionLineas> lstInfo = loParent.lstInfoLineas.Where((InformacionLineas item) => item.Codigo == _oArticulo._Codigo.Trim()).ToList();

                                // The dialog call is last in the condition, so it only opens when
                                // all the checks before it pass: size or colour still empty, the
                                // article has a code, the article's "lcolor" field is set, the
                                // semaphore is off, and sizes/colours are enabled both globally
                                // and for the article.
                                if (
                                     tlTallaColorVacios
                                     && !string.IsNullOrEmpty(_oArticulo._Codigo)
                                     && Convert.ToBoolean(_oArticulo._Campo("lcolor"))
                                     && !_lSemaforoArticulo
                                     && _trabajaConTallaColor
                                     && _oArticulo._Con_TallasyColores
                                     && !_Show_Unidades_Tallas_Colores(false, lstInfo, loParent._Items)
                                    )
                                {
                                    // A false result means the dialog reset _nUnidades._NewVal, to
                                    // the old units on cancel or to 0 on an empty selection. The
                                    // units and the weight are taken again from that value.
                                    value = Convert.ToDecimal(_nUnidades._NewVal);
                                    _privateUnidades = Convert.ToDecimal(_nUnidades._NewVal);
                                    _Peso = value * lnPsoUnd;
                                }
                            }
                        }
                    }
                }
                public decimal _Peso
                {
                    get { return _privatePeso; }
                    set
                    {
                        // A weight is only kept for articles that use weight; for any other
                        // article it is stored as 0, whatever was assigned.
                        if (_oArticulo._Con_Peso)
                        {
                            _privatePeso = value;
                        }
                        else
                        {
                            _privatePeso = 0;
                        }
                    }
                }
                public string _Usuario
                {
                    get { return _cUsuario; }
                    set
                    {
                        _cUsuario = value;
                    }
                }
                public object _Parent
                {
                    get { return loParent; }
                    set
                    {
                        // The cast throws InvalidCastException if the value is not a
                        // PersonalizacionesArtCli.
                        loParent = (PersonalizacionesArtCli)value;
                    }
                }



                /// <summary>
                /// A line is complete when template, client and article are non-empty. Size and
                /// colour are required too, but only for a sized/coloured article with non-zero
                /// units, so a zero-unit line passes without them.
                /// </summary>
                public bool Fila_Plena()
                {

                    bool lb = _Plantilla != "" && _Cliente != "" && _Articulo != "";

                    if (_oArticulo._Con_TallasyColores && _Unidades != 0)
                    {
                        lb = lb && _Talla != "" && _Color != "";
                    }

                    return lb;
                }
                private void _Ampliacion_Definicion()
                {
                    if (_llAmDefCom)
                    {
                        string lcSelectBuffer = Convert.ToString(_oArticulo._Campo("nombre2")).Replace("\r", "").Trim();
                        var laDes = lcSelectBuffer.Split('\n');
                    }

                }

                /// <summary>
                /// Opens the size/colour units dialog for this line's article and applies its
                /// selection. It returns true when at least one row was selected and false
                /// otherwise, after restoring or clearing this line's size, colour and units.
                /// </summary>
                public virtual bool _Show_Unidades_Tallas_Colores(bool tlForzar, List<InformacionLineas> lstInfo, BindingList<PersonalizacionArtCli> ItemPersonalizados)
                {
                    DataTable ltbTallaColorSel = null;
                    bool blRetorno = true;
                    bool abrirDialogo = true;

                    // The dialog only sees the parent's lines for the same client and article,
                    // compared after trimming both sides.
                    var laFiltrados = ItemPersonalizados.Where((PersonalizacionArtCli item) => item._Cliente.Trim() == _Cliente.Trim() && item._Articulo.Trim() == _Articulo.Trim()).ToList();
                    BindingList<PersonalizacionArtCli> itemPersonalizados = new BindingList<PersonalizacionArtCli>(laFiltrados);

                    bool ori = loParent.esAsesorContable();


                    // The form's constructor decides through abrirDialogo whether the dialog
                    // should be shown at all. When it is not, ltbTallaColorSel stays null and the
                    // line is handled as cancelled.
                    var frmUnidadesTallaColor = new frmUnidadesTallasColores(_oArticulo, out abrirDialogo, lstInfo, itemPersonalizados, ori);
                    if (abrirDialogo)
                    {
                        frmUnidadesTallaColor._TipoDocumento = eTipoDocumento.PlantillaVenta;
                        frmUnidadesTallaColor._Talla = _Talla;
                        frmUnidadesTallaColor._Color = _Color;
                        frmUnidadesTallaColor._Unidades = _Unidades;
                        frmUnidadesTallaColor._Cajas = _Cajas;
                        frmUnidadesTallaColor._ShowDialog();
                        // Only an OK result takes the selection; any other result leaves the table
                        // null.
                        if (frmUnidadesTallaColor.DialogResult == DialogResult.OK)
                        {
                            ltbTallaColorSel = frmUnidadesTallaColor._Tallas_Colores_Sel;
                        }
                    }
                    if (ltbTallaColorSel != null && ltbTallaColorSel.Rows.Count > 0)
                    {
                        PersonalizacionArtCli loNewPersonalizacionesArtCli = new PersonalizacionArtCli();
                        bool primeraFila = true;
                        foreach (DataRow row2 in ltbTallaColorSel.Rows)
                        {
                            // Size and colour are trimmed and padded to their configured field
                            // lengths; these padded values are used for the new lines only.
                            string lcTalla = row2["talla"].ToString().Trim().PadRight(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_talla));
                            string lcColor = row2["color"].ToString().Trim().PadRight(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_color));
                            decimal unidades = Convert.ToDecimal(row2["unidades"]);


                            // The first selected row goes onto this line, with its size and colour
                            // copied from the row as they are, without padding.
                            if (primeraFila)
                            {
                                _oArticulo._Color = row2["color"].ToString();
                                _oArticulo._Stock._Color = row2["color"].ToString();
                                _cColor._NewVal = row2["color"].ToString();
                                _privateColor = row2["color"].ToString();
                                _oArticulo._Talla = row2["talla"].ToString();
                                _oArticulo._Stock._Talla = row2["talla"].ToString();
                                _cTalla._NewVal = row2["talla"].ToString();
                                _privateTalla = row2["talla"].ToString();
                                // When the dialog has a non-zero box count, the row's "unidades"
                                // column is read as boxes. The units become boxes times units per
                                // box: 3 boxes with 12 per box give 36 units.
                                if (frmUnidadesTallaColor._Cajas != 0)
                                {
                                    _nCajas._NewVal = Convert.ToDecimal(row2["unidades"]);
                                    _privateCajas = Convert.ToDecimal(row2["unidades"]);
                                    _nUnidades._NewVal = Convert.ToDecimal(row2["unidades"]) * _oArticulo._Unicaja;
                                    _privateUnidades = Convert.ToDecimal(row2["unidades"]) * _oArticulo._Unicaja;
                                }
                                else
                                {
                                    _nUnidades._NewVal = Convert.ToDecimal(row2["unidades"]);
                                    _nUnidades._NewVal = unidades;
                                    _privateUnidades = unidades;
                                }
                                decimal vnOldUnidades = Convert.ToDecimal(_nUnidades._OldVal);
                                // The weight is units times the article's unit weight: 36 units at
                                // 0.5 give 18.
                                if (_oArticulo._Con_Peso)
                                {
                                    _nPeso._NewVal = Convert.ToDecimal(_nUnidades._NewVal) * _oArticulo._Peso;
                                    _privatePeso = Convert.ToDecimal(_nUnidades._NewVal) * _oArticulo._Peso;
                                }
                                primeraFila = false;
                            }
                            else
                            {

                                // Each further row becomes a new line from the parent, with the
                                // same article reference, client, name, size, colour and
                                // quantities. Its old size, colour and article values are set
                                // empty so they read as new.
                                loNewPersonalizacionesArtCli = loParent._NewItem();
                                loNewPersonalizacionesArtCli._cArticulo._OldVal = string.Empty;
                                loNewPersonalizacionesArtCli._cArticulo._NewVal = _oArticulo._Codigo;
                                loNewPersonalizacionesArtCli._privateArticulo = _oArticulo._Codigo;
                                loNewPersonalizacionesArtCli._oArticulo = _oArticulo;
                                loNewPersonalizacionesArtCli._Definicion = _oArticulo._Nombre;
                                loNewPersonalizacionesArtCli._Cliente = _privateCliente;
                                loNewPersonalizacionesArtCli._Nombre = _Nombre;
                                loNewPersonalizacionesArtCli._cTalla._OldVal = string.Empty;
                                loNewPersonalizacionesArtCli._cTalla._NewVal = lcTalla;
                                loNewPersonalizacionesArtCli._privateTalla = lcTalla;
                                loNewPersonalizacionesArtCli._oArticulo._Talla = lcTalla;
                                loNewPersonalizacionesArtCli._oArticulo._Stock._Talla = lcTalla;
                                loNewPersonalizacionesArtCli._cColor._OldVal = string.Empty;
                                loNewPersonalizacionesArtCli._cColor._NewVal = lcColor;
                                loNewPersonalizacionesArtCli._privateColor = lcColor;
                                loNewPersonalizacionesArtCli._oArticulo._Color = lcColor;
                                loNewPersonalizacionesArtCli._oArticulo._Stock._Color = lcColor;
                                if (frmUnidadesTallaColor._Cajas != 0)
                                {
                                    loNewPersonalizacionesArtCli._nCajas._NewVal = Convert.ToDecimal(row2["unidades"]);
                                    loNewPersonalizacionesArtCli._privateCajas = Convert.ToDecimal(row2["unidades"]);
                                    loNewPersonalizacionesArtCli._nUnidades._NewVal = Convert.ToDecimal(row2["unidades"]) * _oArticulo._Unicaja;
                                    loNewPersonalizacionesArtCli._privateUnidades = Convert.ToDecimal(row2["unidades"]) * _oArticulo._Unicaja;
                                }
                                else
                                {
                                    // The old units are set to zero so the row's quantity counts
                                    // as new.
                                    loNewPersonalizacionesArtCli._nUnidades._OldVal = 0;
                                    loNewPersonalizacionesArtCli._nUnidades._NewVal = Convert.ToDecimal(row2["unidades"]);
                                    loNewPersonalizacionesArtCli._privateUnidades = Convert.ToDecimal(row2["unidades"]);
                                }

                                if (_oArticulo._Con_Peso)
                                {
                                    loNewPersonalizacionesArtCli._nPeso._NewVal = Convert.ToDecimal(loNewPersonalizacionesArtCli._nUnidades._NewVal) * _oArticulo._Peso;
                                    loNewPersonalizacionesArtCli._privatePeso = Convert.ToDecimal(loNewPersonalizacionesArtCli._nUnidades._NewVal) * _oArticulo._Peso;
                                }
                            }
                        }
                        blRetorno = true;
                    }
                    else
                    {
                        // A null table means the dialog was cancelled or not shown, so size,
                        // colour and units go back to their old values.
                        if (ltbTallaColorSel == null)
                        {
                            _cColor._NewVal = _cColor._OldVal;
                            _privateColor = Convert.ToString(_cColor._OldVal);
                            _cTalla._NewVal = _cTalla._OldVal;
                            _privateTalla = Convert.ToString(_cTalla._OldVal);
                            _nUnidades._NewVal = _nUnidades._OldVal;
                            _privateUnidades = Convert.ToDecimal(_nUnidades._OldVal);
                        }
                        else
                        {
                            // An empty selection clears size, colour and units on the fields and
                            // size and colour on the article.
                            _cColor._NewVal = "";
                            _cTalla._NewVal = "";
                            _nUnidades._NewVal = 0;
                            _oArticulo._Color = "";
                            _oArticulo._Talla = "";
                        }

                        blRetorno = false;
                    }

                    return blRetorno;
                }


                public void _UpdateSilent(Dictionary<string, object> toValores)
                {
                }
            }

            public enum TipoConsulta
            {
                /// <summary>
                /// Values start at 1, so default(TipoConsulta) is 0 and matches neither member.
                /// </summary>
                Cliente = 1,
                Articulo = 2
            }
        }

        /// <summary>
        /// Same shape as EventHandler, so any method taking an object and EventArgs can be
        /// attached.
        /// </summary>
        public delegate void EventoPlanificacionHandler(object sender, EventArgs e);
    }
}
