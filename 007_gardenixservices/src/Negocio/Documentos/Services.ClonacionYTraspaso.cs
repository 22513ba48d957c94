/*
 * Copies and moves a service document and checks its header. Opening the linked quote saves this
 * document first and reloads it afterwards. Duplication builds a new numbered instance, copies
 * properties into it by reflection, resets its totals and links, then saves it or deletes it. A
 * move to another company reserves a number in the target counter, rewrites the document's rows in
 * one SQL transaction, then calls _Resta_Numero on whichever counter number ended up unused. Two
 * checks round it out: a lookup for a header row that has no client, and a validation of the
 * header fields.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Data;

using brinoria.interficies;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.db;

using gardenix.services.Negocio.Clases;
using brinoria.docsven.Forms;

namespace gardenix.services.Negocio.Documentos
{
    public partial class Services : DocumentoBase, IDocumentoDatosCliente, IGestionDocumental
    {
        #region <Region Funciones >
        /// <summary>
        /// Nothing happens unless a linked quote exists. If the save fails, the form is never
        /// opened. The reload after the modal dialog makes this instance match whatever the
        /// database holds once the quote form closes.
        /// </summary>
        public void _Presuven_Show()
        {
            if (_ExistePresuven())
            {
                if (!_Save()) return;

                frmDocVentaPresupuesto loForm = new frmDocVentaPresupuesto();
                loForm._Mantener_Ejecucion = true;
                // The quote is loaded by this document's company together with its stored quote
                // number and quote letter.
                loForm._Documento._Load(_Empresa, _Presuven, _PresuvenLetra);
                loForm._ShowDialog();

                _Load();
            }
        }

        /// <summary>
        /// Returns the saved copy. It returns null with _Mensaje_Error set when the client is blank
        /// or the copy fails to save.
        /// </summary>
        public Services _Duplicar(string tcCliente, bool tlAplicarCondicionesCliente, bool tlAplicarPreciosCliente)
        {
            if (string.IsNullOrWhiteSpace(tcCliente))
            {
                _Mensaje_Error = "El cliente no puede estar vacío.";
                return null;
            }

            Services loMant = (Services)Activator.CreateInstance(typeof(Services));
            if (loMant == null) return null;

            loMant._New("");
            // When _New leaves the number blank, the year, company and letter are copied from this
            // document before _Suma_Numero numbers it. _Clonar later skips _Numero, so this number
            // survives the cloning.
            if (string.IsNullOrWhiteSpace(loMant._Numero))
            {
                loMant._Ejercicio = _Ejercicio;
                loMant._Empresa = _Empresa;
                loMant._Letra = _Letra;
                loMant._Suma_Numero();
            }

            loMant._Clonar(this);

            // The client is assigned after cloning because _Clonar copies the source's client
            // along with everything else.
            loMant._Cliente = tcCliente;

            // These resets let the copy start unfinished, with zero totals and no delivery note or
            // quote references carried over from the source.
            loMant._Acabado = false;
            loMant._Albaran = "";
            loMant._AlbaranEjercicio = "";
            loMant._AlbaranLetra = "";
            loMant._FechaTerminado = null;
            loMant._SumaCosteTotal = 0;
            loMant._TotalIngresos = 0;
            loMant._Beneficio = 0;
            loMant._TotalDocumento = 0;
            loMant._PresuvenEjer = "";
            loMant._PresuvenEjerDesglosado = "";
            loMant._Presuven = "";
            loMant._PresuvenDesglosado = "";
            loMant._PresuvenLetra = "";
            loMant._PresuvenLetraDesglosado = "";

            if (loMant._Save()) return loMant;

            // On a failed save, the copy's error is passed to this document and the partly created
            // copy is deleted.
            _Mensaje_Error = loMant._Mensaje_Error;

            loMant._Delete();
            loMant = null;

            return null;
        }

        /// <summary>
        /// Walks every public property of the origin. Related-record collections are cleared and
        /// refilled. Writable properties are then skipped, rebuilt or assigned from the origin
        /// depending on their name. The result passes through _ClonarAjustesFinales.
        /// </summary>
        public virtual ewMante _Clonar(ewMante manteOrigen)
        {
            foreach (PropertyInfo loProp in manteOrigen.GetType().GetProperties())
            {
                // Only a prefix of the base type's full name is compared. Any base type whose name
                // begins with brinoria.ewbase.ewManteTRel therefore qualifies, including names
                // that carry type arguments after that text.
                if (loProp.PropertyType.BaseType != null
                    && loProp.PropertyType.BaseType.ToString().Length >= "brinoria.ewbase.ewManteTRel".Length
                    && loProp.PropertyType.BaseType.ToString().Substring(0, "brinoria.ewbase.ewManteTRel".Length) == "brinoria.ewbase.ewManteTRel")
                {
                    IManteTRel loManteTRel = (IManteTRel)loProp.GetValue(manteOrigen, null);
                    IManteTRel loMantePropiedad = (IManteTRel)loProp.GetValue(this, null);
                    // The destination collection is cleared even when the source is null or is a
                    // ServiceMateriales. In those cases it stays empty.
                    if (loMantePropiedad != null) loMantePropiedad._Clear();

                    if (loManteTRel != null && !(loManteTRel is ServiceMateriales))
                    {
                        loMantePropiedad._Clonar(loManteTRel);
                    }
                }

                if (loProp.CanWrite)
                {
                    switch (loProp.Name)
                    {
                        case "_Codigo":
                        case "_Numero":
                        case "_DataBase":
                        case "_Tabla":
                        case "_Error_Message":
                            break;

                        case "_ListCamposAdicionales":
                            // The cast requires the origin to be a Services; any other ewMante
                            // type throws InvalidCastException here.
                            ListCamposAdicionalesBase loListCamposAdicionales = ((Services)manteOrigen)._ListCamposAdicionales;
                            this._ListCamposAdicionales._CopyInfo(loListCamposAdicionales);
                            break;

                        case "_Guid_Id":
                            // Each clone gets a fresh identifier, stored as an uppercase GUID
                            // string.
                            loProp.SetValue(this, Guid.NewGuid().ToString().ToUpper(), null);
                            break;

                        case "_Modified":
                        case "_Created":
                            // Both timestamps are set to the moment of cloning rather than taken
                            // from the origin.
                            loProp.SetValue(this, DateTime.Now, null);
                            break;

                        default:
                            loProp.SetValue(this, loProp.GetValue(manteOrigen, null), null);
                            break;
                    }
                }
            }

            // In this class the hook returns the destination unchanged.
            return _ClonarAjustesFinales(manteOrigen, this);
        }

        protected override ewMante _ClonarAjustesFinales(ewMante origen, ewMante destino)
        {
            return destino;
        }

        public bool _TraspasarDeEmpresa(string empresaDeTraspaso)
        {
            bool lbOk = false;

            // Counter keys are the company followed by the letter padded to two characters. For
            // example, company "01" and letter "A" give "01A ".
            string lcEmpresaLetraOrigen = this._Empresa + this._Letra.PadRight(2);
            string lcNumeroOrigen = this._Numero;
            string lcEmpresaLetraDestino = empresaDeTraspaso + this._Letra.PadRight(2);
            // Clave holds the destination key only while _Suma_Numero runs and is cleared
            // immediately after.
            Clave = lcEmpresaLetraDestino;
            // The number is left-padded to ten characters, so "57" becomes "        57". An empty
            // result pads to ten spaces, which the whitespace check below treats as failure.
            string lcNumeroDestino = this._Suma_Numero(lcEmpresaLetraDestino).PadLeft(10);
            Clave = "";
            if (!string.IsNullOrWhiteSpace(lcNumeroDestino))
                lbOk = _ActualizarTraspaso(empresaDeTraspaso, lcNumeroDestino);

            // After a successful move, _Resta_Numero runs on the origin key with the old number.
            // After a failure, it runs on the destination key with the number just reserved.
            if (lbOk)
                this._Resta_Numero(lcEmpresaLetraOrigen, lcNumeroOrigen);
            else
                this._Resta_Numero(lcEmpresaLetraDestino, lcNumeroDestino);

            return lbOk;
        }

        /// <summary>
        /// Every update runs inside one transaction, in a fixed order. The order is header, detail,
        /// models, series, materials, the MULTICA2 rows and then the CONTADO rows. Each step runs
        /// only if all earlier ones succeeded, and any failure rolls everything back.
        /// </summary>
        public bool _ActualizarTraspaso(string empresaDeTraspaso, string numero)
        {
            bool lbOk = false;

            DB.SQLBegin();

            // The WHERE clauses use _Empresa and _Numero, which still hold the original values
            // until Inicializar runs after the commit. Letra is matched but never changed.
            lbOk = DB.SQLExec(string.Format("Update {0}"
                    + " Set Empresa = " + DB.SQLString(empresaDeTraspaso)
                    + ", Numero = " + DB.SQLString(numero)
                    + " Where Empresa = " + DB.SQLString(_Empresa)
                    + " And Numero = " + DB.SQLString(_Numero)
                    + " And Letra = " + DB.SQLString(_Letra),
                DB.SQLDatabase(this._DataBase, this._Tabla)));

            if (lbOk)
            {
                lbOk = DB.SQLExec(string.Format("Update {0}"
                    + " Set Empresa = " + DB.SQLString(empresaDeTraspaso)
                    + ", Numero = " + DB.SQLString(numero)
                    + " Where Empresa = " + DB.SQLString(_Empresa)
                    + " And Numero = " + DB.SQLString(_Numero)
                    + " And Letra = " + DB.SQLString(_Letra),
                DB.SQLDatabase(this._DataBase, ((ServicesDetalle)detalleDocumento)._Tabla)));

                if (lbOk)
                {
                    // The model and series transfers get this document, the target company and the
                    // new number, so they can rekey their own rows.
                    lbOk = new MontajeDocServices
                    {
                        _Serie = this._Modelo,
                        cliente = this._Cliente
                    }._Traspasar_AllModelos_Service_AEmpresa(this, empresaDeTraspaso, numero);

                    if (lbOk)
                    {
                        lbOk = new SerieDocServices(this._Serie)
                        {
                            cliente = this._Cliente
                        }._Traspasar_AllSeries_Service_AEmpresa(this, empresaDeTraspaso, numero);
                    }

                    if (lbOk)
                    {
                        lbOk = DB.SQLExec(string.Format("Update {0}"
                            + " Set Empresa = " + DB.SQLString(empresaDeTraspaso)
                            + ", Numero = " + DB.SQLString(numero)
                            + " Where Empresa = " + DB.SQLString(_Empresa)
                            + " And Numero = " + DB.SQLString(_Numero)
                            + " And Letra = " + DB.SQLString(_Letra),
                        DB.SQLDatabase(this._DataBase, new ServiceMateriales()._Tabla)));
                    }
                }
            }

            if (lbOk)
            {
                // MULTICA2 rows are matched with FICHERO equal to this document's _Ejercicio.
                // Placeholder {6} carries the new number.
                lbOk = DB.SQLExec(string.Format("UPDATE {0} SET EMPRESA = {1}, NUMERO = {6} WHERE EMPRESA = {2} AND NUMERO = {3} AND LETRA = {4} AND FICHERO = {5} ",
                    DB.SQLDatabase(this._DataBase, "MULTICA2"),
                    DB.SQLString(empresaDeTraspaso), DB.SQLString(this._Empresa), DB.SQLString(this._Numero), DB.SQLString(this._Letra), DB.SQLString(this._Ejercicio), DB.SQLString(numero)));
            }

            if (lbOk)
            {
                // CONTADO is resolved by SQLDatabase with only a table name, and only rows with
                // TIPO = 6 are moved.
                lbOk = DB.SQLExec(string.Format("UPDATE {0} SET EMPRESA = {1}, NUMERO = {5} WHERE EMPRESA = {2} AND NUMERO = {3} AND LETRA = {4} AND TIPO = 6 ",
                    DB.SQLDatabase("CONTADO"),
                    DB.SQLString(empresaDeTraspaso), DB.SQLString(this._Empresa), DB.SQLString(this._Numero), DB.SQLString(this._Letra), DB.SQLString(numero)));
            }

            if (lbOk)
            {
                // After the commit, Inicializar runs and _Codigo is cleared, so the instance no
                // longer refers to the moved record.
                DB.SQLCommit();
                Inicializar();
                this._Codigo = "";
            }
            else
            {
                DB.SQLRollback();
            }

            return lbOk;
        }

        /// <summary>
        /// Returns true only when a header row with this number exists under the
        /// company-plus-letter key and its client is null or empty.
        /// </summary>
        public bool _CreandoServicio(string numero)
        {
            bool lbResp = false;

            DataTable loTabla = new DataTable();
            string lcCampoClave = "";
            string lcClave = "";

            // Empresa
            lcCampoClave = "empresa+letra";
            // A blank company falls back to the global wc_empresa value, padded to two characters.
            if (string.IsNullOrWhiteSpace(_Empresa))
                lcClave += ((string)EW_GLOBAL._GetVariable("wc_empresa")).PadRight(2);
            else
                lcClave += _Empresa.PadRight(2);
            if (string.IsNullOrWhiteSpace(_Letra))
                lcClave += _LetraPorDefecto();
            else
                lcClave += _Letra.PadRight(2);

            // The number is left-padded with spaces to ten characters to match the stored format.
            if ((DB.SQLExec("Select Numero From "+DB.SQLDatabase(this._DataBase, this._Tabla)
                                + " Where  " + lcCampoClave + " = " + DB.SQLString(lcClave)
                                + " And Numero = " + DB.SQLString(numero.PadLeft(10, ' '))
                                + " And ( Cliente is null Or Cliente = " + DB.SQLString("") + ")",
                                out loTabla)) && (loTabla.Rows.Count > 0))
                lbResp = true;

            return lbResp;
        }

        /// <summary>
        /// Checks run in order: the minimal header, then client, service type, status and entry
        /// technician. Each one requires the previous checks to have passed, so only the first
        /// failure is reported. Messages and control errors are set only when lMensaje is true.
        /// </summary>
        public bool _Cabecera_Plena(bool lMensaje)
        {
            bool lbOk = true;

            // The minimal check runs silently, so its failures produce no message here.
            lbOk = _Cabecera_Minima(false);

            //COMPROBACIONES
            if (lbOk && string.IsNullOrEmpty(_Cliente.Trim()))
            {
                if (lMensaje)
                {
                    _Error_Message = "No se puede dejar en blanco el cliente.";

                    if (_FormMante != null) _FormMante._SetError_OnControl("_Cliente", _Error_Message);
                }
                lbOk = false;
            }

            if (lbOk && string.IsNullOrEmpty(_TipoServicio.Trim()))
            {
                if (lMensaje)
                {
                    _Error_Message = "No se puede dejar en blanco el campo 'Tipo servicio'.";

                    if (_FormMante != null) _FormMante._SetError_OnControl("_TipoServicio", _Error_Message);
                }
                lbOk = false;
            }
            if (lbOk && string.IsNullOrEmpty(_EstadoServicio.Trim()))
            {
                if (lMensaje)
                {
                    _Error_Message = "No se puede dejar en blanco el campo 'Estado'.";

                    if (_FormMante != null) _FormMante._SetError_OnControl("_EstadoServicio", _Error_Message);
                }
                lbOk = false;
            }
            if (lbOk && string.IsNullOrEmpty(_TecnicoEntrada.Trim()))
            {
                if (lMensaje)
                {
                    _Error_Message = "No se puede dejar en blanco el campo 'Técnico aviso'.";

                    if (_FormMante != null) _FormMante._SetError_OnControl("_TecnicoEntrada", _Error_Message);
                }
                lbOk = false;
            }

            // _Usuario is refreshed from the global wc_usuario on every call, whether or not
            // validation passed.
            _Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

            return lbOk;
        }
        #endregion
    }
}
