/*
 * Keeps a profile management form's child controls in step with the current document line and the
 * active point-of-sale register. When the grid's current row changes, its bound sales or purchase
 * line is pushed into each registered control that has article, size, colour or line members, and
 * controls that are also on the refresh list then run their own refresh. Event subscription is
 * switched on or off across one shared list of controls. A register change reloads register
 * variables, customer picker filters, the default letter and the default-value dictionary. The
 * register record is cached in _oDicCajaTpv and read again from the database only when the active
 * register code differs from the cached one.
 */
using brinoria.docscompra;
using static brinoria.docscompra.DocsCompra;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.docsven.UserControls;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.tpv;
using brinoria.txtbox.UserControls;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        #region Metodos que manipulan controles para refrescarlos

        protected virtual void _Refrescar_Controles_Cambio_Linea_Documento(dynamic toLinea)
        {
            // The line is typed dynamic, so these members are resolved at run time; both
            // ewDocCompraLin and obveVanLin lines come through here.
            string toTalla = toLinea._Talla;
            string toColor = toLinea._Color;
            string toArticulo = toLinea._Articulo;

            for (int i = 0; i < _Lista_Controles_Cambio_Linea.Count; i++)
            {
                dynamic oControl = _Lista_Controles_Cambio_Linea[i];
                bool bAsignadoValor = false;
                // Resolves the control's runtime type so that the reflection checks below can look
                // for members by name on controls that do not implement the marker interfaces.
                System.Type oTipo = System.Type.GetType(oControl.GetType().AssemblyQualifiedName);
                bool bArticulo = oControl is IObjetoArticulo;
                bool bTalla = oControl is IObjetoTalla;
                bool bColor = oControl is IObjetoColor;
                bool bLinea = oControl is IObjetoLinea;
                if (!bArticulo)
                {
                    // GetMember with no binding flags matches any public member of that name, so a
                    // control qualifies by having a public _Articulo even without IObjetoArticulo.
                    bArticulo = oTipo.GetMember("_Articulo").Length != 0;
                }
                if (bArticulo)
                {
                    bAsignadoValor = true;
                    oControl._Articulo = toArticulo;
                }
                if (!bTalla)
                {
                    bTalla = oTipo.GetMember("_Talla").Length != 0;
                }
                if (bTalla)
                {
                    bAsignadoValor = true;
                    // Each of the four values is assigned independently, so a control exposing
                    // only _Talla and _Color receives just those two and keeps its own article and
                    // line.
                    oControl._Talla = toTalla;
                }
                if (!bColor)
                {
                    bColor = oTipo.GetMember("_Color").Length != 0;
                }
                if (bColor)
                {
                    bAsignadoValor = true;
                    oControl._Color = toColor;
                }
                if (!bLinea)
                {
                    bLinea = oTipo.GetMember("_Linea").Length != 0;
                }
                if (bLinea)
                {
                    bAsignadoValor = true;
                    oControl._Linea = toLinea;
                }

                // A control is refreshed only when it took at least one value and is also listed
                // in _controlesRefresh; receiving values alone does not trigger a refresh.
                if (bAsignadoValor)
                {
                    if (_controlesRefresh.Contains(oControl))
                    {
                        RefreshControl(oControl);
                    }
                }
            }
        }

        /// <summary>
        /// _Refresh is bound at run time, so a control without that method fails inside the try,
        /// and the error reaches the user only when MensajesError() returns true.
        /// </summary>
        private void RefreshControl(Control toControl)
        {
            try
            {
                ((dynamic)toControl)._Refresh();
            }
            catch (System.Exception oError)
            {
                if (MensajesError())
                    _MessageBox("Se ha producido la siguiente incidencia en la ejecución del método Refresh del control " + toControl.Name + ": " + System.Environment.NewLine + System.Environment.NewLine + oError.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }
        /// <summary>
        /// Entry point for the article grid's row change; the row's DataBoundItem must be a
        /// purchase line when _lCompras is set and a sales line otherwise, or the cast throws.
        /// </summary>
        public void _Refrescar_Controles_Cambio_Linea_GridArtDocVenta(DataGridViewRow tdgvCurrentRow)
        {
            if (tdgvCurrentRow == null)
            {
                return;
            }
            if (_lCompras)
            {
                _Refrescar_Controles_Cambio_Linea_Documento((ewDocCompraLin)tdgvCurrentRow.DataBoundItem);
            }
            else
            {
                _Refrescar_Controles_Cambio_Linea_Documento((obveVanLin)tdgvCurrentRow.DataBoundItem);
            }
        }

        #endregion

        #region métodos para suscribirse a eventos de los controles

        /// <summary>
        /// Calls _Suscripcion_Eventos on every control in _controlesSuscripcionEventos;
        /// _Cancelar_Suscripcion_Eventos walks the same list to undo it.
        /// </summary>
        public void _Suscripcion_Eventos()
        {
            for (int i = 0; i < _controlesSuscripcionEventos.Count; i++)
            {
                ((dynamic)_controlesSuscripcionEventos[i])._Suscripcion_Eventos();
            }
        }

        public void _Cancelar_Suscripcion_Eventos()
        {
            for (int i = 0; i < _controlesSuscripcionEventos.Count; i++)
            {
                ((dynamic)_controlesSuscripcionEventos[i])._Cancelar_Suscripcion_Eventos();
            }
        }

        #endregion

        #region Otros metodos 

        /// <summary>
        /// Opens the operator selection dialog modally and returns the chosen operator, or an empty
        /// string when the dialog closes with any result other than OK.
        /// </summary>
        public virtual string _Show_frmSelOper()
        {
            string ret_value = "";
            frmSelOper oForm2 = new frmSelOper();

            oForm2._ShowDialog();
            if (oForm2.DialogResult == DialogResult.OK)
            {
                ret_value = oForm2._Operario;
            }

            oForm2 = null;

            return ret_value;
        }

        #endregion

        #region Metodos y funciones heredadas de FormGestionColecG5 y que son requeridas por las clases derivadas de este formulario

        /// <summary>
        /// Método que devuelve el contenido de un campo de la caja activa del TPV
        /// </summary>
        /// <param name="tcCampo">Nombre del campo a recuperar</param>
        /// <returns></returns>
        private object ValorCampoCajaActiva(string tcCampo)
        {
            // The active register code comes from the global wc_cajatpv variable on every call, so
            // a register switch is seen without any other notice.
            string lcCajaActiva = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_cajatpv"));
            object retVal = null;
            string lcCampoBuscado = tcCampo.ToLower();

            if (_oDicCajaTpv == null)
            {
                _oDicCajaTpv = new Dictionary<string, object>();
            }

            // The cache is refilled when it is empty or holds a different register, e.g. cached
            // codigo "01" with wc_cajatpv now "02" triggers a new cajas query.
            if (_oDicCajaTpv.Count < 1 || System.Convert.ToString(_oDicCajaTpv["codigo"]) != lcCajaActiva)
            {
                _oDicCajaTpv = brinoria.db.DB.SQLREGValor("cajas", "codigo", lcCajaActiva, "TPV");
            }

            // Field names are lowercased before lookup, so "Letra" and "letra" both find the same
            // entry; an unknown field yields null rather than an exception.
            if (_oDicCajaTpv.ContainsKey(lcCampoBuscado))
            {
                retVal = _oDicCajaTpv[lcCampoBuscado];
            }

            return retVal;
        }

        /// <summary>
        /// Función para cargar las variables de caja y explicita de rellenado de lineas de documentos de la caja actual.
        /// </summary>
        public void _Cargar_Valores_Cambio_Caja()
        {
            string lcCajaActiva = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_cajatpv"));

            // Register variables must be loaded first because the wl_torbetro and wc_delegcli
            // checks below read globals.
            brinoria.functions.Clases.DiccionariosLoader.DiccionariosLoader.CargarVarCajaTpv(lcCajaActiva);

            // The wl_torbetro flag restricts the customer pickers to the wc_delegcli condition.
            // Nothing is changed when that value is empty.
            if (System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro")))
            { //si el usuario es Torbetro
                string lcDelegCli = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_delegcli"));

                if (!string.IsNullOrEmpty(lcDelegCli))
                {
                    Control oControl = Devolver_Control_Del_Perfil("txtCliente");
                    if (oControl != null)
                    {
                        ((txtCliente)oControl)._Browser_Condicion = lcDelegCli;
                    }

                    oControl = Devolver_Control_Del_Perfil("txtClienteDocVen");
                    if (oControl != null)
                    {
                        // The customer control inside txtClienteDocVen is nested, so it is found
                        // by a recursive search for txtCliente1 and gets the same browser
                        // condition.
                        oControl = oControl.__FindControlRecursive("txtCliente1");
                        if (oControl != null)
                        {
                            ((txtCliente)oControl)._Browser_Condicion = lcDelegCli;
                        }
                    }

                }
            }

            Actualizar_Propiedad_Documento_Habitual_Formulario("Cargar_Perfil", null);

            if (_Pantalla != "albaven")
            {
                // Sales screens other than albaven take the register's letter as the default
                // letter; a blank letter leaves the current default in place.
                CajaVenta oCaja = new CajaVenta(lcCajaActiva);
                if (!string.IsNullOrWhiteSpace(oCaja._Letra))
                {
                    _LetraDefecto = oCaja._Letra;
                    Asignar_Letra_Defecto("_Cargar_Valores_Cambio_Caja");
                }
            }

            // The default-value dictionary is rebuilt from the profile's defaults table, and the
            // loop stops at the first row for which Actualizar_Diccionario_Valores_Defecto returns
            // non-blank text, leaving later rows unapplied.
            _DicDefecto.Clear();
            foreach (DataRow odr in _dtValores_Defecto_Perfil.Rows)
            {
                if (!string.IsNullOrWhiteSpace(Actualizar_Diccionario_Valores_Defecto(odr)))
                {
                    return;
                }
            }
        }
        #endregion

        #region Metodos y funciones de documentos de ventas y compras

        /// <summary>
        /// Devuelve el control que sea de tipo txtNumDocVen.
        /// </summary>
        /// <param name="tcTipo">Tipo de documentos desde el que se llama al método. Valores posibles: cmpres, cmped, cmalb, cmfac, pedven, albaven, albcli, frapro, facven, frarem, frasim </param>
        /// <returns></returns>
        protected txtNumDocVen Devolver_Control_TxtNumDocVen(string tcTipo)
        {
            Control[] loFilter = null;
            txtNumDocVen retVal = null;

            // Searches all nested controls for one named txtNumDocVen and returns the first match,
            // or null when there is none.
            loFilter = Controls.Find("txtNumDocVen", true);

            if (loFilter.Length != 0)
            {
                retVal = (txtNumDocVen)loFilter[0];
            }

            return retVal;
        }

        /// <summary>
        /// Devuelve el control de documentos que sea de tipo gridArtDocVenta o gridArtDocCompra.
        /// </summary>
        /// <returns></returns>
        protected dynamic Devolver_Control_GridArtDoc()
        {
            Control[] loFilter = null;
            dynamic retVal = null;

            // The control name comes from Devolver_Clase_Documento("grid"), and the first match is
            // cast to the purchase or sales grid type according to _lCompras; null is returned
            // when nothing matches.
            loFilter = Controls.Find(Devolver_Clase_Documento("grid"), true);

            if (loFilter.Length != 0)
            {
                if (_lCompras)
                {
                    retVal = (brinoria.docscompra.UserControls.gridArtDocCompra)loFilter[0];
                }
                else
                {
                    retVal = (brinoria.docsven.UserControls.gridArtDocVenta)loFilter[0];
                }
            }

            return retVal;
        }

        #endregion

        /// <summary>
        /// Empty virtual hook that derived forms can override to load their start screens.
        /// </summary>
        protected virtual void _Cargar_Pantallas_Inicio()
        {

        }
    }
}
