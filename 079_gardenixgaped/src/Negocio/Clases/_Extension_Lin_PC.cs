using brinoria.db;
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace gardenix.gaped.Negocio.Clases
{
    /// <summary>
    /// Clase que actúa como envoltorio (wrapper) alrededor de las líneas en los pedidos de compra.
    /// </summary>
    public class _Extension_Lin_PC : _ExtensionDocCompraDocumentoLinea
    {
        /// <summary>
        /// The year defaults to the global current year when the object is built; the other link
        /// fields start empty.
        /// </summary>
        string ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
        string empresa = "";
        string numero = "";
        int linia = 0;
        string articulo = "";
        string pdv_num = "";
        string pdv_let = "";
        string pdv_cli = "";
        string pdv_cli_nombre = "";
        string ejer_rel = "";
        string relacion = "";
        string almacen = "";
        /// <summary>
        /// Indica si se permite modificar las unidades/cajas/peso, independientemente de que la línea esté o no relacionada con una línea de un pedido de venta.
        /// </summary>
        public bool _PermitirModificarUnidadesCajasPeso = false;

        public string _Ejercici_d_pedicoes
        {
            get { return ejercicio; }
            set { _SetValue(ref ejercicio, value, nameof(_Ejercici_d_pedicoes)); }
        }
        public string _Empresa_d_pedicoes
        {
            get { return empresa; }
            set { _SetValue(ref empresa, value, nameof(_Empresa_d_pedicoes)); }
        }
        public string _Numero_d_pedicoes
        {
            get { return numero; }
            set { _SetValue(ref numero, value, nameof(_Numero_d_pedicoes)); }
        }
        public int _Linia_d_pedicoes
        {
            get { return linia; }
            set { _SetValue(ref linia, value, nameof(_Linia_d_pedicoes)); }
        }
        public string _Articulo_d_pedicoes
        {
            get { return articulo; }
            set { _SetValue(ref articulo, value, nameof(_Articulo_d_pedicoes)); }
        }
        public string _Pdv_Num_d_pedicoes
        {
            get { return pdv_num; }
            set { _SetValue(ref pdv_num, value, nameof(_Pdv_Num_d_pedicoes)); }
        }
        public string _Pdv_Let_d_pedicoes
        {
            get { return pdv_let; }
            set { _SetValue(ref pdv_let, value, nameof(_Pdv_Let_d_pedicoes)); }
        }
        public string _Pdv_Cli_d_pedicoes
        {
            get { return pdv_cli; }
            set 
            {
                _SetValue(ref pdv_cli, value, nameof(_Pdv_Cli_d_pedicoes)); 
                // The client is copied to the document line and saved only when it differs. This
                // avoids a save when the value did not change, including when the change event
                // feeds it back.
                if (((dynamic)_LineaDocumento)._Cliente != pdv_cli)
                {
                    ((dynamic)_LineaDocumento)._Cliente = pdv_cli;
                    ((dynamic)_LineaDocumento)._Save();
                }
            }
        }
        public string _Pdv_Cli_Nombre_d_pedicoes
        {
            get { return pdv_cli_nombre; }
            set { _SetValue(ref pdv_cli_nombre, value, nameof(_Pdv_Cli_Nombre_d_pedicoes)); }
        }
        public string _Ejer_Rel_d_pedicoes
        {
            get { return ejer_rel; }
            set { _SetValue(ref ejer_rel, value, nameof(_Ejer_Rel_d_pedicoes)); }
        }
        public string _Relacion_d_pedicoes
        {
            get { return relacion; }
            set { _SetValue(ref relacion, value, nameof(_Relacion_d_pedicoes)); }
        }
        public string _Almacen_d_pedicoes
        {
            get { return almacen; }
            set { _SetValue(ref almacen, value, nameof(_Almacen_d_pedicoes)); }
        }


        #region Eventos de la clase

        /// <summary>
        /// Evento que salta cuando el usuario modifica el cliente/destinatario de la línea.
        /// </summary>
        /// <param name="cliente">Campo que contiene el antiguo y nuevo valor del cliente.</param>
        public void _Cliente_Change(ewCampo cliente)
        {
            // Routing through the property also keeps the document line's client in step and saves
            // it.
            _Pdv_Cli_d_pedicoes = cliente._NewVal.ToString();
        }

        /// <summary>
        /// Evento que salta cuando el usuario modifica las unidades en la línea.
        /// </summary>
        /// <param name="unidades">Campo que contiene el antiguo y nuevo valor de las unidades</param>
        public void _Unidades_Change(ewCampo unidades)
        {
            // For items sold by the box with a nonzero box count, units follow from boxes, so the
            // lock is enforced in the box handler instead.
            if (((dynamic)_LineaDocumento)._oArticulo._Con_Cajas && ((dynamic)_LineaDocumento)._Cajas != 0)
                return;

            // A blank or whitespace-only relation means the line is not linked; only linked lines
            // are locked unless the permission flag is set.
            if (_PermitirModificarUnidadesCajasPeso == false && !String.IsNullOrWhiteSpace(_Relacion_d_pedicoes))
            {
                string msg = "No es posible modificar las unidades/cajas/peso de líneas relacionadas con pedidos de venta. Puede crear otra línea con la diferencia.";
                ((dynamic)_Documento)._MessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // Both the field's new value and the line's units are restored, so neither the
                // pending change nor the line object keeps the rejected amount.
                unidades._NewVal = unidades._OldVal;
                _LineaDocumento._Unidades = Convert.ToDecimal(unidades._OldVal);
            }
        }

        /// <summary>
        /// Evento que salta cuando el usuario modifica las cajas en la línea.
        /// </summary>
        /// <param name="cajas">Campo que contiene el antiguo y nuevo valor de las cajas</param>
        public void _Cajas_Change(ewCampo cajas)
        {
            if (_PermitirModificarUnidadesCajasPeso == false && !String.IsNullOrWhiteSpace(_Relacion_d_pedicoes))
            {
                string msg = "No es posible modificar las unidades/cajas/peso de líneas relacionadas con pedidos de venta. Puede crear otra línea con la diferencia.";
                ((dynamic)_Documento)._MessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                cajas._NewVal = cajas._OldVal;
                ((dynamic)_LineaDocumento)._Cajas = Convert.ToDecimal(cajas._OldVal);
            }
        }

        /// <summary>
        /// Evento que salta cuando el usuario modifica el artículo en la línea.
        /// </summary>
        /// <param name="articulo">Campo que contiene el antiguo y nuevo valor de el artículo.</param>
        public void _Articulo_Change(ewCampo articulo)
        {
            // A silent update is used for the revert so the change event does not fire again and
            // show the message a second time.
            if (!PuedeCambiarArticuloTallaColor("el artículo"))
            {
                //Se revierte el campo Articulo y se hace Save() sin activar el nuevo evento para no mostrar el mensaje de nuevo
                articulo._NewVal = articulo._OldVal;
                Dictionary<string, object> camposUpd = new Dictionary<string, object>();
                camposUpd.Add("_ewCampoArticulo", articulo);
                _LineaDocumento._UpdateSilent(camposUpd);
            }
        }

        /// <summary>
        /// Evento que salta cuando el usuario modifica la talla en la línea.
        /// </summary>
        /// <param name="talla">Campo que contiene el antiguo y nuevo valor de la talla.</param>
        public void _Talla_Change(ewCampo talla)
        {
            if (!PuedeCambiarArticuloTallaColor("la talla"))
            {
                //Se revierte el campo Talla y se hace Save() sin activar el nuevo evento para no mostrar el mensaje de nuevo
                talla._NewVal = talla._OldVal;
                Dictionary<string, object> camposUpd = new Dictionary<string, object>();
                camposUpd.Add("_cTalla", talla);
                _LineaDocumento._UpdateSilent(camposUpd);
            }
        }

        /// <summary>
        /// Evento que salta cuando el usuario modifica el color en la línea.
        /// </summary>
        /// <param name="color">Campo que contiene el antiguo y nuevo valor del color.</param>
        public void _Color_Change(ewCampo color)
        {
            if (!PuedeCambiarArticuloTallaColor("el color"))
            {
                //Se revierte el campo Color y se hace Save() sin activar el nuevo evento para no mostrar el mensaje de nuevo
                color._NewVal = color._OldVal;
                Dictionary<string, object> camposUpd = new Dictionary<string, object>();
                camposUpd.Add("_cColor", color);
                _LineaDocumento._UpdateSilent(camposUpd);
            }
        }
        #endregion

        /// <summary>
        /// Duplica la línea, es decir, crea una nueva línea idéntica a la actual.
        /// </summary>
        /// <param name="unitats">Unidades a facturar en la nueva línea</param>
        /// <returns>Devuelve la nueva línea que se ha creado</returns>
        public ewDocCompraLinPEDIDO _Duplicar_Linia_Pedido(decimal unitats)
        {
            ewDocCompraLinPEDIDO oActual = (ewDocCompraLinPEDIDO)_LineaDocumento;
            ewDocCompraLinPEDIDO oNEW = ((dynamic)oActual.DocCompra)._AddLinea();
            oNEW._Clonar(oActual);

            // Boxes are recomputed only for items sold by the box whose source line already had
            // boxes; otherwise the clone keeps the copied box count. Example: 30 units with 12
            // units per box gives 2.5 boxes. The absolute value keeps boxes positive even for a
            // negative quantity.
            if (oNEW._oArticulo._Con_Cajas && oNEW._Cajas != 0)
            {               
                //Se calcula la nueva cajas, en función de unitats                
                decimal d = Math.Abs(unitats / oNEW._oArticulo._Unicaja);                
                oNEW._Cajas = d;
            }
            // Units are set after boxes so the requested quantity is the final value on the new
            // line, whatever the box assignment may have recalculated.
            oNEW._Unidades = unitats;
            // The whole document is saved before the user tag is written, because the tag is
            // written straight to the table and needs the new line's row to exist.
            ((dynamic)base._Documento)._Save();

            // The extension of the new line may be missing; in that case the line is returned
            // without the user tag.
            _Extension_Lin_PC oLinNew = (_Extension_Lin_PC)_Parent._Get_Linea_Ext(oNEW);
            if (oLinNew != null)
                oLinNew._AsignarUsuarioGAPedLinea();

            return oNEW;
        }

        /// <summary>
        /// Asigna a la línea el usuario actual seguido del sufijo "_GAPED".
        /// </summary>
        public void _AsignarUsuarioGAPedLinea()
        {
            string sUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_GAPED";

            // This writes straight to the table, bypassing the line object, so the line object
            // does not reflect the new user until it is reloaded.
            DB.SQLExec("Update " + DB.SQLDatabase("GESTION", "D_PEDICO") + " Set usuario = " + DB.SQLString(sUsuario, 0) +
                " Where empresa = " + DB.SQLString(_LineaDocumento._Empresa, 0) + " and numero = " + DB.SQLString(_LineaDocumento._Numero, 0) +
                " and linia = " + DB.SQLString(_LineaDocumento._Linea, 0));
        }

        public bool _DesenlazarLinea()
        {
            bool Ok = true;
            // Clearing the relation last leaves the line unlinked, which lifts the locks on units,
            // boxes, item, size and colour. Clearing the client also saves the document line's
            // client as empty when it differs. This always returns true.
            _Pdv_Num_d_pedicoes = "";
            _Pdv_Let_d_pedicoes = "";
            _Pdv_Cli_d_pedicoes = "";
            _Pdv_Cli_Nombre_d_pedicoes = "";
            _Relacion_d_pedicoes = "";
            return Ok;
        }

        #region Borrado de la línea
        /// <summary>
        /// Only the stored link record for this line is deleted. The method returns the result of
        /// that delete and ignores all three flags.
        /// </summary>
        public override bool _Delete(bool tlCabecera = true, bool tlUltimo = false, bool tlForzar = false)
        {
            string SQL = String.Format("DELETE FROM {0}" +
                    " WHERE EJERCICI = {1}" +
                    " AND EMPRESA = {2} AND NUMERO = {3}" +
                    " AND LINIA = {4} ",
                    DB.SQLDatabase("GAPED", "d_pedicoes"),
                    DB.SQLString(EW_GLOBAL._GetVariable("wc_any"), 0),
                    DB.SQLString(((dynamic)_Documento)._Empresa, 0), DB.SQLString(((dynamic)_Documento)._Numero, 0),
                    _LineaDocumento._Linea);

            return DB.SQLExec(SQL);
        }
        #endregion

        #region DESENLANAR PEDIDO DE VENTA
        /// <summary>
        /// Método encargado de eliminar la relación entre el pedido compra y el de venta. 
        /// </summary>
        /// <returns></returns>
        public bool _DesenlazarLineaPedidoVenta()
        {
            bool ok = true;
            // If no sales line is found, nothing is changed and the method returns true.
            _Extension_Lin_PV lin_PV = _ObtenerLineaVentaExt();
            if (lin_PV != null)
            {
                lin_PV._DesenlazarLinea();
                // The pending-deletion flag and the state code are reset before the state is
                // recalculated, so the new state reflects the unlinked line.
                lin_PV._Estado._borrandoRelacion = false;
                lin_PV._Estado._SetEstadoPorCodigo("");
                lin_PV._Estado_d_pedivees = lin_PV._Estado._Calcular_Estado().Codigo;
                //Aquí no seamos tacaños y guardamos las lineas del pedido venta sin mirar si hay error.
                ok = ((dynamic)lin_PV._LineaDocumento)._Save();
            }
            return ok;
        }
        /// <summary>
        /// Método encargado de obtener la linia del pedido de venta.
        /// </summary>
        /// <returns></returns>
        public _Extension_Lin_PV _ObtenerLineaVentaExt()
        {
            _Extension_Lin_PV lin_PV_ext = null;
            // Trim guards against a blank relation; a null relation would throw here instead of
            // returning null.
            if (!String.IsNullOrEmpty(_Relacion_d_pedicoes.Trim())) //Si esta seteado ek campo "relacion" tendremos que desmontar la relacion entre la linia del pedido de compra y venta
            {
                obveVanPED pedVenta = null;
                // The sales order is looked up with this line's company plus the stored order
                // number and letter, and its line is found by the trimmed relation.
                ExtPediven_GAPed pedVenta_Ext = GAPED._GetPedVentaExt(_LineaDocumento._Empresa, _Pdv_Num_d_pedicoes, _Pdv_Let_d_pedicoes, ref pedVenta);
                if (pedVenta_Ext != null)
                {
                    lin_PV_ext = pedVenta_Ext._GetLineaByRelacion(_Relacion_d_pedicoes.Trim());
                }
            }
            return lin_PV_ext;
        }
        #endregion

        /// <summary>
        /// Comprueba si hay unidades pendientes de servir.
        /// </summary>
        /// <returns></returns>
        public bool _TieneUnidadesPendientes()
        {
            // Units are compared for exact inequality with units served, so both over-served and
            // under-served lines count as pending.
            return _LineaDocumento._Unidades != ((ewDocCompraLinPEDIDO)_LineaDocumento)._Servidas;
        }

        #region Métodos privados
        private bool PuedeCambiarArticuloTallaColor(string campocambio)
        {
            // Whitespace counts as unlinked, matching the units and boxes checks.
            bool ok = String.IsNullOrWhiteSpace(_Relacion_d_pedicoes);

            if (!ok)
            {
                string msg = "No es posible modificar " + campocambio + " de líneas relacionadas con pedidos de venta. Previamente deberá deshacer la relación.";
                ((ewDocCompraPEDIDO)_Documento)._MessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            return ok;
        }
        #endregion
    }
}
