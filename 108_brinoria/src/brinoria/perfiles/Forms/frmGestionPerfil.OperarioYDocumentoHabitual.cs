using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.tpv;
using brinoria.formul;
using brinoria.docscompra;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        #region Métodos públicos

        public override bool _Controles_En_Formulario_De_Solo_Lectura()
        {
            // The screen is read-only whenever the base class says so, there is no document, the
            // document has no number yet, or the document itself is flagged read-only; the null
            // check must stay before the member accesses.
            return base._Controles_En_Formulario_De_Solo_Lectura()
                   || ((dynamic)_Documento) == null
                   || string.IsNullOrWhiteSpace(((dynamic)_Documento)._Numero)
                   || ((dynamic)_Documento)._Solo_Lectura;
        }

        /// <summary>
        /// Función que cambia el operario por defecto
        /// </summary>
        /// <param name="tcOperario"></param>
        public virtual void _Cambiar_Operario_Defecto(string tcOperario)
        {
            // The defaults dictionary is updated or added to before the usual document type is
            // recalculated, because that recalculation reads "_Operario" from it.
            _Operacio_Entrar = tcOperario;
            if (_DicDefecto.ContainsKey("_Operario"))
            {
                _DicDefecto["_Operario"] = _Operacio_Entrar;
            }
            else
            {
                _DicDefecto.Add("_Operario", _Operacio_Entrar);
            }
            _Cambiar_Tipo_Documento_Habitual();
        }
      
       
        /// <summary>
        /// Cambia el comportamiento del tipo de documento habitual de la ficha
        /// </summary>
        public virtual void _Cambiar_Tipo_Documento_Habitual()
        {
            // Only applies when _Tipodoc is 1 and the profile contains a txtSelTipoDoc control;
            // otherwise nothing changes.
            if (_Tipodoc == 1)
            {
                Control cControlTipoDocumento = this.Devolver_Control_Del_Perfil("txtSelTipoDoc");

                if (cControlTipoDocumento != null)
                {
                    txtSelTipoDoc tTipoDocumento = null;

                    tTipoDocumento = (txtSelTipoDoc)cControlTipoDocumento;

                    // Records whether a default operator has been set, so the header operator can
                    // be replaced only when one exists.
                    Boolean oPerfil = _DicDefecto.ContainsKey("_Operario");

                    //Se coge la cabecera del documento para ver si el operario introducido por el usuario al cargar la factura tiene permiso para
                    // modificar el tipo de factura
                    dynamic d_ = (dynamic)((dynamic)this)._oDocumento._Cabecera;
                    Operario cOperario;
                    // When the document header has no operator code, the operator from the
                    // defaults dictionary is used instead, but only if that key is present.
                    if (string.IsNullOrWhiteSpace(d_._oOperario._Codigo) && oPerfil)
                    {
                        cOperario = new Operario(Convert.ToString(_DicDefecto["_Operario"]));
                    }
                    else
                    {
                        dynamic d__ = (dynamic)((dynamic)this)._oDocumento._Cabecera;
                        cOperario = d__._oOperario;
                    }

                    //Cambiamos el tipo de documento habitual
                    if (cOperario._Venta_Habitual_Tickets && tTipoDocumento._Documento_Ticket)
                    {
                        tTipoDocumento._Tipo_Documento_Habitual = 1;
                        //Refrescar el tipo de documento
                        if (!this._lGestion)
                        {
                            tTipoDocumento._Refresh();
                        }
                        _Tipo_Documento_Habitual = 1;
                    }
                    else if (cOperario._Venta_Habitual_Albaranes && tTipoDocumento._Documento_Albaran)
                    {
                        tTipoDocumento._Tipo_Documento_Habitual = 2;
                        if (!this._lGestion)
                        {
                            tTipoDocumento._Refresh();
                        }
                        _Tipo_Documento_Habitual = 2;
                    }

                    else if (cOperario._Venta_Habitual_Facturas && tTipoDocumento._Documento_Factura)
                    {
                        tTipoDocumento._Tipo_Documento_Habitual = 3;
                        if (!this._lGestion)
                        {
                            tTipoDocumento._Refresh();
                        }
                        _Tipo_Documento_Habitual = 3;
                    }

                }
            }

        }


        /// <summary>
        /// Devuelve el color que viene de la rejilla para mantener el valor cuamdo cambiamos de documento
        /// </summary>
        /// <returns></returns>
        public Color _Devolver_Color_Fondo_Formulario()
        {
            return this.rsRejilla.BackColor;
        }


        /// <summary>
        /// Función que devuleve un valor de defecto si hay un campo del dicionario con el valor buscado y si no devuelve nulo
        /// </summary>
        /// <param name="tcCampo"></param>
        /// <returns></returns>
        public object _Obtener_Valor_Defecto_CampoCap(string tcCampo = "")
        {
            // Returns null for an empty or blank field name and for a name missing from the
            // defaults, so callers cannot tell a missing entry from one stored as null.
            string oValor = string.Empty;
            if (string.IsNullOrWhiteSpace(tcCampo))
            {
                oValor = null;
            }
            else if (!_DicDefecto.TryGetValue(tcCampo, out oValor))
            {
                oValor = null;
            }
            return oValor;
        }

        /// <summary>
        /// Función que mira si algún control del formulario fue creado con una clase "especial" la añade al array que es checkeado para hacerle refresh 
        /// </summary>
        public void _Refrescar_Controles_Documento()
        {
            //Antes de actualizar controles raros, pues los refrescamos
            List<Control> pendientes = new List<Control>();
            // Controls of type PaginasDocsCompraCabecera are held back and refreshed after all the
            // others, keeping their original relative order.
            for (int i = 0; i < _controlesRefresh.Count; i++)
            {
                //El CapCabecerasDoc lo refrescamos por último
                if (_controlesRefresh[i] is PaginasDocsCompraCabecera)
                {
                    pendientes.Add(_controlesRefresh[i]);
                }
                else
                {
                    RefreshControl(_controlesRefresh[i]);
                }
            }
            // Refrescamos los pendientes (cap's)
            foreach (Control item in pendientes)
            {
                this.RefreshControl(item);
            }

            //Refrescamos también los campos que estan definidos en el CAP de este formulario
            this.RefrescarControlesCaptionFormulario();

            this.AddonsRefresh();

            pendientes.Clear();
            pendientes = null;
        }

        #endregion
    }
}
