using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.ewbase;
using brinoria.global.Diccionarios;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.contabilidad.UserControls
{
	public partial class MantegridReferenciasCatastrales : UserControl
	{
        #region métodos auxiliares



        private IAsientosDatosReferenciaCatastral ObtenerLineaReferencia()
        {
            IAsientosDatosReferenciaCatastral oLinReferCat = null;

            if (mtgReferencias._Grid.CurrentCell != null)
            {
                DataGridViewCell oCurCell = mtgReferencias._Grid.CurrentCell;
                if (oCurCell != null)
                {
                    IAsientosDatosReferenciaCatastral IlinAsientoReferencia = (IAsientosDatosReferenciaCatastral)oCurCell.OwningRow.DataBoundItem;
                    oLinReferCat = IlinAsientoReferencia;
                }
            }
            return oLinReferCat;
        }

        private BindingList<IAsientosDatosReferenciaCatastral> LineasReferenciasCatastrales()
        {
            List<IAsientosDatosReferenciaCatastral> odatosReferencias = new List<IAsientosDatosReferenciaCatastral>();
            if (this._oDatosReferenciaCatastral != null)
            {
                odatosReferencias =
               (from oRefCatastral in _oDatosReferenciaCatastral
                where !oRefCatastral._DeleteRef
                select oRefCatastral).ToList<IAsientosDatosReferenciaCatastral>();
            }
            else if (this._oAsientoBind != null && _oAsientoBind._DatosReferenciaCatastral != null)
            {
                odatosReferencias =
                  (from oRefCatastral in _oAsientoBind._DatosReferenciaCatastral
                   where !oRefCatastral._DeleteRef
                   select oRefCatastral).ToList<IAsientosDatosReferenciaCatastral>();
            }

            BindingList<IAsientosDatosReferenciaCatastral> listaFilt = new BindingList<IAsientosDatosReferenciaCatastral>(odatosReferencias);

            _Reload();
            return listaFilt;
        }

        #endregion

        #region Mantegrid
        private void mtgReferencias__F4_AfterClick(object sender, bool tlAceptar, ref btBrowser toBrowser)
        {
            string lsCodigo = "";
            string lsReferencia = "";
            Dictionary<string, object> loCodigosDiccionario = null;

            if (!tlAceptar) { return; }
            if (_obtBrowRefCat._CodigosDiccionario != null && _obtBrowRefCat._CodigosDiccionario.Count > 1)
            {
                loCodigosDiccionario = _obtBrowRefCat._CodigosDiccionario;
            }
            else
            {
                loCodigosDiccionario = toBrowser._CodigosDiccionario;
            }

            if (loCodigosDiccionario != null && loCodigosDiccionario.Count > 1)
            {
                lsCodigo = Convert.ToString(loCodigosDiccionario["CODIGO"]);
                lsReferencia = Convert.ToString(loCodigosDiccionario["REFERENCIA"]);
            }

            if (!String.IsNullOrWhiteSpace(lsReferencia))
            {
                this.mtgReferencias._Grid.Rows[mtgReferencias._CurrentCel.RowIndex].Cells["_Codigo"].Value = lsCodigo;
                this.mtgReferencias._Grid.Rows[mtgReferencias._CurrentCel.RowIndex].Cells["_Referencia"].Value = lsReferencia;
                this.mtgReferencias._Grid.Refresh();
                this.mtgReferencias._Grid.Focus();
            }
        }

        private void mtgReferencias__Row_Ok(DataGridViewRow tdgvRowLastInsert, ref bool tlOk)
        {

            if (mtgReferencias._Grid.RowCount > 0)
            {
                if (String.IsNullOrWhiteSpace(Convert.ToString(tdgvRowLastInsert.Cells["_Codigo"].Value)))
                {
                    tlOk = false;
                }
                if (Convert.ToDecimal(tdgvRowLastInsert.Cells["_Importe"].Value) == 0)
                {
                    tlOk = false;
                }
            }

        }
        #endregion

        private void BtRepartirImpFactura_Click(object sender, EventArgs e)
        {
            RepartirImporteFactura();
            _Reload();
        }

        #region Métodos

        private void _Reload()
        {
            var loMascaraTotal = new ewMascara(KeyDiccionarioMascara.wc_total);

            this.txtBaseImponible.Text = this._BaseImponibleDocumento.ToString(loMascaraTotal._Mascara_Net);
            this.txtCuotaIva.Text = this._CuotaIvaDocumento.ToString(loMascaraTotal._Mascara_Net);

            var loImporteRepar = this._ImporteDocumentoRepar;
            var lnBaseRepar = this._BaseImponibleRepar;
            var lnCuotaIvaRepar = this._CuotaIvaRepar;

            this.txtBaseImponibleRepar.Text = lnBaseRepar.ToString(loMascaraTotal._Mascara_Net);
            this.txtCuotaIvaRepar.Text = lnCuotaIvaRepar.ToString(loMascaraTotal._Mascara_Net);
            EstadoControles();
        }

        private void EstadoControles()
        {
            txtBaseImponible.ReadOnly = true;
            txtCuotaIva.ReadOnly = true;
            txtBaseImponibleRepar.ReadOnly = true;
            txtCuotaIvaRepar.ReadOnly = true;
        }

        private void _CambiarColorBaseImponibleRepar(Color foreColor)
        {
            this.txtBaseImponibleRepar._PropiedadesDeEstilos._ColorFuente = foreColor;
            this.txtBaseImponibleRepar._PropiedadesDeEstilos._ColorFuenteBloqueado = foreColor;
        }
        private void _CambiarCuotaIvaRepar(Color foreColor)
        {
            this.txtCuotaIvaRepar._PropiedadesDeEstilos._ColorFuente = foreColor;
            this.txtCuotaIvaRepar._PropiedadesDeEstilos._ColorFuenteBloqueado = foreColor;
        }


        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panelPie = new brinoria.objetos.ewpanel();
			this.ewpanel1 = new brinoria.objetos.ewpanel();
			this.ewpanel4 = new brinoria.objetos.ewpanel();
			this.txtCuotaIvaRepar = new brinoria.objetos.ewtextbox();
			this.ewlblCuotaRepar = new brinoria.objetos.ewlabel();
			this.txtBaseImponibleRepar = new brinoria.objetos.ewtextbox();
			this.ewlblBaseImponibleRepar = new brinoria.objetos.ewlabel();
			this.ewPanelImporteRepartido = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.panelGrid = new brinoria.objetos.ewpanel();
			this.btRepartirImpFactura = new System.Windows.Forms.Button();
			this.mtgReferencias = new brinoria.objetos.UserControls.Mantegrid();
			this.panelCabecera = new brinoria.objetos.ewpanel();
			this.txtBaseImponible = new brinoria.objetos.ewtextbox();
			this.ewlblBaseImponible = new brinoria.objetos.ewlabel();
			this.ewlblCuotaIva = new brinoria.objetos.ewlabel();
			this.txtCuotaIva = new brinoria.objetos.ewtextbox();
			this.panelPie.SuspendLayout();
			this.ewpanel1.SuspendLayout();
			this.ewpanel4.SuspendLayout();
			this.ewPanelImporteRepartido.SuspendLayout();
			this.panelGrid.SuspendLayout();
			this.panelCabecera.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelPie
			// 
			this.panelPie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panelPie.Controls.Add(this.ewpanel1);
			this.panelPie.Controls.Add(this.ewPanelImporteRepartido);
			this.panelPie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.panelPie.Location = new System.Drawing.Point(9, 207);
			this.panelPie.Name = "panelPie";
			this.panelPie.Size = new System.Drawing.Size(643, 64);
			this.panelPie.TabIndex = 48;
			// 
			// ewpanel1
			// 
			this.ewpanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ewpanel1.Controls.Add(this.ewpanel4);
			this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.ewpanel1.Location = new System.Drawing.Point(0, 26);
			this.ewpanel1.Name = "ewpanel1";
			this.ewpanel1.Size = new System.Drawing.Size(640, 37);
			this.ewpanel1.TabIndex = 38;
			// 
			// ewpanel4
			// 
			this.ewpanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ewpanel4.Controls.Add(this.txtCuotaIvaRepar);
			this.ewpanel4.Controls.Add(this.ewlblCuotaRepar);
			this.ewpanel4.Controls.Add(this.txtBaseImponibleRepar);
			this.ewpanel4.Controls.Add(this.ewlblBaseImponibleRepar);
			this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewpanel4.Location = new System.Drawing.Point(3, 0);
			this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
			this.ewpanel4.Name = "ewpanel4";
			this.ewpanel4.Size = new System.Drawing.Size(637, 34);
			this.ewpanel4.TabIndex = 34;
			// 
			// txtCuotaIvaRepar
			// 
			this.txtCuotaIvaRepar._CanChangeStyle = false;
			this.txtCuotaIvaRepar._DescripcionError = "";
			this.txtCuotaIvaRepar._DescripcionOpcional = null;
			this.txtCuotaIvaRepar._EditMode = false;
			this.txtCuotaIvaRepar._ErrorValidation = false;
			this.txtCuotaIvaRepar._EsOpcionalConfigUser = false;
			this.txtCuotaIvaRepar._NoMostrarTecladoTactil = false;
			this.txtCuotaIvaRepar._PasswordChar = '\0';
			this.txtCuotaIvaRepar._PermitirConfigUser = true;
			this.txtCuotaIvaRepar._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
			this.txtCuotaIvaRepar._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.txtCuotaIvaRepar._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.txtCuotaIvaRepar._SoloNumeros = false;
			this.txtCuotaIvaRepar._Tactil_Teclat_Numeric = false;
			this.txtCuotaIvaRepar._Tooltip = "";
			this.txtCuotaIvaRepar._UsuarioPermiteConfigUser = false;
			this.txtCuotaIvaRepar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtCuotaIvaRepar.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCuotaIvaRepar.Location = new System.Drawing.Point(336, 5);
			this.txtCuotaIvaRepar.Name = "txtCuotaIvaRepar";
			this.txtCuotaIvaRepar.ReadOnly = true;
			this.txtCuotaIvaRepar.Size = new System.Drawing.Size(100, 25);
			this.txtCuotaIvaRepar.TabIndex = 33;
			this.txtCuotaIvaRepar.TabStop = false;
			this.txtCuotaIvaRepar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ewlblCuotaRepar
			// 
			this.ewlblCuotaRepar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblCuotaRepar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ewlblCuotaRepar.AutoSize = true;
			this.ewlblCuotaRepar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblCuotaRepar.Location = new System.Drawing.Point(251, 8);
			this.ewlblCuotaRepar.Name = "ewlblCuotaRepar";
			this.ewlblCuotaRepar.Size = new System.Drawing.Size(79, 17);
			this.ewlblCuotaRepar.TabIndex = 32;
			this.ewlblCuotaRepar.Text = "Importe IVA:";
			// 
			// txtBaseImponibleRepar
			// 
			this.txtBaseImponibleRepar._CanChangeStyle = false;
			this.txtBaseImponibleRepar._DescripcionError = "";
			this.txtBaseImponibleRepar._DescripcionOpcional = null;
			this.txtBaseImponibleRepar._EditMode = false;
			this.txtBaseImponibleRepar._ErrorValidation = false;
			this.txtBaseImponibleRepar._EsOpcionalConfigUser = false;
			this.txtBaseImponibleRepar._NoMostrarTecladoTactil = false;
			this.txtBaseImponibleRepar._PasswordChar = '\0';
			this.txtBaseImponibleRepar._PermitirConfigUser = true;
			this.txtBaseImponibleRepar._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
			this.txtBaseImponibleRepar._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.txtBaseImponibleRepar._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.txtBaseImponibleRepar._SoloNumeros = false;
			this.txtBaseImponibleRepar._Tactil_Teclat_Numeric = false;
			this.txtBaseImponibleRepar._Tooltip = "";
			this.txtBaseImponibleRepar._UsuarioPermiteConfigUser = false;
			this.txtBaseImponibleRepar.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtBaseImponibleRepar.Location = new System.Drawing.Point(117, 5);
			this.txtBaseImponibleRepar.Name = "txtBaseImponibleRepar";
			this.txtBaseImponibleRepar.ReadOnly = true;
			this.txtBaseImponibleRepar.Size = new System.Drawing.Size(100, 25);
			this.txtBaseImponibleRepar.TabIndex = 31;
			this.txtBaseImponibleRepar.TabStop = false;
			this.txtBaseImponibleRepar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ewlblBaseImponibleRepar
			// 
			this.ewlblBaseImponibleRepar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblBaseImponibleRepar.AutoSize = true;
			this.ewlblBaseImponibleRepar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblBaseImponibleRepar.Location = new System.Drawing.Point(4, 8);
			this.ewlblBaseImponibleRepar.Name = "ewlblBaseImponibleRepar";
			this.ewlblBaseImponibleRepar.Size = new System.Drawing.Size(60, 17);
			this.ewlblBaseImponibleRepar.TabIndex = 29;
			this.ewlblBaseImponibleRepar.Text = "Base IVA:";
			// 
			// ewPanelImporteRepartido
			// 
			// 
			// ewPanelImporteRepartido._Panel
			// 
			this.ewPanelImporteRepartido._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelImporteRepartido._Panel.Name = "_Panel";
			this.ewPanelImporteRepartido._Panel.Size = new System.Drawing.Size(173, 133);
			this.ewPanelImporteRepartido._Panel.TabIndex = 1;
			this.ewPanelImporteRepartido._Titulo = "Importe repartido";
			this.ewPanelImporteRepartido.AllowDrop = true;
			this.ewPanelImporteRepartido.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ewPanelImporteRepartido.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelImporteRepartido.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelImporteRepartido.Location = new System.Drawing.Point(4, 0);
			this.ewPanelImporteRepartido.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelImporteRepartido.Name = "ewPanelImporteRepartido";
			this.ewPanelImporteRepartido.Size = new System.Drawing.Size(636, 25);
			this.ewPanelImporteRepartido.TabIndex = 37;
			this.ewPanelImporteRepartido.TabStop = false;
			// 
			// panelGrid
			// 
			this.panelGrid.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right;
			this.panelGrid.Controls.Add(this.btRepartirImpFactura);
			this.panelGrid.Controls.Add(this.mtgReferencias);
			this.panelGrid.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.panelGrid.Location = new System.Drawing.Point(9, 58);
			this.panelGrid.Name = "panelGrid";
			this.panelGrid.Size = new System.Drawing.Size(643, 146);
			this.panelGrid.TabIndex = 47;
			// 
			// btRepartirImpFactura
			// 
			this.btRepartirImpFactura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btRepartirImpFactura.Location = new System.Drawing.Point(437, 4);
			this.btRepartirImpFactura.Name = "btRepartirImpFactura";
			this.btRepartirImpFactura.Size = new System.Drawing.Size(201, 25);
			this.btRepartirImpFactura.TabIndex = 39;
			this.btRepartirImpFactura.Text = "Reparto proporcional";
			this.btRepartirImpFactura.UseVisualStyleBackColor = true;
			// 
			// mtgReferencias
			// 
			this.mtgReferencias._Anadir_Location = new System.Drawing.Point(0, 0);
			this.mtgReferencias._Anadir_Text = "Añadir";
			this.mtgReferencias._Anadir_Tooltip = "";
			this.mtgReferencias._Borrar_Location = new System.Drawing.Point(82, 221);
			this.mtgReferencias._Borrar_Text = "Borrar";
			this.mtgReferencias._Borrar_Tooltip = "";
			this.mtgReferencias._CurrentCel = null;
			this.mtgReferencias._Insertar_Text = "Insertar";
			this.mtgReferencias._Insertar_Tooltip = "";
			this.mtgReferencias._InsertarConIntro = true;
			this.mtgReferencias._ManteTRel = null;
			this.mtgReferencias._MostrarBrowMante = false;
			this.mtgReferencias._PrintTitle = null;
			this.mtgReferencias._ReadOnly = false;
			this.mtgReferencias._RecuadroVisible = true;
			this.mtgReferencias._Tactil = false;
			this.mtgReferencias._Texto_Borrar_Registro = "";
			this.mtgReferencias.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mtgReferencias.Location = new System.Drawing.Point(0, 0);
			this.mtgReferencias.Margin = new System.Windows.Forms.Padding(0);
			this.mtgReferencias.Name = "mtgReferencias";
			this.mtgReferencias.Size = new System.Drawing.Size(643, 146);
			this.mtgReferencias.TabIndex = 13;
			// 
			// panelCabecera
			// 
			this.panelCabecera.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panelCabecera.Controls.Add(this.txtBaseImponible);
			this.panelCabecera.Controls.Add(this.ewlblBaseImponible);
			this.panelCabecera.Controls.Add(this.ewlblCuotaIva);
			this.panelCabecera.Controls.Add(this.txtCuotaIva);
			this.panelCabecera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.panelCabecera.Location = new System.Drawing.Point(9, 0);
			this.panelCabecera.Name = "panelCabecera";
			this.panelCabecera.Size = new System.Drawing.Size(643, 32);
			this.panelCabecera.TabIndex = 46;
			// 
			// txtBaseImponible
			// 
			this.txtBaseImponible._CanChangeStyle = false;
			this.txtBaseImponible._DescripcionError = "";
			this.txtBaseImponible._DescripcionOpcional = null;
			this.txtBaseImponible._EditMode = false;
			this.txtBaseImponible._ErrorValidation = false;
			this.txtBaseImponible._EsOpcionalConfigUser = false;
			this.txtBaseImponible._NoMostrarTecladoTactil = false;
			this.txtBaseImponible._PasswordChar = '\0';
			this.txtBaseImponible._PermitirConfigUser = true;
			this.txtBaseImponible._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
			this.txtBaseImponible._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.txtBaseImponible._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.txtBaseImponible._SoloNumeros = false;
			this.txtBaseImponible._Tactil_Teclat_Numeric = false;
			this.txtBaseImponible._Tooltip = "";
			this.txtBaseImponible._UsuarioPermiteConfigUser = false;
			this.txtBaseImponible.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtBaseImponible.Location = new System.Drawing.Point(120, 3);
			this.txtBaseImponible.Name = "txtBaseImponible";
			this.txtBaseImponible.ReadOnly = true;
			this.txtBaseImponible.Size = new System.Drawing.Size(100, 25);
			this.txtBaseImponible.TabIndex = 41;
			this.txtBaseImponible.TabStop = false;
			this.txtBaseImponible.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ewlblBaseImponible
			// 
			this.ewlblBaseImponible._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblBaseImponible.AutoSize = true;
			this.ewlblBaseImponible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblBaseImponible.Location = new System.Drawing.Point(4, 5);
			this.ewlblBaseImponible.Name = "ewlblBaseImponible";
			this.ewlblBaseImponible.Size = new System.Drawing.Size(60, 17);
			this.ewlblBaseImponible.TabIndex = 40;
			this.ewlblBaseImponible.Text = "Base IVA:";
			// 
			// ewlblCuotaIva
			// 
			this.ewlblCuotaIva._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblCuotaIva.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ewlblCuotaIva.AutoSize = true;
			this.ewlblCuotaIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblCuotaIva.Location = new System.Drawing.Point(254, 5);
			this.ewlblCuotaIva.Name = "ewlblCuotaIva";
			this.ewlblCuotaIva.Size = new System.Drawing.Size(79, 17);
			this.ewlblCuotaIva.TabIndex = 42;
			this.ewlblCuotaIva.Text = "Importe IVA:";
			// 
			// txtCuotaIva
			// 
			this.txtCuotaIva._CanChangeStyle = false;
			this.txtCuotaIva._DescripcionError = "";
			this.txtCuotaIva._DescripcionOpcional = null;
			this.txtCuotaIva._EditMode = false;
			this.txtCuotaIva._ErrorValidation = false;
			this.txtCuotaIva._EsOpcionalConfigUser = false;
			this.txtCuotaIva._NoMostrarTecladoTactil = false;
			this.txtCuotaIva._PasswordChar = '\0';
			this.txtCuotaIva._PermitirConfigUser = true;
			this.txtCuotaIva._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
			this.txtCuotaIva._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.txtCuotaIva._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.txtCuotaIva._SoloNumeros = false;
			this.txtCuotaIva._Tactil_Teclat_Numeric = false;
			this.txtCuotaIva._Tooltip = "";
			this.txtCuotaIva._UsuarioPermiteConfigUser = false;
			this.txtCuotaIva.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtCuotaIva.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCuotaIva.Location = new System.Drawing.Point(339, 3);
			this.txtCuotaIva.Name = "txtCuotaIva";
			this.txtCuotaIva.ReadOnly = true;
			this.txtCuotaIva.Size = new System.Drawing.Size(100, 25);
			this.txtCuotaIva.TabIndex = 43;
			this.txtCuotaIva.TabStop = false;
			this.txtCuotaIva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// MantegridReferenciasCatastrales
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.panelPie);
			this.Controls.Add(this.panelGrid);
			this.Controls.Add(this.panelCabecera);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "MantegridReferenciasCatastrales";
			this.Size = new System.Drawing.Size(655, 275);
			this.panelPie.ResumeLayout(false);
			this.ewpanel1.ResumeLayout(false);
			this.ewpanel4.ResumeLayout(false);
			this.ewpanel4.PerformLayout();
			this.ewPanelImporteRepartido.ResumeLayout(false);
			this.panelGrid.ResumeLayout(false);
			this.panelCabecera.ResumeLayout(false);
			this.panelCabecera.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
