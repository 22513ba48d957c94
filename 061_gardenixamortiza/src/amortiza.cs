/*
 * Implements the AMORTIZA add-on module. It hooks into the host's forms, entity extensions and
 * Fiscal menu, and it creates or recalculates depreciation records. The host calls the overrides:
 * _BindForm and _Extension switch on a lowercased, trimmed name and attach amortisation screens or
 * extension objects. CrearPartidaAmortizacionDesdeAsientosCompra turns a purchase journal entry
 * into a saved inventory record. Two pieces of state are shared: the IAmortizaDA object taken from
 * the dependency injector in the constructor, which is used for error logging and for the updates
 * run in _Update, and the month-column labels that _Load rotates when the fiscal year does not
 * start in January.
 */
using gardenix.amortiza.DataAccess.Clases;
using gardenix.amortiza.DataAccess.Interfaz;
using gardenix.amortiza.Negocio.Clases;
using gardenix.amortiza.Negocio.Listados;
using gardenix.amortiza.Negocio.Mantes;
using gardenix.amortiza.Visual.Forms;
using gardenix.amortiza.Visual.UserControls;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.reports;
using CallaBex.S50.Addons;
using brinoria.nortatro;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Font = System.Drawing.Font;
using Component = System.ComponentModel.Component;

namespace gardenix.amortiza
{
    public class amortiza : Modulo, IModuloAmortiza
    {
        /// <summary>
        /// Resolved once in the constructor, so IAmortizaDA must already be registered, as
        /// RegisterTypesAddon does.
        /// </summary>
        IAmortizaDA _amortizaDA;

        public override string Firma { get; set; }

        /// <summary>
        /// Asks the licence check for the AMORTIZA add-on name on every read; the value is not
        /// cached.
        /// </summary>
        public bool _BajaSuscripcion { get => LICENCIAS._BajaSuscripcion(AMORTIZA._NombreAddOn); }

        /// <summary>
        /// Zero-based month of the period start read from wd_periodoini: 0 for a January start, 6
        /// for a July start. It is computed once when the instance is created, and _Load reads it
        /// to rotate the column labels.
        /// </summary>
        public int DesplazamientoInicial = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Month - 1;
        /// <summary>
        /// True when the period start falls in a different calendar year from wc_any, e.g. a period
        /// starting in July 2022 while wc_any is 2023.
        /// </summary>
        public Boolean DesplazamientoInverso = (Convert.ToDateTime
                                               (EW_GLOBAL._GetVariable("wd_periodoini")).Year
                                               != Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")));

        //Definición de Columnas {Importe,Enero,Febrero,Marzo...,Diciembre}
        public List<string> DesplazamientoDefiniciones = new List<string>()
        {
            "Importe","Enero","Febrero","Marzo","Abril","Mayo","Junio","Julio","Agosto","Septiembre","Octubre","Noviembre","Diciembre"
        };

        public amortiza()
        {
            // Types the host creates for the configuration user control and for the configuration
            // model.
            UserControlConfigType = typeof(Visual.UserControls.amortizaConfig);
            ModuloConfigType = typeof(Negocio.Clases.amortizaConfig);
            _amortizaDA = DependencyInjector.Instance.Retrieve<IAmortizaDA>();
        }

        public static bool RecalculoAmortizaciones()
        {
            // Runs the full recalculation with nComprobaciondeinc = 1 and reports only whether a
            // table came back; the rows themselves are not inspected.
            DataTable toRecalculo = new RecalculoAmortizacion()
            {
                _Opciones = { { "nComprobaciondeinc", 1 } },
            }._DataTable();

            return toRecalculo != null ? true : false;
        }

        public static bool RecalculoAmortizaciones(string tcCuenta, string tcReferencia, int tnTipo)
        {
            // Same recalculation, limited to one account and one reference, with tnTipo passed as
            // nComprobaciondeinc instead of the fixed 1.
            DataTable toRecalculo = new RecalculoAmortizacion()
            {
                _Filtros = { { "CuentaUnico", tcCuenta }, { "ReferenciaUnico", tcReferencia } },
                _Opciones = { { "nComprobaciondeinc", tnTipo } },
            }._DataTable();

            return toRecalculo != null ? true : false;
        }

        public string CrearPartidaAmortizacionDesdeAsientosCompra(IPartidasDesdeAsientos desdeAsientos)
        {
            // Builds and saves a new inventory record from a purchase entry. Returns its
            // reference, or an empty string after an error dialog when the save fails.
            Partidas toPartidaInv = new Partidas();
            toPartidaInv._Empresa = desdeAsientos._Empresa;
            toPartidaInv._Cuenta = desdeAsientos._Cuenta;

            // The reference is requested after company and account are set and before _New
            // initialises the record.
            toPartidaInv._Referencia = toPartidaInv._Obtener_Numero_Referencia();

            toPartidaInv._New("");

            // Percentages still 0 after _New count as unset and default to 100 for both accounting
            // and tax depreciation.
            if (toPartidaInv._Porcentaje_Contable == 0) toPartidaInv._Porcentaje_Contable = 100;
            if (toPartidaInv._Porcentaje_Fiscal == 0) toPartidaInv._Porcentaje_Fiscal = 100;
            toPartidaInv._Importe = desdeAsientos._BaseImponible;
            // The operation date serves as record date, depreciation start and asset operation
            // date, while the acquisition date is kept separately.
            toPartidaInv._Fecha = desdeAsientos._FechaOperacion;
            toPartidaInv._Fecha_Inicio_Amortizacion = desdeAsientos._FechaOperacion;
            toPartidaInv._Fecha_Operacion_Bien = desdeAsientos._FechaOperacion;
            toPartidaInv._Fecha_Adquisicion_Bien = desdeAsientos._FechaAdquision;

            //CAMPOS SI LLEGA DE FACTURAS
            if (desdeAsientos._Factura != null)
            {
                // Invoice data is copied only when the entry carries an invoice; a null VAT type
                // is stored as an empty string.
                toPartidaInv._Base_Imponible = desdeAsientos._BaseImponible;
                toPartidaInv._Cuota_Soportada = desdeAsientos._CuotaSoportada;
                toPartidaInv._Cuota_Deducible = desdeAsientos._CuotaDeducible;
                toPartidaInv._Factura_Compra = desdeAsientos._Factura;
                toPartidaInv._Proveedor_Compra = desdeAsientos._Proveedor;
                toPartidaInv._Tipo_IVA = desdeAsientos._Tipo_IVA == null ? "" : desdeAsientos._Tipo_IVA;
                toPartidaInv._Porcentaje_Prorrata = desdeAsientos._Porcentaje_Prorrata;
            }

            // The purchase entry link and the new-entry state are set last, right before _Save.
            toPartidaInv._Asi_Compra = desdeAsientos._AsiCompra;
            toPartidaInv._Estado = ewMante._EstadosMantenimiento.EntrandoNuevo;

            if (toPartidaInv._Save())
            {
                return toPartidaInv._Referencia;
            }
            else
            {
                FUNCTIONS._MessageBox("No se ha podido crear la partida de inventario asociada al asiento de compra." +
                                      Environment.NewLine + Environment.NewLine + Environment.NewLine +
                                      "Revise la ficha de la cuenta contable " + desdeAsientos._Cuenta + ", apartado Addons - Amortizaciones, y compruebe que se encuentren declarados los siguientes campos:" +
                                      Environment.NewLine + Environment.NewLine +
                                      "Cuenta contable de pérdida inmovilizado." +
                                      Environment.NewLine +
                                      "Cuenta contable de dotación amortización." +
                                      Environment.NewLine +
                                      "Cuenta contable de amortización acumulada.",
                                      "Partidas de inventario", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached only when _Save fails, so callers receive an empty reference.
            return "";
        }

        public override object _Extension(string _key, IMante _mantePrincipal)
        {
            // Starts from the base module's value, so every key other than "cuentas", including
            // "empresa", returns what the base supplies. "cuentas" replaces it with the
            // account-maintenance extension bound to the given maintenance.
            object valor = base._Extension(_key, _mantePrincipal);

            // Lowercasing and trimming make the match ignore case and surrounding spaces, e.g. "
            // Cuentas " matches "cuentas".
            _key = _key.ToLower().Trim();
            switch (_key)
            {
                case "cuentas":
                    valor = new ManteExtCContablesamortiza(_mantePrincipal);
                    break;
                case "empresa":
                    break;
            }
            return valor;
        }

        public override object _Extension(string tcKey)
        {
            // Unlike the two-argument overload, the base is not consulted. Only "asientos" yields
            // an object, a new ExtAsientos on each call; every other key returns null.
            object valor = null;

            tcKey = tcKey.ToLower().Trim();
            switch (tcKey)
            {
                case "empresa":
                    break;
                case "asientos":
                    valor = new ExtAsientos();
                    break;
            }
            return valor;
        }

        public override object _ExtensionManteTRel(string _key, IManteTRel _manteTRelPrincipal, int _ordenAddon)
        {
            _key = _key.ToLower().Trim();

            // Returns null for every key and addon order.
            return null;
        }

        public override void _BindForm(string tcNombreForm, IFormBase _formBase)
        {
            base._BindForm(tcNombreForm, _formBase); //antes del switch
            // Normalised only after the base call, so the base sees the name exactly as received.
            tcNombreForm = tcNombreForm.ToLower().Trim();

            switch (tcNombreForm)
            {
                case "frmempresa":
                    break;
                case "frmcuentascontables":
                    try
                    {                        
                        // Subscription status comes from the add-on registered under AMORTIZA, or
                        // from a fresh instance if none is registered. The account-form extension
                        // is attached only while the subscription is not cancelled. Any exception
                        // is logged through the data-access object and not rethrown.
                        if (AMORTIZA._Get_Objeto_Amortiza()._BajaSuscripcion == false)
                        {
                            new FormManteExtCContablesamortiza((FormMante)_formBase, this);
                        }
                    }
                    catch (Exception ex)
                    {
                        //ENVIAR LOG
                        _amortizaDA.Registrar_Error(ex);
                    }
                    break;
                case "frmasientoregularizacionprorrata":
                    try
                    {
                        // Needs both an active subscription and the wl_prorrata_aplicar setting to
                        // be true.
                        if (AMORTIZA._Get_Objeto_Amortiza()._BajaSuscripcion == false && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar")))
                        {
                            ewtabcontrol tbAsientoRegProp = (ewtabcontrol)_formBase._FindControl("ewtbcCierre");
                            // When the form has no ewtbcCierre tab control, nothing is added.
                            if (tbAsientoRegProp != null)
                            {
                                AsientoCierreAsientoRegularizacionProrrataAmortizacion acProp = new AsientoCierreAsientoRegularizacionProrrataAmortizacion();
                                acProp.Dock = DockStyle.Fill;

                                ewTabPage tabInversionAmortizacion = new ewTabPage();
                                tabInversionAmortizacion.Text = "Regularización bienes inversión";
                                tabInversionAmortizacion.Controls.Add(acProp);

                                // Inserted at index 1, so it appears as the second tab.
                                tbAsientoRegProp.TabPages.Insert(1, tabInversionAmortizacion);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        //ENVIAR LOG
                        _amortizaDA.Registrar_Error(ex);
                    }
                    break;
                case "frmasientoseos":
                    // Created each time this form is bound, with no subscription or setting check.
                    frmAsientosEOSAmortiza asientosEOSAmortiza = new frmAsientosEOSAmortiza(_formBase);
                    break;
            }
        }

        public override bool _Load()
        {

            /*Si el ejercicio tiene desplazamiento, por ejemplo:
            *Desde Julio del 2022 hasta Junio del 2023, incrementamos el número de columnas en 1 más.
            */
            if (DesplazamientoInicial != 0)
            {
                // With a July start, DesplazamientoInicial is 6, so columnasDef starts at 7 and
                // indices 7 to 12 get Enero to Junio. The index then wraps past 12 to 1, never to
                // 0, which keeps Importe, and indices 1 to 6 get Julio to Diciembre. The result is
                // Importe, Julio, ..., Junio. Every assignment is absolute, so calling _Load again
                // produces the same list.
                int columnasDef = 12 - DesplazamientoInicial + 1;
                DesplazamientoDefiniciones[columnasDef] = "Enero";
                columnasDef = (columnasDef + 1) > 12 ? 1 : (columnasDef + 1);
                DesplazamientoDefiniciones[columnasDef] = "Febrero";
                columnasDef = (columnasDef + 1) > 12 ? 1 : (columnasDef + 1);
                DesplazamientoDefiniciones[columnasDef] = "Marzo";
                columnasDef = (columnasDef + 1) > 12 ? 1 : (columnasDef + 1);
                DesplazamientoDefiniciones[columnasDef] = "Abril";
                columnasDef = (columnasDef + 1) > 12 ? 1 : (columnasDef + 1);
                DesplazamientoDefiniciones[columnasDef] = "Mayo";
                columnasDef = (columnasDef + 1) > 12 ? 1 : (columnasDef + 1);
                DesplazamientoDefiniciones[columnasDef] = "Junio";
                columnasDef = (columnasDef + 1) > 12 ? 1 : (columnasDef + 1);
                DesplazamientoDefiniciones[columnasDef] = "Julio";
                columnasDef = (columnasDef + 1) > 12 ? 1 : (columnasDef + 1);
                DesplazamientoDefiniciones[columnasDef] = "Agosto";
                columnasDef = (columnasDef + 1) > 12 ? 1 : (columnasDef + 1);
                DesplazamientoDefiniciones[columnasDef] = "Septiembre";
                columnasDef = (columnasDef + 1) > 12 ? 1 : (columnasDef + 1);
                DesplazamientoDefiniciones[columnasDef] = "Octubre";
                columnasDef = (columnasDef + 1) > 12 ? 1 : (columnasDef + 1);
                DesplazamientoDefiniciones[columnasDef] = "Noviembre";
                columnasDef = (columnasDef + 1) > 12 ? 1 : (columnasDef + 1);
                DesplazamientoDefiniciones[columnasDef] = "Diciembre";
            }
            // Base loading runs only after the labels are set.
            return base._Load();
        }

        public override bool _Unload()
        {
            // Unload, uninstall, install and year opening defer entirely to the base module.
            return base._Unload();
        }

        public override bool _Update()
        {
            // The two data-access updates run before the base update.
            UpdateMotBaja();
            UpdateClaveIdBien();
            
            return base._Update();
        }
        

        public override bool _Desinstalar(TipoExecute tcExecute)
        {
            return base._Desinstalar(tcExecute);
        }

        public override bool _Instalar(TipoExecute tcExecute)
        {
            return base._Instalar(tcExecute);
        }

        public override bool _Apertura(string tcEjerAnt, string tcEjerActual)
        {
            return base._Apertura(tcEjerAnt, tcEjerActual);
        }

        public override void _Menu(ToolStripMenuItem tcMenuItem)
        {
            bool toModuloAmortiza = EW_GLOBAL._ModuloActivo("AMORTIZA");
            bool toProrrata = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
            bool toCierreAmortiza = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_eos"));
            // The investment-goods book menu is added only under the visible "&Fiscal" item whose
            // menu's first entry reads "Contabilidad". The AMORTIZA module must be active and
            // wl_eos or wl_prorrata_aplicar must be on. The Count check keeps Items[0] from being
            // read on an empty menu.
            if (tcMenuItem.Visible && toModuloAmortiza && (toCierreAmortiza || toProrrata) && tcMenuItem.Name == "&Fiscal" && tcMenuItem.GetCurrentParent().Items.Count > 0 && tcMenuItem.GetCurrentParent().Items[0].Text.Trim() == "Contabilidad")
            {
                MenuLibroBienesInversion MenuLibroBienes = new MenuLibroBienesInversion(tcMenuItem);
                MenuLibroBienes._CargarMenuLibroBienes();               
            }
        }

        private bool UpdateMotBaja()
        {
            return _amortizaDA.UpdateMotBaja();
        }

        private bool UpdateClaveIdBien()
        {
            _amortizaDA.UpdateClaveIdBien();
            // Returns true whatever the data-access call does.
            return true;
        }
    }
}
