/*
 * Checks a bank payment remittance and turns its payment forecasts into a SEPA credit-transfer
 * file, paid by transfer or by cheque according to the selected radio button. _Validar checks the
 * remittance header, then each forecast line and the company data, and collects incidents into the
 * shared _oIncidencias list, which it shows in an incidents dialog. _GenerarPlantilla reads the
 * same list to skip lines whose incident is marked for exclusion. It builds an XML document of
 * evaluated template values for the other lines and records the skipped keys in Excluded.
 * _GenerarFichero passes Excluded and the form settings to the _Sepa generator, so the template
 * step must run before it for exclusions to reach the file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docscompra;
using brinoria.enumerations;
using brinoria.@global;
using brinoria.interficies;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.sepa.Forms
{
    public class frmGenerarSEPASCT : frmGenerarSEPABase
    {
        /// <summary>
        /// Remittance whose forecasts are validated and exported; only the parameterised
        /// constructor sets it.
        /// </summary>
        private RemesaBancariaPago _oRemesaPago;
        /// <summary>
        /// Forecast lines of the remittance, taken from its _Detalle; every loop in this form walks
        /// this collection.
        /// </summary>
        private RemesaBancariaPago.RemesaBancariaDetallePrevis _oPrevisiones;
        private IContainer components;
        /// <summary>
        /// Incidents found by _Validar. The list is cleared at the start of each validation, handed
        /// to frmIncid, and read later by _GenerarPlantilla to decide exclusions.
        /// </summary>
        private BindingList<MandatoIncidencia> _oIncidencias = new BindingList<MandatoIncidencia>();
        /// <summary>
        /// Field width of a purchase invoice number. It is used to left-pad the invoice so the
        /// PREVIS lookup matches the stored key.
        /// </summary>
        private int _nAnchoFactCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));

        /// <summary>
        /// Comma-separated list of quoted keys for the excluded forecasts, such as 'A', 'B'.
        /// _GenerarPlantilla rebuilds it and _GenerarFichero passes it to the generator.
        /// </summary>
        private string Excluded = "";

        #region Constructores

        /// <summary>
        /// Leaves the remittance and forecasts unset. Only the other constructor supplies the data
        /// that validation and generation read.
        /// </summary>
        public frmGenerarSEPASCT()
        {
            InitializeComponent();
        }

        public frmGenerarSEPASCT(RemesaBancariaPago toRemesa)
        {
            InitializeComponent();

            _oRemesaPago = toRemesa;
            // A direct cast, so a remittance whose detail is of another type throws
            // InvalidCastException here.
            _oPrevisiones = (RemesaBancariaPago.RemesaBancariaDetallePrevis)_oRemesaPago._Detalle;
        }

        #endregion Constructores

        /// <summary>
        /// Runs the base initialisation first, then marks the form as the SCT variant and sets its
        /// screen key.
        /// </summary>
        protected override void _Inicializar()
        {
            base._Inicializar();

            _TipoSEPA = TipoPlantillaSEPA.SCT;
            _Pantalla = "SEPA_SCT";
        }

        protected override bool _Validar()
        {
            bool lbReturn = true;
            string lcValidacion = "";
            // 1 means transfer and 2 means cheque. Each line's payment method _TipoOrdenSEPA is
            // compared against this value.
            int liProvisioningMethod = rbTipo1.Checked ? 1 : 2;

            RemesaBancariaPago.RemesaBancariaDetallePrevis.Linea liNePrevis = null;
            string lcDireccionEmpresa = string.Empty;
            string lcPoblacionEmpresa = string.Empty;
            string lcPaisEmpresa = string.Empty;

            Proveedor oProveedor = new Proveedor();

            // Cleared before any check so that running validation again does not keep stale
            // incidents.
            _oIncidencias.Clear();

            // Base-class validation runs first; if it fails, no forecast checks or dialogs happen.
            lbReturn = base._Validar();

            if (!lbReturn)
            {
                return false;
            }

            // An empty or missing forecast list is a header error that stops validation outright,
            // not an incident.
            if (_oPrevisiones == null || _oPrevisiones.Count<ILinTRel>() <= 0)
            {
                lcValidacion = "No existen previsiones relacionadas.";
            }

            var lCuenta = new CuentaBancaria(_oRemesaPago._Banco);
            // Checked only when no earlier message exists, so the first header problem is the one
            // reported.
            if (string.IsNullOrWhiteSpace(lcValidacion) && string.IsNullOrEmpty(lCuenta._CuentaIban))
            {
                lcValidacion = "La cuenta bancaria indicada en la cabecera de la remesa no tiene IBAN informado.";
            }

            if (!string.IsNullOrWhiteSpace(lcValidacion))
            {
                lcValidacion = lcValidacion + Environment.NewLine + Environment.NewLine + 
                    "Revise la información para generar el fichero SEPA.";
                _MessageBox(lcValidacion, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.No);
                // Setting None keeps the form open after the error instead of letting the button
                // close it.
                DialogResult = DialogResult.None;
                return false;
            }

            // Revisamos las previsiones
            foreach (ILinTRel loItem in _oPrevisiones)
            {
                liNePrevis = (RemesaBancariaPago.RemesaBancariaDetallePrevis.Linea)loItem;

                // A missing payment method is only informative, so the line can still be exported.
                if (string.IsNullOrWhiteSpace(liNePrevis._TipoPag))
                {
                    AddIncidencia(liNePrevis, MandatoIncidencia.TipoIncidencia.Informativa, "Previsión sin forma de pago.");
                }
                else
                {
                    FormaDePago liTipoPag = new FormaDePago(liNePrevis._TipoPag);
                    // Example: with Cheque selected (2), a line whose method has _TipoOrdenSEPA 1
                    // gets an informative incident.
                    if (liTipoPag._TipoOrdenSEPA != liProvisioningMethod)
                    {
                        AddIncidencia(liNePrevis, MandatoIncidencia.TipoIncidencia.Informativa,
                            "La forma de pago de la previsión no es " + (liProvisioningMethod == 1 ? "transferencia." : "cheque."));
                    }
                }


                Cuenta liCuenta = new Cuenta(liNePrevis._Cuenta);
                // Only a missing IBAN raises a blocking incident per line; a missing SWIFT adds no
                // incident.
                if (string.IsNullOrWhiteSpace(liCuenta._DatosRelacionados._DatosBancarios._Iban))
                {
                    AddIncidencia(liNePrevis, MandatoIncidencia.TipoIncidencia.Bloqueante, "Cuenta sin IBAN.");
                }
                else if (string.IsNullOrWhiteSpace(liCuenta._DatosRelacionados._DatosBancarios._Swift))
                {
                    liCuenta._DatosRelacionados._DatosBancarios._Swift = "";
                }

                oProveedor = new Proveedor(liNePrevis._Cuenta);
                if (oProveedor != null)
                {
                    Proveedor.Direcciones liDirecciones = oProveedor._TRelDirecciones;

                    lcDireccionEmpresa = string.Empty;
                    lcPoblacionEmpresa = string.Empty;
                    lcPaisEmpresa = string.Empty;

                    // Takes the first address entry of type 4 that has text. When one is found,
                    // town and country stay empty, so the two incidents below are raised for that
                    // supplier.
                    foreach (Proveedor.Direcciones.Direccion oDireccion in liDirecciones)
                    {
                        if (oDireccion._Tipo == 4
                            && !string.IsNullOrWhiteSpace(oDireccion._Direccion))
                        {
                            lcDireccionEmpresa = oDireccion._Direccion;
                            break;
                        }
                    }

                    // Without such an entry, falls back to the supplier's main address, town and
                    // country.
                    if (string.IsNullOrWhiteSpace(lcDireccionEmpresa))
                    {
                        lcDireccionEmpresa = oProveedor._Direccion;
                        lcPoblacionEmpresa = oProveedor._Poblacion;
                        lcPaisEmpresa = oProveedor._Pais;
                    }

                    if (!string.IsNullOrWhiteSpace(lcDireccionEmpresa))
                    {
                        clsSepa csb = new clsSepa();
                        // The parser returns street in Item1 and number in Item2; if either is
                        // blank, the address gets an informative incident.
                        var resultadoParseo = csb.ParsearDireccion(lcDireccionEmpresa);

                        string _calle = resultadoParseo.Item1;
                        string _numero = resultadoParseo.Item2;

                        if (string.IsNullOrWhiteSpace(_calle) || string.IsNullOrWhiteSpace(_numero))
                        {
                            lcValidacion = "La dirección no cumple las reglas que aplicamos para obtener la calle y número. Por favor revise la dirección del proveedor.";
                            AddIncidencia(liNePrevis, MandatoIncidencia.TipoIncidencia.Informativa, lcValidacion);
                        }
                    }

                    if (string.IsNullOrWhiteSpace(lcPoblacionEmpresa))
                    {
                        lcValidacion = "No está informada la población del proveedor. Por favor revise la población del proveedor.";
                        AddIncidencia(liNePrevis, MandatoIncidencia.TipoIncidencia.Informativa, lcValidacion);
                    }

                    if (string.IsNullOrWhiteSpace(lcPaisEmpresa))
                    {
                        lcValidacion = "No está informado el país del proveedor. Por favor revise el país del proveedor.";
                        AddIncidencia(liNePrevis, MandatoIncidencia.TipoIncidencia.Informativa, lcValidacion);
                    }
                }
            }

            // Company checks reuse the address variables and use the overload without a forecast
            // line, so these incidents belong to no line.
            if (EW_GLOBAL._Empresa != null)
            {
                lcDireccionEmpresa = EW_GLOBAL._Empresa._Direccion;
                lcPoblacionEmpresa = EW_GLOBAL._Empresa._Poblacion;
                lcPaisEmpresa = EW_GLOBAL._Empresa._Pais;

                if (!string.IsNullOrWhiteSpace(lcDireccionEmpresa))
                {
                    clsSepa csb = new clsSepa();
                    var resultadoParseo = csb.ParsearDireccion(lcDireccionEmpresa);

                    string _calle = resultadoParseo.Item1;
                    string _numero = resultadoParseo.Item2;


                    if (string.IsNullOrWhiteSpace(_calle) || string.IsNullOrWhiteSpace(_numero))
                    {
                        lcValidacion = "La dirección no cumple las reglas que aplicamos para obtener la calle y número. Por favor revise la dirección de la empresa.";
                        AddIncidencia(lcValidacion, MandatoIncidencia.TipoIncidencia.Informativa);
                    }
                }
                
                if (string.IsNullOrWhiteSpace(lcPoblacionEmpresa))
                {
                    lcValidacion = "No está informada la población de la empresa. Por favor revise la población de la empresa.";
                    // A missing company town is blocking, while the address and country problems
                    // are only informative.
                    AddIncidencia(lcValidacion, MandatoIncidencia.TipoIncidencia.Bloqueante);
                }

                if (string.IsNullOrWhiteSpace(lcPaisEmpresa))
                {
                    lcValidacion = "No está informado el país de la empresa. Por favor revise el país de la empresa.";
                    AddIncidencia(lcValidacion, MandatoIncidencia.TipoIncidencia.Informativa);
                }
            }

            // Mostramos las incidencias
            if (_oIncidencias.Count > 0)
            {
                // The dialog shares _oIncidencias and the target file path. Blocking incidents do
                // not by themselves make this method return false; only base validation or
                // cancelling the dialog does.
                frmIncid loFrmIncid = new frmIncid(_oIncidencias);
                loFrmIncid._IncidenciasPagos = true;
                loFrmIncid._FilePath = txtSelFicheroSEPA._Text;
                loFrmIncid.ShowDialog();
                if (DialogResult.Cancel == loFrmIncid.DialogResult)
                {
                    lbReturn = false;
                }
            }

            return lbReturn;
        }

        /// <summary>
        /// Copies the forecast's identity and due date into the incident. It stores the line itself
        /// in _ObjetoAsociado so _GenerarPlantilla can match it back. Each incident starts with
        /// _Excluir false.
        /// </summary>
        private void AddIncidencia(RemesaBancariaPago.RemesaBancariaDetallePrevis.Linea toPrev, MandatoIncidencia.TipoIncidencia tipoIncidencia, string tcIncidencia)
        {
            MandatoIncidencia oIncid = new MandatoIncidencia();

            oIncid._Factura = toPrev._Factura;
            oIncid._Orden = toPrev._Orden;
            oIncid._Periodo = toPrev._Periodo;
            oIncid._Cliente = toPrev._Cuenta;

            oIncid._NombreCliente = toPrev._NombreCuenta;
            
            oIncid._FechaVencim = toPrev._Vencim;

            oIncid._Incidencia = tcIncidencia;
            oIncid._Excluir = false;
            oIncid._TipoIncidencia = tipoIncidencia;
            oIncid._ObjetoAsociado = toPrev;

            _oIncidencias.Add(oIncid);
        }

        /// <summary>
        /// Company-level incident carrying only text and severity; it has no line fields and no
        /// associated object.
        /// </summary>
        private void AddIncidencia(string tcIncidencia, MandatoIncidencia.TipoIncidencia tipoIncidencia)
        {
            MandatoIncidencia oIncid = new MandatoIncidencia();

            oIncid._Incidencia = tcIncidencia;
            oIncid._Excluir = false;
            oIncid._TipoIncidencia = tipoIncidencia;

            _oIncidencias.Add(oIncid);
        }

        /// <summary>
        /// Fills the generator from the form and remittance, runs it, and judges success by whether
        /// the output file exists.
        /// </summary>
        protected override bool _GenerarFichero()
        {
            string lcFicheroSEPA = txtSelFicheroSEPA._Text;
            DateTime lDate = txtFecha.Value;

            // Propiedades del generador específico
            _Sepa._EW_SepaType = "SEPA";
            _Sepa._SEPA_Type = GenerationTypeEnum.Transferencias;

            // Year and company come from global variables and are passed as strings.
            _Sepa._EW_year = EW_GLOBAL._GetVariable("wc_any").ToString();
            _Sepa._EW_Company = EW_GLOBAL._GetVariable("wc_empresa").ToString();

            // Convert.ToInt32 throws if the remittance number is not numeric.
            _Sepa._EW_Remittance_Number = Convert.ToInt32(_oRemesaPago._Numero);
            _Sepa._EW_Remittance_Bank = _oRemesaPago._Banco;

            _Sepa._EW_File_Sepa = lcFicheroSEPA;
            _Sepa._EW_Date_Charge = lDate;
            _Sepa._EW_Use_Expiration_Date = false;
            _Sepa._EW_Remittance_Type = rbTipo1.Checked ? TransferTypeEnum.Transferencias : TransferTypeEnum.Cheques;

            // Holds whatever the last _GenerarPlantilla run produced; it stays empty if that step
            // has not run.
            _Sepa._Excluded = Excluded;

            // Generamos lo que podamos
            _Sepa._Generate();

            // A missing path or file means failure, whatever messages the generator set.
            if (string.IsNullOrWhiteSpace(_Sepa._EW_File_Sepa) || !System.IO.File.Exists(_Sepa._EW_File_Sepa))
            {
                _MessageBox("Error al generar el fichero SEPA. Revise la información para corregir las incidencias graves.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.No);
                return false;
            }

            // Mostramos errores
            if (!string.IsNullOrEmpty(_Sepa._Error_Message))
            {
                _MessageBox(_Sepa._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else
            {
                _Sepa._View_Incidents();

            }

            return true;
        }

        /// <summary>
        /// Builds the template XML: a previsiones root with one prevision per forecast that is not
        /// excluded. Each holds a key and one tag per template detail row.
        /// </summary>
        protected override bool _GenerarPlantilla()
        {
            EvaluadorExpresiones oEval = new EvaluadorExpresiones();

            PlantillaSepa oPlant = new PlantillaSepa();
            oPlant._Load(txtPlantillaSEPA._Codigo);

            XmlDocument oXmlDoc = new XmlDocument();

            XmlDeclaration xmldecl = oXmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            oXmlDoc.AppendChild(xmldecl);

            XmlNode oPrevisiones = oXmlDoc.CreateElement("previsiones");
            oXmlDoc.AppendChild(oPrevisiones);

            bool incluido = false;
            // Reset on each run so that keys from an earlier attempt are not passed on.
            Excluded = "";
            string coma = "";
            
            foreach (RemesaBancariaPago.RemesaBancariaDetallePrevis.Linea oPrev in _oPrevisiones)
            {
                bool excluir = false;
                // Si esta incidencia no es bloqueante y pendiente de confirmación, la incluimos con la exclusión
                foreach (MandatoIncidencia incidencia in _oIncidencias.Where(i => i._TipoIncidencia != MandatoIncidencia.TipoIncidencia.Bloqueante).ToList())
                {
                    // Only incidents created by the per-line overload have an associated object.
                    // Company-level incidents are skipped by the filter only when they are
                    // Bloqueante, so an Informativa company incident with a null associated object
                    // reaches this check and is skipped here.
                    if (incidencia._ObjetoAsociado != null && incidencia._ObjetoAsociado.Equals(oPrev))
                    {
                        // The line is dropped at the first matching incident flagged for
                        // exclusion. Matching incidents that are not flagged leave it included.
                        excluir = incidencia._Excluir;
                        if (excluir)
                        {
                            // Key is company, account, invoice, order and pending with no padding,
                            // followed by the issue date as yyyyMMdd. For example, month 3 and day
                            // 5 give 0305.
                            Excluded = Excluded + coma + "'" + oPrev._Empresa.Trim() + oPrev._Cuenta.ToString().Trim() + oPrev._Factura.Trim() + oPrev._Orden.ToString().Trim() + oPrev._Pendiente.ToString().Trim() + oPrev._Emision.Value.Year.ToString() + oPrev._Emision.Value.Month.ToString().PadLeft(2, '0') + oPrev._Emision.Value.Day.ToString().PadLeft(2, '0') + "'";
                            coma = ", ";
                            break;
                        }
                    }
                }

                if (!excluir)
                {

                    // Set when at least one line is written; without it no file is generated.
                    incluido = true;
                    //***********************************************************************
                    // preparamos variables necesarias
                    oEval._Entornos = new List<object>();

                    oEval._Entornos.Add(oPrev);
                    oEval._Entornos.Add(_oPrevisiones);

                    oEval._Entornos.Add(new Proveedor(oPrev._Cuenta));

                    Dictionary<string, Dictionary<string, object>> entorno = new Dictionary<string, Dictionary<string, object>>();

                    // Reads the raw PREVIS row using the stored key format. The invoice is
                    // space-padded to _nAnchoFactCompra and order and pending are zero-padded to
                    // 3, so order 7 becomes 007.
                    Dictionary<string, object> previs = DB.SQLREGValor("PREVIS", new string[] { "empresa", "proveedor", "factura", "numereb", "pendiente", "emision" }, new object[] { oPrev._Empresa.Trim(), oPrev._Cuenta.ToString().Trim(), oPrev._Factura.Trim().PadLeft(_nAnchoFactCompra, ' '), oPrev._Orden.ToString().Trim().PadLeft(3, '0'), oPrev._Pendiente.ToString().Trim().PadLeft(3, '0'), oPrev._Emision.Value.Year.ToString() + oPrev._Emision.Value.Month.ToString().PadLeft(2, '0') + oPrev._Emision.Value.Day.ToString().PadLeft(2, '0') }, "COMUNES");
                    // Raw supplier row by code, so template expressions can reach previs and
                    // proveed fields by name.
                    Dictionary<string, object> proveed = DB.SQLREGValor("PROVEED", "CODIGO", oPrev._Cuenta, "GESTION");

                    entorno.Add("previs", previs);
                    entorno.Add("proveed", proveed);

                    oEval._Entornos.Add(entorno);

                    XmlNode nodoPrevision = oXmlDoc.CreateElement("prevision");
                    oPrevisiones.AppendChild(nodoPrevision);

                    XmlNode nodoKey = oXmlDoc.CreateElement("key");
                    // This key pads the invoice to a fixed 20 characters and zero-pads order and
                    // pending, unlike the unpadded keys in Excluded.
                    nodoKey.InnerText = oPrev._Empresa.Trim() + oPrev._Cuenta.ToString().Trim() + oPrev._Factura.Trim().PadLeft(20, ' ') + oPrev._Orden.ToString().Trim().PadLeft(3, '0') + oPrev._Pendiente.ToString().Trim().PadLeft(3, '0') + oPrev._Emision.Value.Year.ToString() + oPrev._Emision.Value.Month.ToString().PadLeft(2, '0') + oPrev._Emision.Value.Day.ToString().PadLeft(2, '0');
                    nodoPrevision.AppendChild(nodoKey);

                    // Each template detail row becomes a tag holding its node, group node, field
                    // name and the expression in _Valor evaluated against the environments above.
                    foreach (PlantillaSepa.PlantillaSepaDetalle oDetalle in oPlant._Detalle)
                    {
                        XmlNode nodoTag = oXmlDoc.CreateElement("tag");
                        nodoPrevision.AppendChild(nodoTag);

                        XmlNode nodoDetalle = oXmlDoc.CreateElement("nodo");
                        nodoDetalle.InnerText = oDetalle._Nodo.Trim();
                        nodoTag.AppendChild(nodoDetalle);

                        XmlNode nodoDetalleGrupo = oXmlDoc.CreateElement("nodogrupo");
                        nodoDetalleGrupo.InnerText = oDetalle._NodoGrupo.Trim();
                        nodoTag.AppendChild(nodoDetalleGrupo);

                        XmlNode nodoCampo = oXmlDoc.CreateElement("campo");
                        nodoCampo.InnerText = oDetalle._Campo.Trim();
                        nodoTag.AppendChild(nodoCampo);

                        XmlNode nodoValor = oXmlDoc.CreateElement("valor");
                        nodoValor.InnerText = oEval._Evaluar(oDetalle._Valor.Trim());
                        nodoTag.AppendChild(nodoValor);
                    }
                }
            }

            // If every line was excluded, no XML is handed over and the method returns false.
            if (!incluido)
            {
                _MessageBox("No se ha incluido ninguna previsión. No se ha generado el fichero SEPA.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            // Hands the XML to the generator, which _GenerarFichero then runs.
            _Sepa._DatosPlantilla = oXmlDoc;

            return true;
        }

        /// <summary>
        /// Disposes designer components only when called from Dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions and labels the controls inherited from the base form. rbTipo1 is Transferencia
        /// and rbTipo2 is Cheque, which is the choice _Validar and _GenerarFichero read.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmGenerarSEPASCT));
            ((ISupportInitialize)_oErrorProvider).BeginInit();
            SuspendLayout();
            // 
            // lblTipo
            // 
            lblTipo.TabIndex = 0;
            // 
            // lblFecha
            // 
            lblFecha.Size = new Size(102, 17);
            lblFecha.TabIndex = 3;
            lblFecha.Text = "Fecha ejecución:";
            // 
            // lblPlantilla
            // 
            lblPlantilla.TabIndex = 5;
            // 
            // rbTipo1
            // 
            rbTipo1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            rbTipo1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            rbTipo1.Location = new Point(137, 16);
            rbTipo1.Size = new Size(103, 21);
            rbTipo1.TabIndex = 1;
            rbTipo1.Text = "Transferencia";
            // 
            // rbTipo2
            // 
            rbTipo2._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            rbTipo2._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            rbTipo2.Location = new Point(267, 16);
            rbTipo2.Size = new Size(70, 21);
            rbTipo2.TabIndex = 2;
            rbTipo2.Text = "Cheque";
            // 
            // txtSelFicheroSEPA
            // 
            txtSelFicheroSEPA.Location = new Point(137, 129);
            txtSelFicheroSEPA.TabIndex = 8;
            // 
            // txtPlantillaSEPA
            // 
            txtPlantillaSEPA._Browser_Usar_Extensiones = eUsarExtensionesBrowser.Default;
            txtPlantillaSEPA.Location = new Point(137, 92);
            txtPlantillaSEPA.TabIndex = 6;
            // 
            // txtFecha
            // 
            txtFecha.Location = new Point(137, 51);
            txtFecha.TabIndex = 4;
            // 
            // btDocCancelar1
            // 
            btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            btDocCancelar1.Image = (Image)resources.GetObject("btDocCancelar1.Image");
            btDocCancelar1.Location = new Point(658, 184);
            btDocCancelar1.TabIndex = 10;
            // 
            // btSalir1
            // 
            btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            btSalir1.Image = (Image)resources.GetObject("btSalir1.Image");
            btSalir1.Location = new Point(679, 184);
            // 
            // btDocAceptar1
            // 
            btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            btDocAceptar1.Image = (Image)resources.GetObject("btDocAceptar1.Image");
            btDocAceptar1.Location = new Point(533, 184);
            btDocAceptar1.TabIndex = 9;
            // 
            // frmGenerarSEPASCT
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(790, 240);
            Name = "frmGenerarSEPASCT";
            Text = "Generar SEPA-SCT";
            Controls.SetChildIndex(btSalir1, 0);
            Controls.SetChildIndex(btDocCancelar1, 0);
            Controls.SetChildIndex(btDocAceptar1, 0);
            Controls.SetChildIndex(lblTipo, 0);
            Controls.SetChildIndex(lblFecha, 0);
            Controls.SetChildIndex(lblPlantilla, 0);
            Controls.SetChildIndex(lblRuta, 0);
            Controls.SetChildIndex(rbTipo1, 0);
            Controls.SetChildIndex(rbTipo2, 0);
            Controls.SetChildIndex(txtSelFicheroSEPA, 0);
            Controls.SetChildIndex(txtPlantillaSEPA, 0);
            Controls.SetChildIndex(txtFecha, 0);
            ((ISupportInitialize)_oErrorProvider).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
