/*
 * Extends the supplier maintenance record with its supporting data. It covers writing a field of
 * the default address, reading and writing the withholding row in ret_emp, and reading the fiscal
 * ID type from MODIDFIS. It also mirrors the supplier into its accounting Cuenta, checks the
 * country against the supplier type, and carries data into the next fiscal year. _Load chains the
 * lookups after the base load, since each of them is keyed by the _Codigo that the base load fills
 * in. ConsultarDatosFiscalesCuenta snapshots the fiscal ID type at load, and
 * _CambiosTraspasoSiguienteEjercicio compares against that snapshot later.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.functions;

namespace brinoria.docscompra {

    public partial class Proveedor : ewbase.ewMante, interficies.IDirecciones, interficies.ITelefonos, interficies.IVacaciones, interficies.IDatosContacto, 
        interficies.ISageReportsFilterProvider, interficies.IEntidadComunicado, interficies.IProveed, interficies.IMante, interficies.IGestionTipoIVA, interficies.IManteEntidadComunicados
    {
        /// <summary>
        /// Picks the address whose _Linia equals _Env_pro, falling back to the first address when
        /// none matches. A new address is created only when the list is empty. The value is set by
        /// property name through asignarPropiedad, so an unknown name changes nothing.
        /// </summary>
        private void setCampoDireccPredet(string tcCampo, object toValor) {
            int linia = _Env_pro;

            Proveedor.Direcciones.Direccion direccion = null;

            if (_TRelDirecciones._Items.Count > 0) {
                foreach (Proveedor.Direcciones.Direccion direccion1 in _TRelDirecciones._Items) {
                    if (direccion1._Linia == linia) {
                        direccion = direccion1;
                        break;
                    }
                }

                if (direccion == null) {
                    direccion = _TRelDirecciones._Items[0];
                }
            }

            if (direccion != null) {
                asignarPropiedad(direccion, tcCampo, toValor);
                return;
            }

            // no hay direcciones se crea una
            var lDireccion = _TRelDirecciones._NewItem(-1);
            // If _NewItem returns null, the value is dropped and _Env_pro is left unchanged.
            if (lDireccion != null) {
                asignarPropiedad(lDireccion, tcCampo, toValor);
                _Env_pro = 1; // CAMPOS_EMPRESA.PROV; En el caso de los proveedores el campo siempre es 1
            }
        }

        /// <summary>
        /// Metodo que carga la retención actual del prov/ acreedor.
        /// 
        /// Les informa de la tabla RET_EMP
        /// </summary>
        private void ConsultarRetEmp() {

            //Si no esta informado la cuenta no hay nada que hacer
            if (string.IsNullOrWhiteSpace(_Codigo)) {
                return;
            }

            System.Data.DataTable lTabla = new System.Data.DataTable();

            // The row is keyed by company plus account, and the company comes from the global
            // variable wc_empresa.
            string lcEmpresa = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));

            // Reads from the "gestion" database, whatever exercise ActualizarRetEmp may write to.
            string lcSQL = " select modo_ret, tipo_ret, refer_cat "
                + " from " + brinoria.db.DB.SQLDatabase("gestion", "ret_emp")
                + "  where empresa=" + brinoria.db.DB.SQLString(lcEmpresa)
                + "  and cuenta=" + brinoria.db.DB.SQLString(_Codigo);

            if (brinoria.db.DB.SQLExec(lcSQL, ref lTabla) && lTabla.Rows.Count > 0) {
                // modo_ret false maps to SobreFactura and true to SobreBase, the same mapping
                // ActualizarRetEmp uses when writing.
                if (!System.Convert.ToBoolean(lTabla.Rows[0]["modo_ret"])) {
                    _RetencionBaseFactura = TipoRetencion.SobreFactura;
                }
                else {
                    _RetencionBaseFactura = TipoRetencion.SobreBase;
                }

                _RetencionTipo = System.Convert.ToString(lTabla.Rows[0]["tipo_ret"]);

                string lcRef = System.Convert.ToString(lTabla.Rows[0]["refer_cat"]);
                // An empty refer_cat keeps the current _ReferCatastral rather than clearing it.
                if (!string.IsNullOrWhiteSpace(lcRef))
                    _ReferCatastral = lcRef;
            }
            else {
                // Reached when the query fails or finds no row; _RetencionFiscal is written only
                // on this path.
                _RetencionFiscal = false;
                _RetencionTipo = "";
                _ReferCatastral = "";
            }


            // Runs on both branches, so the table is disposed whether or not a row was found.
            brinoria.functions.FUNCTIONS._DisposeDatatable(lTabla);
        }

        /// <summary>
        /// Metodo que actualiza las referencias de retenciones del emp actual para el ejercicio indicado
        /// 
        /// Actualiza la tabla "RET_EMP"
        /// </summary>
        /// <param name="tcEjercicio"></param>
        private void ActualizarRetEmp(string tcEjercicio = "GESTION") {

            System.Data.DataTable lTabla = new System.Data.DataTable();

            //Si no esta informado la cuenta no hay nada que hacer
            if (string.IsNullOrWhiteSpace(_Codigo))
                return;

            // The ret_emp row is kept only while withholding is on and a type is set. In that case
            // it is updated if present or inserted if not; otherwise the row for this company and
            // account is deleted.
            if (_RetencionFiscal && !string.IsNullOrWhiteSpace(_RetencionTipo)) {

                // The return value of SQLExec is not checked, so whatever rows lTable holds decide
                // between insert and update.
                DB.SQLExec(" select cuenta from " + DB.SQLDatabase(tcEjercicio, "ret_emp")
                               + "  where empresa=" + DB.SQLString(System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")))
                               + "  and cuenta=" + DB.SQLString(_Codigo), ref lTabla);

                bool lbCuentaNoExiste = lTabla.Rows.Count == 0;

                brinoria.functions.FUNCTIONS._DisposeDatatable(lTabla);

                // Example: SobreBase stays true, SobreFactura becomes false, and any other or
                // unset value stays true.
                bool lbModoRet = true;

                //Si es de factura, false. Si es de base o null, true
                if (_RetencionBaseFactura == TipoRetencion.SobreFactura) {
                    lbModoRet = false;
                }

                if (lbCuentaNoExiste) {
                    // la cuenta no existe, se crea.
                    brinoria.db.DB.SQLExec(" insert into " + DB.SQLDatabase(tcEjercicio, "ret_emp")
                                               + "  (empresa, cuenta, modo_ret, tipo_ret, refer_cat) values "
                                               + "(" + DB.SQLString(System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")))
                                               + ", " + DB.SQLString(_Codigo)
                                               + ", " + DB.SQLString(lbModoRet)
                                               + ", " + DB.SQLString(_RetencionTipo)
                                               + ", " + DB.SQLString(_ReferCatastral)
                                               + ")");
                }
                else {
                    // la cuenta ya existe se actualiza.
                    brinoria.db.DB.SQLExec(" update " + DB.SQLDatabase(tcEjercicio, "ret_emp")
                                               + "  set modo_ret=" + DB.SQLString(lbModoRet)
                                               + ",  tipo_ret =" + DB.SQLString(_RetencionTipo)
                                               + ",  refer_cat =" + DB.SQLString(_ReferCatastral)
                                               + "  where empresa=" + DB.SQLString(System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")))
                                               + "  and cuenta=" + DB.SQLString(_Codigo));
                }
            }
            else {
                // borrar de la tabla
                brinoria.db.DB.SQLExec(" delete from " + DB.SQLDatabase(tcEjercicio, "ret_emp")
                                           + "  where empresa=" + DB.SQLString(System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")))
                                           + "  and cuenta=" + DB.SQLString(_Codigo)
                     );
            }
        }

        [ExcludeFromCodeCoverage] // funcion ejecutada desde otra funcion, no es necesario testearla
        private void ProveedorAutConsulta() {
            // Loads the self-billing data for the same supplier code; _Load calls this last.
            _AutoFacturaCompras._Load(_Codigo);
        }

        [ExcludeFromCodeCoverage] // funcion ejecutada desde otra funcion, no es necesario testearla
        private void ProveedorAutSave() {
            // Delegates saving to _AutoFacturaCompras; unlike its transfer call, it takes no
            // exercise argument.
            _AutoFacturaCompras._Save();
        }

        [ExcludeFromCodeCoverage] // funcion ejecutada desde otra funcion, no es necesario testearla
        private void ProveedorAutDelete() {
            _AutoFacturaCompras._Delete();
        }

        private void ConsultarDatosFiscalesCuenta() {

            //Si no esta informado la cuenta no hay nada que hacer
            if (string.IsNullOrWhiteSpace(_Codigo))
                return;

            var lTable = new System.Data.DataTable();

            // Always reads the GESTION database; the stored integer is cast straight to
            // TipoIdentificacionFiscal.
            var lcSQL = "SELECT CUENTA, ID_FISCAL FROM " + DB.SQLDatabase("GESTION", "MODIDFIS")
                        + "  WHERE CUENTA = " + DB.SQLString(_Codigo);

            if (DB.SQLExec(lcSQL, ref lTable) && lTable.Rows.Count > 0) {
                _TipoIdentificacionFiscal = (TipoIdentificacionFiscal)System.Convert.ToInt32(lTable.Rows[0]["ID_FISCAL"]);
            }
            else {
                // No row, or a failed query, leaves the type as Vacio.
                _TipoIdentificacionFiscal = TipoIdentificacionFiscal.Vacio;
            }

            // Snapshot of the loaded value; _CambiosTraspasoSiguienteEjercicio compares against
            // it, so it must be taken after the assignment above.
            _oTipoIdentificacionFiscalInicial = _TipoIdentificacionFiscal;
        }

        /// <summary>
        /// Actualitza la fitxa de comptabilitat del proveidor.
        /// 
        /// Comprova si existeix i en funcio d'aixo fa un New o un Save.
        /// </summary>
        private void actualizarCuentas() {
            // Runs only with a supplier code and only when _VeDeCuentas is false.
            if (!(string.IsNullOrWhiteSpace(_Codigo)) && _VeDeCuentas == false) {
                var lCuenta = new Cuenta(_Codigo);
                // Flag set on the account before either save below.
                lCuenta._VeDeClientProveidor = true;

                //Si es nuevo actuamos como nuevo sino solo modificando
                if (lCuenta._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo) {
                    lCuenta._Codigo = "";
                    lCuenta._Codigo = _Codigo;
                    // _New is called after the code is set, and the copied fields are assigned
                    // after _New; both branches copy the same five fields.
                    lCuenta._New();
                    lCuenta._Nombre = _Nombre;
                    lCuenta._Observacio = _Observaciones;
                    lCuenta._CIF = _NIF;
                    lCuenta._Moneda = _Moneda;
                    lCuenta._DatosFiscales._TipoIdentificacionFiscal = _TipoIdentificacionFiscal;
                    lCuenta._Save();
                }
                else if (lCuenta._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro) {
                    lCuenta._Nombre = _Nombre;
                    lCuenta._Observacio = _Observaciones;
                    lCuenta._CIF = _NIF;
                    lCuenta._Moneda = _Moneda;
                    lCuenta._DatosFiscales._TipoIdentificacionFiscal = _TipoIdentificacionFiscal;
                    lCuenta._Save();
                }
            }
        }

        [ExcludeFromCodeCoverage] // funcion ejecutada desde otra funcion, no es necesario testearla
        private void asignarPropiedad(object loObjeto, string tcPropiedad, object toValor) {
            // Matches public properties by exact, case-sensitive name and sets only the first
            // match. Reflection's SetValue throws if the value cannot be assigned to the property
            // type.
            foreach (System.Reflection.PropertyInfo loProp in loObjeto.GetType().GetProperties()) {
                if (loProp.Name == tcPropiedad) {
                    loProp.SetValue(loObjeto, toValor, null);
                    break;
                }
            }
        }

        /// <summary>
        /// Este metodo comprueba que el país del proveedor coincida con el tipo de proveedor
        /// </summary>
        /// <returns>True si el país es correcto para el tipo, de lo contrario false</returns>
        private bool comprobarPais(ref string tcMensaje) {
            // tcMensaje is written only when a check fails, so callers must test the return value
            // before reading the message.
            bool lbCorrecto = true;
            bool lbEsComunitario = false;

            string lcEmpCodigoPais = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_emppais"));
            string lcProvCodigoPais = this._Pais;

            //*****************************
            //Comprobar que el país ha sido informado
            //*****************************
            if (string.IsNullOrWhiteSpace(lcProvCodigoPais)) {
                // An empty country fails only for Comunitario or Extracomunitario; other types go
                // on to the lookup with the empty code.
                if (_TipoProveedor == TipoProveedor.Comunitario) {
                    tcMensaje = "!Atención! No ha declarado el código de país del proveedor, en cambio, el tipo de proveedor clasificado es comunitario.";
                    lbCorrecto = false;
                    return lbCorrecto;
                }
                else if (_TipoProveedor == TipoProveedor.Extracomunitario) {
                    tcMensaje = "!Atención! No ha declarado el código de país del proveedor, en cambio, el tipo de proveedor clasificado es extracomunitario.";
                    lbCorrecto = false;
                    return lbCorrecto;
                }
            }

            //Comprobar si el país es comunitario
            lbEsComunitario = Convert.ToBoolean(DB.SQLValor("paises", "codigo", lcProvCodigoPais,
                                                               "cee", "comunes"));

            // Plain string comparison against the company country, so case or padding differences
            // count as a different country.
            if (lcProvCodigoPais != lcEmpCodigoPais) {
                //No es el País Nacional
                if (_TipoProveedor == TipoProveedor.Nacional) {
                    // A foreign country that is not comunitario passes for Nacional. Example:
                    // company ES, supplier FR marked comunitario in paises: Nacional fails,
                    // Comunitario passes, Extracomunitario fails.
                    if (lbEsComunitario) {
                        tcMensaje = "!Atención! El código de país del proveedor indica que no es nacional, en cambio, el tipo de proveedor clasificado es nacional.";
                        lbCorrecto = false;
                    }
                }

                if (_TipoProveedor == TipoProveedor.Comunitario) {
                    if (!lbEsComunitario) {
                        tcMensaje = "!Atención! El código de país del proveedor indica que no es comunitario, en cambio, el tipo de proveedor clasificado es comunitario.";
                        lbCorrecto = false;
                    }
                }

                if (_TipoProveedor == TipoProveedor.Extracomunitario) {
                    if (lbEsComunitario) {
                        tcMensaje = "!Atención! El código de país del proveedor indica que es comunitario, en cambio, el tipo de proveedor clasificado es extracomunitario.";
                        lbCorrecto = false;
                    }
                }
            }
            //Si no, el país es el nacional
            else {
                // The country equals the company's, so only the Nacional type passes here.
                if (_TipoProveedor == TipoProveedor.Comunitario) {
                    tcMensaje = "!Atención! El código de país del proveedor indica que es nacional, en cambio, el tipo de proveedor clasificado es comunitario.";
                    lbCorrecto = false;
                }

                if (_TipoProveedor == TipoProveedor.Extracomunitario) {
                    tcMensaje = "!Atención! El código de país del proveedor indica que es nacional, en cambio, el tipo de proveedor es extracomunitario.";
                    lbCorrecto = false;
                }
            }

            // Since the supplier has a single type, at most one message is set per call.
            return lbCorrecto;
        }

        public override bool _CambiosTraspasoSiguienteEjercicio(bool tbIsNew) {

            // A change of fiscal ID type since load forces a transfer, whatever the base class
            // decides.
            if (_oTipoIdentificacionFiscalInicial != _TipoIdentificacionFiscal) {
                return true;
            }

            return base._CambiosTraspasoSiguienteEjercicio(tbIsNew);
        }

        protected override bool _TraspasarSiguienteEjercicio(interficies.TipoExecute toTipoExecute, string tcEjercicio, bool tbIsNew) {
            // Procedimientos/funciones/códigos necesarios para actualizar la tabla en el siguiente ejercicio

            if (toTipoExecute == interficies.TipoExecute.Before) {

                var loMensajeValidacionTraspaso = new List<string>();

                // Before phase: checks that the contrapartida account exists in the target
                // exercise's CUENTAS.
                if (!ValidaRelacionTraspaso(tcEjercicio, "CONTRAPAR", "CUENTAS", "CODIGO", tbIsNew)) {
                    loMensajeValidacionTraspaso.Add("la contrapartida");
                }

                // Called even with an empty list; what it shows in that case depends on
                // ShowMessageValidacionTrapaso.
                ShowMessageValidacionTrapaso(loMensajeValidacionTraspaso, tcEjercicio, tbIsNew);
            }
            else if (toTipoExecute == interficies.TipoExecute.After) {

                string lcNombreRegistro = tbIsNew ? "Nuevo registro" : "Registro modificado";
                string lcMensaje = "Se han modificado datos de campos adicionales."
                    + Environment.NewLine + Environment.NewLine
                    + "¿Desea actualizarlos en el ejercicio " + tcEjercicio + "?";

                // Reset first so an earlier Forzar does not carry over into this transfer.
                _ListCamposAdicionales._TraspasoUltimoEjercicio = enumerations.AccionTraspasoUltimoEjercicio.Nada;

                // New records always force the transfer. Changed fields force it when there is no
                // form, or when a FormBase form gets a Yes answer. A form that is not a FormBase
                // leaves Nada.
                if (tbIsNew ||
                        (_ListCamposAdicionales._HasChanges()
                            &&
                            (_FormMante == null ||
                                (_FormMante is FormBase &&
                                    DialogResult.Yes == _FormMante._MessageBox(lcMensaje, lcNombreRegistro, MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))))
                    ) {
                    _ListCamposAdicionales._TraspasoUltimoEjercicio = enumerations.AccionTraspasoUltimoEjercicio.Forzar;
                }

                // Passes the target exercise, so the insert, update or delete on ret_emp happens
                // in that exercise's database.
                ActualizarRetEmp(tcEjercicio);

                _AutoFacturaCompras._TraspasarSiguienteEjercicio(tcEjercicio, tbIsNew);
            }

            // Returns true for both phases and for any other TipoExecute value.
            return true;
        }

        /// <summary>
        /// Override de la carga de un registro para añadir información 
        /// necesaria
        /// </summary>
        [ExcludeFromCodeCoverage] // Método único cubierto indirectamente en tests de nivel superior - Proveedor.cs
        public override void _Load() {
            // Código Pregressor + Cridar al padre + Codi Postprocessor 
            accionesPreLoad();
            
            // Runs after accionesPreLoad; the lookups below depend on the _Codigo this load fills
            // in, and each returns early when it is blank.
            base._Load();

            // Inicializar el prefijo telefónico
            _lcPrefijoTelefonico = "";
            
            // Consultamos el registro de retención de la cuenta
            ConsultarRetEmp();

            // Also resets the fiscal-type snapshot, so changes are measured from this load.
            ConsultarDatosFiscalesCuenta();
            
            // Self-billing data is loaded last, with the same supplier code.
            ProveedorAutConsulta();
        }
    }
}
