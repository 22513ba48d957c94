/*
 * Builds, stores and deletes a service document. To find an article's price and discounts, it
 * fills and prices a temporary sales ticket, reads the figures back and deletes the ticket. The
 * lObtenidoPrecio flag marks that such a ticket may exist, and _Save and _Delete clear it by
 * loading and deleting that ticket. _Load records _Serie and _Modelo in _OldSerie and _OldModelo,
 * and _Save compares against them to move the serial and model links before refreshing the
 * records. Key parts (company, letter, number) fall back to global variables and the default
 * letter, and the report properties all read the lazily created DocPrintService.
 */
#region using
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using brinoria.cliente;
using brinoria.functions;
using brinoria.interficies;
using brinoria.db;
using brinoria.objetos.UserControls;
using brinoria.articulo;
using brinoria.@global;

using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using gardenix.services.Negocio.Clases;

#endregion using

namespace gardenix.services.Negocio.Documentos
{
    /// <summary>
    /// Documento de Servicios
    /// </summary>
    public partial class Services : DocumentoBase, IDocumentoDatosCliente, IGestionDocumental
    {        
        #region Itemns publicos

        #region Funciones

        /// <summary>
        /// Returns "precio", "dto1" and "dto2" for one article and quantity, priced for this
        /// service's customer, work and date. All three stay 0 when the ticket cannot be created.
        /// Any leftover temporary ticket under the same destination key is removed first, with the
        /// same ticket object, so _New does not collide with it.
        /// </summary>
        internal Dictionary<string, object> _ObtenerPreciosYDescuentosArticuloSegunServicio(string _Articulo, decimal _Unidades)
        {
            Dictionary<string, object> dicInfo = new Dictionary<string, object>();
            obveVanLinTPV DocVentaLinTPV = null;
            obveVanTPV ticket = new obveVanTPV();
            ticket._Set_lPermitirBorrarDocumento(true);
            _DeleteTemporalObtenidoPrecio(ticket);
            dicInfo.Add("precio", 0);
            dicInfo.Add("dto1", 0);
            dicInfo.Add("dto2", 0);
            bool mlNuevo = ticket._New(_Empresa, lcLetraDestino, _NumeroDestino());
            // Set even when _New fails, so the next _Save or _Delete still tries to load and
            // delete the temporary ticket.
            lObtenidoPrecio = true;
            if (mlNuevo)
            {
                ticket._Cabecera._Cliente = _Cliente;
                ticket._Cabecera._Obra = _Obra;
                ticket._Cabecera._Fecha = _Fecha;
                // The ticket only carries the customer, work and date for pricing and is marked
                // not billable. It is deleted before the method returns.
                ticket._Cabecera._Facturable = false;

                DocVentaLinTPV = new obveVanLinTPV(ticket);
                ticket._AddLinea(DocVentaLinTPV);

                
                // The three global settings are saved, overridden only while the article is
                // assigned to the line, and then put back. This way the article setter runs under
                // these values and the rest of the program keeps its own.
                bool minternallwprecios = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_precios"));
                bool minternallwinformarunidadesdefecto = EW_GLOBAL._Empresa._InformarUnidadesDefecto;

                bool minternallwparacantidad = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paracantidad"));
                EW_GLOBAL._SetVariable("wl_precios", false);
                EW_GLOBAL._Empresa._InformarUnidadesDefecto = false;
                EW_GLOBAL._SetVariable("wl_paracantidad", true);

                //cambiamos el articulo en la linea
                DocVentaLinTPV._Articulo = _Articulo;
                EW_GLOBAL._SetVariable("wl_precios", minternallwprecios);
                EW_GLOBAL._Empresa._InformarUnidadesDefecto = minternallwinformarunidadesdefecto;
                EW_GLOBAL._SetVariable("wl_paracantidad", minternallwparacantidad);

                // Same pattern for the quantity: series and lot use are switched off, and forced
                // lot use is on, only while _Unidades is assigned. All three are then restored to
                // the line's previous values.
                bool minternallwUsaSeries = DocVentaLinTPV._UsaSeries;
                bool minternallwUsaLotes = DocVentaLinTPV._UsaLotes;
                DocVentaLinTPV._UsaSeries = false;
                DocVentaLinTPV._ForzarUsaLotes = true;
                DocVentaLinTPV._UsaLotes = false;

                DocVentaLinTPV._Unidades = _Unidades;
                DocVentaLinTPV._UsaSeries = minternallwUsaSeries;
                DocVentaLinTPV._ForzarUsaLotes = false;
                DocVentaLinTPV._UsaLotes = minternallwUsaLotes;


                if (DocVentaLinTPV != null)
                {
                    // Takes the VAT-inclusive price when the ticket header is VAT-inclusive,
                    // otherwise the net price.
                    dicInfo["precio"] = ticket._Cabecera._IvaInc ? DocVentaLinTPV._PrecioIva : DocVentaLinTPV._Precio;
                    dicInfo["dto1"] = DocVentaLinTPV._Dto1;
                    dicInfo["dto2"] = DocVentaLinTPV._Dto2;
                }

                // Deletion is possible because _Set_lPermitirBorrarDocumento(true) was called on
                // this ticket beforehand.
                ticket._Delete();
            }
            return dicInfo;
        }

        /// <summary>
        /// Loads the temporary ticket for company, _NumeroDestino() and lcLetraDestino under
        /// "GESTION" and deletes it only if the load succeeds. With no argument it uses a fresh
        /// ticket object.
        /// </summary>
        private void _DeleteTemporalObtenidoPrecio(obveVanTPV _toDocVentaTPV = null)
        {
            obveVanTPV ticket = _toDocVentaTPV == null ? new obveVanTPV() : _toDocVentaTPV;
            bool mlcorrecto = ticket._Load(_Empresa, _NumeroDestino(), lcLetraDestino, "GESTION");
            if (mlcorrecto)
            {
                ticket._Delete();
            }
        }

        private string _NumeroDestino()
        {
            // Pads the number to ten characters, keeps positions 3–9, trims them, prefixes "SRV"
            // and left-pads to ten. For example, "123" becomes "       123", then "    123", then
            // "123", then "SRV123", then "    SRV123". "1234567890" gives "SRV4567890".
            return ("SRV" + _Numero.Trim().PadLeft(10).Substring(3, 7).Trim()).PadLeft(10);
        }

        /// <summary>
        /// Verifica si se puede cambiar de cliente:<br/>
        ///     Es dado de baja?
        /// </summary>
        /// <param name="cClienteAnterior"></param>
        /// <param name="toClienteNuevo"></param>
        /// <returns></returns>
        private bool _Permitir_Cambio_Cliente(string cClienteAnterior, Cliente toClienteNuevo)
        {
            // Only the new customer's inactive status is checked. A rejected change shows a
            // warning and returns false.
            if (toClienteNuevo._Es_Baja())
            {
                _MessageBox("Código de cliente de baja." + "\n\n" + "Introduzca un nuevo código de cliente.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary> Obtiene el cliente del albaran y en caso de tener más de una posible dirección proporcionará el formulario para seleccionar la opción deseada.
        /// También suministrará la dicionario con la información de la direccion de envío del cliente. </summary>
        /// <param name="toCliente">Cliente de donde obtendra las posibles direcciones. </param>
        /// <param name="toDicDireccion"> Dictionary del tipo &lt;string, object&gt;  " </param>
        /// <returns>true si todo ha ido bien. <br/> false si hay algún fallo.
        /// </returns>
        private bool _Direcciones_Envio_Cliente(Cliente toCliente, ref Dictionary<string, object> toDicDireccion)
        {
            // Returns true only when both _llEnvALb and _LinkForm are set and the customer has
            // more than one address. It still returns true if the selection comes back null or
            // empty; in that case _Env_cli is not changed. With zero or one address it returns
            // false and leaves toDicDireccion as passed in. The address table is disposed on every
            // path inside the outer if.
            bool resultado = false;
            if (_llEnvALb && _LinkForm)
            {
                DataTable dtDireccion = new DataTable();
                dtDireccion = toCliente._Direcciones();
                if (dtDireccion != null && dtDireccion.Rows != null && dtDireccion.Rows.Count > 1)
                {
                    toDicDireccion = toCliente._Seleccionar_Direccion(false);
                    if (toDicDireccion != null && toDicDireccion.Count > 0)
                    {
                        _Env_cli = Convert.ToInt32(toDicDireccion["linea"]);
                    }
                    resultado = true;
                }
                FUNCTIONS._DisposeDatatable(ref dtDireccion);
            }
            return resultado;
        }
        #endregion Funciones

        #endregion
        #region Obligatorios
        protected override void Inicializar()
        {
            // The key, database and table set here are used by the numbering and existence queries
            // below.
            _Clave = "Empresa,Numero,Letra";
            _DataBase = "SERVICES";
            _Tabla = "c_servicios";
            _TituloMantenimiento = "Servicios";
            _Pantalla = "Services";
            //Propiedades para seleccionar datos
            _FormManteBaseType = typeof(gardenix.services.Visual.Forms.frmServices);
            _DetalleDocumentoType = typeof(ServicesDetalle);
            _TypeLinea = typeof(ServicesDetalle.Linia);
            base._NombreAddon = "SERVICES";

            // Keeps the ServiceMateriales entry from the related-maintenance list. If there are
            // several, the last one wins; if there are none, _oMateriales is left as it was.
            foreach (IManteTRel item in _ListewManteTRel)
            {
                if (item is ServiceMateriales)
                {
                    _oMateriales = (ServiceMateriales)item;
                }
            }
        }

        protected override void AsignarValoresClave()
        {
            // Missing key parts fall back to the global year and company and to the default
            // letter. Only then is the linked form asked to load the document.
            if (string.IsNullOrWhiteSpace(_Ejercicio)) _Ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            if (string.IsNullOrWhiteSpace(_Empresa)) _Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            if (string.IsNullOrWhiteSpace(_Letra)) _Letra = _LetraPorDefecto();

            if(_FormMante != null)
                _FormMante._Cargar_Documento();
        }

        public override bool _Suma_Numero()
        {            
            string numerodisponible = string.Empty;
            string minternalclave = "";
            bool sumanumero = true;

            // The counter key is the company padded to two characters plus the letter padded to
            // two. For example, company "1" and letter "A" give "1 A ". A blank letter uses
            // _LetraPorDefecto() without padding.
            if (string.IsNullOrWhiteSpace(_Empresa))
                minternalclave += EW_GLOBAL._GetVariable("wc_empresa").ToString().PadRight(2);
            else
                minternalclave += _Empresa.PadRight(2);
            if (string.IsNullOrWhiteSpace(_Letra))
                minternalclave += _LetraPorDefecto();
            else
                minternalclave += _Letra.PadRight(2);

            //Damos un numero nuevo
            numerodisponible = base._Suma_Numero(minternalclave);

            // On an empty result _Numero is left unchanged and false is returned.
            if (!string.IsNullOrWhiteSpace(numerodisponible))
                _Numero = numerodisponible;
            else
                sumanumero = false;

            return sumanumero;
        }

        public override bool _Resta_Numero(string numeroactual)
        {
            string minternalclave = "";

            // Builds the same company-plus-letter key as _Suma_Numero, so the number is given back
            // to the same counter it came from.
            if (string.IsNullOrWhiteSpace(_Empresa))
                minternalclave += EW_GLOBAL._GetVariable("wc_empresa").ToString().PadRight(2);
            else
                minternalclave += _Empresa.PadRight(2);
            if (string.IsNullOrWhiteSpace(_Letra))
                minternalclave += _LetraPorDefecto();
            else
                minternalclave += _Letra.PadRight(2);

            return base._Resta_Numero(minternalclave, numeroactual);
        }

        public override bool _Comprobar_Existe_Documento(string numero)
        {
            bool existe_documento = false;
            DataTable dtTabla = new DataTable();
            string campoclave = "";
            string minternalclave = "";

            campoclave = "empresa+letra";

            // A non-blank Clave is used as is. Otherwise the key is built the same way as in
            // _Suma_Numero.
            if (!string.IsNullOrWhiteSpace(Clave))
            {
                minternalclave = Clave;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(_Empresa))
                    minternalclave += EW_GLOBAL._GetVariable("wc_empresa").ToString().PadRight(2);
                else
                    minternalclave += _Empresa.PadRight(2);

                if (string.IsNullOrWhiteSpace(_Letra))
                    minternalclave += _LetraPorDefecto();
                else
                    minternalclave += _Letra.PadRight(2);
            }
            // Compares the empresa+letra expression with the key, and Numero with the argument
            // left-padded to ten characters. For example, "45" is matched as "        45". A
            // failed query counts as "does not exist".
            if (DB.SQLExec("Select Numero From " + DB.SQLDatabase(_DataBase, _Tabla) + " Where  "
                + campoclave + " = " + DB.SQLString(minternalclave, 0, ' ', false) + " And Numero = " + DB.SQLString(numero.PadLeft(10, ' '), 0, ' ', false), ref dtTabla, 0, false) && dtTabla.Rows.Count > 0)
            {
                existe_documento = true;
            }

            return existe_documento;
        }
        /// <summary>
        /// <br/>-Borramos Ticket temporal del obtener precio.
        /// <br/>-Comprobar si en la configuracion esta como permitido anular servicios.
        ///<br/>-Por ultimo borramos el servicio.</summary>
        /// <returns></returns>
        public override bool _Delete()
        {
            bool retorno = false;
            string numero = _Numero;
            
            //Borramos Ticket temporal del obtener precio.
            if (lObtenidoPrecio)
            {
                // The temporary pricing ticket is removed before any check, so it goes even when
                // deletion is refused below.
                _DeleteTemporalObtenidoPrecio();
                lObtenidoPrecio = false;
            }

            // Refusals are checked in order: an existing delivery note, a split budget, then the
            // configuration. Each shows an error and returns false.
            if (!string.IsNullOrWhiteSpace(_Albaran))
            {
                _MessageBox("No se puede eliminar el servicio." + Environment.NewLine + "Elimine los documentos generados para continuar.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }else if(!String.IsNullOrWhiteSpace(_PresuvenDesglosado)){
                _MessageBox("No se puede eliminar el servicio." + Environment.NewLine + "Elimine el presupuesto desglosado generado para continuar.",MessageBoxButtons.OK, MessageBoxIcon.Error);
            }else if (!SERVICES._ServicesConfig._PermitirAnularServicios)
            {
                _MessageBox("La configuración actual sólo permite eliminar el servicio al usuario SUPERVISOR." + Environment.NewLine + Environment.NewLine + "Revise la configuración referente a anular servicios en el mantenimiento de empresa o bien contacte con el SUPERVISOR.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!string.IsNullOrWhiteSpace(numero))
            {
                FUNCTIONS._DeleteGestionDocumental(this);

                //Borramos datos contados relacionados
                ewDatosContado loClon = new ewDatosContado();
                // The cash data is copied before it is deleted, so that it can be written back if
                // the document itself cannot be deleted.
                loClon._Clonar(_DatosContado);
                _DatosContado._Delete();

                retorno = base._Delete(numero);
                if(retorno)
                {
                    // Additional fields are deleted only after the document row is gone. On
                    // failure the cash-data copy is restored and saved.
                    _ListCamposAdicionales._Delete();
                }
                else
                {
                    _DatosContado._Clonar(loClon);
                    _DatosContado._Save();
                }
            }
            return retorno;
        }

        public override void _Load()
        {
            base._Load();
            // Lines are recalculated and the stamps set up after the base load. The _OldSerie and
            // _OldModelo snapshots taken here are what _Save compares against.
            _RecalculoLineas(true);
            configurarSellos();
            _RepintarSellos();
            _OldSerie = _Serie;
            _OldModelo = _Modelo;
            FUNCTIONS._DocumentosGestionDocumental(this);

            // The cash data needs the document's year before its own load.
            _DatosContado._Ejercicio = _Ejercicio;
            _DatosContado._Load();
        }

        public void _RepintarSellos()
        {
            // _loSelloFacturado is the only null check made for all four stamps. At most one of
            // the first three is visible, according to the generated document type. The finished
            // stamp appears only when no delivery note exists.
            if(_loSelloFacturado != null)
            {
                eTipoDocumento loTipo = _TipoDocumentoGenerado();
                _loSelloFacturado.Visible = loTipo == eTipoDocumento.Factura;
                _loSelloGeneradoAlbabaran.Visible = loTipo == eTipoDocumento.AlbaranVenta;
                _loSelloGeneradoTicket.Visible = loTipo == eTipoDocumento.Ticket;
                _loSelloAcabado.Visible = _Acabado && string.IsNullOrEmpty(_Albaran);
            }
        }

        #region save
        public override bool _Save_Before()
        {
            bool mlResultado = base._Save_Before();
            // Header completeness is not required while a new document is still being entered.
            if (_Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
                mlResultado = mlResultado && _Cabecera_Plena(true);
                
            return mlResultado;
        }

        public override bool _Save()
        {
            // _IsSaveDocumento is true only during the base save and the additional-fields save.
            _IsSaveDocumento = true;

            if (lObtenidoPrecio)
            {
                _DeleteTemporalObtenidoPrecio();
                lObtenidoPrecio = false;
            }

            // Additional fields are saved only if the base save succeeds. If either fails, the
            // serial and model links are not touched.
            bool mlResultado = base._Save() && _ListCamposAdicionales._Save();

            _IsSaveDocumento = false;
           
            if(mlResultado)
            {
                #region Serie

                // Three cases: no previous serial (NullToValue), serial cleared (ValueToNull), or
                // serial replaced (ValueToValue). For example, _OldSerie "" and _Serie "S1" take
                // the first branch. The result replaces mlResultado.
                if(_Serie != _OldSerie)
                {
                    SerieDocServices leSerie = new SerieDocServices();
                    leSerie.cliente = _Cliente;
                    if (string.IsNullOrWhiteSpace(_OldSerie))
                    {
                        mlResultado = leSerie._Save_Cabecera_NullToValue(_Serie, _Empresa, _Numero, _Letra);
                    }
                    else if(string.IsNullOrWhiteSpace(_Serie))
                    {
                        mlResultado = leSerie._Save_Cabecera_ValueToNull(_OldSerie, _Empresa, _Numero, _Letra);
                    }
                    else
                    {
                        mlResultado = leSerie._Save_Cabecera_ValueToValue(_OldSerie, _Serie, _Empresa, _Numero, _Letra);
                    }
                }
                // The snapshot is refreshed whatever the link update returned.
                _OldSerie = _Serie;
                #endregion

                #region Modelo
                // Same three-way update as the serial, applied to the model link. The snapshot is
                // refreshed afterwards.
                if (_Modelo != _OldModelo)
                {
                    MontajeDocServices leMontaje = new MontajeDocServices();
                    leMontaje.cliente = _Cliente;
                    if (string.IsNullOrWhiteSpace(_OldModelo))
                    {
                        mlResultado = leMontaje._Save_Cabecera_NullToValue(_Modelo, _Empresa, _Numero, _Letra);
                    }
                    else if (string.IsNullOrWhiteSpace(_Modelo))
                    {
                        mlResultado = leMontaje._Save_Cabecera_ValueToNull(_OldModelo, _Empresa, _Numero, _Letra);
                    }
                    else
                    {
                        mlResultado = leMontaje._Save_Cabecera_ValueToValue(_OldModelo, _Modelo, _Empresa, _Numero, _Letra);
                    }
                }
                _OldModelo = _Modelo;
                #endregion


            }
            return mlResultado;
        }

        #endregion save
        #endregion
        #region Show
        public override void _Show()
        {
            base._Show();
            // Stamps are configured after the base show, for the screen being displayed.
            configurarSellos();
        }
        #endregion
        #region Adicionales

        #region reports
        //Campos para sacar informes
        public override string _Nombre
        {
            get
            {
                // Report base plus trimmed letter plus trimmed number; for example, letter "A "
                // and number "       7" append "A7". The setter stores into the base property,
                // which this getter does not read.
                return ((DocPrintService)_DocPrint)._TipoReport._ReportBase + _Letra.Trim() + _Numero.Trim();
            }
            set
            {
                base._Nombre = value;
            }
        }

        public override string _ReportBase
        {
            get
            {
                return ((DocPrintService)_DocPrint)._TipoReport._ReportBase;
            }
            set
            {
                base._ReportBase = value;
            }
        }

        public override string _ReportTitlePreview
        {
            get
            {
                // The number keeps its padding when the letter is non-blank and is trimmed only
                // when the letter is blank. For example, letter "" and number "    12" give
                // "(12)".
                return ((DocPrintService)_DocPrint)._TipoReport._Descripcion + " (" + _Letra.Trim() + (string.IsNullOrEmpty(_Letra.Trim()) ? _Numero.Trim() : _Numero) + ")";
            }
            set
            {
                base._ReportTitlePreview = value;
            }
        }

        // The print object _DocPrint creates on first read (the first commit names it and declares it nowhere).
        private IDocPrint _oDocPrint;

        /// <summary>
        /// Created once on first read, and later reads return the same object. The setter discards
        /// its value. The report properties above cast this to DocPrintService.
        /// </summary>
        public override IDocPrint _DocPrint
        {
            get
            {
                if (_oDocPrint == null)//Si ya ha sido asignado no lo volvemos a crear.
                {
                    _oDocPrint = new DocPrintService(this);
                }
                return _oDocPrint;
            }
            set
            {
            }
        }
        #endregion reports
        #endregion
    }
}
