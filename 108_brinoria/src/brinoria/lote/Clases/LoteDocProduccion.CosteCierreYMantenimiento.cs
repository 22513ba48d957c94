using System;
using System.Data;
using System.Collections.Generic;
using brinoria.db;
using brinoria.interficies;
using System.Linq;

/*
Objetivo: Este extended de fabricaciones nos da la lógica básica necesaria para que los lotes funcionaren con normalidad 
Gestiona: 
    - stock manual
    - artículo trabaja con lote seleccionado
*/
namespace brinoria.lote.Clases
{
    public partial class LoteDocProduccion : Lote, IFabricacionExtendidas
    {
#region Metodos asociados directamente a las tablas
        protected override string _Obtener_Nombre_Articulo()
        {
            return this._oDocLin._NombreArticulo;
        }

        /// <summary>
        /// Permite override de lógica
        /// </summary>
        /// <returns>Autoasignación de lotes configurada para producción</returns>
        protected override bool _Autoasignacion()
        {
            return _oLotesConfig._Auto_Produccion;
        }

        /// <summary>
        /// Asigna a la línea el coste real en función de los datos del lote
        /// </summary>
        /// <returns>true si se ha asignado el coste en función del lote</returns>
        public bool _ObtenerCosteLinea(IDocLineaFabricacion toLinea)
        {
            // Lot-based costing applies only when the lot configuration enables it for this
            // program.
            if (_oLotesConfig._Coste_Lote)
            {
                DataTable loDt = new DataTable();
                // Cost is only taken from lots when the detail query succeeds and returns rows;
                // otherwise the method returns false and the caller keeps its own cost.
                if (this._Obtener_Detalle(toLinea, ref loDt) && loDt.Rows.Count > 0)
                {
                    decimal lnRunCost = 0.0M, lnUnidades = 0;
                    // Rows with a blank lot code are skipped, so they add neither units nor cost
                    // to the average.
                    List<DataRow> loLotes = loDt.AsEnumerable().Where(loEle => !string.IsNullOrWhiteSpace(loEle.Field<string>("CODIGO"))).ToList();
                    if (loLotes.Any())
                    {
                        foreach (DataRow loRow in loLotes)
                        {
                            string lcLote = loRow.Field<string>("CODIGO").TrimEnd();
                            decimal lnUnidAux = loRow.Field<decimal>("UNIDADES"),
                                lnPrecio = Lote._Coste_Articulo_Lote(toLinea._Articulo, lcLote, toLinea._Fecha, toLinea._Talla, toLinea._Color);
                            lnUnidades += lnUnidAux;
                            lnRunCost += (lnPrecio * lnUnidAux);
                        }
                        // A total cost of zero leaves the line cost untouched and returns false,
                        // so lots with no cost data never overwrite the cost already on the line.
                        if (lnRunCost != 0.0M)
                        {
                            // Weighted average cost: lots of 10 units at 2.00 and 30 units at 4.00
                            // give (20 + 120) / 40 = 3.50. A zero unit total divides by 1, so the
                            // summed cost itself becomes the line cost.
                            toLinea._Coste = lnRunCost / (lnUnidades != 0 ? lnUnidades : 1);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// (INACTIVO declarado a fabricaciones no es posible cierre)
        /// </summary>
        /// Operativa para cierre de fabricaciones - no está(rá) relacionado con lotes
        /// <returns>retorna si se ha hecho la operativa correctamente (al no haber lote, será true)</returns>
        public bool _OperacionesDeCierre(IDocLineaFabricacion toLinea, Boolean deshacerCierre = false)
        {
            return true;
        }

        /// <summary>
        /// Preparamos la cola de datos para actualizar un valor de unidades en la tabla LTDPROD
        /// </summary>
        /// <param name="tnValor">Valor que queremos poner en campo unidades</param>
        /// <param name="toDic">Diccionario donde se guardará datos necesarios para realizar un update a la tabla LTDPROD</param>
        protected override void _Preparar_UpdateSilent_Unidades(decimal tnValor, ref Dictionary<string, dynamic> toDic)
        {
            // The key names the field to update on the lot row; the units value is queued here and
            // applied later, not written at once.
            toDic.Add("_privateUnidades", tnValor);
        }

        /// <summary>
        /// Preparamos la cola de datos para actualizar un valor de peso en la tabla LTDPROD
        /// </summary>
        /// <param name="tnValor">Valor que queremos poner en campo peso</param>
        /// <param name="toDic">Diccionario donde se guardará datos necesarios para realizar un update a la tabla LTDPROD</param>
        protected override void _Preparar_UpdateSilent_Peso(decimal tnValor, ref Dictionary<string, dynamic> toDic)
        {
            // Weight is queued under its own key in the same way as units.
            toDic.Add("_privatePeso", tnValor);
        }

        /// <summary>
        /// Preparamos la cola de datos para actualizar un valor de cajas en la tabla LTDPROD (de momento no existe)
        /// </summary>
        /// <param name="tnValor">Valor que queremos poner en campo cajas</param>
        /// <param name="toDic">Diccionario donde se guardará datos necesarios para realizar un update a la tabla LTDPROD</param>
        protected override void _Preparar_UpdateSilent_Cajas(decimal tnValor, ref Dictionary<string, dynamic> toDic)
        {
        }
#endregion

#region Metodos con chequeo de lote y sus llamadas (interfaz)

        //Metodos implicitos - con utilización de lote
        /// <summary>
        /// Controlamos que cuanto borramos líneas documento se borren las asignaciones de lote
        /// </summary>
        /// Recibe las líneas de documento que están apunto de borrar
        /// <param name="toLinea">Líneas de documento que se borrarán</param>
        /// <returns>retorna si deja paso al borrado de las líneas documento ("true")</returns>
        public bool _Delete(IDocLineaFabricacion toLinea)
        {
            // The line number can arrive negative, so its absolute value is used to match the
            // LINIA key stored in LTDPROD. The same conversion appears in _Update and
            // _Obtener_Detalle and must stay identical, or the three would address different rows.
            int lnSecuencialReal = toLinea._LineaReal < 0 ? toLinea._LineaReal * -1 : toLinea._LineaReal;
            bool lbResult = DB.SQLExec("Delete From " + DB.SQLDatabase("LOTES", "LTDPROD") + " Where " +
                "empresa = " + DB.SQLString(toLinea._Empresa) + " And " +
                "numero = " + DB.SQLString(toLinea._Numero) + " And " +
                "linia = " + DB.SQLString(lnSecuencialReal) + " And " +
                "periodo = " + DB.SQLString(this._cPeriodo));
            // Stock is refreshed after the delete, whatever its result, so the lot stock figures
            // follow the removed assignments.
            this._Refrescar_Stocks(toLinea._Articulo, toLinea._Almacen, toLinea._Talla, toLinea._Color);
            return lbResult;
        }

        /// <summary>
        /// Controlamos que cuanto borramos líneas documento se borren las asignaciones de lote
        /// </summary>
        /// Recibe las líneas de documento que están apunto de borrar
        /// <param name="tcLote">Lote de la asignación</param>
        /// <param name="toLinea">Líneas de documento que se borrarán</param>
        /// <returns>retorna si deja paso al borrado de las líneas documento ("true")</returns>
        public bool _Delete(string tcLote, IDocumentLinea toLinea)
        {
            return true;
        }

        /// <summary>
        /// Realizamos la llamada al formulario que gestionará la asigación de lotes (con producto terminado o subproducto)
        /// </summary>
        /// Recibe las líneas de documento al que se le gestionará la asignación de lote
        /// <param name="toPadre">Formulario que estará al frente de la llamada realizada desde esta misma clase</param>
        /// <param name="toLinea">Líneas de documento que se borrarán</param>
        /// <param name="tlReadOnly">Indica si es posible realizar modificaciones - desde consulta de stock no se podrá</param>
        /// <returns>retorna si hay datos que cargar para mostrar en el formulario de asignación de lotes</returns>
        public bool _Show(object toPadre, IDocumentLinea toLinea, bool tlReadOnly = false)
        {
            return true;
        }

        /// <summary>
        /// Realizamos la llamada al formulario que gestionará la asigación de lotes (con producto terminado o subproducto)
        /// </summary>
        /// Recibe las líneas de documento al que se le gestionará la asignación de lote
        /// <param name="toLinea">Líneas de documento que se borrarán</param>
        /// <param name="teCampo">La operativa a la que se desencadena esta acción</param>
        /// <param name="toValue">Posible valor cambiado - no se permitirá cambiar de valor</param>
        /// <param name="tcMensajeError">Mensaje de error resultante de la asignación</param>
        /// <returns>retorna si se ha hecho correctamente la gestión de la llamada</returns>
        public bool _Show(IDocLineaFabricacion toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
        {
            bool resultado = false;
            switch (teCampo)
            {
                case eCampoDocumentLinea.Cantidad:
                case eCampoDocumentLinea.Unidades:
                case eCampoDocumentLinea.Peso:
                case eCampoDocumentLinea.Cajas:
                case eCampoDocumentLinea.Fecha:
                    // A null value switches the object to read-only for the rest of its life;
                    // nothing in this class sets it back to false.
                    if (toValue == null)
                    {
                        this._ReadOnly = true;
                    }
                    // A value of false, or the read-only state, starts lot assignment with false
                    // passed as its second argument; any other value uses that method's default.
                    if (toValue is bool && !((bool)toValue) || _ReadOnly)
                    {
                        _Iniciar_Asignacion_Lotes(toLinea, false);
                    }
                    else
                    {
                        _Iniciar_Asignacion_Lotes(toLinea);
                    }
                    // Any error from the assignment step is passed back to the caller, yet the
                    // result stays true for these fields. Fields not listed return false and
                    // change nothing.
                    tcMensajeError = this._Error_Message;
                    resultado = true;
                    break;
            }
            return resultado;
        }

        /// <summary>
        /// Controlamos que cuando se actualicen la línea de documento, reflejemos el cambio en la tabla LTDPROD (de acabado)
        /// Habiendo recibido las líneas de documento que modificaremos el valor de "acabado", o para mostrarlo todos
        /// Después se actualizarán para recalcular los stocks de acabado y productos marcados para trabajar con lotes
        /// </summary>
        /// <param name="toLinea">Líneas de documento que se borrarán</param>
        /// <returns>retorna si el proceso se ha hecho correctamente ("true")</returns>
        public bool _Update(IDocLineaFabricacion toLinea)
        {
            int lnSecuencialReal = toLinea._LineaReal < 0 ? toLinea._LineaReal * -1 : toLinea._LineaReal;
            // Only the finished flag is copied to the line's lot rows; units and weight are not
            // touched here.
            bool lbResult = DB.SQLExec("Update " + DB.SQLDatabase("LOTES", "LTDPROD") + " Set " +
                "acabado = " + DB.SQLString(toLinea._Acabado) +
                " Where " +
                "empresa = " + DB.SQLString(toLinea._Empresa) + " And " +
                "numero = " + DB.SQLString(toLinea._Numero) + " And " +
                "linia = " + DB.SQLString(lnSecuencialReal) + " And " +
                "periodo = " + DB.SQLString(this._cPeriodo));
            // Stock is recalculated after the finished flag changes, because that flag takes part
            // in the lot stock figures.
            this._Refrescar_Stocks(toLinea._Articulo, toLinea._Almacen, toLinea._Talla, toLinea._Color);
            return lbResult;
        }

        /// <summary>
        /// Reads the lots assigned to the line, returning the lot code as CODIGO together with
        /// units and weight. It returns the query's success; an empty table still counts as
        /// success.
        /// </summary>
        public bool _Obtener_Detalle(IDocLineaFabricacion toLinea, ref DataTable tdtResultados)
        {
            //Calculamos la línea real
            int lnSecuencialReal = toLinea._LineaReal < 0 ? toLinea._LineaReal * -1 : toLinea._LineaReal;
            bool lbResult =
                //Obtenemos lista de lotes para saber configuración
                DB.SQLExec("SELECT LOTE AS CODIGO, UNIDADES, PESO FROM " + DB.SQLDatabase("LOTES", "LTDPROD") + " WHERE " +
                "EMPRESA = " + DB.SQLString(toLinea._Empresa) + " AND " +
                "NUMERO  = " + DB.SQLString(toLinea._Numero) + " AND " +
                "LINIA    = " + DB.SQLString(lnSecuencialReal) + " AND " +
                "PERIODO = " + DB.SQLString(this._cPeriodo),
                ref tdtResultados);
            return lbResult;
        }

        //Implícitos

        /// <summary>
        /// permite o no cambiar los datos, en este caso los controlamos (será false siempre que no esté vacío los inicios y sean distintos)
        /// </summary>
        /// <param name="toLinea">Líneas de documento que están a punto de ser modificadas</param>
        /// <param name="teCampo">La operativa a la que se desencadena esta acción</param>
        /// <param name="toValue">Valor como viene modificado (antes de guardar) - entonces no sabemos el estado original</param>
        /// <param name="tcMensajeRespuesta">Mensaje que viene de fuera para dar respuesta a "false"</param>
        /// <returns>retorna si el actual valor tiene los condicionantes necesarios para poder grabar la modificación</returns>
        public bool _Operacion_Permitida(IDocLineaFabricacion toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            // A change to item, size or colour is refused only when the line already has a
            // non-blank value and the new one differs. A blank current value can always be filled
            // in. Comparison is ordinal and case-sensitive, so a change of case alone is also
            // refused.
            if (teCampo == eCampoDocumentLinea.Articulo && !string.IsNullOrWhiteSpace(toLinea._Articulo) && string.Compare(toLinea._Articulo, (string)toValue) != 0 ||
                teCampo == eCampoDocumentLinea.Talla && !string.IsNullOrWhiteSpace(toLinea._Talla) && string.Compare(toLinea._Talla, (string)toValue) != 0 ||
                teCampo == eCampoDocumentLinea.Color && !string.IsNullOrWhiteSpace(toLinea._Color) && string.Compare(toLinea._Color, (string)toValue) != 0)
            {
                // The wording for the lot concept is read from a global variable, so the message
                // follows how lots are named in the program's settings.
                string lcDefinicionLote = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_deflote"));
                tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con " + lcDefinicionLote + ". " + Environment.NewLine + "Pruebe a borrar el artículo e introducir uno de nuevo.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Método que se podrá sobrescribir en un hipotetico extended y se realizará si da igual lote de borrado
        /// </summary>
        /// <param name="toLinea">Líneas de documento que se borrarán</param>
        /// <returns>retorna si permite el borrado de la línea de documento ("true")</returns>
        public bool _Se_Puede_Borrar(IDocLineaFabricacion toLinea)
        {
            return true;
        }

        public bool _SePuedeAbrir(IDocLineaFabricacion toLinea, bool hayFormulario = false)
        {
            return true;
        }

        #endregion
    }
}
