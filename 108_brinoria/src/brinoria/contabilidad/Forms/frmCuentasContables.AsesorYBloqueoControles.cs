/*
 * Sets up the bank-data and related-page controls of the accounting-account form for the account's
 * related client, provider or other account. Each step is gated by a global `_Solucion` value of 1
 * or less or a positive `wn_AsesorContable` variable. `_BindingAsesorSoloConta` binds the bank
 * name, address, postal code, population and cash-client controls to that entity and then rebuilds
 * the dynamic tabs. The `_Bloquear…` methods enable or lock those controls and pages from
 * `_GetEnabled()`. `_PreparaFormularioAsesorContable` wires the postal-code box events, which copy
 * the chosen population into the entity and refresh the population box.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Linq;

using brinoria;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.lote;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.reports;
using brinoria.txtbox;
using brinoria.cliente;
using Sage.DriveManagement.Interfaces;
using Sage.O365Management;
using Sage.OneDriveManagement;
using Sage.FileDialog;

using brinoria.contabilidad;
using brinoria.contabilidad.Forms;
using System.IO.Compression;
using CallaBex.Controls;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using brinoria.docscompra;
using System.Security.Cryptography;
using brinoria.txtbox.UserControls;
using CallaBex.SII.Interfaces;
using brinoria.docscompra.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
using CallaBex.S50.ValidationsAttribute;
using CallaBex.ERP.SEPA;
using Microsoft.VisualBasic;

namespace brinoria.contabilidad.Forms
{
	public partial class frmCuentasContables
	{
        #region Methods

        /// <summary>
        /// Binding asesor
        /// </summary>
        private void _BindingAsesorSoloConta()
		{
            // A null variable converts to 0 and a non-numeric string throws, so only a positive
            // number turns on the full branch below when `_Solucion` is above 1.
            int AsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            // The full branch also needs a client or provider account; every other case falls to
            // the else branch, which binds at most the bank name.
            if ((EW_GLOBAL._Solucion <= 1 || AsesorContable > 0) && _Cuenta._EsClienteProveedor)
			{
				panelDatosBanco.Visible = true;
				panelDatosDireccion.Visible = true;
				panelDatosPostal.Visible = true;
				// `dynamic` lets the bindings below take a `Cliente`, `Proveedor` or `Cuenta`
				// alike, because `DataBindings` looks up `_BancoPredet_*` members by name at run
				// time; it stays null for any other related-data type.
				dynamic Entidad = null;
				if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente) {
					Entidad = (Cliente)_Cuenta._DatosRelacionados._Entidad;
					// The cash-client panel is shown for clients only, is hidden for providers and
					// is left as it was for the `Cuenta465` and debt types.
					ewpanelCliContado.Visible = true;
				} else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Proveedor) {
					Entidad = (Proveedor)_Cuenta._DatosRelacionados._Entidad;
					ewpanelCliContado.Visible = false;
				} else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cuenta465 || _Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.DeudaCortoLargoPlazo) {
					Entidad = (Cuenta)_Cuenta._DatosRelacionados._Entidad;
				}
				// Binding happens for client or provider entities, or when the code is a worker
				// account (level 3) or a short/long-term debt account, even if the related type
				// matched no branch above.
				if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente || _Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Proveedor || CONTABILIDAD._EsTrabajador(_Cuenta._Codigo, 3) || CONTABILIDAD._EsDeudaCortoLargoPlazo(_Cuenta._Codigo)) {
					//BANCO - NOMBRE
					ewtxtBancoNombre.DataBindings.Clear();
					ewtxtBancoNombre.DataBindings.Add("Text", Entidad, "_BancoPredet_Nombre");
					//BANCO - DIRECCION
					ewtxtBancoDireccion.DataBindings.Clear();
					ewtxtBancoDireccion.DataBindings.Add("Text", Entidad, "_BancoPredet_Direccion");
					//BANCO - CÓDIGO POSTAL
					txtCodPosBanco._MostrarMenuContextual = false;//Sirve para que no salga el cartel que nos pregunta si queremos crear un diccionario relacionado
					txtCodPosBanco.DataBindings.Clear();
					txtCodPosBanco.DataBindings.Add("_Codigo", Entidad, "_BancoPredet_Codpos");
					// The context menu is turned off only while the postal-code binding is set,
					// then restored for the user.
					txtCodPosBanco._MostrarMenuContextual = true;
					//BANCO - POBLACION
					ewtxtBancoPoblacion.DataBindings.Clear();
					ewtxtBancoPoblacion.DataBindings.Add("Text", Entidad, "_BancoPredet_Poblacion");
					// Only clients carry the `_ClienteContado` flag, so the checkbox is bound for
					// them alone.
					if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente) {
						//Cliente a contado (sino es menu de contabilidad)
						ewchContado.DataBindings.Clear();
						ewchContado.DataBindings.Add("Checked", Entidad, "_ClienteContado");
					}
				}
			} else {
				// Reduced mode: only worker or debt accounts show the bank panel, and only the
				// bank name is bound; all other accounts hide it.
				if (CONTABILIDAD._EsTrabajador(_Cuenta._Codigo, 3) || CONTABILIDAD._EsDeudaCortoLargoPlazo(_Cuenta._Codigo)) {
                    // Si es trabajador o es 465 (salvo la cuenta de caja)
                    panelDatosBanco.Visible = true;
					if (!_Cuenta._EsClienteProveedor) {
                        // Si es trabajador
                        ewtxtBancoNombre.DataBindings.Clear();
                        Cuenta orecCNewII;
                        // When the related entity is a `CuentaBancaria`, a new `Cuenta` is built
                        // from its `_Cuenta`, so the bank-name box binds to that new object rather
                        // than to the entity itself.
                        if (_Cuenta._DatosRelacionados._Entidad is CuentaBancaria)
                        {
                            // el requete el arregla entre el 'Cuenta' y 'CuentaBancaria'
                            // Debido a que el compilador se queja si hacemos la conversión directa
                            CuentaBancaria inter = (CuentaBancaria)_Cuenta._DatosRelacionados._Entidad;

                            orecCNewII = new Cuenta(inter._Cuenta);
                        } else
                        {
                            orecCNewII = (Cuenta)_Cuenta._DatosRelacionados._Entidad;
                        }
                        ewtxtBancoNombre.DataBindings.Add("Text",
                            orecCNewII, "_BancoPredet_Nombre");
                    } else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente) {
                        Cliente cli = (Cliente)_Cuenta._DatosRelacionados._Entidad;
						ewtxtBancoNombre.DataBindings.Clear();
						ewtxtBancoNombre.DataBindings.Add("Text", cli, "_BancoPredet_Nombre");
					} else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Proveedor) {
						Proveedor cli = (Proveedor)_Cuenta._DatosRelacionados._Entidad;
						ewtxtBancoNombre.DataBindings.Clear();
						ewtxtBancoNombre.DataBindings.Add("Text", cli, "_BancoPredet_Nombre");
					}

				} else {
					panelDatosBanco.Visible = false;
				}

				// In reduced mode the address, postal and cash-client panels are always hidden,
				// whatever the account type.
				panelDatosDireccion.Visible = false;
				panelDatosPostal.Visible = false;
				ewpanelCliContado.Visible = false;
			}
			// Both branches end by rebuilding the dynamic tabs, so the pages that
			// `_BloquearControlesSoloConta` checks for null can exist after a binding pass.
			CargarContenidoDinamicoAsesorContable();
		}
        /// <summary>
        /// Enlaza BindingClientes
        /// </summary>
        /// <param name="toTRelGiros"></param>
        private void BindingClientes(Cliente.Giros toTRelGiros)
        {
            BindingList<ILineaGiro> lineaGiros;
            // The `toTRelGiros` argument is not read; the lines come from the client entity's
            // `_TRelGiros`, copied into a new `BindingList` with each `ILinTRel` cast to
            // `ILineaGiro`, and the cast throws if a line does not implement it.
            lineaGiros = new BindingList<ILineaGiro>(((Cliente)_Cuenta._DatosRelacionados._Entidad)._TRelGiros.ToList<ILinTRel>().ConvertAll(
                new Converter<ILinTRel, ILineaGiro>(lin => {
                     return (ILineaGiro)lin;
                })
            ));

            // The grid gets a new list object, so adding or removing rows in it does not change
            // the entity's `_TRelGiros` collection.
            girosMante._LineasGiros = lineaGiros;
        }
        /// <summary>
        /// Enlaza BindingProveedores
        /// </summary>
        /// <param name="toTRelGiros"></param>
        private void BindingProveedores(Proveedor.Giros toTRelGiros)
        {
            // Same conversion as `BindingClientes`, applied to the provider entity's `_TRelGiros`;
            // the `toTRelGiros` argument is likewise not read.
            BindingList<ILineaGiro> lineaGiros =
                new BindingList<ILineaGiro>(((Proveedor)_Cuenta._DatosRelacionados._Entidad)._TRelGiros.ToList<ILinTRel>().ConvertAll(
                new Converter<ILinTRel, ILineaGiro>(lin => {
                    return (ILineaGiro)lin;
                })
                ));
            girosMante._LineasGiros = lineaGiros;
        }
        /// <summary>
        /// Bloqueo contorles de conta
        /// </summary>
        private void _BloquearControlesSoloConta()
		{
			// Same gate as `_BindingAsesorSoloConta`, but without the client/provider check, so it
			// also runs for other accounts; outside the gate no control is touched.
			if (EW_GLOBAL._Solucion <= 1 || Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable")) > 0) {
                // True from `_GetEnabled` means editable, so the controls get it directly, while
                // `_ReadOnly` and `bloquearControlesPagina` take its negation; for example, false
                // gives `Enabled` = false, `_ReadOnly` = true and every existing page locked.
                bool _EstadoDeshabilitado = _GetEnabled();
                ewtxtBancoDireccion.Enabled = _EstadoDeshabilitado;
                txtCodPosBanco._ReadOnly = !_EstadoDeshabilitado;
                ewtxtBancoPoblacion.Enabled = _EstadoDeshabilitado;
                ewchContado.Enabled = _EstadoDeshabilitado;
                // PÁGINA CONTACTOS DE CLIENTE
                if (tpGeneralContactosCliente != null)
                {
                    // Each page is null-checked because it may not exist yet, and a missing page
                    // is skipped without error.
                    bloquearControlesPagina(tpGeneralContactosCliente, !_EstadoDeshabilitado);
                }
                // PÁGINA DE CONTACTOS DE PROVEEDOR
                if (tpGeneralContactosProveedor != null)
                {
                    bloquearControlesPagina(tpGeneralContactosProveedor, !_EstadoDeshabilitado);
                }
                // PÁGINA OTROS DATOS CLIENTE
                if (tpGeneralOtrosDatosCliente != null)
                {
                    bloquearControlesPagina(tpGeneralOtrosDatosCliente, !_EstadoDeshabilitado);
                }
                // PÁGINA DE OTROS DATOS PROVEEDOR
                if (tpGeneralOtrosDatosProveedor != null)
                {
                    bloquearControlesPagina(tpGeneralOtrosDatosProveedor, !_EstadoDeshabilitado);
                }
                // PÁGINA FICHEROS CLIENTE
                if (tpGeneralFicherosCliente != null)
                {
                    bloquearControlesPagina(tpGeneralFicherosCliente, !_EstadoDeshabilitado);
                }
                // PÁGINA FICHEROS PROVEEDOR
                if (tpGeneralFicherosProveedor != null)
                {
                    bloquearControlesPagina(tpGeneralFicherosProveedor, !_EstadoDeshabilitado);
                }
                // PÁGINA DATOS BANCARIOS CLIENTE
                if (tpCondiPagoDatosBancariosCliente != null)
                {
                    bloquearControlesPagina(tpCondiPagoDatosBancariosCliente, !_EstadoDeshabilitado);
                }
                //PÁGINA DATOS BANCARIOS PROVEEDOR
                if (tpCondiPagoDatosBancariosProveedor != null)
                {
                    bloquearControlesPagina(tpCondiPagoDatosBancariosProveedor, !_EstadoDeshabilitado);
                }
                // PÁGINA CARACTERÍSTICAS CLIENTE
                if (tpCondiPagoCaracteristicasCliente != null)
                {
                    bloquearControlesPagina(tpCondiPagoCaracteristicasCliente, !_EstadoDeshabilitado);
                }
                // PÁGINA CARACTERÍSTICAS PROVEEDOR
                if (tpCondiPagoCaracteristicasProveedor != null)
                {
                    bloquearControlesPagina(tpCondiPagoCaracteristicasProveedor, !_EstadoDeshabilitado);
                }
            }
		}
        /// <summary>
        /// Bloqueo control mandatos sepa
        /// </summary>
        private void _BloquearControlesMandatosSepaClientes()
        {
            // Same lock rule as `_BloquearControlesSoloConta`, applied to the SEPA mandate page
            // only and without the solution/advisor gate.
            bool _EstadoDeshabilitado = _GetEnabled();
            if (tpCondiPagoMandatosSepaCliente != null)
            {
                bloquearControlesPagina(tpCondiPagoMandatosSepaCliente, !_EstadoDeshabilitado);
            }
        }
        /// <summary>
        /// Bloqueo control cuotas
        /// </summary>
        private void _BloquearControlesCuotasClientes()
        {
            // Locks or unlocks the client instalments page from `_GetEnabled`, skipping it when it
            // is null.
            bool _EstadoDeshabilitado = _GetEnabled();
            if (tpCondiPagoCuotasCliente != null)
            {
                bloquearControlesPagina(tpCondiPagoCuotasCliente, !_EstadoDeshabilitado);
            }
        }

        /// <summary>
        /// _BloquearControlesSageNetwork
        /// </summary>
        private void _BloquearControlesSageNetwork()
        {
            // Locks or unlocks the `tpSageNetwork` page from `_GetEnabled`, skipping it when it is
            // null.
            bool _EstadoDeshabilitado = _GetEnabled();
            if (tpSageNetwork != null)
            {
                bloquearControlesPagina(tpSageNetwork, !_EstadoDeshabilitado);
            }
        }
        /// <summary>
        /// Bloqueo control plantilla
        /// </summary>
        private void _BloquearControlesPlantillasClientes()
        {
            // Locks or unlocks the client templates page from `_GetEnabled`, skipping it when it
            // is null.
            bool _EstadoDeshabilitado = _GetEnabled();
            if (tpCondiPagoPlantillasCliente != null)
            {
                bloquearControlesPagina(tpCondiPagoPlantillasCliente, !_EstadoDeshabilitado);
            }
        }
        /// <summary>
        /// Bloqueo control facturaElectronica
        /// </summary>
        private void _BloquearControlesFacturaElectronica()
        {
            // Locks or unlocks the e-invoice page from `_GetEnabled`, skipping it when it is null.
            bool _EstadoDeshabilitado = _GetEnabled();
            if (tpCondiPagoFacturaElectronica != null)
            {
                bloquearControlesPagina(tpCondiPagoFacturaElectronica, !_EstadoDeshabilitado);
            }
        }
       
        /// <summary>
        /// Ajustes de alineacion
        /// </summary>
        /// <param name="toMantegrid"></param>
        private void mantegridAjustesColumnas(Mantegrid toMantegrid)
        {
            // Only header alignment is set, except for dates, whose cells are centred too; for
            // example, a `decimal` column gets a right-aligned header and untouched cell
            // alignment, and a `decimal?` or `int?` column matches no numeric test and gets a
            // left-aligned header.
            foreach (DataGridViewColumn column in toMantegrid._Grid.Columns) {
                if (column.ValueType == typeof(decimal) || column.ValueType == typeof(int)) {
                    column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                } else if (column.ValueType == typeof(bool)) {
                    column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                } else if (column.ValueType == typeof(DateTime) || column.ValueType == typeof(DateTime?)) {
                    column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                } else {
                    column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
            }
        }
        /// <summary>
        /// Preparar formulario
        /// </summary>
        private void _PreparaFormularioAsesorContable()
		{
            // Same gate as the binding method; outside it the postal-code box gets no handlers and
            // never fills the population.
            int AsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            if (EW_GLOBAL._Solucion <= 1 || AsesorContable > 0)
            {
                // Each call adds a further subscription to all three events, and duplicate
                // subscriptions would run each handler more than once.
                txtCodPosBanco._Browser_Click_After +=
                new ewtxtcodlabel.Delegar_Browser_After(txtCodPosBanco__Browser_Click_After);
				txtCodPosBanco._Codigo_Cambiado +=
				new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCodPosBanco__Codigo_Cambiado);
                this.txtCodPosBanco._CodigoDiccionario_Establecido +=
                    new ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(txtCodPosBanco__CodigoDiccionario_Establecido);
			}
            
        }
        /// <summary>
        /// AsignarPoblacionSeleccionada
        /// </summary>
        private void AsignarPoblacionSeleccionada()
        {
            // With no dictionary row there is nothing to copy; otherwise the `"POBLACION"` value
            // goes to the client's or provider's bank population, or for a worker to the account's
            // own `_Poblacion`.
            if (txtCodPosBanco._CodigosDiccionario == null) return;
            if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
            {
                Cliente client = (Cliente)_Cuenta._DatosRelacionados._Entidad;
                client._BancoPredet_Poblacion = txtCodPosBanco._CodigosDiccionario["POBLACION"].ToString();
            }
            else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Proveedor)
            {
                Proveedor prov = (Proveedor)_Cuenta._DatosRelacionados._Entidad;
                prov._BancoPredet_Poblacion = txtCodPosBanco._CodigosDiccionario["POBLACION"].ToString();
            } 
            else if (_EsTrabajador) 
            {
                _Cuenta._Poblacion = txtCodPosBanco._CodigosDiccionario["POBLACION"].ToString();
            }
        }
        /// <summary>
        /// txtCodPosBanco__Browser_Click_After
        /// </summary>
        /// <param name="tlAceptar"></param>
        void txtCodPosBanco__Browser_Click_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                // Runs only when the browser was accepted; the chosen row's `"CODIGO"` becomes the
                // box code before its population is copied.
                txtCodPosBanco._Codigo = txtCodPosBanco._CodigosDiccionario["CODIGO"].ToString();
                AsignarPoblacionSeleccionada();
                // The entity was changed in code rather than through the control, so the bound
                // population box is refreshed from it afterwards.
                ActualizarControlVisualConValorDeNegocio(ewtxtBancoPoblacion);
            }
        }
        /// <summary>
        /// txtCodPosBanco__Codigo_Cambiado
        /// </summary>
        void txtCodPosBanco__Codigo_Cambiado()
        {
            // The typed code is looked up as a `CPostal` record, and the population is copied only
            // when that record is found; the copied value still comes from the box's
            // `_CodigosDiccionario`, not from `cpostal`.
            CPostal cpostal = new CPostal(txtCodPosBanco._Codigo, "00000");
            if (cpostal._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                AsignarPoblacionSeleccionada();
                ActualizarControlVisualConValorDeNegocio(ewtxtBancoPoblacion);
            }
        }
        /// <summary>
        /// txtCodPosBanco__CodigoDiccionario_Establecido
        /// </summary>
        void txtCodPosBanco__CodigoDiccionario_Establecido()
        {
            // Nothing happens unless the dictionary row has a `"POBLACION"` entry.
            if (txtCodPosBanco._CodigosDiccionario.ContainsKey("POBLACION"))
            {
                // The entity is written only when the form is neither showing a record nor waiting
                // for a code, so loading or browsing a record does not overwrite its stored
                // population; the display refresh below still runs in every state.
                if (_ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && _ewMante._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
                {
                    AsignarPoblacionSeleccionada();
                }
                ActualizarControlVisualConValorDeNegocio(ewtxtBancoPoblacion);
            }
        }

        /// <summary>
        /// Carga dinamica de pestañas del asesor
        /// </summary>
        private void CargarContenidoDinamicoAsesorContable()
        {
            // The form is locked only while visible, and the same test unlocks it at the end, so
            // building tabs before the form is shown skips both calls.
            if (this.Visible)
            {
                FUNCTIONS._BloquearFormulario(this, true);
            }

            // Each call builds one of the client/provider tab pages later checked for null by the
            // lock methods.
            CrearPestanyaGeneralContactos();
            CrearPestanyaGeneralOtrosDatos();
            CrearPestanyaGeneralFicheros();
            CrearPestanyaCondicionesPagoDatosBancarios();
            CrearPestanyaCondicionesPagoCaracteristicas();

            // Para evitar que se quede seleccionada la página SAGE NETWORK si no tiene licencia
            if (this.ewtcPaginas.SelectedTab == tpSageNetwork &&
                !_oCuenta._Nivel3._Cliente &&
                Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_einvoice")) &&
                Convert.ToBoolean(EW_GLOBAL._GetVariable("wn_AsesorContable")))
            {
                this.ewtcPaginas.SelectTab(this.tpGeneral);
            }

            if (this.Visible)
            {
                // Unlocks the form after the tabs are built and the selection is fixed.
                FUNCTIONS._BloquearFormulario(this, false);
            }
        }

        #endregion
    }
}
