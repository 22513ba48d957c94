/*
 * Loads the modification record of a certified invoice, shows it on the dialog and, on accept,
 * turns it into a new certification. ObtenerDatos replaces `_Negocio._ModifDocuCertifVerifactu`,
 * which is the single object that every control binding in Binding_Pagina points to. Undo clears
 * those bindings and calls Binding_Pagina again, so the controls are rebound to the freshly
 * fetched object. Accept copies the exemptions grid back into the record, validates and asks for
 * confirmation. It then calls the invoice add-on to certify the change and unloads and reloads the
 * invoice.
 */
using gardenix.factucert.Negocio.Clases;
using static gardenix.factucert.Negocio.Clases.ConfigFactuCert;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Visual.UserControls;
using brinoria.contabilidad;
using brinoria.contabilidad.UserControls;
using brinoria.db;
using brinoria.docsven;
using brinoria.functions;
using brinoria.objetos;
using brinoria.txtbox;
using brinoria.txtbox.Clases;
using brinoria.txtbox.UserControls;
using CallaBex.S50.Modelos.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmModifDocuCertifVerifactu : brinoria.formul.Forms.FormDialog
    {
        #region Atributos y propiedades


        #endregion

        #region Métodos

        private void Binding_Pagina()
        {
            // Fetches a new record object first, so every Add below binds to the current data.
            ObtenerDatos();

            #region Pestaña Resumen

            // The summary fields are copied as plain text, not bound, so each call rewrites them.
            txtFechaHoraRegistro.Text = _Negocio._ModifDocuCertifVerifactu.Hora_Huso;
            txtEstadoCertificacion.Text = _Negocio._ModifDocuCertifVerifactu.EstadoTexto;

            #endregion

            #region Pestaña Datos de la Factura

            #region Datos de la empresa 

            // The indexer returns null when no binding exists on that property. An existing
            // binding keeps the object it was created with, so ReadValue only refreshes from that
            // earlier object, not from the one ObtenerDatos just fetched.
            if (txtApellidosRazonSocEmpresa.DataBindings["Text"] != null)
            {
                txtApellidosRazonSocEmpresa.DataBindings[0].ReadValue();
            }
            else
            {
                // With formattingEnabled set to true, the value is converted and formatted between
                // the property type and the text.
                txtApellidosRazonSocEmpresa.DataBindings.Add("Text", _Negocio._ModifDocuCertifVerifactu, "Razon_Social_Empresa", true);
            }
            if (txtNombreEmpresa.DataBindings["Text"] != null)
            {
                txtNombreEmpresa.DataBindings[0].ReadValue();
            }
            else
            {
                txtNombreEmpresa.DataBindings.Add("Text", _Negocio._ModifDocuCertifVerifactu, "Nombre_Empresa", true);
            }
            if (txtNifEmpresa.DataBindings["Text"] != null)
            {
                txtNifEmpresa.DataBindings[0].ReadValue();
            }
            else
            {
                txtNifEmpresa.DataBindings.Add("Text", _Negocio._ModifDocuCertifVerifactu, "NIF_Empresa", true);
            }

            #endregion

            #region Otros Campos Obligatorios
            if (txtDescripcionFactura.DataBindings["Text"] != null)
            {
                txtDescripcionFactura.DataBindings[0].ReadValue();
            }
            else
            {
                txtDescripcionFactura.DataBindings.Add("Text", _Negocio._ModifDocuCertifVerifactu, "Descripcion_Factura", true);
            }
            // Binds SelectedValue, so the stored code must equal a row of the combo's table,
            // including any padding, for an item to be selected.
            if (ewcmbRegAcuerdoFacturacion.DataBindings["SelectedValue"] != null)
            {
                ewcmbRegAcuerdoFacturacion.DataBindings[0].ReadValue();
            }
            else
            {
                ewcmbRegAcuerdoFacturacion.DataBindings.Add("SelectedValue", _Negocio._ModifDocuCertifVerifactu, "Registro_Acuerdo_Facturacion", true);
            }
            if (ewcmbRegAcuerdoSistemaInformatico.DataBindings["SelectedValue"] != null)
            {
                ewcmbRegAcuerdoSistemaInformatico.DataBindings[0].ReadValue();
            }
            else
            {
                ewcmbRegAcuerdoSistemaInformatico.DataBindings.Add("SelectedValue", _Negocio._ModifDocuCertifVerifactu, "Acuerdo_Sistema_Informatico", true);
            }

            #endregion

            #region Datos del cliente

            if (txtNombreCliente.DataBindings["Text"] != null)
            {
                txtNombreCliente.DataBindings[0].ReadValue();
            }
            else
            {
                txtNombreCliente.DataBindings.Add("Text", _Negocio._ModifDocuCertifVerifactu, "Nombre_Cliente", true);
            }
            if (txtNifCliente.DataBindings["Text"] != null)
            {
                txtNifCliente.DataBindings[0].ReadValue();
            }
            else
            {
                txtNifCliente.DataBindings.Add("Text", _Negocio._ModifDocuCertifVerifactu, "NIF_Cliente", true);
            }
            // The country control is bound through its custom `_Codigo` property rather than Text.
            if (txtPaisCliente.DataBindings["_Codigo"] != null)
            {
                txtPaisCliente.DataBindings[0].ReadValue();
            }
            else
            {
                txtPaisCliente.DataBindings.Add("_Codigo", _Negocio._ModifDocuCertifVerifactu, "Pais_Cliente", true);
            }

            // SelectedIndex is bound, so the stored value is treated as a position in the list.
            // CargarComboTipoIdenFiscal adds the items in Enum.GetValues order, which is ascending
            // underlying value.
            if (ewcmbTipoIdenFiscalCliente.DataBindings["SelectedIndex"] != null)
            {
                ewcmbTipoIdenFiscalCliente.DataBindings[0].ReadValue();
            }
            else
            {
                ewcmbTipoIdenFiscalCliente.DataBindings.Add("SelectedIndex", _Negocio._ModifDocuCertifVerifactu, "Tipo_Identificacion_Fiscal", true);
            }
            #endregion

            #region Datos Secundarios

            if (ewcmbMotivoRectificativa.DataBindings["_Codigo"] != null)
            {
                ewcmbMotivoRectificativa.DataBindings[0].ReadValue();
            }
            else
            {
                ewcmbMotivoRectificativa.DataBindings.Add("_Codigo", _Negocio._ModifDocuCertifVerifactu, "Motivo_Rectificacion", true);
            }
            if (ewcmbCausaOperacionNoSujeta.DataBindings["SelectedIndex"] != null)
            {
                ewcmbCausaOperacionNoSujeta.DataBindings[0].ReadValue();
            }
            else
            {
                ewcmbCausaOperacionNoSujeta.DataBindings.Add("SelectedIndex", _Negocio._ModifDocuCertifVerifactu, "Causa_Operacion_No_Sujeta", true);
            }
            if (ewtxtBaseExenta.DataBindings["Text"] != null)
            {
                ewtxtBaseExenta.DataBindings[0].ReadValue();
            }
            else
            {
                ewtxtBaseExenta.DataBindings.Add("Text", _Negocio._ModifDocuCertifVerifactu, "Importe_Operacion_Exenta", true);
            }


            // The exemptions grid is not data-bound. It is filled from the serialized
            // `Causa_Operacion_Exenta` text, and btDocAceptar1_Click serializes it back into the
            // record.
            mtgDesgloseExenciones._DatosExenta = _DeserializeDesgloseExenciones(_Negocio._ModifDocuCertifVerifactu.Causa_Operacion_Exenta);
            mtgDesgloseExenciones._ModoModificar = true;
            #endregion
            #endregion

        }

        private void CargarComboTipoIdenFiscal()
        {
            // Maps each enum value's description to the value, so the combo shows the text and
            // returns the enum. A repeated description would make Add throw.
            Dictionary<String, TipoIdentificacionFiscal> oDictionary = new Dictionary<String, TipoIdentificacionFiscal>();

            foreach (TipoIdentificacionFiscal item in Enum.GetValues(typeof(TipoIdentificacionFiscal)))
                oDictionary.Add(item.__GetDescription(), item);

            ewcmbTipoIdenFiscalCliente.DisplayMember = "Key";
            ewcmbTipoIdenFiscalCliente.ValueMember = "Value";

            // ToList turns the dictionary into KeyValuePair items, which is what the "Key" and
            // "Value" member names refer to.
            ewcmbTipoIdenFiscalCliente.DataSource = oDictionary.ToList();
        }

        private void CargarComboAcuerdos()
        {
            DataTable table = new DataTable();
            // A one-column table serves as the data source for both agreement combos.
            table.Columns.Add("Codigo", typeof(string));

            ConfigFactuCertModelo.Acuerdos listaAcuerdosFacturacion = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._AcuerdosFacturacion;
            // The first row is a blank string as wide as the modautoriz column. For example, a
            // width of 4 gives four spaces, so a record whose code is stored as spaces only still
            // matches an item.
            int anchura1 = DB.SQLAnchuraCampo("factucert", "fcfactuven", "modautoriz");
            String dato1 = new String(' ', anchura1);
            table.Rows.Add(dato1);

            foreach (ConfigFactuCertModelo.Acuerdos.Acuerdo acuerdo in listaAcuerdosFacturacion)
            {
                // Codes that are null, empty or whitespace are skipped, so the leading padded row
                // is the only blank option. Codes in this list are trimmed before they are added.
                if (!String.IsNullOrWhiteSpace(acuerdo._Codigo))
                {
                    table.Rows.Add(acuerdo._Codigo.Trim());
                }
            }

            ewcmbRegAcuerdoFacturacion.DataSource = table;

            // DataTable column lookup ignores case here, so "codigo" resolves to the "Codigo"
            // column.
            this.ewcmbRegAcuerdoFacturacion.ValueMember = "codigo";
            this.ewcmbRegAcuerdoFacturacion.DisplayMember = "codigo";


            DataTable table2 = new DataTable();
            table2.Columns.Add("Codigo", typeof(string));

            ConfigFactuCertModelo.Acuerdos listaAcuerdosSistemaInformatico = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._AcuerdosSistemaInformatico;
            // The same padded blank entry is built for the second agreement list, this time using
            // the width of the modautorif column.
            int anchura2 = DB.SQLAnchuraCampo("factucert", "fcfactuven", "modautorif");
            String dato2 = new String(' ', anchura2);
            table2.Rows.Add(dato2);

            foreach (ConfigFactuCertModelo.Acuerdos.Acuerdo acuerdo in listaAcuerdosSistemaInformatico)
            {
                if (!String.IsNullOrWhiteSpace(acuerdo._Codigo))
                {
                    // Codes in this second list are added as they come, without Trim.
                    table2.Rows.Add(acuerdo._Codigo);
                }
            }

            ewcmbRegAcuerdoSistemaInformatico.DataSource = table2;

            this.ewcmbRegAcuerdoSistemaInformatico.ValueMember = "codigo";
            this.ewcmbRegAcuerdoSistemaInformatico.DisplayMember = "codigo";
        }

        private void CargarComboCausaOperacionNoSujeta()
        {
            Dictionary<String, CausaOperacionNoSujetaModelos> oDictionary = new Dictionary<String, CausaOperacionNoSujetaModelos>();

            foreach (CausaOperacionNoSujetaModelos item in Enum.GetValues(typeof(CausaOperacionNoSujetaModelos)))
                oDictionary.Add(item.__GetDescription(), item);

            ewcmbCausaOperacionNoSujeta.DisplayMember = "Key";
            ewcmbCausaOperacionNoSujeta.ValueMember = "Value";

            ewcmbCausaOperacionNoSujeta.DataSource = oDictionary.ToList();
        }

        private void CargarComboCausaOperacionExenta()
        {
            Dictionary<String, CausaOperacionSujetaExentaModelos> oDictionary = new Dictionary<String, CausaOperacionSujetaExentaModelos>();

            // Builds description-to-value pairs from CausaOperacionSujetaExentaModelos. A
            // duplicate description would throw on Add.
            foreach (CausaOperacionSujetaExentaModelos item in Enum.GetValues(typeof(CausaOperacionSujetaExentaModelos)))
                oDictionary.Add(item.__GetDescription(), item);

            ewcmbCausaOperacionNoSujeta.DisplayMember = "Key";
            ewcmbCausaOperacionNoSujeta.ValueMember = "Value";

            ewcmbCausaOperacionNoSujeta.DataSource = oDictionary.ToList();
        }

        
        private void ObtenerDatos()
        {
            // Looks up the invoice record by document type, the form's `_cAny` and `_cEmpresa`
            // values and the number typed in txtNumero. The result replaces the shared record
            // object.
            _Negocio._ModifDocuCertifVerifactu = _Negocio._GetModifDocuCertifVerifactu(TipoDocumentoCertificar.Factura, _cAny, _cEmpresa, txtNumero.Text);
        }

        private void ewcmdDeshacer_Click(object sender, EventArgs e)
        {
            // eliminamos los databindings asociados a los datos del registro de documentos
            txtApellidosRazonSocEmpresa.DataBindings.Clear();
            // Every binding that Binding_Pagina creates is removed. Otherwise the ReadValue branch
            // would run, and the controls would stay tied to the previous record object instead of
            // the newly fetched one.
            txtNombreEmpresa.DataBindings.Clear();
            txtNifEmpresa.DataBindings.Clear();

            txtDescripcionFactura.DataBindings.Clear();

            txtNombreCliente.DataBindings.Clear();
            txtNifCliente.DataBindings.Clear();
            txtPaisCliente.DataBindings.Clear();
            ewcmbTipoIdenFiscalCliente.DataBindings.Clear();

            ewcmbMotivoRectificativa.DataBindings.Clear();
            ewcmbCausaOperacionNoSujeta.DataBindings.Clear();
            ewcmbRegAcuerdoFacturacion.DataBindings.Clear();
            ewcmbRegAcuerdoSistemaInformatico.DataBindings.Clear();
            ewtxtBaseExenta.DataBindings.Clear();

            // Fetches the record again and recreates all bindings, which discards any unsaved
            // edits.
            Binding_Pagina();
        }

        private void ewcmdVerRegistroCertificacion_Click(object sender, EventArgs e)
        {
            // Opens the certification form for the same business document, starting on its
            // certification record tab.
            frmFacturaCertifica ofrmFacturaCertifica = new frmFacturaCertifica(_Negocio._Documento);
            ofrmFacturaCertifica._PageInicial = "tabPageRegistroCertificacion";
            ofrmFacturaCertifica._ShowDialog();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Guardamos el DatagridView de Exenciones
            _Negocio._ModifDocuCertifVerifactu.Causa_Operacion_Exenta = _SerializeDesgloseExenciones(mtgDesgloseExenciones._DatosExenta);

            // Validamos los datos antes de guardar
            if (!validaciones())
            {
                // DialogResult None keeps the dialog open so the user can correct the data.
                DialogResult = DialogResult.None;
                return;
            }

            // The default button is No (Button2). Answering No closes the dialog with Cancel and
            // makes no changes.
            if (FUNCTIONS._MessageBox("Este proceso genera una nueva certificación con los datos modificados de la factura." + Environment.NewLine + Environment.NewLine + "¿Desea modificar los datos de la factura certificada?",
                "Modificación de documento certificado",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2,
                null) == DialogResult.No)
            {
                // Cancel closes the dialog without certifying.
                DialogResult = DialogResult.Cancel;
                return;
            }
           
            // Cargo los datos en el HEADER
            ((ExtensionFacturaVenta)((dynamic)_Negocio._Documento)._Addons[FACTUCERT._NombreAddOn])._CertificarModificacionFactura(_Negocio, true);

            // Descargo y vuelvo a cargar los datos de la factura
            string empresa = ((dynamic)_Negocio._Documento)._Empresa;
            // Company, letter and number are read before unloading, so the same invoice can be
            // located again.
            string letra = ((dynamic)_Negocio._Documento)._Letra;
            // These three values identify the invoice for the reload below.
            string numero = ((dynamic)_Negocio._Documento)._Numero;
            ((dynamic)_Negocio._Documento)._DescargarDatos();
            ((obveVanFRA)_Negocio._Documento)._Load(empresa, numero, letra, "GESTION");
        }

        #endregion
    }
}
