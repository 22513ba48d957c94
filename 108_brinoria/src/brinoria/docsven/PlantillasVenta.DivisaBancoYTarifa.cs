using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using brinoria.functions;
using brinoria.reports;
using brinoria.interficies;
using brinoria.db;
using g = brinoria.global;


namespace brinoria.docsven
{
	public partial class PlantillasVenta : brinoria.ewbase.ewMante
	{
        #region Document to plantilla
        /*     Funcion que crea una plantilla de venta a partir de un documento de venta     */
        /// <summary>
        /// Funcion que crea una plantilla de venta a partir de un documento de venta
        /// </summary>
        /// <param name="toDocumentoVenta"></param>Documento de venta a convertir
        /// <param name="tcPantalla"></param>Pantalla de procedencia del documento de venta (PRE, PED, ALB, FAC, RFA)
        /// <param name="tcNombrePlantilla"></param>Nombre de la plantilla a guardar
        /// <param name="tcDivisa"></param>Divisa de la plantilla
        /// <returns></returns>
        public bool _DocumentoToPlantilla(dynamic toDocumentoVenta, string tcPantalla, string tcNombrePlantilla = "", string tcDivisa = "")
        {
            this._oDocumentoVenta = toDocumentoVenta;
            // A document is accepted only if its sales document type resolves to a non-blank
            // value. Otherwise the error message is set and nothing is saved.
            bool llHayDocumento = toDocumentoVenta != null && !string.IsNullOrWhiteSpace(this.DocumentoToPlantillaTipoDocumentoVenta());
            if (!llHayDocumento)
            {
                _Error_Message = "Es necesario pasar la instancia del documento de venta a convertir a plantilla";
                return false;
            }
            // Cancel aborts. Yes is passed on as the flag to DocumentoToPlantilla, and any other
            // answer converts with the flag false.
            DialogResult liResult = this.DocumentoToPlantillaValidConvertir(tcPantalla);
            if (liResult == DialogResult.Cancel)
            {
                return false;
            }
            bool llOK = false;
            // A document without lines produces no template and returns false without setting an
            // error message.
            bool llLineasCabecereas = this._oDocumentoVenta != null && this._oDocumentoVenta._Lineas != null && this._oDocumentoVenta._Lineas.Count > 0;

            if (llLineasCabecereas)
            {
                if (this.DocumentoToPlantilla(tcDivisa, (liResult == DialogResult.Yes)))
                {
                    // Saves only when the conversion itself succeeded. The result of the save is
                    // what the caller receives.
                    llOK = this._Save();
                }
            }

            return llOK;
        }
            #endregion

            #region Validar Divisa
            /// <summary>
            /// Validación que comprueba que una divisa sea posible asignar en la cabecera en caso que haya líneas y comprueba la divisa de los clientes de la plantilla
            /// </summary>
            /// <param name="tcDivisa"></param>
            /// <returns></returns>
        protected internal bool validarDivisa(string tcDivisa)
        {
            //Validación que comprueba que una divisa sea posible asignar en la cabecera en caso que haya líneas y comprueba la divisa de los clientes de la plantilla
            if (this._Divisa == tcDivisa)
            {
                return true;
            }
            // With any lines present, the currency cannot change at all, so the client check below
            // is reached only when the template has no lines.
            if (this._oLineasPlantilla?.Count() > 0)
            {
                this._Error_Message = "Existen líneas dadas de alta. No es posible cambiar la divisa de la plantilla.";
                return false;
            }
            // Clients are only checked when the new currency is not "000". Each client's currency
            // is read from its IDIOMA column, and a client with "000" or the same currency passes.
            if (this._oClientesPlantilla?.Count() > 0 && tcDivisa != "000")
            {
                //En caso de haber líneas el ScValor de Divisa no debería estar habilitado y no se puede cambiar por lo que no hace falta comprobar nada más.
                foreach (ClientesPlantilla.ClientePlantilla loCliente in this._oClientesPlantilla)
                {
                    string lcDivisaCliente = DB.SQLValor("CLIENTES", "CODIGO", loCliente._Cliente, "IDIOMA", "GESTION").ToString();
                    if (lcDivisaCliente != tcDivisa && lcDivisaCliente != "000")
                    {
                        this._Error_Message = "Existen clientes con divisa distinta a Euro o a la divisa seleccionada. No es posible cambiar la divisa de la plantilla.";
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion

        #region Validar Banco
        /// <summary>
        /// Validacion que comprueba que en caso de no haber cuenta remesa en la plantilla los clientes no tengan marcada la remesa
        /// </summary>
        /// <param name="tcBanco"></param>
        /// <returns></returns>
        protected internal bool validarBanco(string tcBanco)
        {
            if (this._Banco == tcBanco)
            {
                return true;
            }

            // Only clearing the remittance account is restricted. Changing to another non-empty
            // account always passes.
            if (string.IsNullOrWhiteSpace(tcBanco) && this._oClientesPlantilla.Count() > 0)
            {
                foreach (ILinTRel Linea in this._oClientesPlantilla)
                {
                    // One client marked for remittance is enough to reject an empty account.
                    if (((brinoria.docsven.PlantillasVenta.ClientesPlantilla.ClientePlantilla)Linea)._Remesa)
                    {
                        this._Error_Message = "Existen registros de clientes, en la pestaña cliente, que están marcados para generar remesa. No es posible dejar vacía la cuenta remesa.";
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region Revisar Tarifa
        /// <summary>
        /// Definicion que revisa la tarifa en la plantilla de venta
        /// </summary>
        /// <param name="tcTarifa"></param>
        /// <returns></returns>
        protected internal bool revisarTarifa(string tcTarifa)
        {
            bool llMensaje = false;
            // A change that differs only in surrounding spaces counts as no change and leaves
            // prices untouched.
            if (this._Tarifa.Trim() == tcTarifa.Trim())
            {
                return true;
            }
            // Going from no price list to one offers to recalculate lines that have an article and
            // do not calculate their price automatically. Nothing changes if the user answers No.
            if (string.IsNullOrWhiteSpace(this._Tarifa))
            {
                if (this._oLineasPlantilla?.Count() > 0)
                {
                    foreach (LineasPlantilla.LineaPlantilla loLinea in this._oLineasPlantilla)
                    {
                        if (!loLinea._CalcularPrecio && !string.IsNullOrWhiteSpace(loLinea._Articulo))
                        {
                            llMensaje = true;
                            break;
                        }
                    }
                }
                if (llMensaje)
                {
                    if (FUNCTIONS._MessageBox("¿Desea actualizar los precios?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, true, "") == DialogResult.Yes)
                    {
                        foreach (LineasPlantilla.LineaPlantilla loLinea in this._oLineasPlantilla)
                        {
                            if (!loLinea._CalcularPrecio && !string.IsNullOrWhiteSpace(loLinea._Articulo))
                            {
                                loLinea._Recalcular_Precios(tcTarifa);
                            }
                        }
                    }
                }
            }
            else if (string.IsNullOrWhiteSpace(tcTarifa))
            {
                bool llMensajeSinTarifa = false;
                if (this._oLineasPlantilla?.Count() > 0)
                {
                    foreach (LineasPlantilla.LineaPlantilla loLinea in this._oLineasPlantilla)
                    {
                        if (!loLinea._CalcularPrecio && !string.IsNullOrWhiteSpace(loLinea._Articulo))
                        {
                            loLinea._Precio = decimal.Zero;
                            loLinea._PrecioDivisa = decimal.Zero;
                            loLinea._PrecioIVA = decimal.Zero;
                            loLinea._PrecioDivisaIVA = decimal.Zero;
                            llMensajeSinTarifa = true;
                        }
                    }
                }

                if (llMensajeSinTarifa)
                {
                    FUNCTIONS._MessageBox("Revisar los precios de las líneas porque ha pasado de tener una tarifa informada a no tener tarifa.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                }
            }
            else if (this.esTarifaIVAIncluido(this._Tarifa) != this.esTarifaIVAIncluido(tcTarifa))
            {

                // This Count call has no null check, unlike the branches above, so a null line
                // collection is not tolerated here.
                if (this._oLineasPlantilla.Count() > 0)
                {
                    string lcMensajeIVA = string.Empty;
                    // For example, a VAT-included price of 121 becomes a net price of 121, not
                    // 100. The user is told to review prices rather than having them converted.
                    if (this.esTarifaIVAIncluido(this._Tarifa))
                    {
                        lcMensajeIVA = "con " + this._cDesIVAIGIC + " incluido a tener una tarifa con " + this._cDesIVAIGIC + " no incluido";
                        foreach (LineasPlantilla.LineaPlantilla loLinea in this._oLineasPlantilla)
                        {
                            if (!loLinea._CalcularPrecio)
                            {
                                loLinea._Precio = loLinea._PrecioIVA;
                                loLinea._PrecioDivisa = loLinea._PrecioDivisaIVA;
                                loLinea._PrecioIVA = decimal.Zero;
                                loLinea._PrecioDivisaIVA = decimal.Zero;
                                llMensaje = true;
                            }
                        }
                    }
                    else
                    {
                        lcMensajeIVA = "con " + this._cDesIVAIGIC + " no incluido a tener una tarifa con " + this._cDesIVAIGIC + " incluido";
                        foreach (LineasPlantilla.LineaPlantilla loLinea in this._oLineasPlantilla)
                        {
                            if (!loLinea._CalcularPrecio)
                            {
                                loLinea._PrecioIVA = loLinea._Precio;
                                loLinea._PrecioDivisaIVA = loLinea._PrecioDivisa;
                                loLinea._Precio = decimal.Zero;
                                loLinea._PrecioDivisa = decimal.Zero;
                                llMensaje = true;
                            }
                        }
                    }

                    if (llMensaje)
                    { FUNCTIONS._MessageBox("Revisar los precios de las líneas de artículos porque ha pasado de una tarifa " + lcMensajeIVA + ".", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, ""); }
                }
            }
            else
            {
                if (this._oLineasPlantilla.Count() > 0)
                {
                    foreach (LineasPlantilla.LineaPlantilla loLinea in this._oLineasPlantilla)
                    {
                        if (!loLinea._CalcularPrecio && !string.IsNullOrWhiteSpace(loLinea._Articulo))
                        {
                            llMensaje = true;
                            break;
                        }
                    }
                }
                if (llMensaje)
                {
                    if (FUNCTIONS._MessageBox("¿Desea actualizar los precios?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, true, "") == DialogResult.Yes)
                    {
                        foreach (LineasPlantilla.LineaPlantilla loLinea in this._oLineasPlantilla)
                        {
                            if (!loLinea._CalcularPrecio && !string.IsNullOrWhiteSpace(loLinea._Articulo))
                            {
                                loLinea._Recalcular_Precios(tcTarifa);
                            }
                        }
                    }
                }
            }
            // A price-list change is never rejected; this method only adjusts or reports.
            return true;
        }
        #endregion

        #region Funciones Tarifa
        // Determina si una tarifa tiene IVA incluido, a partir de su codigo
        /// <summary>
        /// Definicion que comprueba si una tarifa incluye el IVA o No
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <returns></returns>
        protected internal bool esTarifaIVAIncluido(string tcCodigo)
        {
            // An empty code means VAT not included, without a database query.
            return !string.IsNullOrWhiteSpace(tcCodigo) && Convert.ToBoolean(DB.SQLValor("TARIFAS", "CODIGO", tcCodigo, "IVA_INC", "GESTION"));
        }
        // Devuelve la divisa de la tarifa, a partir de su codigo
        /// <summary>
        /// Definicion que devuelve la divisa de una tarifa
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <returns></returns>
        protected internal string divisaTarifa(string tcCodigo)
        {
            // An empty code falls back to the global currency code.
            return !string.IsNullOrWhiteSpace(tcCodigo) ? Convert.ToString(DB.SQLValor("TARIFAS", "CODIGO", tcCodigo, "MONEDA", "GESTION")) : g.EW_GLOBAL._Moneda._Codigo;
        }
        #endregion

        #region Consutar Asociadas
        /// <summary>
        /// Función que consulta el maestro LineasPlantilla con las líneas asociadas a la línea
        /// </summary>
        /// <param name="tcEscandal">Escandallo</param>
        /// <param name="tnLinea">Nº línea actual</param>
        protected internal List<LineasPlantilla.LineaPlantilla> _Consultar_Asociadas(string tcEscandal, int tnLinea = 0)
        {
            List<LineasPlantilla.LineaPlantilla> loLineas = new List<LineasPlantilla.LineaPlantilla>();
            // The markers "REG", "AMP" and "TYC" are stripped so that lines are matched on the
            // shared kit code alone. If nothing remains, an empty list is returned.
            tcEscandal = tcEscandal.Replace("REG", "").Replace("AMP", "").Replace("TYC", "").Trim();
            if (!string.IsNullOrWhiteSpace(tcEscandal))
            {
                // Matching uses Contains, not equality, so any line whose kit code includes the
                // stripped value is returned. The current line tnLinea is excluded.
                loLineas = this._Lineas._Items.Where(lnLin => !string.IsNullOrWhiteSpace(lnLin._Escandallo) && lnLin._Escandallo.Contains(tcEscandal) && lnLin._Linea != tnLinea).ToList();
            }

            return loLineas;
        }
        #endregion

        #region Puedo Insertar Linea Final
        /// <summary>
        /// Función para evaluar si se puede insertar una línea en una la posición determinada que viene por parámetros,
        /// mirando para ello si el número de línea en cuestión existe en el nivel del maestro dado y ante la circunstancia
        /// de no hacerlo aceptar la inserción.
        /// </summary>
        /// <param name="tnLinea"></param>
        /// <returns></returns>
        protected internal bool _Puedo_Insertar_Linea_Final(int tnLinea)
        {
            bool llValor = true;
            // Blank lines are excluded, so inserting after the last filled line is allowed even if
            // blank lines follow it. For example, with filled lines up to 5, any tnLinea of 5 or
            // more returns true.
            int lnValor = this._Maximo_Numero_Linea(true);
            if (tnLinea >= lnValor)
            {
                llValor = true;
            }
            else
            {
                llValor = false;
            }

            return llValor;
        }
        #endregion

        #region Maximo Numero Linea
        /// <summary>
        /// Función para obtener el número de línea máximo del maestro linea plantilla
        /// </summary>
        /// <param name="tlSinLineasEnBlanco">Flag para indicar si no se tienen en cuenta las líneas en blanco</param>
        protected internal int _Maximo_Numero_Linea(bool tlSinLineasEnBlanco = true)
        {
            // Returns -1 when no line qualifies, so a caller comparing a line number against it
            // accepts any position when the template has no lines. Without the blank-line filter,
            // the maximum covers every line.
            int lnValor = -1;
            if (tlSinLineasEnBlanco)
            {
                // A line counts as non-blank if it has an article or a definition after trimming.
                // Lines with both empty are ignored, so trailing blank lines do not raise the
                // maximum.
                var loConsulta = this._Lineas._Items.ToList().Where(lcConsulta => !string.IsNullOrEmpty(lcConsulta._Articulo.Trim()) || !string.IsNullOrEmpty(lcConsulta._Definicion.Trim()));
                if (loConsulta.Count() != 0)
                {
                    lnValor = loConsulta.Max(lcConsulta => lcConsulta._Linea);
                }
            }
            else
            {
                // Max throws on an empty sequence, so this branch expects at least one line.
                lnValor = this._Lineas._Items.ToList().Max(lcConsulta => lcConsulta._Linea);
            }
            return lnValor;
        }
        #endregion

    }
}
