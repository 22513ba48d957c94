/*
 * Builds and maintains the component lines of a production delivery note from the produced
 * article's bill of materials (escandallo). It also validates a header article, switches the
 * database connection, sets several fields at once and checks the minimum header data. Insertion
 * and recalculation both read the bill of materials through ObtenerDatosEscandallo, scale each
 * row's Unidades by the header _Unidades, and keep _lSemaforoGuardarLinea raised while they write
 * line fields. A withdrawn (BAJA) article goes through the same steps in insertion and in article
 * validation: an ARTICULOS access check, then the PreguntarSiVolverDarDeAltaArticulo callback, and
 * only on a yes an UPDATE that resets BAJA to 0. Recalculation ends by saving, recomputing totals
 * and refreshing, in that order.
 */
using brinoria.ewbase;
using brinoria.formul;
using brinoria.interficies;
using brinoria.reports;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using CallaBex.S50.Fabricacion.DataAccess;
using CallaBex.S50.Fabricacion.Negocio.Clases;


namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
    public partial class AlbaranProduccion : DocumentoBase, brinoria.interficies.IDocLineaFabricacion, brinoria.interficies.IDocumentLinea
    {

        #region Methods

        /// <summary>
        /// Metodo para insertar lineas de escandallo
        /// </summary>
        public void _Escandallo_Insertar()
        {
            // Holds the withdrawal date of a withdrawn component, and is used only in the
            // reactivation prompt text.
            DateTime lDateValue = DateTime.Today;
            // Set on every path that reaches the line-filling loop, so each created line gets the
            // quantity computed for its own bill-of-materials row.
            decimal lnValue = 0;

            bool lFlagError = false;
            // Stays false unless the bill of materials is empty, lines already exist, and the
            // callback answers yes; by default every existing line is removed before insertion.
            bool llMantenerComponentes = false;

            // The line count is taken before any deletion, so the loop below starts from the
            // original last index.
            var nLines = (int)detalleDocumento._Items.Count;
            var dtbEscandallo = this.ObtenerDatosEscandallo();

            // The question is only asked when nothing would be inserted but something would be
            // lost; an empty bill of materials on an empty document asks nothing.
            if (dtbEscandallo.Rows.Count == 0 && nLines > 0)
            {
                var messageBox = @"El artículo a transformar no dispone de escandallo." + Environment.NewLine
                                       + Environment.NewLine + "¿Desea mantener las líneas de componentes?";

                // With no callback subscribed the answer stays false, and the existing lines are
                // cleared.
                if (PreguntarSiMantenerComponentes != null)
                {
                    llMantenerComponentes = PreguntarSiMantenerComponentes(messageBox, "Albarán de producción");
                }
            }
            if (!llMantenerComponentes)
            {
                // Deleting from the last index down keeps the positions of items not yet visited
                // unchanged; with 3 lines it removes indexes 2, 1 and 0 in that order.
                for (var Linea = nLines; Linea > 0; Linea--)
                {
                    var Registro = detalleDocumento._Items[Linea - 1];
                    detalleDocumento._DeleteItem(Registro);
                }
            }

            this.ProgressBarInicializar("Añadiendo líneas de componentes", dtbEscandallo.Rows.Count);
            var lnProgress = 0;
            foreach (DataRow lrRegistros in dtbEscandallo.Rows)
            {
                lnProgress++;
                // Reset for each row, so a refused or denied component skips only its own row and
                // the loop continues.
                lFlagError = false;
                if (Convert.ToBoolean(_produccionDA.SQLValor("ARTICULO", "CODIGO", lrRegistros.Field<string>("componente"), "BAJA", "GESTION")))
                {
                    var lnAcceso = Usuario._This._Acceso("ARTICULOS", false);
                    // Denied or read-only access to ARTICULOS blocks reactivation, so the row is
                    // skipped and _Error_Message is set; a later row can overwrite that message.
                    if (lnAcceso == _TiposAccesosPantalla.Denegado || lnAcceso == _TiposAccesosPantalla.SoloLectura)
                    {
                        _Error_Message = "Acceso denegado en el módulo 'ARTÍCULOS' ";
                        lFlagError = true;
                    }
                    else
                    {
                        // The date is read only to build the prompt.
                        lDateValue = Convert.ToDateTime(_produccionDA.SQLValor("ARTICULO", "CODIGO", lrRegistros.Field<string>("componente"), "FECHABAJA", "GESTION"));
                        var llOk = false;
                        var messageBox = "El artículo componente " + lrRegistros.Field<string>("componente").ToString() + Environment.NewLine
                                       + "ha sido dado de baja el día " + lDateValue.ToShortDateString() + Environment.NewLine + Environment.NewLine
                                       + "¿ Quiere volverlo a dar de alta ?";
                        if (PreguntarSiVolverDarDeAltaArticulo != null)
                        {
                            llOk = PreguntarSiVolverDarDeAltaArticulo(messageBox, "Albarán de producción");
                        }

                        if (llOk)
                        {
                            llOk = PreguntarSiVolverDarDeAltaArticulo(messageBox, "Albarán de producción");
                        }

                        // A final yes resets BAJA and lets the row through; a no, or a missing
                        // callback, skips the row.
                        if (llOk)
                        {
                            _produccionDA.SQLExec("UPDATE " + _produccionDA.SQLDatabase("GESTION", "ARTICULO") + " SET BAJA = 0 WHERE CODIGO = " + _produccionDA.SQLString(lrRegistros.Field<string>("componente"), 0, ' ', false));
                        }
                        else
                        {
                            lFlagError = true;
                        }
                    }
                }

                if (!lFlagError)
                {
                    // Example with header _Unidades 10: a "%" row with Unidades 25 gives 10 × 0.25
                    // = 2.5, and a "*" row with 3 gives 30.
                    if (this._llUtilizarFormulas)
                    {
                        switch (lrRegistros.Field<string>("tipo"))
                        {
                            case "%":
                                lnValue = this._Unidades * (lrRegistros.Field<decimal>("Unidades") / 100);
                                break;
                            case "*":
                                lnValue = this._Unidades * lrRegistros.Field<decimal>("Unidades");
                                break;
                            default:
                                // For any other type, a header quantity of zero falls back to the
                                // row's own quantity without scaling, so a row of 4 gives 4
                                // instead of 0.
                                if (this._Unidades != 0)
                                {
                                    lnValue = this._Unidades * lrRegistros.Field<decimal>("Unidades");
                                }
                                else
                                {
                                    lnValue = lrRegistros.Field<decimal>("Unidades");
                                }

                                break;
                        }
                    }
                    else if (this._Unidades != 0)
                    {
                        // Without formulas, every row uses the plain multiplication, with the same
                        // fallback to the unscaled row quantity when the header quantity is zero.
                        lnValue = this._Unidades * lrRegistros.Field<decimal>("Unidades");
                    }
                    else
                    {
                        lnValue = lrRegistros.Field<decimal>("Unidades");
                    }

                    if (this._llPeso)
                    {
                        var lvnPeso = _produccionDA.SQLValor("ARTICULO", "CODIGO", lrRegistros.Field<string>("componente"), "PESO", "GESTION");
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(lvnPeso)))
                        {
                            _ = this._Unidades * Convert.ToDecimal(lvnPeso);
                        }
                    }

                    AlbaranProduccionDetalle.Linia lineaDocumento = new AlbaranProduccionDetalle.Linia();
                    // Held true from the creation of the line until its fields are filled, and
                    // lowered again at the end of this row's processing.
                    this._lSemaforoGuardarLinea = true;
                    // The article is assigned on the new line first; its generated _Linea number
                    // is then used to find that same line in the collection.
                    AlbaranProduccionDetalle.Linia documentDetail = (AlbaranProduccionDetalle.Linia)detalleDocumento._NewItem(-1);
                    documentDetail._Articulo = lrRegistros.Field<string>("componente");

                    var lineaGeneradaARecalcular = documentDetail._Linea;

                    // Only the line whose _Linea matches the new one is filled; every other line
                    // is passed over.
                    foreach (AlbaranProduccionDetalle.Linia linia in detalleDocumento)
                    {
                        if (linia._Linea != lineaGeneradaARecalcular)
                        {
                            continue;
                        }

                        linia._Almacen = this._Almacen;
                        // _llUtilizarPrevistas sends the computed quantity to the forecast field
                        // instead of the units field.
                        if (this._llUtilizarPrevistas)
                            linia._Prevision = lnValue;
                        else
                            linia._Unidades = lnValue;
                        // The cost is copied from the bill of materials only when the Pmanual
                        // column exists and is true for the row; otherwise the line keeps its own
                        // cost.
                        if (lrRegistros.Table.Columns.Contains("Pmanual") && lrRegistros.Field<bool>("Pmanual"))
                        {
                            linia._Coste = lrRegistros.Field<decimal>("coste");
                        }
                        // Size and colour are taken from the row only when colour handling is
                        // enabled.
                        if (this._llColor)
                        {
                            linia._Talla = lrRegistros.Field<string>("Talla");
                            linia._Color = lrRegistros.Field<string>("Color");
                        }
                    }
                    // Integer percentage: after 3 of 8 rows the bar moves to 300 / 8 = 37. Skipped
                    // rows do not move the bar.
                    this.ProgressBarMover(lnProgress * 100 / dtbEscandallo.Rows.Count);
                    this._lSemaforoGuardarLinea = false;
                }
            }
            this.ProgressBarCerrar();
        }

        /// <summary>
        /// When tcConexion differs from _lcAny, points this document and every entry of
        /// _ListewManteTRel at that database and makes the document read-only; an equal value
        /// changes nothing.
        /// </summary>
        public void _EstablecerConexion(string tcConexion)
        {
            // FEStablece conexion cuando se precisa.
            if (tcConexion != this._lcAny)
            {
                this._DataBase = tcConexion;
                int i;
                for (i = 0; i < this._ListewManteTRel.Count; i++)
                {
                    this._ListewManteTRel[i]._DataBase = tcConexion;
                }
                this._ReadOnly = true;

            }
        }

        /// <summary>
        /// Function that can update more than one field without the validation, what make the operation silent.
        /// </summary>
        public void _UpdateSilent(Dictionary<string, object> toValores)
        {
            // Each pair goes to _Campo in the dictionary's enumeration order; an empty dictionary
            // changes nothing.
            foreach (var lValor in toValores)
            {
                _Campo(lValor.Key, lValor.Value);
            }
        }

        /// <summary>
        /// Runs the extension hook first, and a false result there returns immediately with the
        /// hook's message. Otherwise the withdrawn-article check used by insertion applies, and
        /// true is returned for an active or reactivated article.
        /// </summary>
        public bool _ValorCorrectoArticulo(string value)
        {
            string tcMensaje = "";
            bool llRetorno = Negocio.Clases.ExtensionesFabricacionExt.__Gestion_Delegada_Ext_Articulo_Before_Check(this, eCampoDocumentLinea.Articulo, value, ref tcMensaje);
            if (!llRetorno)
            {
                _Error_Message = tcMensaje;
            }
            else
            {

                DateTime lDateValue = DateTime.Today;
                // Only a withdrawn article needs the access check and the prompt; an active one
                // keeps the hook's true result.
                if (Convert.ToBoolean(_produccionDA.SQLValor("ARTICULO", "CODIGO", value, "BAJA", "GESTION")))
                {
                    var lnAcceso = Usuario._This._Acceso("ARTICULOS", false);
                    if (lnAcceso == _TiposAccesosPantalla.Denegado || lnAcceso == _TiposAccesosPantalla.SoloLectura)
                    {
                        _Error_Message = "Acceso denegado en el módulo 'ARTÍCULOS' ";
                        llRetorno = false;
                    }
                    else
                    {
                        lDateValue = Convert.ToDateTime(_produccionDA.SQLValor("ARTICULO", "CODIGO", value, "FECHABAJA", "GESTION"));
                        bool llOk = false;
                        var messageBox = "El artículo " + value.ToString() + Environment.NewLine
                                       + "ha sido dado de baja el día " + lDateValue.ToShortDateString() + Environment.NewLine + Environment.NewLine
                                       + "¿ Quiere volverlo a dar de alta ?";
                        if (PreguntarSiVolverDarDeAltaArticulo != null)
                        {
                            llOk = PreguntarSiVolverDarDeAltaArticulo(messageBox, "Albarán de producción");
                        }

                        if (llOk)
                        {
                            _produccionDA.SQLExec("UPDATE " + _produccionDA.SQLDatabase("GESTION", "ARTICULO") + " SET BAJA = 0 WHERE CODIGO = " + _produccionDA.SQLString(value, 0, ' ', false));
                        }
                        else
                        {
                            // Refusing reactivation, or having no callback, rejects the value.
                            llRetorno = false;
                        }
                    }
                }
            }
            return llRetorno;
        }

        /// <summary>
        /// tnOldUnidades is the header quantity before the change; it is used to rescale lines that
        /// have no matching bill-of-materials row.
        /// </summary>
        public void _Escandallo_Recalcular(decimal tnOldUnidades)
        {
            DateTime lDateValue = DateTime.Today;
            decimal lnValue = 0;
            object lvnPeso;
            var dtbEscandallo = ObtenerDatosEscandallo();
            // Unlike insertion, the flag stays raised for the whole update loop and is lowered
            // only after the progress bar closes.
            this._lSemaforoGuardarLinea = true;
            // The lines are first copied into a list, so the progress total is known before the
            // loop starts.
            var lineasDetalle = new List<AlbaranProduccionDetalle.Linia>();
            foreach (AlbaranProduccionDetalle.Linia linea in detalleDocumento)
            {
                var lineaDetalle = linea;
                lineasDetalle.Add(lineaDetalle);
            }
            this.ProgressBarInicializar("Actualizando líneas de componentes", lineasDetalle.Count);
            var lnProgress = 0;
            foreach (var lineaDetalle in lineasDetalle)
            {
                lnProgress++;
                string Filtro = "";
                // The size and colour filter is only added when both are set; if either is blank,
                // any variant of the component matches and the first match is used.
                if (!string.IsNullOrWhiteSpace(lineaDetalle._Talla) && !string.IsNullOrWhiteSpace(lineaDetalle._Color))
                {
                    Filtro = " And Talla = '" + lineaDetalle._Talla.Replace("'", "''") + "' And Color = '" + lineaDetalle._Color.Replace("'", "''") + "' ";
                }

                // Single quotes are doubled for the DataTable.Select expression, and a null
                // article is searched as an empty code.
                var row = dtbEscandallo.Select("Componente = '" + (lineaDetalle._Articulo ?? string.Empty).Replace("'", "''") + "'" + Filtro);

                if (row.Length != 0)
                {
                    // Unlike insertion, a zero header quantity gets no fallback here: every type
                    // multiplies, so _Unidades 0 gives 0.
                    if (this._llUtilizarFormulas)
                    {
                        switch (row[0].Field<string>("tipo"))
                        {
                            case "%":
                                lnValue = this._Unidades * (row[0].Field<decimal>("Unidades") / 100);
                                break;
                            case "*":
                                lnValue = this._Unidades * row[0].Field<decimal>("Unidades");
                                break;
                            default:
                                lnValue = this._Unidades * row[0].Field<decimal>("Unidades");
                                break;
                        }
                    }
                    else
                    {
                        lnValue = this._Unidades * row[0].Field<decimal>("Unidades");
                    }
                }
                else
                {
                    // A line without a matching row is scaled proportionally: 6 units with old
                    // quantity 4 and new quantity 10 gives 6 / 4 × 10 = 15. If either quantity is
                    // zero, the line's units are kept.
                    if (tnOldUnidades != 0 && this._Unidades != 0)
                    {
                        lnValue = lineaDetalle._Unidades / tnOldUnidades * this._Unidades;
                    }

                    else
                    {
                        lnValue = lineaDetalle._Unidades;
                    }

                }

                // In forecast mode only _Prevision is written, and the units and cost updates
                // below are skipped.
                if (this._llUtilizarPrevistas)
                {
                    lineaDetalle._Prevision = lnValue;
                }
                else
                {

                    if (this._llPeso && row.Length != 0)
                    {
                        lvnPeso = this._produccionDA.SQLValor("ARTICULO", "CODIGO", row[0].Field<string>("componente"), "PESO", "GESTION");
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(lvnPeso)))
                        {
                            _ = lnValue * Convert.ToDecimal(lvnPeso);
                        }
                    }

                    // Si la cantidad de la linea actual es distinto del valor calculado
                    // entonces es actualizado en la línea.
                    if (lineaDetalle._Unidades != lnValue)
                        lineaDetalle._Unidades = lnValue;

                    // El Coste Manual es Delegado si se ha introducido en el escandallo
                    if (row.Length != 0 && dtbEscandallo.Columns.Contains("Pmanual") && row[0].Field<bool>("Pmanual"))
                    {
                        // As in insertion, the manual cost is applied only for a matched row whose
                        // Pmanual column exists and is true.
                        lineaDetalle._Coste = row[0].Field<decimal>("coste");
                    }
                }
                this.ProgressBarMover(lnProgress * 100 / lineasDetalle.Count);
            }
            this.ProgressBarCerrar();
            // After the flag is lowered, the document is saved, its totals are recalculated and
            // the header is refreshed, in that order.
            this._lSemaforoGuardarLinea = false;

            // Guardamos los cambios realizados
            this._Save();

            // Actualizamos Total documento y True Line
            this._CalcularTotales();

            // Refrescar cabecera
            this._Refresh();

        }

        /// <summary>
        /// The only condition checked is a non-blank _Articulo after trimming. lMensaje only
        /// controls whether an error message is set; false is returned either way.
        /// </summary>
        public Boolean _Cabecera_Minima(bool lMensaje)
        {
            bool llOk = true;


            if (llOk && string.IsNullOrEmpty(this._Articulo.Trim()))
            {
                if (lMensaje)
                {
                    this._Error_Message = "No se puede dejar en blanco el artículo'.";
                    // The error is shown on the form control only when a maintenance form is
                    // attached.
                    if (this._FormMante != null)
                        this._FormMante._SetError_OnControl("_Articulo", this._Error_Message);
                }
                llOk = false;
            }

            return llOk;
        }
        #endregion Methods
    }
}
