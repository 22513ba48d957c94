using brinoria.objetos;
using brinoria.formul;
using brinoria.db;
using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.usuario;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.formul.Forms;


namespace brinoria.contabilidad
{
    public class CuentasConectadas : brinoria.listados.Clases.Listados
    {
        #region - MIEMBROS DE DATOS Y ENUMERACIONES -


        private brinoria.formul.Forms.frmProgreso _oFrmProgreso;


        // Mis Variables que son Globales
        private string _cEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
        private string _cNombreEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empnombre1"));

        private bool _lEmpresaNormal = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_normal"));

        // Enumerados
        enum estadoCuentas
        {
            active
            , authrequired          // primera conexión
            , verifyingauth         // reautenticación
            , pending
            , cancelled
            , todos
        }

        #endregion


        #region - MIEMBROS REEMPLAZADOS -


        // Reemplazamos la propiedad para poder añadir los botones de navegación propios del listado
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>
                {
                    // Dejar el mismo código que tenga creado la subclase en la propiedad base y el Caption que desee
                    { "VerBanco", "Ver cuenta bancaria" },                             
                    { "VerCuenta", "Ver cuenta contable" },                             
                    { "VerConciliacion", "Ver conciliación" },
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }


        public override Dictionary<string, string> _NavigateButtonsCheck
        {
            get
            {
                return new Dictionary<string, string>
                {
                    // Dejar el mismo código que tenga creado la subclase en la propiedad base y el Caption que desee
                    { "Descargar", "Descargar movimientos cuenta" }, 
                    { "Reautenticar", "Reautenticar cuenta" }, 
                    { "Refrescar", "Refrescar estado cuenta" },
                };
            }
        }


        // Reemplazamos la propiedad base para poder añadir la opción "Descargar movimientos" en el botón inferior
        public override List<brinoria.listados.IListadoAccion> _NavigateButtonsActions
        {
            get
            {
                if (_oNavigateButtonsActions == null)
                {
                    // Le asignamos las acciones que deseemos que pueda realizar el listado
                    _oNavigateButtonsActions = new List<brinoria.listados.IListadoAccion>();
                    _oNavigateButtonsActions.Add(new brinoria.listados.Clases.AccionListado("Descargar", "Descargar movimientos cuenta"));
                }

                return _oNavigateButtonsActions;
            }
        }


        public override List<string> _ReportColumns
        {
            get
            {
                return new List<string> { "codigo", "nombre", "nombrebanco", "numcuenta", "cuentacon", "fechconnex", "estado", "fechinireq", "fechultdesc", "fechultmov", "numtranspend" };
            }
        }


        public override string _ReportFile
        {
            get
            {
                return "cuentasconectadas.report";
            }
        }


        #endregion


        #region - CONSTRUCTORES -


        public CuentasConectadas()
        {
        }


        #endregion


        #region - MÉTODOS REEMPLAZADOS -


        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public override bool _Valid()
        {
            // 14/01/2026: solo se muestra el listado si la migración Banking-->Sage>>Auth-Service ha finalizado. De lo contrario no muestra nada de nada porque
            //             no hay conexión al backend ni siquiera para llevarla a cabo

            // 21/01/2026: si nos es un cliente con SageBankFeeds, se mostrará el listado para poder hacer la acción bancarias

            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sagebankfeeds")))
                return true;

            SageBankFeeds loFucntionsAuthService = new SageBankFeeds();
            return loFucntionsAuthService._MigrationBankinServiceToAuthServiceControl();
        }


        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // PEnsábamos que estaba activa por defecto la opción todos en el control pero no está, así que establecemos este como el valor por defecto
            if (toControlsOpciones != null && toControlsOpciones.ContainsKey("cmbActiveAuthRequire"))
                ((ewcombobox)toControlsOpciones["cmbActiveAuthRequire"]).SelectedIndex = (int)estadoCuentas.todos;
        }


        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            switch (tcKeyNavigate)
            {
                case "VerBanco":
                    {
                        string lcBanco = Convert.ToString(trRow["codigo"]);
                        if (!string.IsNullOrWhiteSpace(lcBanco))
                            _Navegar(Pantalla.Banco,
                                new List<string> { "BANCOS", lcBanco }
                                );
                    }
                    break;

                case "VerCuenta":
                    {
                        string lcCuentaCon = Convert.ToString(trRow["cuentacon"]);
                        if (!string.IsNullOrWhiteSpace(lcCuentaCon))
                            _Navegar(Pantalla.Cuentas, new List<string> { lcCuentaCon });
                    }
                    break;

                case "VerConciliacion":
                    {
                        string lcCuentaCon = Convert.ToString(trRow["cuentacon"]);
                        if (!string.IsNullOrWhiteSpace(lcCuentaCon))
                            _Navegar(Pantalla.Conciliacion, new List<string> { lcCuentaCon });
                    }
                    break;
            }
        }


        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            switch (tcKeyNavigate)
            {
                case "Reautenticar":
                    reautenticar(trRowList);
                    break;

                case "Descargar":
                    descargar(trRowList);
                    break;

                case "Refrescar":
                    refrescar(trRowList);
                    break;


            }

            // Llamamos al método de la base desde el final de la ejecución, no al principio
            base._NavigateChecks(tcKeyNavigate, trRowList);
        }


        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> ldTranslate = new Dictionary<string, int>(); ;

            ldTranslate = new Dictionary<string, int>
            {
                { "codigo", 30 },
                { "nombre", 250 },
                { "nombrebanco", 200 },                
                { "numcuenta", 250 },                
                { "cuentacon", 100 },                
                { "fechinireq", 144 },                
                { "estado", 100 },                
            };

            base._SetColumnWidth(ldTranslate);
        }


        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            tldTranslate = new Dictionary<string, string>
            {
                { "codigo", "Código" },
                { "nombre", "Nombre" },
                { "nombrebanco", "Banco"},
                { "numcuenta", "Número cuenta"},
                { "cuentacon", "Cuenta contable"},
                { "fechconnex", "Fecha conexión" },
                { "estado", "Estado" },
                { "fechinireq", "Fecha inicial solicitada"},
                { "fechultdesc", "Fecha última descarga"},
                { "fechultmov", "Fecha último movimiento" },
                { "numtranspend", "Nº transacciones pendientes"}
            };


            base._SetColumnCaptions(tldTranslate);
        }


        // Sobrecargamos el método para añadir eventos en los controles del listado
        public override brinoria.interficies.IEvaluadorCelda _GetEvaluadorCeldaPersonalizado()
        {
            return new EvalCeldaPersCuentasConec();
        }


        public override DataTable _DataTable()
        {
            string lcFiltros = string.Empty;
            string lcFiltro_Agrup = string.Empty;
            string lcBanco = string.Empty;
            string lcCuentaCon = string.Empty;
            int lnValue = 0;
            DataTable ldtResultado_Listado = new DataTable();

            int lnIndice = _Opcion_Entero("nActiveAuthRequire", (int)estadoCuentas.active);
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cuenta, "b", "codigo", _Operador_Condicional.And, false);
            lcFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Banco, "b", "cuenta", _Operador_Condicional.And, false);


            // Obtenemos los bancos conectados
            DB.SQLExec("select " + (_EjecucionTareaProgramada ? DB.SQLTrue() : DB.SQLFalse()) + " as sel"
                            + ", b.codigo"
                            + ", b.nombre"
                            + ", b.iban"
                            + ", b.cuentaiban"
                            + ", space(100) as numcuenta"
                            + ", b.cuenta as cuentacon"
                            + ", b.bcdateconn as fechconnex"
                            + ", SPACE(15) as estado"
                            + ", getdate() as fechinireq"
                            + ", b.bclastddwn as fechultdesc"
                            + ", getdate() as fechultmov"
                            + ", 0 as numtranspend"
                            + ", SPACE(50) as nombrebanco"
                            + " , " + DB.SQLNvl("c.nombre", "space(50)") + " as nombrecuenta"
                            + " from " + DB.SQLDatabase("gestion", "bancos") + " b left join " + DB.SQLDatabase("gestion", "cuentas") + " c on b.cuenta=c.codigo"
                            + " where bcconected=" + DB.SQLTrue() + " and b.codigo!=''"
                            + " and b.bcbnkaccid!='' "
                            + lcFiltros 
                            + " order by b.codigo", ref ldtResultado_Listado);

            if (!_EjecucionTareaProgramada)
                progressBarInicializar("Consultando estado de cuentas bancarias conectadas en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'", ldtResultado_Listado.Rows.Count);


            foreach (DataRow item in ldtResultado_Listado.Rows)
            {
                try
                {
                    CuentaBancaria lCuentaBancaria = new CuentaBancaria();

                    item["fechinireq"] = DBNull.Value;
                    item["fechultmov"] = DBNull.Value;

                    lcBanco = Convert.ToString(item["codigo"]);
                    lcCuentaCon = Convert.ToString(item["cuentacon"]);
                    lCuentaBancaria._Codigo = lcBanco;

                    item["numcuenta"] = formatearCuenta(Convert.ToString(item["iban"]), Convert.ToString(item["cuentaiban"]));
                    item["nombrebanco"] = lCuentaBancaria._SbfBankName;
                    item["estado"] = lCuentaBancaria._SbfBankAccountStatus;

                    if (lCuentaBancaria._SbfRequestedStartDate != null)
                        item["fechinireq"] = Convert.ToDateTime(lCuentaBancaria._SbfRequestedStartDate).ToString("dd/MM/yyyy");

                    // 03/042026: antes era esta propiedad pero no se trataba correctamente el error cuando daba error la llamada a auth-service: lCuentaBancaria._SbfDateLastTransaction.Value;
                    if (!string.IsNullOrWhiteSpace(lcCuentaCon))
                    {
                        DateTime? ldFechaUltMov = fechaUltMov(lcCuentaCon);
                        if (ldFechaUltMov != null)
                            item["fechultmov"] = Convert.ToDateTime(ldFechaUltMov).ToString("dd/MM/yyyy");
                    }


                    lnValue = lCuentaBancaria._SbfLastTrIdAvailable - lCuentaBancaria._SbfLastTransactionId;
                    if (lnValue != 0)
                        item["numtranspend"] = lnValue;
                    else
                        item["numtranspend"] = DBNull.Value;


                    if (!_EjecucionTareaProgramada) 
                        progressBarActualizar();

                    lCuentaBancaria = null;
                }
                catch (Exception lEx)
                {
                    // Pasamos a la siguiente fila
                }
            }


            if (!_EjecucionTareaProgramada)
                progressBarCerrar();


            if (lnIndice != (int)estadoCuentas.todos)
            {
                foreach (DataRow item in ldtResultado_Listado.Rows)
                {
                    if (lnIndice == (int)estadoCuentas.active && Convert.ToString(item["estado"]) != "active")
                        item.Delete();

                    if (lnIndice == (int)estadoCuentas.authrequired && Convert.ToString(item["estado"]) != "authRequired")
                        item.Delete();

                    if (lnIndice == (int)estadoCuentas.verifyingauth && Convert.ToString(item["estado"]) != "verifyingAuth")
                        item.Delete();

                    if (lnIndice == (int)estadoCuentas.pending && Convert.ToString(item["estado"]) != "pending")
                        item.Delete();

                    if (lnIndice == (int)estadoCuentas.cancelled && Convert.ToString(item["estado"]) != "cancelled")
                        item.Delete();
                }

                ldtResultado_Listado.AcceptChanges();
            }


            return ldtResultado_Listado;
        }


        protected override bool _ActionRun(string key, out string messageDescription)
        {
            bool lbSuccess = true;

            if (key == "Descargar")
            {
                DataRow[] llListado = _Resultados.AsEnumerable().Select(row => row).ToArray();                
                if (!descargar(llListado))
                {
                    lbSuccess = false;
                    messageDescription = _Error_Message;
                }
                else
                {
                    messageDescription = "Proceso de descarga de movimientos finalizado.";
                }
            }
            else
            {
                lbSuccess = base._ActionRun(key, out messageDescription);
            }


            return lbSuccess;
        }


        #endregion


        #region - MÉTODOS INTERNOS -


        private string formatearCuenta(string tcIban, string tcCuentaIban)
        {
            string lcRetorno = "";

            try
            {
                lcRetorno = lcRetorno + tcIban + " ";
                lcRetorno += tcCuentaIban.Length >= 4 ? tcCuentaIban.Substring(0, 4).Trim() + " " : "";
                lcRetorno += tcCuentaIban.Length >= 8 ? tcCuentaIban.Substring(4, 4).Trim() + " " : "";
                lcRetorno += tcCuentaIban.Length >= 12 ? tcCuentaIban.Substring(8, 4).Trim() + " " : "";
                lcRetorno += tcCuentaIban.Length >= 16 ? tcCuentaIban.Substring(12, 4).Trim() + " " : "";
                lcRetorno += tcCuentaIban.Length >= 20 ? tcCuentaIban.Substring(16, 4).Trim() + " " : "";
                lcRetorno += tcCuentaIban.Length >= 21 ? tcCuentaIban.Substring(20).Trim() : "";

            }
            catch (Exception lEx)
            {
                lcRetorno = "**** **** **** **** ****";
            }

            return lcRetorno;
        }


        private void progressBarInicializar(string tcCaption = "Progreso", int tnValorMaximo = 100)
        {
            _oFrmProgreso = new frmProgreso();

            _oFrmProgreso._ValorMaximo = tnValorMaximo;             // El número de registros a procesar
            _oFrmProgreso._CaptionProgreso = tcCaption;             // El título del frmProgreso                

            // Hacemos 100 píxels más anchos la ventana y su sub-control, por si el texto es muy largo en el título o títulos de listado
            _oFrmProgreso._ewprogressbar.Width = _oFrmProgreso._ewprogressbar.Width + 100;
            _oFrmProgreso.Width = _oFrmProgreso.Width + 100;


            if (!_oFrmProgreso.Visible)
            {
                _oFrmProgreso.WindowState = FormWindowState.Normal;     // De debugeo, para poder ver la ventana en el debugeador de Visual Studio 2022
                _oFrmProgreso._Show();
                _oFrmProgreso.BringToFront();
            }
        }


        private void progressBarActualizar()
        {
            if (!_oFrmProgreso.Visible)
            {
                _oFrmProgreso.WindowState = FormWindowState.Normal;     // De debugeo, para poder ver la ventana en el debugeador de Visual Studio 2022
                _oFrmProgreso._Show();
                _oFrmProgreso.BringToFront();
            }

            System.Threading.Thread.Sleep(20);
            _oFrmProgreso._PerformStep();
        }


        private void progressBarCambiarCaption(string tcCaption)
        {
            if (_oFrmProgreso != null)
                _oFrmProgreso._CaptionProgreso = tcCaption;
        }
        

        private void progressBarCerrar()
        {
            if (_oFrmProgreso != null)
            {
                ewprogressbar loewprogressbar = _oFrmProgreso._ewprogressbar;
                if (loewprogressbar.Value != loewprogressbar.Maximum)
                    loewprogressbar.Value = loewprogressbar.Maximum;

                loewprogressbar.Refresh();

                System.Threading.Thread.Sleep(500);
                _oFrmProgreso.Close();
            }
        }


        private void reautenticar(DataRow[] trRowList)
        {
            string lcCodigo = string.Empty;
            string lcNombre = string.Empty;
            string lcNombreBanco = string.Empty;
            string lcNumCuenta = string.Empty;
            string lcEstado = string.Empty;
            string lcMensaje = string.Empty;
            string lcError = string.Empty;


            // Comprobamos que el agrupado de la pantalla no dé acceso de solo lectura al listado
            if (Usuario._This._Acceso(_Pantalla, false) == _TiposAccesosPantalla.SoloLectura)
            {
                if (!_EjecucionTareaProgramada) 
                    FUNCTIONS._MessageBox("El usuario activo solo tiene acceso de solo lectura en este listado." + Environment.NewLine + Environment.NewLine + "Imposible realizar reautentificación.", "Reautenticar", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                return;
            }

            
            // Comprobamos que ha seleccionado alguna fila
            if (trRowList.Count() == 0)
            {
                FUNCTIONS._MessageBox("No ha seleccionado ningún registro en el resultado del listado.", "Reautenticar", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // Comprobamos si puede re-autenticar las cuentas o no
            foreach (DataRow item in trRowList)
            {
                lcEstado = Convert.ToString(item["estado"]);
                
                // De momento, esta acción solo debe estar habilitada para los estados 'active', 'authRequired' y 'verifyingAuth'                
                if (lcEstado != "active" && lcEstado != "authRequired" && lcEstado != "verifyingAuth")
                {
                    FUNCTIONS._MessageBox("Ha seleccionado alguna cuenta cuyo estado no permite reautenticar." + Environment.NewLine + Environment.NewLine + "Solo es posible reautenticar cuentas que estén en estado 'active', 'authRequired' o 'verifyingAuth'.", "Reautenticar", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }


            // Comprobamos con qué mensaje le respondemos al usuario si ha seleccionado más de una cuenta, o una cuenta sola
            if (trRowList.Count() > 1)
            {
                lcMensaje = "A continuación se va a ejecutar de forma secuencial el proceso de reautenticación para cada una de las cuentas que ha seleccionado." + Environment.NewLine + Environment.NewLine
                          + "Para cada cuenta se le pedirán las credenciales del banco que dan acceso a la cuenta seleccionada." + Environment.NewLine + Environment.NewLine
                          + "¿Está seguro de continuar?";
            }
            else
            {
                lcCodigo = Convert.ToString(trRowList[0]["codigo"]);
                lcNombre = Convert.ToString(trRowList[0]["nombre"]);
                lcNombreBanco = Convert.ToString(trRowList[0]["nombrebanco"]);
                lcNumCuenta = Convert.ToString(trRowList[0]["numcuenta"]);

                lcMensaje = "Se va a proceder a reautentificar la cuenta:" + Environment.NewLine + Environment.NewLine
                          + "Codigo: " + lcCodigo + Environment.NewLine
                          + "Nombre: " + lcNombre + Environment.NewLine
                          + "Nombre banco: " + lcNombreBanco + Environment.NewLine
                          + "Iban: " + lcNumCuenta + Environment.NewLine + Environment.NewLine
                          + "A continuación se le pedirán las credenciales del banco que dan acceso a la cuenta seleccionada." + Environment.NewLine + Environment.NewLine
                          + "Asegúrese de que las credenciales que va a introducir den acceso a la cuenta bancaria real con la que tiene enlazada la cuenta bancaria de Privolia." + Environment.NewLine + Environment.NewLine
                          + "¿Está seguro de continuar?" + Environment.NewLine + Environment.NewLine
                          + "(Si introduce unas credenciales válidas para el banco pero bajo estas credenciales no está accesible la cuenta bancaria que tenía originalmente conectada, no recibirá más movimientos de la cuenta hasta que reautentifique de nuevo utilizando las credenciales correctas)";
            }


            if (FUNCTIONS._MessageBox(lcMensaje, SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No) 
                return;


            // Ya estamos seguros de reautentificar, eso implica que va a llamar al interfaz de Banking Cloud para mostrar la pantalla de credenciales bancarias
            int lnAutenticados = 0;
            foreach (DataRow item in trRowList)
            {
                CuentaBancaria lCuentaBancaria = new CuentaBancaria();

                lcCodigo = Convert.ToString(item["codigo"]);
                lcNombre = Convert.ToString(item["nombre"]);
                lcNombreBanco = Convert.ToString(item["nombrebanco"]);
                lcNumCuenta = Convert.ToString(item["numcuenta"]);


                // En caso de que se estén reautenticando varias cuentas
                if (trRowList.Count() > 1 && FUNCTIONS._MessageBox("Se va a proceder a reautentificar la cuenta:" + Environment.NewLine + Environment.NewLine
                                                                 + "Codigo: " + lcCodigo + Environment.NewLine
                                                                 + "Nombre: " + lcNombre + Environment.NewLine
                                                                 + "Nombre banco: " + lcNombreBanco + Environment.NewLine
                                                                 + "Iban: " + lcNumCuenta + Environment.NewLine + Environment.NewLine
                                                                 + "Asegúrese de que las credenciales que va a introducir den acceso a la cuenta bancaria real con la que tiene enlazada la cuenta bancaria de Privolia." + Environment.NewLine + Environment.NewLine
                                                                 + "¿Está seguro de continuar?" + Environment.NewLine + Environment.NewLine
                                                                 + "(Si introduce unas credenciales válidas para el banco pero bajo estas credenciales no está accesible la cuenta bancaria que tenía originalmente conectada, no recibirá más movimientos de la cuenta hasta que reautentifique de nuevo utilizando las credenciales correctas)", "Reautenticar", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) 
                return;


                lCuentaBancaria._Error_Message = "";
                lCuentaBancaria._Codigo = lcCodigo;                
                
                // Realmente es re-autentificar la cuenta                
                if (lCuentaBancaria._SbfConnected && lCuentaBancaria._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    if (!lCuentaBancaria.ReAuthBankAccount(lCuentaBancaria._SbfBankAccountId))
                    {
                        // No ha conseguido reautenticar la cuenta
                        lnAutenticados++;

                        if (!string.IsNullOrWhiteSpace(lCuentaBancaria._Error_Message))
                        {
                            FUNCTIONS._MessageBox(lCuentaBancaria._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                            lCuentaBancaria._Error_Message = "";
                        }
                    }
                    else
                    {
                        // Se ha actualizado correctamente el estado,. guardamos la respuesta de BankingCloud en el fichero de trazas
                        SageBankFeeds._Loguear(Environment.NewLine + Environment.NewLine +
                                               "REAUTENTIFICACIÓN de cuenta bancaria en BankingCloud: " + Environment.NewLine + Environment.NewLine +
                                               "Código cuenta bancaria Privolia: " + lCuentaBancaria._Codigo.Trim() + Environment.NewLine +
                                               "Nombre cuenta bancaria Privolia: " + lCuentaBancaria._Nombre.Trim() + Environment.NewLine +
                                               "Nombre banco: " + lCuentaBancaria._SbfBankName.Trim() + Environment.NewLine +
                                               "Fecha conexión: " + Convert.ToDateTime(lCuentaBancaria._SbfConnectionDate).ToString("dd/MM/yyyy") + Environment.NewLine +
                                               "Fecha ini req.: " + Convert.ToDateTime(lCuentaBancaria._SbfRequestedStartDate).ToString("dd/MM/yyyy") + Environment.NewLine +
                                               "BankAccountId: " + lCuentaBancaria._SbfBankAccountId.Trim() + Environment.NewLine +
                                               "Email admin: " + lCuentaBancaria._SbfEmailAdmin.Trim() + Environment.NewLine +
                                               "Status previo a la reautentificación: " + lCuentaBancaria._SbfBankAccountStatus + Environment.NewLine +
                                               "Fecha última descarga transacciones: " + (lCuentaBancaria._SbfDateLastDownload != null ? Convert.ToDateTime(lCuentaBancaria._SbfDateLastDownload).ToString("dd/MM/yyyy") : "") + Environment.NewLine +
                                               "LastTransactionId en local: " + Convert.ToInt32(lCuentaBancaria._SbfLastTransactionId).ToString() + Environment.NewLine +
                                               "LastTransactionId available en bankingcloud: " + Convert.ToInt32(lCuentaBancaria._SbfLastTrIdAvailable).ToString() + Environment.NewLine +
                                               "Cuenta tesorería: " + lCuentaBancaria._Cuenta + Environment.NewLine +
                                               "Pantalla: listado cuentas conectadas" + Environment.NewLine +
                                               "Grupo activo en el momento de la reautentificación: " + FUNCTIONS._Grupo_Actual() + Environment.NewLine +
                                               "Empresa activa en el momento de la reautentificación: " + _cEmpresa + Environment.NewLine + Environment.NewLine +
                                               new string('*', 90) + Environment.NewLine
                                              );


                        // Mostramos el resultado por cada cuenta si se han seleccionado varias
                        if (trRowList.Count() > 1)
                        {
                            FUNCTIONS._MessageBox("Codigo: " + lcCodigo + Environment.NewLine
                                                + "Nombre: " + lcNombre + Environment.NewLine
                                                + "Nombre banco: " + lcNombreBanco + Environment.NewLine
                                                + "Iban: " + lcNumCuenta + Environment.NewLine + Environment.NewLine
                                                + "Proceso de reautenticación de la cuenta finalizado."
                                                , MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        }
                    }

                    lCuentaBancaria = null;
                }
            }


            // Mostramos el mensaje final solo si no han fallado todas las reautenticaciones
            if (lnAutenticados < trRowList.Count())
            {
                FUNCTIONS._MessageBox((trRowList.Count() == 1 ? "Proceso de reautenticación finalizado." : "Proceso general de reautenticación de cuentas finalizado.") + Environment.NewLine + Environment.NewLine + 
                                      "Pueden pasar unos instantes antes de que el estado " + (trRowList.Count() > 1 ? "de las cuentas" : "de la cuenta") + " quede refrescado." + Environment.NewLine + Environment.NewLine + 
                                      "Puede pulsar el botón de acciones existente en la parte inferior derecha de la pantalla y ejecutar la opción 'Refrescar' para refrescar el estado de todas las cuentas en el listado.",
                                      MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
            }

            return;
        }


        private bool descargar(DataRow[] trRowList)
        {
            string lcCodigo = string.Empty;
            string lcNombre = string.Empty;
            string lcNombreBanco = string.Empty;
            string lcNumCuenta = string.Empty;
            string lcMensaje = string.Empty;

            _Error_Message = "";

            // Comprobamos que el agrupado de la pantalla no dé acceso de solo lectura al listado
            if (Usuario._This._Acceso(_Pantalla, false) == _TiposAccesosPantalla.SoloLectura)
                _Error_Message = "El usuario activo solo tiene acceso de solo lectura en este listado." + Environment.NewLine + Environment.NewLine + "Imposible realizar descarga.";

            if (!_lEmpresaNormal)
                _Error_Message = "No está permitido descargar movimientos desde una empresa consolidada. Debe estar situado en una empresa normal.";

            // Comprobamos que ha seleccionado alguna fila
            if (trRowList.Count() == 0)
                _Error_Message = "No ha seleccionado ningún registro en el resultado del listado.";

            // Si ha encontrado algún problema, le informamos del problema y no continuamos
            if (!string.IsNullOrEmpty(_Error_Message))
            {
                if (!_EjecucionTareaProgramada)
                    FUNCTIONS._MessageBox(_Error_Message, "Descargar", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }


            bool lbMostrarProgressBar = !_EjecucionTareaProgramada && trRowList.Count() > 1 ? true : false;
            List<string> llCuentas;


            if (!_EjecucionTareaProgramada)
            {                
                if (trRowList.Count() > 1)
                    lcMensaje = "A continuación se va a ejecutar la descarga de transacciones pendientes de todas las cuentas que ha seleccionado." + Environment.NewLine + Environment.NewLine    
                              + "Las transacciones se descargarán en la empresa activa " + _cEmpresa + " - " + _cNombreEmpresa.Trim() + " y en la cuenta de tesorería respectiva de cada cuenta que aparece en el listado." + Environment.NewLine + Environment.NewLine
                              + "Asegúrese de que realmente desea descargar los movimientos de todas las cuentas seleccionadas en la misma empresa " + _cEmpresa + " - " + _cNombreEmpresa.Trim() + "." + Environment.NewLine + Environment.NewLine
                              + "¿Está seguro de continuar?";
                else
                {
                    lcCodigo = Convert.ToString(trRowList[0]["codigo"]);
                    lcNombre = Convert.ToString(trRowList[0]["nombre"]);
                    lcNombreBanco = Convert.ToString(trRowList[0]["nombrebanco"]);
                    lcNumCuenta = Convert.ToString(trRowList[0]["numcuenta"]);

                    lcMensaje = "A continuación se va a ejecutar la descarga de transacciones pendientes de la cuenta que ha seleccionado:" + Environment.NewLine + Environment.NewLine
                              + "Codigo: " + lcCodigo + Environment.NewLine
                              + "Nombre: " + lcNombre + Environment.NewLine
                              + "Nombre banco: " + lcNombreBanco + Environment.NewLine
                              + "Iban: " + lcNumCuenta + Environment.NewLine + Environment.NewLine
                              + "Las transacciones se descargarán en la empresa activa " + _cEmpresa + " - " + _cNombreEmpresa.Trim() + " y en la cuenta de tesorería " + Convert.ToString(trRowList[0]["cuentacon"]) + "'." + Environment.NewLine + Environment.NewLine
                              + "¿Está seguro de continuar?";
                }


                if (FUNCTIONS._MessageBox(lcMensaje, SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                    return false;



                if (lbMostrarProgressBar)
                    progressBarInicializar("Descargando movimientos pendientes de las cuentas seleccionadas", trRowList.Count());
            }


            llCuentas = trRowList.Select(x => x.Field<string>("codigo")).ToList();

            bool lbRetorno = descargar(llCuentas, lbMostrarProgressBar);


            if (!_EjecucionTareaProgramada)
            {
                if (lbMostrarProgressBar)
                    progressBarCerrar();

                FUNCTIONS._MessageBox("Proceso de descarga de movimientos finalizado.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
            }


            return lbRetorno;
        }


        private bool descargar(List<string> tlsCuentas, bool tlMostrarProgressBar = false)
        {
            bool lbRetorno = true;
            string lcError;
            DataTable dtErrores = new DataTable();
            gridViewList lobjGridList = null;


            if (!_EjecucionTareaProgramada)
            {
                lobjGridList = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
                if (lobjGridList == null) 
                    return false;
            }


            // Lanzamos la descarga en la misma empresa en la que ha hecho login el usuario al empezar el proceso de descarga
            foreach (string item in tlsCuentas)
            {
                // Obtenemos la información de la cuenta bancaria
                try
                {
                    CuentaBancaria lCuenta = new CuentaBancaria();

                    lCuenta._Error_Message = "";
                    lCuenta._Codigo = item;

                    if (!_EjecucionTareaProgramada & tlMostrarProgressBar)
                        progressBarCambiarCaption("Descargando movimientos pendientes de " + lCuenta._Nombre.Trim() + " ...");

                    // Si la cuenta no está conectada o la cuenta ha sido eliminada (no puede ocurrir este caso pq el listado se rellena ya con la info actual)
                    if (!lCuenta._SbfConnected || lCuenta._Estado != ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
                    {
                        if (!_EjecucionTareaProgramada & tlMostrarProgressBar) 
                            progressBarActualizar();

                        continue;
                    }

                    // Comprobamos que están en un estado en el que no de error al descargar las transacciones bancarias
                    if (lCuenta._SbfBankAccountStatus != "active" && 
                        lCuenta._SbfBankAccountStatus != "authRequired" && 
                        lCuenta._SbfBankAccountStatus != "verifyingAuth")
                    {
                        if (!_EjecucionTareaProgramada & tlMostrarProgressBar)
                            progressBarActualizar();

                        continue;
                    }



                    // Descargamos las transacciones pendientes, las guardamos en SQL y generamos la respuesta     
                    dynamic loRespuesta = null;
                    if (lCuenta.ObtenerTransacPendiSageBankFeeds(out loRespuesta, false))
                    {
                        // Si no hay transacciones nuevas pasamos a la siguiente cuenta
                        if (loRespuesta.bankTransactionList != null && (loRespuesta.bankTransactionList.total == 0 || (loRespuesta.bankTransactionList.transactions != null && loRespuesta.bankTransactionList.transactions.Length == 0)))
                        {
                            if (!_EjecucionTareaProgramada & tlMostrarProgressBar)
                                progressBarActualizar();

                            continue;
                        }

                        // Guardamos las transacciones descargadas en sql local
                        if (!lCuenta.GuardarTransacSageBankFeeds(loRespuesta, out dtErrores))
                        {
                            // Ha ocurrido algún error que debiera informar al usuario de los errores ocurridos en la descarga                
                            string lcNumCuenta = formatearCuenta(lCuenta._Iban, lCuenta._CuentaIban.Trim());

                            lcError = "Codigo: " + item + Environment.NewLine
                                    + "Nombre: " + lCuenta._Nombre + Environment.NewLine
                                    + "Nombre banco: " + lCuenta._SbfBankName + Environment.NewLine
                                    + "Iban: " + lcNumCuenta + Environment.NewLine + Environment.NewLine
                                    + "Hubo alguna incidencia al guardar las transacciones en las tablas.";

                            if (!_EjecucionTareaProgramada)
                            {
                                FUNCTIONS._MessageBox(lcError, "Descarga transacciones", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                mostrarIncidenciasDescarga(dtErrores);
                            }
                            else
                            {
                                lbRetorno = false;
                                _Error_Message = lcError;
                            }
                        }
                        else
                        {
                            // Guardamos la respuesta de BankingCloud en el fichero de trazas
                            string lcTraza = Environment.NewLine + Environment.NewLine +
                                             "DESCARGA TRANSACCIONES a cuenta bancaria desde BankingCloud: " + Environment.NewLine + Environment.NewLine +
                                             "Código cuenta bancaria Privolia: " + lCuenta._Codigo.Trim() + Environment.NewLine +
                                             "Nombre cuenta bancaria Privolia: " + lCuenta._Nombre.Trim() + Environment.NewLine +
                                             "Nombre banco: " + lCuenta._SbfBankName.Trim() + Environment.NewLine +
                                             "Fecha conexión: " + Convert.ToDateTime(lCuenta._SbfConnectionDate).ToString("dd/MM/yyyy") + Environment.NewLine +
                                             "Fecha ini req.: " + Convert.ToDateTime(lCuenta._SbfRequestedStartDate).ToString("dd/MM/yyyy") + Environment.NewLine +
                                             "BankAccountId: " + lCuenta._SbfBankAccountId.Trim() + Environment.NewLine +
                                             "Email admin: " + lCuenta._SbfEmailAdmin.Trim() + Environment.NewLine +
                                             "Cuenta tesorería: " + lCuenta._Cuenta + Environment.NewLine +
                                             "Pantalla: listado cuentas conectadas" + Environment.NewLine +
                                             "Grupo activo en el momento de la descarga: " + FUNCTIONS._Grupo_Actual() + Environment.NewLine +
                                             "Empresa activa en el momento de la descarga: " + _cEmpresa + Environment.NewLine +
                                             "Número de transacciones nuevas descargadas: " + loRespuesta.bankTransactionList.transactions.Length.ToString() + 
                                             Environment.NewLine + Environment.NewLine + new string('*', 90) + Environment.NewLine;

                            SageBankFeeds._Loguear(lcTraza);
                        }
                    }
                    else
                    {
                        // Ha ocurrido algún error que debiera informar al usuario de los errores ocurridos en la descarga                
                        string lcNumCuenta = formatearCuenta(lCuenta._Iban, lCuenta._CuentaIban.Trim());

                        lcError = "Codigo: " + item + Environment.NewLine
                                + "Nombre: " + lCuenta._Nombre + Environment.NewLine
                                + "Nombre banco: " + lCuenta._SbfBankName + Environment.NewLine
                                + "Iban: " + lcNumCuenta + Environment.NewLine + Environment.NewLine
                                + "Hubo alguna incidencia al obtener las transacciones." + (!string.IsNullOrWhiteSpace(lCuenta._Error_Message) ? Environment.NewLine + Environment.NewLine + "Mensaje de error: " + lCuenta._Error_Message : "");


                        if (!_EjecucionTareaProgramada)
                        {
                            FUNCTIONS._MessageBox(lcError, "Descarga transacciones", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            lbRetorno = false;
                            _Error_Message = lcError;
                        }
                    }


                    // Actualizamos las columnas de la fila actualizada en el listado resultado de la pantalla listado de cuentas bancaras conectadas
                    if (!_EjecucionTareaProgramada)
                        refrescarCuenta(item, lobjGridList);


                    if (!_EjecucionTareaProgramada & tlMostrarProgressBar) 
                        progressBarActualizar();


                    lCuenta = null;
                }
                catch (Exception lEx)
                {
                    // Pasamos a la siguiente cuenta sin provocar un error del sistema
                }
            }


            FUNCTIONS._DisposeDatatable(dtErrores);
            return lbRetorno;
        }


        private void mostrarIncidenciasDescarga(DataTable ldtErrores)
        {
            Seleccionar loSel = new Seleccionar();

            // Títulos
            loSel._Titulo = "Incidencias habidas en la descarga de transacciones.";

            // Tamaño
            loSel._Boto_Aceptar = false;
            loSel._Width = 945;
            loSel._Height = 400;

            // Texto del botón de cancelar el formulario
            loSel._Texto_Cancelar = "Cerrar";

            // No modificable
            loSel._ReadOnly = true;
            loSel._Solo_lectura = true;

            // Se puede redimensionar                
            loSel._Redimensionable = true;

            // El datasource es un datatable                
            loSel._DataTable = ldtErrores;

            //Multiseleccion                                
            loSel._MultipleSeleccion = true;

            // Centrado en pantalla
            loSel.StartPosition = FormStartPosition.CenterScreen;
            loSel.ShowDialog();

        }


        private void refrescar(DataRow[] trRowList)
        {
            string lcCodigo = "";

            // Comprobamos que ha seleccionado alguna fila
            if (trRowList.Count() == 0)
            {
                FUNCTIONS._MessageBox("No ha seleccionado ningún registro en el resultado del listado.", "Reautenticar", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // Buscamos el control del listado resultado de la pantalla
            gridViewList lobjGridList = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
            if (lobjGridList == null)
                return;


            bool lbMostrarProgressBar = trRowList.Count() > 1 ? true : false;
            if (lbMostrarProgressBar)
                progressBarInicializar("Consultando estado de cuentas bancarias conectadas en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'", trRowList.Count());


            foreach (DataRow item in trRowList)
            {
                lcCodigo = Convert.ToString(item["codigo"]);

                // Refrescamos los campos de información sobre la cuenta bancaria actual
                refrescarCuenta(lcCodigo, lobjGridList);

                // Actualizamos la barra de progreso
                if (lbMostrarProgressBar) 
                    progressBarActualizar();
            }


            // Cerramos el progressBar
            if (lbMostrarProgressBar) 
                progressBarCerrar();


            // Refrescamos el listado para que se muestre correctamente el resultado
            lobjGridList.Refresh();
            lobjGridList.Refresh();
        }


        private void refrescarCuenta(string tcBanco, gridViewList toGrid)
        {
            // Llamamos al servicio y obtenemos el estado de la cuenta
            try
            {
                CuentaBancaria lCuentaBancaria = new CuentaBancaria();

                lCuentaBancaria._Codigo = tcBanco;


                // Si la cuenta no está conectada o no existe, borramos todos los campos informados
                if (!lCuentaBancaria._SbfConnected || lCuentaBancaria._Estado != ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    borrarDatosBanking(toGrid, tcBanco, !lCuentaBancaria._SbfConnected ? "No conectada" : "Cuenta inexistente");
                    return;
                }


                // Actualizamos en el listado y en el datatable les campos informados en el resultado de la llamada
                actualizarCampoValor(toGrid, tcBanco, "estado", lCuentaBancaria._SbfBankAccountStatus);
                actualizarCampoValor(toGrid, tcBanco, "fechultdesc", lCuentaBancaria._SbfDateLastDownload);
                actualizarCampoValor(toGrid, tcBanco, "fechconnex", lCuentaBancaria._SbfConnectionDate);
                actualizarCampoValor(toGrid, tcBanco, "fechinireq", Convert.ToDateTime(lCuentaBancaria._SbfRequestedStartDate).ToString("dd/MM/yyyy"));
                
                
                int lnNumTransPend = lCuentaBancaria._SbfLastTrIdAvailable - lCuentaBancaria._SbfLastTransactionId;
                actualizarCampoValor(toGrid, tcBanco, "numtranspend", lnNumTransPend);


                // 03/042026: antes era esta propiedad pero no se trataba correctamente el error cuando daba error la llamada a auth-service: lCuentaBancaria._SbfDateLastTransaction.Value;
                DateTime? ldFechaUltMov = fechaUltMov(lCuentaBancaria._Cuenta);
                if (ldFechaUltMov != null)
                    actualizarCampoValor(toGrid, tcBanco, "fechultmov", Convert.ToDateTime(ldFechaUltMov).ToString("dd/MM/yyyy"));
                else
                    actualizarCampoValor(toGrid, tcBanco, "fechultmov", null);
            }
            catch (Exception ex)
            {
                borrarDatosBanking(toGrid, tcBanco, "Error");
            }          

            
            return;
        }


        private void actualizarCampoValor(gridViewList togrid, string tcBanco, string tcCampo, object valor)
        {
            int lnIndexFila = _ResultadoOriginal.AsEnumerable().Where(x => x.Field<string>("codigo") == tcBanco).Select(x => x.Field<int>("_ids50")).First();

            
            // Actualizamos el valor del campo en el grid
            togrid.Rows[lnIndexFila].Cells[togrid.Columns[tcCampo].Index].Value = valor;
            
            
            // Actualizamos el valor en los dos dataTables del listado
            _Resultados.Rows[lnIndexFila][tcCampo] = valor != null ? valor : DBNull.Value;
            if (tcCampo == "numtranspend" && valor != null && valor != DBNull.Value && Convert.ToInt32(valor) == 0) _Resultados.Rows[lnIndexFila][tcCampo] = DBNull.Value;
            _ResultadoOriginal.Rows[lnIndexFila][tcCampo] = _Resultados.Rows[lnIndexFila][tcCampo];
        }
        

        private void borrarDatosBanking(gridViewList togrid, string tcBanco, string tcMotivo)
        {
            actualizarCampoValor(togrid, tcBanco, "estado", tcMotivo);
            actualizarCampoValor(togrid, tcBanco, "fechconnex", null);
            actualizarCampoValor(togrid, tcBanco, "fechinireq", null);
            actualizarCampoValor(togrid, tcBanco, "fechultdesc", null);
            actualizarCampoValor(togrid, tcBanco, "numtranspend", 0);
        }

        
        private DateTime? fechaUltMov(string tcCuentaCon)
        {
            DataTable ldtTransac = new DataTable();
            DateTime? ldFecha = null;

            // Obtenemos la fecha mayor (ultima transacción de concilia)
            DB.SQLExec("select max(fecha) as maxfecha from " + DB.SQLDatabase("gestion", "concilia") + " where empresa=" + DB.SQLString(_cEmpresa) + " and cuenta=" + DB.SQLString(tcCuentaCon) + " group by cuenta", ref ldtTransac);
            if (ldtTransac.Rows.Count > 0 && ldtTransac.Rows[0]["maxfecha"] != DBNull.Value)
                ldFecha = Convert.ToDateTime(ldtTransac.Rows[0]["maxfecha"]);


            // Devolvemos la fecha
            return ldFecha;
        }


        #endregion 
    }
}
