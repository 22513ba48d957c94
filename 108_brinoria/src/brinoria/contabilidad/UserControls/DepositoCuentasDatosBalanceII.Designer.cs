namespace brinoria.contabilidad.UserControls
{
    partial class DepositoCuentasDatosBalanceII
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panelAplicacionResultados = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.btnRecalcular = new brinoria.objetos.ewbutton();
            this.btnFormulaReservasEjercicioAnt = new brinoria.objetos.ewbutton();
            this.btnFormulaRemanenteEjercicioAnt = new brinoria.objetos.ewbutton();
            this.btnFormulaReservasEjercicio = new brinoria.objetos.ewbutton();
            this.btnFormulaRemanenteEjercicio = new brinoria.objetos.ewbutton();
            this.btnFormulaPyDEjercicioAnt = new brinoria.objetos.ewbutton();
            this.btnFormulaPyDEjercicio = new brinoria.objetos.ewbutton();
            this.lblAplicacionA7 = new brinoria.objetos.ewlabel();
            this.txtTotalAplicacionEjercicioAnt = new brinoria.objetos.ewnumericupdown();
            this.txtTotalAplicacionEjercicio = new brinoria.objetos.ewnumericupdown();
            this.txtCodigoTotalAplicacion = new brinoria.objetos.ewtextbox();
            this.lblAplicacionA6 = new brinoria.objetos.ewlabel();
            this.txtCompensacionEjeAntEjercicioAnt = new brinoria.objetos.ewnumericupdown();
            this.txtCompensacionEjeAntEjercicio = new brinoria.objetos.ewnumericupdown();
            this.txtCodigoCompensacionEjeAnt = new brinoria.objetos.ewtextbox();
            this.lblAplicacionA5 = new brinoria.objetos.ewlabel();
            this.txtRemanenteOtrosEjercicioAnt = new brinoria.objetos.ewnumericupdown();
            this.txtRemanenteOtrosEjercicio = new brinoria.objetos.ewnumericupdown();
            this.txtCodigoRemanenteOtros = new brinoria.objetos.ewtextbox();
            this.lblAplicacionA4 = new brinoria.objetos.ewlabel();
            this.txtDividendosEjercicioAnt = new brinoria.objetos.ewnumericupdown();
            this.txtDividendosEjercicio = new brinoria.objetos.ewnumericupdown();
            this.txtCodigoDividendos = new brinoria.objetos.ewtextbox();
            this.lblAplicacionA3 = new brinoria.objetos.ewlabel();
            this.txtReservasVoluntariasAplicacionEjercicioAnt = new brinoria.objetos.ewnumericupdown();
            this.txtReservasVoluntariasAplicacionEjercicio = new brinoria.objetos.ewnumericupdown();
            this.txtCodigoReservasVoluntariasAplicacion = new brinoria.objetos.ewtextbox();
            this.lblAplicacionA2 = new brinoria.objetos.ewlabel();
            this.txtReservasEspecialesEjercicioAnt = new brinoria.objetos.ewnumericupdown();
            this.txtReservasEspecialesEjercicio = new brinoria.objetos.ewnumericupdown();
            this.txtCodigoReservasEspeciales = new brinoria.objetos.ewtextbox();
            this.lblAplicacionA1 = new brinoria.objetos.ewlabel();
            this.txtReservaLegalEjercicioAnt = new brinoria.objetos.ewnumericupdown();
            this.txtReservaLegalEjercicio = new brinoria.objetos.ewnumericupdown();
            this.txtCodigoReservaLegal = new brinoria.objetos.ewtextbox();
            this.lblAplicacionA = new brinoria.objetos.ewlabel();
            this.lblBaseReparto5 = new brinoria.objetos.ewlabel();
            this.txtTotalBaseRepartoEjercicioAnt = new brinoria.objetos.ewnumericupdown();
            this.txtTotalBaseRepartoEjercicio = new brinoria.objetos.ewnumericupdown();
            this.txtCodigoTotalBaseReparto = new brinoria.objetos.ewtextbox();
            this.lblBaseReparto4 = new brinoria.objetos.ewlabel();
            this.txtOtrasReservasEjercicioAnt = new brinoria.objetos.ewnumericupdown();
            this.txtOtrasReservasEjercicio = new brinoria.objetos.ewnumericupdown();
            this.txtCodigoOtrasReservas = new brinoria.objetos.ewtextbox();
            this.lblBaseReparto3 = new brinoria.objetos.ewlabel();
            this.txtReservasVoluntariasEjercicioAnt = new brinoria.objetos.ewnumericupdown();
            this.txtReservasVoluntariasEjercicio = new brinoria.objetos.ewnumericupdown();
            this.txtCodigoReservasVoluntarias = new brinoria.objetos.ewtextbox();
            this.lblBaseReparto2 = new brinoria.objetos.ewlabel();
            this.txtRemanenteEjercicioAnt = new brinoria.objetos.ewnumericupdown();
            this.txtRemanenteEjercicio = new brinoria.objetos.ewnumericupdown();
            this.txtCodigoRemanente = new brinoria.objetos.ewtextbox();
            this.lblBaseReparto1 = new brinoria.objetos.ewlabel();
            this.txtSaldoPyGEjercicioAnt = new brinoria.objetos.ewnumericupdown();
            this.txtSaldoPyGEjercicio = new brinoria.objetos.ewnumericupdown();
            this.txtCodigoSaldoPyG = new brinoria.objetos.ewtextbox();
            this.lblBasesReparto = new brinoria.objetos.ewlabel();
            this.lblBasesRepartoEjercicioAnt = new brinoria.objetos.ewlabel();
            this.lblBasesRepartoEjercicio = new brinoria.objetos.ewlabel();
            this.panelInfoSobrePeriodoMedioDePago = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtPeriodoMedioPagoEjercicioAnt = new brinoria.objetos.ewnumericupdown();
            this.txtPeriodoMedioPagoEjercicio = new brinoria.objetos.ewnumericupdown();
            this.txtCodigoPeriodoMedioPago = new brinoria.objetos.ewtextbox();
            this.lblPeriodoMedioPago = new brinoria.objetos.ewlabel();
            this.panelAplicacionResultados._Panel.SuspendLayout();
            this.panelAplicacionResultados.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAplicacionEjercicioAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAplicacionEjercicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompensacionEjeAntEjercicioAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompensacionEjeAntEjercicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemanenteOtrosEjercicioAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemanenteOtrosEjercicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDividendosEjercicioAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDividendosEjercicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReservasVoluntariasAplicacionEjercicioAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReservasVoluntariasAplicacionEjercicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReservasEspecialesEjercicioAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReservasEspecialesEjercicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReservaLegalEjercicioAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReservaLegalEjercicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalBaseRepartoEjercicioAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalBaseRepartoEjercicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOtrasReservasEjercicioAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOtrasReservasEjercicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReservasVoluntariasEjercicioAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReservasVoluntariasEjercicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemanenteEjercicioAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemanenteEjercicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaldoPyGEjercicioAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaldoPyGEjercicio)).BeginInit();
            this.panelInfoSobrePeriodoMedioDePago._Panel.SuspendLayout();
            this.panelInfoSobrePeriodoMedioDePago.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodoMedioPagoEjercicioAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodoMedioPagoEjercicio)).BeginInit();
            this.SuspendLayout();
            // 
            // panelAplicacionResultados
            // 
            this.panelAplicacionResultados._Panel.Controls.Add(this.btnRecalcular);
            this.panelAplicacionResultados._Panel.Controls.Add(this.btnFormulaReservasEjercicioAnt);
            this.panelAplicacionResultados._Panel.Controls.Add(this.btnFormulaRemanenteEjercicioAnt);
            this.panelAplicacionResultados._Panel.Controls.Add(this.btnFormulaReservasEjercicio);
            this.panelAplicacionResultados._Panel.Controls.Add(this.btnFormulaRemanenteEjercicio);
            this.panelAplicacionResultados._Panel.Controls.Add(this.btnFormulaPyDEjercicioAnt);
            this.panelAplicacionResultados._Panel.Controls.Add(this.btnFormulaPyDEjercicio);
            this.panelAplicacionResultados._Panel.Controls.Add(this.lblAplicacionA7);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtTotalAplicacionEjercicioAnt);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtTotalAplicacionEjercicio);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtCodigoTotalAplicacion);
            this.panelAplicacionResultados._Panel.Controls.Add(this.lblAplicacionA6);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtCompensacionEjeAntEjercicioAnt);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtCompensacionEjeAntEjercicio);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtCodigoCompensacionEjeAnt);
            this.panelAplicacionResultados._Panel.Controls.Add(this.lblAplicacionA5);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtRemanenteOtrosEjercicioAnt);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtRemanenteOtrosEjercicio);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtCodigoRemanenteOtros);
            this.panelAplicacionResultados._Panel.Controls.Add(this.lblAplicacionA4);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtDividendosEjercicioAnt);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtDividendosEjercicio);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtCodigoDividendos);
            this.panelAplicacionResultados._Panel.Controls.Add(this.lblAplicacionA3);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtReservasVoluntariasAplicacionEjercicioAnt);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtReservasVoluntariasAplicacionEjercicio);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtCodigoReservasVoluntariasAplicacion);
            this.panelAplicacionResultados._Panel.Controls.Add(this.lblAplicacionA2);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtReservasEspecialesEjercicioAnt);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtReservasEspecialesEjercicio);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtCodigoReservasEspeciales);
            this.panelAplicacionResultados._Panel.Controls.Add(this.lblAplicacionA1);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtReservaLegalEjercicioAnt);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtReservaLegalEjercicio);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtCodigoReservaLegal);
            this.panelAplicacionResultados._Panel.Controls.Add(this.lblAplicacionA);
            this.panelAplicacionResultados._Panel.Controls.Add(this.lblBaseReparto5);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtTotalBaseRepartoEjercicioAnt);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtTotalBaseRepartoEjercicio);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtCodigoTotalBaseReparto);
            this.panelAplicacionResultados._Panel.Controls.Add(this.lblBaseReparto4);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtOtrasReservasEjercicioAnt);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtOtrasReservasEjercicio);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtCodigoOtrasReservas);
            this.panelAplicacionResultados._Panel.Controls.Add(this.lblBaseReparto3);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtReservasVoluntariasEjercicioAnt);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtReservasVoluntariasEjercicio);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtCodigoReservasVoluntarias);
            this.panelAplicacionResultados._Panel.Controls.Add(this.lblBaseReparto2);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtRemanenteEjercicioAnt);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtRemanenteEjercicio);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtCodigoRemanente);
            this.panelAplicacionResultados._Panel.Controls.Add(this.lblBaseReparto1);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtSaldoPyGEjercicioAnt);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtSaldoPyGEjercicio);
            this.panelAplicacionResultados._Panel.Controls.Add(this.txtCodigoSaldoPyG);
            this.panelAplicacionResultados._Panel.Controls.Add(this.lblBasesReparto);
            this.panelAplicacionResultados._Panel.Controls.Add(this.lblBasesRepartoEjercicioAnt);
            this.panelAplicacionResultados._Panel.Controls.Add(this.lblBasesRepartoEjercicio);
            this.panelAplicacionResultados._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAplicacionResultados._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelAplicacionResultados._Panel.Name = "_Panel";
            this.panelAplicacionResultados._Panel.Size = new System.Drawing.Size(975, 407);
            this.panelAplicacionResultados._Panel.TabIndex = 1;
            this.panelAplicacionResultados._Titulo = "Aplicación de resultados";
            this.panelAplicacionResultados.AllowDrop = true;
            this.panelAplicacionResultados.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAplicacionResultados.BackColor = System.Drawing.SystemColors.Control;
            this.panelAplicacionResultados.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelAplicacionResultados.Location = new System.Drawing.Point(0, 0);
            this.panelAplicacionResultados.Margin = new System.Windows.Forms.Padding(0);
            this.panelAplicacionResultados.Name = "panelAplicacionResultados";
            this.panelAplicacionResultados.Size = new System.Drawing.Size(975, 407);
            this.panelAplicacionResultados.TabIndex = 0;
            // 
            // btnRecalcular
            // 
            this.btnRecalcular._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnRecalcular._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnRecalcular._Tooltip = "";
            this.btnRecalcular.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnRecalcular.Location = new System.Drawing.Point(866, 26);
            this.btnRecalcular.Name = "btnRecalcular";
            this.btnRecalcular.Size = new System.Drawing.Size(100, 33);
            this.btnRecalcular.TabIndex = 1;
            this.btnRecalcular.Text = "Calcular";
            this.btnRecalcular.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnRecalcular.UseVisualStyleBackColor = true;
            this.btnRecalcular.Click += new System.EventHandler(this.btnRecalcular_Click);
            // 
            // btnFormulaReservasEjercicioAnt
            // 
            this.btnFormulaReservasEjercicioAnt._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnFormulaReservasEjercicioAnt._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnFormulaReservasEjercicioAnt._Tooltip = "";
            this.btnFormulaReservasEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnFormulaReservasEjercicioAnt.Location = new System.Drawing.Point(756, 132);
            this.btnFormulaReservasEjercicioAnt.Name = "btnFormulaReservasEjercicioAnt";
            this.btnFormulaReservasEjercicioAnt.Size = new System.Drawing.Size(43, 24);
            this.btnFormulaReservasEjercicioAnt.TabIndex = 19;
            this.btnFormulaReservasEjercicioAnt.UseVisualStyleBackColor = true;
            this.btnFormulaReservasEjercicioAnt.Click += new System.EventHandler(this.btnFormulaReservasEjercicioAnt_Click);
            // 
            // btnFormulaRemanenteEjercicioAnt
            // 
            this.btnFormulaRemanenteEjercicioAnt._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnFormulaRemanenteEjercicioAnt._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnFormulaRemanenteEjercicioAnt._Tooltip = "";
            this.btnFormulaRemanenteEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnFormulaRemanenteEjercicioAnt.Location = new System.Drawing.Point(756, 106);
            this.btnFormulaRemanenteEjercicioAnt.Name = "btnFormulaRemanenteEjercicioAnt";
            this.btnFormulaRemanenteEjercicioAnt.Size = new System.Drawing.Size(43, 24);
            this.btnFormulaRemanenteEjercicioAnt.TabIndex = 13;
            this.btnFormulaRemanenteEjercicioAnt.UseVisualStyleBackColor = true;
            this.btnFormulaRemanenteEjercicioAnt.Click += new System.EventHandler(this.btnFormulaRemanenteEjercicioAnt_Click);
            // 
            // btnFormulaReservasEjercicio
            // 
            this.btnFormulaReservasEjercicio._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnFormulaReservasEjercicio._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnFormulaReservasEjercicio._Tooltip = "";
            this.btnFormulaReservasEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnFormulaReservasEjercicio.Location = new System.Drawing.Point(459, 132);
            this.btnFormulaReservasEjercicio.Name = "btnFormulaReservasEjercicio";
            this.btnFormulaReservasEjercicio.Size = new System.Drawing.Size(43, 24);
            this.btnFormulaReservasEjercicio.TabIndex = 17;
            this.btnFormulaReservasEjercicio.UseVisualStyleBackColor = true;
            this.btnFormulaReservasEjercicio.Click += new System.EventHandler(this.btnFormulaReservasEjercicio_Click);
            // 
            // btnFormulaRemanenteEjercicio
            // 
            this.btnFormulaRemanenteEjercicio._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnFormulaRemanenteEjercicio._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnFormulaRemanenteEjercicio._Tooltip = "";
            this.btnFormulaRemanenteEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnFormulaRemanenteEjercicio.Location = new System.Drawing.Point(459, 106);
            this.btnFormulaRemanenteEjercicio.Name = "btnFormulaRemanenteEjercicio";
            this.btnFormulaRemanenteEjercicio.Size = new System.Drawing.Size(43, 24);
            this.btnFormulaRemanenteEjercicio.TabIndex = 11;
            this.btnFormulaRemanenteEjercicio.UseVisualStyleBackColor = true;
            this.btnFormulaRemanenteEjercicio.Click += new System.EventHandler(this.btnFormulaRemanenteEjercicio_Click);
            // 
            // btnFormulaPyDEjercicioAnt
            // 
            this.btnFormulaPyDEjercicioAnt._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnFormulaPyDEjercicioAnt._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnFormulaPyDEjercicioAnt._Tooltip = "";
            this.btnFormulaPyDEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnFormulaPyDEjercicioAnt.Location = new System.Drawing.Point(756, 80);
            this.btnFormulaPyDEjercicioAnt.Name = "btnFormulaPyDEjercicioAnt";
            this.btnFormulaPyDEjercicioAnt.Size = new System.Drawing.Size(43, 24);
            this.btnFormulaPyDEjercicioAnt.TabIndex = 6;
            this.btnFormulaPyDEjercicioAnt.UseVisualStyleBackColor = true;
            this.btnFormulaPyDEjercicioAnt.Click += new System.EventHandler(this.btnFormulaPyDEjercicioAnt_Click);
            // 
            // btnFormulaPyDEjercicio
            // 
            this.btnFormulaPyDEjercicio._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnFormulaPyDEjercicio._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnFormulaPyDEjercicio._Tooltip = "";
            this.btnFormulaPyDEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnFormulaPyDEjercicio.Location = new System.Drawing.Point(459, 80);
            this.btnFormulaPyDEjercicio.Name = "btnFormulaPyDEjercicio";
            this.btnFormulaPyDEjercicio.Size = new System.Drawing.Size(43, 24);
            this.btnFormulaPyDEjercicio.TabIndex = 3;
            this.btnFormulaPyDEjercicio.UseVisualStyleBackColor = true;
            this.btnFormulaPyDEjercicio.Click += new System.EventHandler(this.btnFormulaPyDEjercicio_Click);
            // 
            // lblAplicacionA7
            // 
            this.lblAplicacionA7.AutoSize = true;
            this.lblAplicacionA7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAplicacionA7.Location = new System.Drawing.Point(111, 383);
            this.lblAplicacionA7.Name = "lblAplicacionA7";
            this.lblAplicacionA7.Size = new System.Drawing.Size(240, 17);
            this.lblAplicacionA7.TabIndex = 54;
            this.lblAplicacionA7.Text = "APLICACIÓN = TOTAL BASE DE REPARTO";
            // 
            // txtTotalAplicacionEjercicioAnt
            // 
            this.txtTotalAplicacionEjercicioAnt._ErrorValidation = false;
            this.txtTotalAplicacionEjercicioAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtTotalAplicacionEjercicioAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTotalAplicacionEjercicioAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtTotalAplicacionEjercicioAnt._ReadOnly = false;
            this.txtTotalAplicacionEjercicioAnt._SelectOnEntry = false;
            this.txtTotalAplicacionEjercicioAnt._Tooltip = "";
            this.txtTotalAplicacionEjercicioAnt.DecimalPlaces = 2;
            this.txtTotalAplicacionEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTotalAplicacionEjercicioAnt.Location = new System.Drawing.Point(805, 380);
            this.txtTotalAplicacionEjercicioAnt.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtTotalAplicacionEjercicioAnt.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtTotalAplicacionEjercicioAnt.Name = "txtTotalAplicacionEjercicioAnt";
            this.txtTotalAplicacionEjercicioAnt.Size = new System.Drawing.Size(161, 24);
            this.txtTotalAplicacionEjercicioAnt.TabIndex = 57;
            this.txtTotalAplicacionEjercicioAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalAplicacionEjercicioAnt.ThousandsSeparator = true;
            this.txtTotalAplicacionEjercicioAnt.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // txtTotalAplicacionEjercicio
            // 
            this.txtTotalAplicacionEjercicio._ErrorValidation = false;
            this.txtTotalAplicacionEjercicio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtTotalAplicacionEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTotalAplicacionEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtTotalAplicacionEjercicio._ReadOnly = false;
            this.txtTotalAplicacionEjercicio._SelectOnEntry = false;
            this.txtTotalAplicacionEjercicio._Tooltip = "";
            this.txtTotalAplicacionEjercicio.DecimalPlaces = 2;
            this.txtTotalAplicacionEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTotalAplicacionEjercicio.Location = new System.Drawing.Point(508, 380);
            this.txtTotalAplicacionEjercicio.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtTotalAplicacionEjercicio.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtTotalAplicacionEjercicio.Name = "txtTotalAplicacionEjercicio";
            this.txtTotalAplicacionEjercicio.Size = new System.Drawing.Size(161, 24);
            this.txtTotalAplicacionEjercicio.TabIndex = 56;
            this.txtTotalAplicacionEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalAplicacionEjercicio.ThousandsSeparator = true;
            this.txtTotalAplicacionEjercicio.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // txtCodigoTotalAplicacion
            // 
            this.txtCodigoTotalAplicacion._CanChangeStyle = false;
            this.txtCodigoTotalAplicacion._ErrorValidation = false;
            this.txtCodigoTotalAplicacion._NoMostrarTecladoTactil = false;
            this.txtCodigoTotalAplicacion._PasswordChar = '\0';
            this.txtCodigoTotalAplicacion._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCodigoTotalAplicacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCodigoTotalAplicacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtCodigoTotalAplicacion._SoloNumeros = false;
            this.txtCodigoTotalAplicacion._Tactil_Teclat_Numeric = false;
            this.txtCodigoTotalAplicacion._Tooltip = "";
            this.txtCodigoTotalAplicacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodigoTotalAplicacion.Location = new System.Drawing.Point(363, 380);
            this.txtCodigoTotalAplicacion.MaxLength = 15;
            this.txtCodigoTotalAplicacion.Name = "txtCodigoTotalAplicacion";
            this.txtCodigoTotalAplicacion.Size = new System.Drawing.Size(73, 24);
            this.txtCodigoTotalAplicacion.TabIndex = 55;
            // 
            // lblAplicacionA6
            // 
            this.lblAplicacionA6.AutoSize = true;
            this.lblAplicacionA6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAplicacionA6.Location = new System.Drawing.Point(44, 357);
            this.lblAplicacionA6.Name = "lblAplicacionA6";
            this.lblAplicacionA6.Size = new System.Drawing.Size(309, 17);
            this.lblAplicacionA6.TabIndex = 50;
            this.lblAplicacionA6.Text = "Compensación de pérdidas de ejercicios anteriores";
            // 
            // txtCompensacionEjeAntEjercicioAnt
            // 
            this.txtCompensacionEjeAntEjercicioAnt._ErrorValidation = false;
            this.txtCompensacionEjeAntEjercicioAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCompensacionEjeAntEjercicioAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCompensacionEjeAntEjercicioAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtCompensacionEjeAntEjercicioAnt._ReadOnly = false;
            this.txtCompensacionEjeAntEjercicioAnt._SelectOnEntry = false;
            this.txtCompensacionEjeAntEjercicioAnt._Tooltip = "";
            this.txtCompensacionEjeAntEjercicioAnt.DecimalPlaces = 2;
            this.txtCompensacionEjeAntEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCompensacionEjeAntEjercicioAnt.Location = new System.Drawing.Point(805, 354);
            this.txtCompensacionEjeAntEjercicioAnt.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtCompensacionEjeAntEjercicioAnt.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtCompensacionEjeAntEjercicioAnt.Name = "txtCompensacionEjeAntEjercicioAnt";
            this.txtCompensacionEjeAntEjercicioAnt.Size = new System.Drawing.Size(161, 24);
            this.txtCompensacionEjeAntEjercicioAnt.TabIndex = 53;
            this.txtCompensacionEjeAntEjercicioAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCompensacionEjeAntEjercicioAnt.ThousandsSeparator = true;
            this.txtCompensacionEjeAntEjercicioAnt.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtCompensacionEjeAntEjercicioAnt.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtCompensacionEjeAntEjercicio
            // 
            this.txtCompensacionEjeAntEjercicio._ErrorValidation = false;
            this.txtCompensacionEjeAntEjercicio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCompensacionEjeAntEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCompensacionEjeAntEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtCompensacionEjeAntEjercicio._ReadOnly = false;
            this.txtCompensacionEjeAntEjercicio._SelectOnEntry = false;
            this.txtCompensacionEjeAntEjercicio._Tooltip = "";
            this.txtCompensacionEjeAntEjercicio.DecimalPlaces = 2;
            this.txtCompensacionEjeAntEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCompensacionEjeAntEjercicio.Location = new System.Drawing.Point(508, 354);
            this.txtCompensacionEjeAntEjercicio.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtCompensacionEjeAntEjercicio.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtCompensacionEjeAntEjercicio.Name = "txtCompensacionEjeAntEjercicio";
            this.txtCompensacionEjeAntEjercicio.Size = new System.Drawing.Size(161, 24);
            this.txtCompensacionEjeAntEjercicio.TabIndex = 52;
            this.txtCompensacionEjeAntEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCompensacionEjeAntEjercicio.ThousandsSeparator = true;
            this.txtCompensacionEjeAntEjercicio.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtCompensacionEjeAntEjercicio.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtCodigoCompensacionEjeAnt
            // 
            this.txtCodigoCompensacionEjeAnt._CanChangeStyle = false;
            this.txtCodigoCompensacionEjeAnt._ErrorValidation = false;
            this.txtCodigoCompensacionEjeAnt._NoMostrarTecladoTactil = false;
            this.txtCodigoCompensacionEjeAnt._PasswordChar = '\0';
            this.txtCodigoCompensacionEjeAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCodigoCompensacionEjeAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCodigoCompensacionEjeAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtCodigoCompensacionEjeAnt._SoloNumeros = false;
            this.txtCodigoCompensacionEjeAnt._Tactil_Teclat_Numeric = false;
            this.txtCodigoCompensacionEjeAnt._Tooltip = "";
            this.txtCodigoCompensacionEjeAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodigoCompensacionEjeAnt.Location = new System.Drawing.Point(363, 354);
            this.txtCodigoCompensacionEjeAnt.MaxLength = 15;
            this.txtCodigoCompensacionEjeAnt.Name = "txtCodigoCompensacionEjeAnt";
            this.txtCodigoCompensacionEjeAnt.Size = new System.Drawing.Size(73, 24);
            this.txtCodigoCompensacionEjeAnt.TabIndex = 51;
            // 
            // lblAplicacionA5
            // 
            this.lblAplicacionA5.AutoSize = true;
            this.lblAplicacionA5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAplicacionA5.Location = new System.Drawing.Point(235, 331);
            this.lblAplicacionA5.Name = "lblAplicacionA5";
            this.lblAplicacionA5.Size = new System.Drawing.Size(118, 17);
            this.lblAplicacionA5.TabIndex = 46;
            this.lblAplicacionA5.Text = "Remanente y otros";
            // 
            // txtRemanenteOtrosEjercicioAnt
            // 
            this.txtRemanenteOtrosEjercicioAnt._ErrorValidation = false;
            this.txtRemanenteOtrosEjercicioAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtRemanenteOtrosEjercicioAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtRemanenteOtrosEjercicioAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtRemanenteOtrosEjercicioAnt._ReadOnly = false;
            this.txtRemanenteOtrosEjercicioAnt._SelectOnEntry = false;
            this.txtRemanenteOtrosEjercicioAnt._Tooltip = "";
            this.txtRemanenteOtrosEjercicioAnt.DecimalPlaces = 2;
            this.txtRemanenteOtrosEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRemanenteOtrosEjercicioAnt.Location = new System.Drawing.Point(805, 328);
            this.txtRemanenteOtrosEjercicioAnt.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtRemanenteOtrosEjercicioAnt.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtRemanenteOtrosEjercicioAnt.Name = "txtRemanenteOtrosEjercicioAnt";
            this.txtRemanenteOtrosEjercicioAnt.Size = new System.Drawing.Size(161, 24);
            this.txtRemanenteOtrosEjercicioAnt.TabIndex = 49;
            this.txtRemanenteOtrosEjercicioAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRemanenteOtrosEjercicioAnt.ThousandsSeparator = true;
            this.txtRemanenteOtrosEjercicioAnt.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtRemanenteOtrosEjercicioAnt.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtRemanenteOtrosEjercicio
            // 
            this.txtRemanenteOtrosEjercicio._ErrorValidation = false;
            this.txtRemanenteOtrosEjercicio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtRemanenteOtrosEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtRemanenteOtrosEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtRemanenteOtrosEjercicio._ReadOnly = false;
            this.txtRemanenteOtrosEjercicio._SelectOnEntry = false;
            this.txtRemanenteOtrosEjercicio._Tooltip = "";
            this.txtRemanenteOtrosEjercicio.DecimalPlaces = 2;
            this.txtRemanenteOtrosEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRemanenteOtrosEjercicio.Location = new System.Drawing.Point(508, 328);
            this.txtRemanenteOtrosEjercicio.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtRemanenteOtrosEjercicio.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtRemanenteOtrosEjercicio.Name = "txtRemanenteOtrosEjercicio";
            this.txtRemanenteOtrosEjercicio.Size = new System.Drawing.Size(161, 24);
            this.txtRemanenteOtrosEjercicio.TabIndex = 48;
            this.txtRemanenteOtrosEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRemanenteOtrosEjercicio.ThousandsSeparator = true;
            this.txtRemanenteOtrosEjercicio.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtRemanenteOtrosEjercicio.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtCodigoRemanenteOtros
            // 
            this.txtCodigoRemanenteOtros._CanChangeStyle = false;
            this.txtCodigoRemanenteOtros._ErrorValidation = false;
            this.txtCodigoRemanenteOtros._NoMostrarTecladoTactil = false;
            this.txtCodigoRemanenteOtros._PasswordChar = '\0';
            this.txtCodigoRemanenteOtros._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCodigoRemanenteOtros._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCodigoRemanenteOtros._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtCodigoRemanenteOtros._SoloNumeros = false;
            this.txtCodigoRemanenteOtros._Tactil_Teclat_Numeric = false;
            this.txtCodigoRemanenteOtros._Tooltip = "";
            this.txtCodigoRemanenteOtros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodigoRemanenteOtros.Location = new System.Drawing.Point(363, 328);
            this.txtCodigoRemanenteOtros.MaxLength = 15;
            this.txtCodigoRemanenteOtros.Name = "txtCodigoRemanenteOtros";
            this.txtCodigoRemanenteOtros.Size = new System.Drawing.Size(73, 24);
            this.txtCodigoRemanenteOtros.TabIndex = 47;
            // 
            // lblAplicacionA4
            // 
            this.lblAplicacionA4.AutoSize = true;
            this.lblAplicacionA4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAplicacionA4.Location = new System.Drawing.Point(280, 305);
            this.lblAplicacionA4.Name = "lblAplicacionA4";
            this.lblAplicacionA4.Size = new System.Drawing.Size(73, 17);
            this.lblAplicacionA4.TabIndex = 42;
            this.lblAplicacionA4.Text = "Dividendos";
            // 
            // txtDividendosEjercicioAnt
            // 
            this.txtDividendosEjercicioAnt._ErrorValidation = false;
            this.txtDividendosEjercicioAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtDividendosEjercicioAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDividendosEjercicioAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtDividendosEjercicioAnt._ReadOnly = false;
            this.txtDividendosEjercicioAnt._SelectOnEntry = false;
            this.txtDividendosEjercicioAnt._Tooltip = "";
            this.txtDividendosEjercicioAnt.DecimalPlaces = 2;
            this.txtDividendosEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDividendosEjercicioAnt.Location = new System.Drawing.Point(805, 302);
            this.txtDividendosEjercicioAnt.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtDividendosEjercicioAnt.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtDividendosEjercicioAnt.Name = "txtDividendosEjercicioAnt";
            this.txtDividendosEjercicioAnt.Size = new System.Drawing.Size(161, 24);
            this.txtDividendosEjercicioAnt.TabIndex = 45;
            this.txtDividendosEjercicioAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDividendosEjercicioAnt.ThousandsSeparator = true;
            this.txtDividendosEjercicioAnt.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtDividendosEjercicioAnt.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtDividendosEjercicio
            // 
            this.txtDividendosEjercicio._ErrorValidation = false;
            this.txtDividendosEjercicio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtDividendosEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDividendosEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtDividendosEjercicio._ReadOnly = false;
            this.txtDividendosEjercicio._SelectOnEntry = false;
            this.txtDividendosEjercicio._Tooltip = "";
            this.txtDividendosEjercicio.DecimalPlaces = 2;
            this.txtDividendosEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDividendosEjercicio.Location = new System.Drawing.Point(508, 302);
            this.txtDividendosEjercicio.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtDividendosEjercicio.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtDividendosEjercicio.Name = "txtDividendosEjercicio";
            this.txtDividendosEjercicio.Size = new System.Drawing.Size(161, 24);
            this.txtDividendosEjercicio.TabIndex = 44;
            this.txtDividendosEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDividendosEjercicio.ThousandsSeparator = true;
            this.txtDividendosEjercicio.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtDividendosEjercicio.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtCodigoDividendos
            // 
            this.txtCodigoDividendos._CanChangeStyle = false;
            this.txtCodigoDividendos._ErrorValidation = false;
            this.txtCodigoDividendos._NoMostrarTecladoTactil = false;
            this.txtCodigoDividendos._PasswordChar = '\0';
            this.txtCodigoDividendos._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCodigoDividendos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCodigoDividendos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtCodigoDividendos._SoloNumeros = false;
            this.txtCodigoDividendos._Tactil_Teclat_Numeric = false;
            this.txtCodigoDividendos._Tooltip = "";
            this.txtCodigoDividendos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodigoDividendos.Location = new System.Drawing.Point(363, 302);
            this.txtCodigoDividendos.MaxLength = 15;
            this.txtCodigoDividendos.Name = "txtCodigoDividendos";
            this.txtCodigoDividendos.Size = new System.Drawing.Size(73, 24);
            this.txtCodigoDividendos.TabIndex = 43;
            // 
            // lblAplicacionA3
            // 
            this.lblAplicacionA3.AutoSize = true;
            this.lblAplicacionA3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAplicacionA3.Location = new System.Drawing.Point(226, 279);
            this.lblAplicacionA3.Name = "lblAplicacionA3";
            this.lblAplicacionA3.Size = new System.Drawing.Size(127, 17);
            this.lblAplicacionA3.TabIndex = 38;
            this.lblAplicacionA3.Text = "Reservas voluntarias";
            // 
            // txtReservasVoluntariasAplicacionEjercicioAnt
            // 
            this.txtReservasVoluntariasAplicacionEjercicioAnt._ErrorValidation = false;
            this.txtReservasVoluntariasAplicacionEjercicioAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtReservasVoluntariasAplicacionEjercicioAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtReservasVoluntariasAplicacionEjercicioAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtReservasVoluntariasAplicacionEjercicioAnt._ReadOnly = false;
            this.txtReservasVoluntariasAplicacionEjercicioAnt._SelectOnEntry = false;
            this.txtReservasVoluntariasAplicacionEjercicioAnt._Tooltip = "";
            this.txtReservasVoluntariasAplicacionEjercicioAnt.DecimalPlaces = 2;
            this.txtReservasVoluntariasAplicacionEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReservasVoluntariasAplicacionEjercicioAnt.Location = new System.Drawing.Point(805, 276);
            this.txtReservasVoluntariasAplicacionEjercicioAnt.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtReservasVoluntariasAplicacionEjercicioAnt.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtReservasVoluntariasAplicacionEjercicioAnt.Name = "txtReservasVoluntariasAplicacionEjercicioAnt";
            this.txtReservasVoluntariasAplicacionEjercicioAnt.Size = new System.Drawing.Size(161, 24);
            this.txtReservasVoluntariasAplicacionEjercicioAnt.TabIndex = 41;
            this.txtReservasVoluntariasAplicacionEjercicioAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtReservasVoluntariasAplicacionEjercicioAnt.ThousandsSeparator = true;
            this.txtReservasVoluntariasAplicacionEjercicioAnt.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtReservasVoluntariasAplicacionEjercicioAnt.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtReservasVoluntariasAplicacionEjercicio
            // 
            this.txtReservasVoluntariasAplicacionEjercicio._ErrorValidation = false;
            this.txtReservasVoluntariasAplicacionEjercicio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtReservasVoluntariasAplicacionEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtReservasVoluntariasAplicacionEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtReservasVoluntariasAplicacionEjercicio._ReadOnly = false;
            this.txtReservasVoluntariasAplicacionEjercicio._SelectOnEntry = false;
            this.txtReservasVoluntariasAplicacionEjercicio._Tooltip = "";
            this.txtReservasVoluntariasAplicacionEjercicio.DecimalPlaces = 2;
            this.txtReservasVoluntariasAplicacionEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReservasVoluntariasAplicacionEjercicio.Location = new System.Drawing.Point(508, 276);
            this.txtReservasVoluntariasAplicacionEjercicio.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtReservasVoluntariasAplicacionEjercicio.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtReservasVoluntariasAplicacionEjercicio.Name = "txtReservasVoluntariasAplicacionEjercicio";
            this.txtReservasVoluntariasAplicacionEjercicio.Size = new System.Drawing.Size(161, 24);
            this.txtReservasVoluntariasAplicacionEjercicio.TabIndex = 40;
            this.txtReservasVoluntariasAplicacionEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtReservasVoluntariasAplicacionEjercicio.ThousandsSeparator = true;
            this.txtReservasVoluntariasAplicacionEjercicio.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtReservasVoluntariasAplicacionEjercicio.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtCodigoReservasVoluntariasAplicacion
            // 
            this.txtCodigoReservasVoluntariasAplicacion._CanChangeStyle = false;
            this.txtCodigoReservasVoluntariasAplicacion._ErrorValidation = false;
            this.txtCodigoReservasVoluntariasAplicacion._NoMostrarTecladoTactil = false;
            this.txtCodigoReservasVoluntariasAplicacion._PasswordChar = '\0';
            this.txtCodigoReservasVoluntariasAplicacion._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCodigoReservasVoluntariasAplicacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCodigoReservasVoluntariasAplicacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtCodigoReservasVoluntariasAplicacion._SoloNumeros = false;
            this.txtCodigoReservasVoluntariasAplicacion._Tactil_Teclat_Numeric = false;
            this.txtCodigoReservasVoluntariasAplicacion._Tooltip = "";
            this.txtCodigoReservasVoluntariasAplicacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodigoReservasVoluntariasAplicacion.Location = new System.Drawing.Point(363, 276);
            this.txtCodigoReservasVoluntariasAplicacion.MaxLength = 15;
            this.txtCodigoReservasVoluntariasAplicacion.Name = "txtCodigoReservasVoluntariasAplicacion";
            this.txtCodigoReservasVoluntariasAplicacion.Size = new System.Drawing.Size(73, 24);
            this.txtCodigoReservasVoluntariasAplicacion.TabIndex = 39;
            // 
            // lblAplicacionA2
            // 
            this.lblAplicacionA2.AutoSize = true;
            this.lblAplicacionA2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAplicacionA2.Location = new System.Drawing.Point(229, 253);
            this.lblAplicacionA2.Name = "lblAplicacionA2";
            this.lblAplicacionA2.Size = new System.Drawing.Size(124, 17);
            this.lblAplicacionA2.TabIndex = 34;
            this.lblAplicacionA2.Text = "Reservas especiales";
            // 
            // txtReservasEspecialesEjercicioAnt
            // 
            this.txtReservasEspecialesEjercicioAnt._ErrorValidation = false;
            this.txtReservasEspecialesEjercicioAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtReservasEspecialesEjercicioAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtReservasEspecialesEjercicioAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtReservasEspecialesEjercicioAnt._ReadOnly = false;
            this.txtReservasEspecialesEjercicioAnt._SelectOnEntry = false;
            this.txtReservasEspecialesEjercicioAnt._Tooltip = "";
            this.txtReservasEspecialesEjercicioAnt.DecimalPlaces = 2;
            this.txtReservasEspecialesEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReservasEspecialesEjercicioAnt.Location = new System.Drawing.Point(805, 250);
            this.txtReservasEspecialesEjercicioAnt.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtReservasEspecialesEjercicioAnt.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtReservasEspecialesEjercicioAnt.Name = "txtReservasEspecialesEjercicioAnt";
            this.txtReservasEspecialesEjercicioAnt.Size = new System.Drawing.Size(161, 24);
            this.txtReservasEspecialesEjercicioAnt.TabIndex = 37;
            this.txtReservasEspecialesEjercicioAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtReservasEspecialesEjercicioAnt.ThousandsSeparator = true;
            this.txtReservasEspecialesEjercicioAnt.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtReservasEspecialesEjercicioAnt.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtReservasEspecialesEjercicio
            // 
            this.txtReservasEspecialesEjercicio._ErrorValidation = false;
            this.txtReservasEspecialesEjercicio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtReservasEspecialesEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtReservasEspecialesEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtReservasEspecialesEjercicio._ReadOnly = false;
            this.txtReservasEspecialesEjercicio._SelectOnEntry = false;
            this.txtReservasEspecialesEjercicio._Tooltip = "";
            this.txtReservasEspecialesEjercicio.DecimalPlaces = 2;
            this.txtReservasEspecialesEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReservasEspecialesEjercicio.Location = new System.Drawing.Point(508, 250);
            this.txtReservasEspecialesEjercicio.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtReservasEspecialesEjercicio.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtReservasEspecialesEjercicio.Name = "txtReservasEspecialesEjercicio";
            this.txtReservasEspecialesEjercicio.Size = new System.Drawing.Size(161, 24);
            this.txtReservasEspecialesEjercicio.TabIndex = 36;
            this.txtReservasEspecialesEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtReservasEspecialesEjercicio.ThousandsSeparator = true;
            this.txtReservasEspecialesEjercicio.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtReservasEspecialesEjercicio.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtCodigoReservasEspeciales
            // 
            this.txtCodigoReservasEspeciales._CanChangeStyle = false;
            this.txtCodigoReservasEspeciales._ErrorValidation = false;
            this.txtCodigoReservasEspeciales._NoMostrarTecladoTactil = false;
            this.txtCodigoReservasEspeciales._PasswordChar = '\0';
            this.txtCodigoReservasEspeciales._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCodigoReservasEspeciales._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCodigoReservasEspeciales._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtCodigoReservasEspeciales._SoloNumeros = false;
            this.txtCodigoReservasEspeciales._Tactil_Teclat_Numeric = false;
            this.txtCodigoReservasEspeciales._Tooltip = "";
            this.txtCodigoReservasEspeciales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodigoReservasEspeciales.Location = new System.Drawing.Point(363, 250);
            this.txtCodigoReservasEspeciales.MaxLength = 15;
            this.txtCodigoReservasEspeciales.Name = "txtCodigoReservasEspeciales";
            this.txtCodigoReservasEspeciales.Size = new System.Drawing.Size(73, 24);
            this.txtCodigoReservasEspeciales.TabIndex = 35;
            // 
            // lblAplicacionA1
            // 
            this.lblAplicacionA1.AutoSize = true;
            this.lblAplicacionA1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAplicacionA1.Location = new System.Drawing.Point(267, 227);
            this.lblAplicacionA1.Name = "lblAplicacionA1";
            this.lblAplicacionA1.Size = new System.Drawing.Size(86, 17);
            this.lblAplicacionA1.TabIndex = 30;
            this.lblAplicacionA1.Text = "Reserva legal";
            // 
            // txtReservaLegalEjercicioAnt
            // 
            this.txtReservaLegalEjercicioAnt._ErrorValidation = false;
            this.txtReservaLegalEjercicioAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtReservaLegalEjercicioAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtReservaLegalEjercicioAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtReservaLegalEjercicioAnt._ReadOnly = false;
            this.txtReservaLegalEjercicioAnt._SelectOnEntry = false;
            this.txtReservaLegalEjercicioAnt._Tooltip = "";
            this.txtReservaLegalEjercicioAnt.DecimalPlaces = 2;
            this.txtReservaLegalEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReservaLegalEjercicioAnt.Location = new System.Drawing.Point(805, 224);
            this.txtReservaLegalEjercicioAnt.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtReservaLegalEjercicioAnt.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtReservaLegalEjercicioAnt.Name = "txtReservaLegalEjercicioAnt";
            this.txtReservaLegalEjercicioAnt.Size = new System.Drawing.Size(161, 24);
            this.txtReservaLegalEjercicioAnt.TabIndex = 33;
            this.txtReservaLegalEjercicioAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtReservaLegalEjercicioAnt.ThousandsSeparator = true;
            this.txtReservaLegalEjercicioAnt.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtReservaLegalEjercicioAnt.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtReservaLegalEjercicio
            // 
            this.txtReservaLegalEjercicio._ErrorValidation = false;
            this.txtReservaLegalEjercicio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtReservaLegalEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtReservaLegalEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtReservaLegalEjercicio._ReadOnly = false;
            this.txtReservaLegalEjercicio._SelectOnEntry = false;
            this.txtReservaLegalEjercicio._Tooltip = "";
            this.txtReservaLegalEjercicio.DecimalPlaces = 2;
            this.txtReservaLegalEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReservaLegalEjercicio.Location = new System.Drawing.Point(508, 224);
            this.txtReservaLegalEjercicio.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtReservaLegalEjercicio.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtReservaLegalEjercicio.Name = "txtReservaLegalEjercicio";
            this.txtReservaLegalEjercicio.Size = new System.Drawing.Size(161, 24);
            this.txtReservaLegalEjercicio.TabIndex = 32;
            this.txtReservaLegalEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtReservaLegalEjercicio.ThousandsSeparator = true;
            this.txtReservaLegalEjercicio.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtReservaLegalEjercicio.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtCodigoReservaLegal
            // 
            this.txtCodigoReservaLegal._CanChangeStyle = false;
            this.txtCodigoReservaLegal._ErrorValidation = false;
            this.txtCodigoReservaLegal._NoMostrarTecladoTactil = false;
            this.txtCodigoReservaLegal._PasswordChar = '\0';
            this.txtCodigoReservaLegal._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCodigoReservaLegal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCodigoReservaLegal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtCodigoReservaLegal._SoloNumeros = false;
            this.txtCodigoReservaLegal._Tactil_Teclat_Numeric = false;
            this.txtCodigoReservaLegal._Tooltip = "";
            this.txtCodigoReservaLegal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodigoReservaLegal.Location = new System.Drawing.Point(363, 224);
            this.txtCodigoReservaLegal.MaxLength = 15;
            this.txtCodigoReservaLegal.Name = "txtCodigoReservaLegal";
            this.txtCodigoReservaLegal.Size = new System.Drawing.Size(73, 24);
            this.txtCodigoReservaLegal.TabIndex = 31;
            // 
            // lblAplicacionA
            // 
            this.lblAplicacionA.AutoSize = true;
            this.lblAplicacionA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAplicacionA.Location = new System.Drawing.Point(50, 215);
            this.lblAplicacionA.Name = "lblAplicacionA";
            this.lblAplicacionA.Size = new System.Drawing.Size(78, 17);
            this.lblAplicacionA.TabIndex = 29;
            this.lblAplicacionA.Text = "Aplicación a";
            // 
            // lblBaseReparto5
            // 
            this.lblBaseReparto5.AutoSize = true;
            this.lblBaseReparto5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBaseReparto5.Location = new System.Drawing.Point(69, 187);
            this.lblBaseReparto5.Name = "lblBaseReparto5";
            this.lblBaseReparto5.Size = new System.Drawing.Size(279, 17);
            this.lblBaseReparto5.TabIndex = 25;
            this.lblBaseReparto5.Text = "TOTAL BASE DE REPARTO = TOTAL APLICACIÓN";
            // 
            // txtTotalBaseRepartoEjercicioAnt
            // 
            this.txtTotalBaseRepartoEjercicioAnt._ErrorValidation = false;
            this.txtTotalBaseRepartoEjercicioAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtTotalBaseRepartoEjercicioAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTotalBaseRepartoEjercicioAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtTotalBaseRepartoEjercicioAnt._ReadOnly = false;
            this.txtTotalBaseRepartoEjercicioAnt._SelectOnEntry = false;
            this.txtTotalBaseRepartoEjercicioAnt._Tooltip = "";
            this.txtTotalBaseRepartoEjercicioAnt.DecimalPlaces = 2;
            this.txtTotalBaseRepartoEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTotalBaseRepartoEjercicioAnt.Location = new System.Drawing.Point(805, 184);
            this.txtTotalBaseRepartoEjercicioAnt.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtTotalBaseRepartoEjercicioAnt.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtTotalBaseRepartoEjercicioAnt.Name = "txtTotalBaseRepartoEjercicioAnt";
            this.txtTotalBaseRepartoEjercicioAnt.Size = new System.Drawing.Size(161, 24);
            this.txtTotalBaseRepartoEjercicioAnt.TabIndex = 28;
            this.txtTotalBaseRepartoEjercicioAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalBaseRepartoEjercicioAnt.ThousandsSeparator = true;
            this.txtTotalBaseRepartoEjercicioAnt.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // txtTotalBaseRepartoEjercicio
            // 
            this.txtTotalBaseRepartoEjercicio._ErrorValidation = false;
            this.txtTotalBaseRepartoEjercicio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtTotalBaseRepartoEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTotalBaseRepartoEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtTotalBaseRepartoEjercicio._ReadOnly = false;
            this.txtTotalBaseRepartoEjercicio._SelectOnEntry = false;
            this.txtTotalBaseRepartoEjercicio._Tooltip = "";
            this.txtTotalBaseRepartoEjercicio.DecimalPlaces = 2;
            this.txtTotalBaseRepartoEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTotalBaseRepartoEjercicio.Location = new System.Drawing.Point(508, 184);
            this.txtTotalBaseRepartoEjercicio.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtTotalBaseRepartoEjercicio.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtTotalBaseRepartoEjercicio.Name = "txtTotalBaseRepartoEjercicio";
            this.txtTotalBaseRepartoEjercicio.Size = new System.Drawing.Size(161, 24);
            this.txtTotalBaseRepartoEjercicio.TabIndex = 27;
            this.txtTotalBaseRepartoEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalBaseRepartoEjercicio.ThousandsSeparator = true;
            this.txtTotalBaseRepartoEjercicio.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // txtCodigoTotalBaseReparto
            // 
            this.txtCodigoTotalBaseReparto._CanChangeStyle = false;
            this.txtCodigoTotalBaseReparto._ErrorValidation = false;
            this.txtCodigoTotalBaseReparto._NoMostrarTecladoTactil = false;
            this.txtCodigoTotalBaseReparto._PasswordChar = '\0';
            this.txtCodigoTotalBaseReparto._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCodigoTotalBaseReparto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCodigoTotalBaseReparto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtCodigoTotalBaseReparto._SoloNumeros = false;
            this.txtCodigoTotalBaseReparto._Tactil_Teclat_Numeric = false;
            this.txtCodigoTotalBaseReparto._Tooltip = "";
            this.txtCodigoTotalBaseReparto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodigoTotalBaseReparto.Location = new System.Drawing.Point(363, 184);
            this.txtCodigoTotalBaseReparto.MaxLength = 15;
            this.txtCodigoTotalBaseReparto.Name = "txtCodigoTotalBaseReparto";
            this.txtCodigoTotalBaseReparto.Size = new System.Drawing.Size(73, 24);
            this.txtCodigoTotalBaseReparto.TabIndex = 26;
            // 
            // lblBaseReparto4
            // 
            this.lblBaseReparto4.AutoSize = true;
            this.lblBaseReparto4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBaseReparto4.Location = new System.Drawing.Point(145, 161);
            this.lblBaseReparto4.Name = "lblBaseReparto4";
            this.lblBaseReparto4.Size = new System.Drawing.Size(212, 17);
            this.lblBaseReparto4.TabIndex = 21;
            this.lblBaseReparto4.Text = "Otras reservas de libre disposición";
            // 
            // txtOtrasReservasEjercicioAnt
            // 
            this.txtOtrasReservasEjercicioAnt._ErrorValidation = false;
            this.txtOtrasReservasEjercicioAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtOtrasReservasEjercicioAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtOtrasReservasEjercicioAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtOtrasReservasEjercicioAnt._ReadOnly = false;
            this.txtOtrasReservasEjercicioAnt._SelectOnEntry = false;
            this.txtOtrasReservasEjercicioAnt._Tooltip = "";
            this.txtOtrasReservasEjercicioAnt.DecimalPlaces = 2;
            this.txtOtrasReservasEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOtrasReservasEjercicioAnt.Location = new System.Drawing.Point(805, 158);
            this.txtOtrasReservasEjercicioAnt.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtOtrasReservasEjercicioAnt.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtOtrasReservasEjercicioAnt.Name = "txtOtrasReservasEjercicioAnt";
            this.txtOtrasReservasEjercicioAnt.Size = new System.Drawing.Size(161, 24);
            this.txtOtrasReservasEjercicioAnt.TabIndex = 24;
            this.txtOtrasReservasEjercicioAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOtrasReservasEjercicioAnt.ThousandsSeparator = true;
            this.txtOtrasReservasEjercicioAnt.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtOtrasReservasEjercicioAnt.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtOtrasReservasEjercicio
            // 
            this.txtOtrasReservasEjercicio._ErrorValidation = false;
            this.txtOtrasReservasEjercicio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtOtrasReservasEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtOtrasReservasEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtOtrasReservasEjercicio._ReadOnly = false;
            this.txtOtrasReservasEjercicio._SelectOnEntry = false;
            this.txtOtrasReservasEjercicio._Tooltip = "";
            this.txtOtrasReservasEjercicio.DecimalPlaces = 2;
            this.txtOtrasReservasEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOtrasReservasEjercicio.Location = new System.Drawing.Point(508, 158);
            this.txtOtrasReservasEjercicio.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtOtrasReservasEjercicio.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtOtrasReservasEjercicio.Name = "txtOtrasReservasEjercicio";
            this.txtOtrasReservasEjercicio.Size = new System.Drawing.Size(161, 24);
            this.txtOtrasReservasEjercicio.TabIndex = 23;
            this.txtOtrasReservasEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOtrasReservasEjercicio.ThousandsSeparator = true;
            this.txtOtrasReservasEjercicio.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtOtrasReservasEjercicio.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtCodigoOtrasReservas
            // 
            this.txtCodigoOtrasReservas._CanChangeStyle = false;
            this.txtCodigoOtrasReservas._ErrorValidation = false;
            this.txtCodigoOtrasReservas._NoMostrarTecladoTactil = false;
            this.txtCodigoOtrasReservas._PasswordChar = '\0';
            this.txtCodigoOtrasReservas._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCodigoOtrasReservas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCodigoOtrasReservas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtCodigoOtrasReservas._SoloNumeros = false;
            this.txtCodigoOtrasReservas._Tactil_Teclat_Numeric = false;
            this.txtCodigoOtrasReservas._Tooltip = "";
            this.txtCodigoOtrasReservas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodigoOtrasReservas.Location = new System.Drawing.Point(363, 158);
            this.txtCodigoOtrasReservas.MaxLength = 15;
            this.txtCodigoOtrasReservas.Name = "txtCodigoOtrasReservas";
            this.txtCodigoOtrasReservas.Size = new System.Drawing.Size(73, 24);
            this.txtCodigoOtrasReservas.TabIndex = 22;
            // 
            // lblBaseReparto3
            // 
            this.lblBaseReparto3.AutoSize = true;
            this.lblBaseReparto3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBaseReparto3.Location = new System.Drawing.Point(230, 135);
            this.lblBaseReparto3.Name = "lblBaseReparto3";
            this.lblBaseReparto3.Size = new System.Drawing.Size(127, 17);
            this.lblBaseReparto3.TabIndex = 15;
            this.lblBaseReparto3.Text = "Reservas voluntarias";
            // 
            // txtReservasVoluntariasEjercicioAnt
            // 
            this.txtReservasVoluntariasEjercicioAnt._ErrorValidation = false;
            this.txtReservasVoluntariasEjercicioAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtReservasVoluntariasEjercicioAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtReservasVoluntariasEjercicioAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtReservasVoluntariasEjercicioAnt._ReadOnly = false;
            this.txtReservasVoluntariasEjercicioAnt._SelectOnEntry = false;
            this.txtReservasVoluntariasEjercicioAnt._Tooltip = "";
            this.txtReservasVoluntariasEjercicioAnt.DecimalPlaces = 2;
            this.txtReservasVoluntariasEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReservasVoluntariasEjercicioAnt.Location = new System.Drawing.Point(805, 132);
            this.txtReservasVoluntariasEjercicioAnt.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtReservasVoluntariasEjercicioAnt.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtReservasVoluntariasEjercicioAnt.Name = "txtReservasVoluntariasEjercicioAnt";
            this.txtReservasVoluntariasEjercicioAnt.Size = new System.Drawing.Size(161, 24);
            this.txtReservasVoluntariasEjercicioAnt.TabIndex = 20;
            this.txtReservasVoluntariasEjercicioAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtReservasVoluntariasEjercicioAnt.ThousandsSeparator = true;
            this.txtReservasVoluntariasEjercicioAnt.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtReservasVoluntariasEjercicioAnt.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtReservasVoluntariasEjercicio
            // 
            this.txtReservasVoluntariasEjercicio._ErrorValidation = false;
            this.txtReservasVoluntariasEjercicio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtReservasVoluntariasEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtReservasVoluntariasEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtReservasVoluntariasEjercicio._ReadOnly = false;
            this.txtReservasVoluntariasEjercicio._SelectOnEntry = false;
            this.txtReservasVoluntariasEjercicio._Tooltip = "";
            this.txtReservasVoluntariasEjercicio.DecimalPlaces = 2;
            this.txtReservasVoluntariasEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReservasVoluntariasEjercicio.Location = new System.Drawing.Point(508, 132);
            this.txtReservasVoluntariasEjercicio.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtReservasVoluntariasEjercicio.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtReservasVoluntariasEjercicio.Name = "txtReservasVoluntariasEjercicio";
            this.txtReservasVoluntariasEjercicio.Size = new System.Drawing.Size(161, 24);
            this.txtReservasVoluntariasEjercicio.TabIndex = 18;
            this.txtReservasVoluntariasEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtReservasVoluntariasEjercicio.ThousandsSeparator = true;
            this.txtReservasVoluntariasEjercicio.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtReservasVoluntariasEjercicio.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtCodigoReservasVoluntarias
            // 
            this.txtCodigoReservasVoluntarias._CanChangeStyle = false;
            this.txtCodigoReservasVoluntarias._ErrorValidation = false;
            this.txtCodigoReservasVoluntarias._NoMostrarTecladoTactil = false;
            this.txtCodigoReservasVoluntarias._PasswordChar = '\0';
            this.txtCodigoReservasVoluntarias._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCodigoReservasVoluntarias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCodigoReservasVoluntarias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtCodigoReservasVoluntarias._SoloNumeros = false;
            this.txtCodigoReservasVoluntarias._Tactil_Teclat_Numeric = false;
            this.txtCodigoReservasVoluntarias._Tooltip = "";
            this.txtCodigoReservasVoluntarias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodigoReservasVoluntarias.Location = new System.Drawing.Point(363, 132);
            this.txtCodigoReservasVoluntarias.MaxLength = 15;
            this.txtCodigoReservasVoluntarias.Name = "txtCodigoReservasVoluntarias";
            this.txtCodigoReservasVoluntarias.Size = new System.Drawing.Size(73, 24);
            this.txtCodigoReservasVoluntarias.TabIndex = 16;
            // 
            // lblBaseReparto2
            // 
            this.lblBaseReparto2.AutoSize = true;
            this.lblBaseReparto2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBaseReparto2.Location = new System.Drawing.Point(284, 109);
            this.lblBaseReparto2.Name = "lblBaseReparto2";
            this.lblBaseReparto2.Size = new System.Drawing.Size(73, 17);
            this.lblBaseReparto2.TabIndex = 9;
            this.lblBaseReparto2.Text = "Remanente";
            // 
            // txtRemanenteEjercicioAnt
            // 
            this.txtRemanenteEjercicioAnt._ErrorValidation = false;
            this.txtRemanenteEjercicioAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtRemanenteEjercicioAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtRemanenteEjercicioAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtRemanenteEjercicioAnt._ReadOnly = false;
            this.txtRemanenteEjercicioAnt._SelectOnEntry = false;
            this.txtRemanenteEjercicioAnt._Tooltip = "";
            this.txtRemanenteEjercicioAnt.DecimalPlaces = 2;
            this.txtRemanenteEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRemanenteEjercicioAnt.Location = new System.Drawing.Point(805, 106);
            this.txtRemanenteEjercicioAnt.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtRemanenteEjercicioAnt.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtRemanenteEjercicioAnt.Name = "txtRemanenteEjercicioAnt";
            this.txtRemanenteEjercicioAnt.Size = new System.Drawing.Size(161, 24);
            this.txtRemanenteEjercicioAnt.TabIndex = 14;
            this.txtRemanenteEjercicioAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRemanenteEjercicioAnt.ThousandsSeparator = true;
            this.txtRemanenteEjercicioAnt.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtRemanenteEjercicioAnt.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtRemanenteEjercicio
            // 
            this.txtRemanenteEjercicio._ErrorValidation = false;
            this.txtRemanenteEjercicio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtRemanenteEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtRemanenteEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtRemanenteEjercicio._ReadOnly = false;
            this.txtRemanenteEjercicio._SelectOnEntry = false;
            this.txtRemanenteEjercicio._Tooltip = "";
            this.txtRemanenteEjercicio.DecimalPlaces = 2;
            this.txtRemanenteEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRemanenteEjercicio.Location = new System.Drawing.Point(508, 106);
            this.txtRemanenteEjercicio.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtRemanenteEjercicio.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtRemanenteEjercicio.Name = "txtRemanenteEjercicio";
            this.txtRemanenteEjercicio.Size = new System.Drawing.Size(161, 24);
            this.txtRemanenteEjercicio.TabIndex = 12;
            this.txtRemanenteEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRemanenteEjercicio.ThousandsSeparator = true;
            this.txtRemanenteEjercicio.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtRemanenteEjercicio.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtCodigoRemanente
            // 
            this.txtCodigoRemanente._CanChangeStyle = false;
            this.txtCodigoRemanente._ErrorValidation = false;
            this.txtCodigoRemanente._NoMostrarTecladoTactil = false;
            this.txtCodigoRemanente._PasswordChar = '\0';
            this.txtCodigoRemanente._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCodigoRemanente._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCodigoRemanente._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtCodigoRemanente._SoloNumeros = false;
            this.txtCodigoRemanente._Tactil_Teclat_Numeric = false;
            this.txtCodigoRemanente._Tooltip = "";
            this.txtCodigoRemanente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodigoRemanente.Location = new System.Drawing.Point(363, 106);
            this.txtCodigoRemanente.MaxLength = 15;
            this.txtCodigoRemanente.Name = "txtCodigoRemanente";
            this.txtCodigoRemanente.Size = new System.Drawing.Size(73, 24);
            this.txtCodigoRemanente.TabIndex = 10;
            // 
            // lblBaseReparto1
            // 
            this.lblBaseReparto1.AutoSize = true;
            this.lblBaseReparto1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBaseReparto1.Location = new System.Drawing.Point(94, 83);
            this.lblBaseReparto1.Name = "lblBaseReparto1";
            this.lblBaseReparto1.Size = new System.Drawing.Size(263, 17);
            this.lblBaseReparto1.TabIndex = 1;
            this.lblBaseReparto1.Text = "Saldo de la cuenta de pérdidas y ganancias";
            // 
            // txtSaldoPyGEjercicioAnt
            // 
            this.txtSaldoPyGEjercicioAnt._ErrorValidation = false;
            this.txtSaldoPyGEjercicioAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtSaldoPyGEjercicioAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtSaldoPyGEjercicioAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtSaldoPyGEjercicioAnt._ReadOnly = false;
            this.txtSaldoPyGEjercicioAnt._SelectOnEntry = false;
            this.txtSaldoPyGEjercicioAnt._Tooltip = "";
            this.txtSaldoPyGEjercicioAnt.DecimalPlaces = 2;
            this.txtSaldoPyGEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSaldoPyGEjercicioAnt.Location = new System.Drawing.Point(805, 80);
            this.txtSaldoPyGEjercicioAnt.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtSaldoPyGEjercicioAnt.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtSaldoPyGEjercicioAnt.Name = "txtSaldoPyGEjercicioAnt";
            this.txtSaldoPyGEjercicioAnt.Size = new System.Drawing.Size(161, 24);
            this.txtSaldoPyGEjercicioAnt.TabIndex = 7;
            this.txtSaldoPyGEjercicioAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSaldoPyGEjercicioAnt.ThousandsSeparator = true;
            this.txtSaldoPyGEjercicioAnt.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtSaldoPyGEjercicioAnt.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtSaldoPyGEjercicio
            // 
            this.txtSaldoPyGEjercicio._ErrorValidation = false;
            this.txtSaldoPyGEjercicio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtSaldoPyGEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtSaldoPyGEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtSaldoPyGEjercicio._ReadOnly = false;
            this.txtSaldoPyGEjercicio._SelectOnEntry = false;
            this.txtSaldoPyGEjercicio._Tooltip = "";
            this.txtSaldoPyGEjercicio.DecimalPlaces = 2;
            this.txtSaldoPyGEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSaldoPyGEjercicio.Location = new System.Drawing.Point(508, 80);
            this.txtSaldoPyGEjercicio.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtSaldoPyGEjercicio.Minimum = new decimal(new int[] { 1410065407, 2, 0, -2147483648 });
            this.txtSaldoPyGEjercicio.Name = "txtSaldoPyGEjercicio";
            this.txtSaldoPyGEjercicio.Size = new System.Drawing.Size(161, 24);
            this.txtSaldoPyGEjercicio.TabIndex = 4;
            this.txtSaldoPyGEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSaldoPyGEjercicio.ThousandsSeparator = true;
            this.txtSaldoPyGEjercicio.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtSaldoPyGEjercicio.Validated += new System.EventHandler(this.Totalizables_Validated);
            // 
            // txtCodigoSaldoPyG
            // 
            this.txtCodigoSaldoPyG._CanChangeStyle = false;
            this.txtCodigoSaldoPyG._ErrorValidation = false;
            this.txtCodigoSaldoPyG._NoMostrarTecladoTactil = false;
            this.txtCodigoSaldoPyG._PasswordChar = '\0';
            this.txtCodigoSaldoPyG._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCodigoSaldoPyG._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCodigoSaldoPyG._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtCodigoSaldoPyG._SoloNumeros = false;
            this.txtCodigoSaldoPyG._Tactil_Teclat_Numeric = false;
            this.txtCodigoSaldoPyG._Tooltip = "";
            this.txtCodigoSaldoPyG.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodigoSaldoPyG.Location = new System.Drawing.Point(363, 80);
            this.txtCodigoSaldoPyG.MaxLength = 15;
            this.txtCodigoSaldoPyG.Name = "txtCodigoSaldoPyG";
            this.txtCodigoSaldoPyG.Size = new System.Drawing.Size(73, 24);
            this.txtCodigoSaldoPyG.TabIndex = 2;
            // 
            // lblBasesReparto
            // 
            this.lblBasesReparto.AutoSize = true;
            this.lblBasesReparto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBasesReparto.Location = new System.Drawing.Point(50, 61);
            this.lblBasesReparto.Name = "lblBasesReparto";
            this.lblBasesReparto.Size = new System.Drawing.Size(102, 17);
            this.lblBasesReparto.TabIndex = 0;
            this.lblBasesReparto.Text = "Base de reparto";
            // 
            // lblBasesRepartoEjercicioAnt
            // 
            this.lblBasesRepartoEjercicioAnt.AutoSize = true;
            this.lblBasesRepartoEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBasesRepartoEjercicioAnt.Location = new System.Drawing.Point(865, 61);
            this.lblBasesRepartoEjercicioAnt.Name = "lblBasesRepartoEjercicioAnt";
            this.lblBasesRepartoEjercicioAnt.Size = new System.Drawing.Size(36, 17);
            this.lblBasesRepartoEjercicioAnt.TabIndex = 8;
            this.lblBasesRepartoEjercicioAnt.Text = "2018";
            // 
            // lblBasesRepartoEjercicio
            // 
            this.lblBasesRepartoEjercicio.AutoSize = true;
            this.lblBasesRepartoEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBasesRepartoEjercicio.Location = new System.Drawing.Point(567, 61);
            this.lblBasesRepartoEjercicio.Name = "lblBasesRepartoEjercicio";
            this.lblBasesRepartoEjercicio.Size = new System.Drawing.Size(36, 17);
            this.lblBasesRepartoEjercicio.TabIndex = 5;
            this.lblBasesRepartoEjercicio.Text = "2019";
            // 
            // panelInfoSobrePeriodoMedioDePago
            // 
            this.panelInfoSobrePeriodoMedioDePago._Panel.Controls.Add(this.txtPeriodoMedioPagoEjercicioAnt);
            this.panelInfoSobrePeriodoMedioDePago._Panel.Controls.Add(this.txtPeriodoMedioPagoEjercicio);
            this.panelInfoSobrePeriodoMedioDePago._Panel.Controls.Add(this.txtCodigoPeriodoMedioPago);
            this.panelInfoSobrePeriodoMedioDePago._Panel.Controls.Add(this.lblPeriodoMedioPago);
            this.panelInfoSobrePeriodoMedioDePago._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInfoSobrePeriodoMedioDePago._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelInfoSobrePeriodoMedioDePago._Panel.Name = "_Panel";
            this.panelInfoSobrePeriodoMedioDePago._Panel.Size = new System.Drawing.Size(975, 63);
            this.panelInfoSobrePeriodoMedioDePago._Panel.TabIndex = 1;
            this.panelInfoSobrePeriodoMedioDePago._Titulo = "Información sobre el periodo medio de pago a proveedores durante el ejercicio";
            this.panelInfoSobrePeriodoMedioDePago.AllowDrop = true;
            this.panelInfoSobrePeriodoMedioDePago.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInfoSobrePeriodoMedioDePago.BackColor = System.Drawing.SystemColors.Control;
            this.panelInfoSobrePeriodoMedioDePago.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInfoSobrePeriodoMedioDePago.Location = new System.Drawing.Point(0, 407);
            this.panelInfoSobrePeriodoMedioDePago.Margin = new System.Windows.Forms.Padding(0);
            this.panelInfoSobrePeriodoMedioDePago.Name = "panelInfoSobrePeriodoMedioDePago";
            this.panelInfoSobrePeriodoMedioDePago.Size = new System.Drawing.Size(975, 63);
            this.panelInfoSobrePeriodoMedioDePago.TabIndex = 1;
            // 
            // txtPeriodoMedioPagoEjercicioAnt
            // 
            this.txtPeriodoMedioPagoEjercicioAnt._ErrorValidation = false;
            this.txtPeriodoMedioPagoEjercicioAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtPeriodoMedioPagoEjercicioAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPeriodoMedioPagoEjercicioAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtPeriodoMedioPagoEjercicioAnt._ReadOnly = false;
            this.txtPeriodoMedioPagoEjercicioAnt._SelectOnEntry = false;
            this.txtPeriodoMedioPagoEjercicioAnt._Tooltip = "";
            this.txtPeriodoMedioPagoEjercicioAnt.DecimalPlaces = 2;
            this.txtPeriodoMedioPagoEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPeriodoMedioPagoEjercicioAnt.Location = new System.Drawing.Point(805, 30);
            this.txtPeriodoMedioPagoEjercicioAnt.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtPeriodoMedioPagoEjercicioAnt.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtPeriodoMedioPagoEjercicioAnt.Name = "txtPeriodoMedioPagoEjercicioAnt";
            this.txtPeriodoMedioPagoEjercicioAnt.Size = new System.Drawing.Size(161, 24);
            this.txtPeriodoMedioPagoEjercicioAnt.TabIndex = 3;
            this.txtPeriodoMedioPagoEjercicioAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPeriodoMedioPagoEjercicioAnt.ThousandsSeparator = true;
            this.txtPeriodoMedioPagoEjercicioAnt.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // txtPeriodoMedioPagoEjercicio
            // 
            this.txtPeriodoMedioPagoEjercicio._ErrorValidation = false;
            this.txtPeriodoMedioPagoEjercicio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtPeriodoMedioPagoEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPeriodoMedioPagoEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtPeriodoMedioPagoEjercicio._ReadOnly = false;
            this.txtPeriodoMedioPagoEjercicio._SelectOnEntry = false;
            this.txtPeriodoMedioPagoEjercicio._Tooltip = "";
            this.txtPeriodoMedioPagoEjercicio.DecimalPlaces = 2;
            this.txtPeriodoMedioPagoEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPeriodoMedioPagoEjercicio.Location = new System.Drawing.Point(508, 30);
            this.txtPeriodoMedioPagoEjercicio.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtPeriodoMedioPagoEjercicio.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.txtPeriodoMedioPagoEjercicio.Name = "txtPeriodoMedioPagoEjercicio";
            this.txtPeriodoMedioPagoEjercicio.Size = new System.Drawing.Size(161, 24);
            this.txtPeriodoMedioPagoEjercicio.TabIndex = 2;
            this.txtPeriodoMedioPagoEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPeriodoMedioPagoEjercicio.ThousandsSeparator = true;
            this.txtPeriodoMedioPagoEjercicio.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // txtCodigoPeriodoMedioPago
            // 
            this.txtCodigoPeriodoMedioPago._CanChangeStyle = false;
            this.txtCodigoPeriodoMedioPago._ErrorValidation = false;
            this.txtCodigoPeriodoMedioPago._NoMostrarTecladoTactil = false;
            this.txtCodigoPeriodoMedioPago._PasswordChar = '\0';
            this.txtCodigoPeriodoMedioPago._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCodigoPeriodoMedioPago._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCodigoPeriodoMedioPago._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtCodigoPeriodoMedioPago._SoloNumeros = false;
            this.txtCodigoPeriodoMedioPago._Tactil_Teclat_Numeric = false;
            this.txtCodigoPeriodoMedioPago._Tooltip = "";
            this.txtCodigoPeriodoMedioPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodigoPeriodoMedioPago.Location = new System.Drawing.Point(363, 30);
            this.txtCodigoPeriodoMedioPago.MaxLength = 15;
            this.txtCodigoPeriodoMedioPago.Name = "txtCodigoPeriodoMedioPago";
            this.txtCodigoPeriodoMedioPago.Size = new System.Drawing.Size(73, 24);
            this.txtCodigoPeriodoMedioPago.TabIndex = 1;
            // 
            // lblPeriodoMedioPago
            // 
            this.lblPeriodoMedioPago.AutoSize = true;
            this.lblPeriodoMedioPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPeriodoMedioPago.Location = new System.Drawing.Point(78, 33);
            this.lblPeriodoMedioPago.Name = "lblPeriodoMedioPago";
            this.lblPeriodoMedioPago.Size = new System.Drawing.Size(275, 17);
            this.lblPeriodoMedioPago.TabIndex = 0;
            this.lblPeriodoMedioPago.Text = "Período medio de pago a proveedores (días)";
            // 
            // DepositoCuentasDatosBalanceII
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelInfoSobrePeriodoMedioDePago);
            this.Controls.Add(this.panelAplicacionResultados);
            this.Name = "DepositoCuentasDatosBalanceII";
            this.Size = new System.Drawing.Size(980, 517);
            this.panelAplicacionResultados._Panel.ResumeLayout(false);
            this.panelAplicacionResultados._Panel.PerformLayout();
            this.panelAplicacionResultados.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAplicacionEjercicioAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAplicacionEjercicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompensacionEjeAntEjercicioAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompensacionEjeAntEjercicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemanenteOtrosEjercicioAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemanenteOtrosEjercicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDividendosEjercicioAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDividendosEjercicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReservasVoluntariasAplicacionEjercicioAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReservasVoluntariasAplicacionEjercicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReservasEspecialesEjercicioAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReservasEspecialesEjercicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReservaLegalEjercicioAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReservaLegalEjercicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalBaseRepartoEjercicioAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalBaseRepartoEjercicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOtrasReservasEjercicioAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOtrasReservasEjercicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReservasVoluntariasEjercicioAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReservasVoluntariasEjercicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemanenteEjercicioAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemanenteEjercicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaldoPyGEjercicioAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaldoPyGEjercicio)).EndInit();
            this.panelInfoSobrePeriodoMedioDePago._Panel.ResumeLayout(false);
            this.panelInfoSobrePeriodoMedioDePago._Panel.PerformLayout();
            this.panelInfoSobrePeriodoMedioDePago.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodoMedioPagoEjercicioAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriodoMedioPagoEjercicio)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo panelAplicacionResultados;
        private brinoria.objetos.ewlabel lblBasesReparto;
        private brinoria.objetos.ewlabel lblBasesRepartoEjercicioAnt;
        private brinoria.objetos.ewlabel lblBasesRepartoEjercicio;
        private brinoria.objetos.ewtextbox txtCodigoSaldoPyG;
        private brinoria.objetos.ewnumericupdown txtSaldoPyGEjercicioAnt;
        private brinoria.objetos.ewnumericupdown txtSaldoPyGEjercicio;
        private brinoria.objetos.ewlabel lblAplicacionA7;
        private brinoria.objetos.ewnumericupdown txtTotalAplicacionEjercicioAnt;
        private brinoria.objetos.ewnumericupdown txtTotalAplicacionEjercicio;
        private brinoria.objetos.ewtextbox txtCodigoTotalAplicacion;
        private brinoria.objetos.ewlabel lblAplicacionA6;
        private brinoria.objetos.ewnumericupdown txtCompensacionEjeAntEjercicioAnt;
        private brinoria.objetos.ewnumericupdown txtCompensacionEjeAntEjercicio;
        private brinoria.objetos.ewtextbox txtCodigoCompensacionEjeAnt;
        private brinoria.objetos.ewlabel lblAplicacionA5;
        private brinoria.objetos.ewnumericupdown txtRemanenteOtrosEjercicioAnt;
        private brinoria.objetos.ewnumericupdown txtRemanenteOtrosEjercicio;
        private brinoria.objetos.ewtextbox txtCodigoRemanenteOtros;
        private brinoria.objetos.ewlabel lblAplicacionA4;
        private brinoria.objetos.ewnumericupdown txtDividendosEjercicioAnt;
        private brinoria.objetos.ewnumericupdown txtDividendosEjercicio;
        private brinoria.objetos.ewtextbox txtCodigoDividendos;
        private brinoria.objetos.ewlabel lblAplicacionA3;
        private brinoria.objetos.ewnumericupdown txtReservasVoluntariasAplicacionEjercicioAnt;
        private brinoria.objetos.ewnumericupdown txtReservasVoluntariasAplicacionEjercicio;
        private brinoria.objetos.ewtextbox txtCodigoReservasVoluntariasAplicacion;
        private brinoria.objetos.ewlabel lblAplicacionA2;
        private brinoria.objetos.ewnumericupdown txtReservasEspecialesEjercicioAnt;
        private brinoria.objetos.ewnumericupdown txtReservasEspecialesEjercicio;
        private brinoria.objetos.ewtextbox txtCodigoReservasEspeciales;
        private brinoria.objetos.ewlabel lblAplicacionA1;
        private brinoria.objetos.ewnumericupdown txtReservaLegalEjercicioAnt;
        private brinoria.objetos.ewnumericupdown txtReservaLegalEjercicio;
        private brinoria.objetos.ewtextbox txtCodigoReservaLegal;
        private brinoria.objetos.ewlabel lblAplicacionA;
        private brinoria.objetos.ewlabel lblBaseReparto5;
        private brinoria.objetos.ewnumericupdown txtTotalBaseRepartoEjercicioAnt;
        private brinoria.objetos.ewnumericupdown txtTotalBaseRepartoEjercicio;
        private brinoria.objetos.ewtextbox txtCodigoTotalBaseReparto;
        private brinoria.objetos.ewlabel lblBaseReparto4;
        private brinoria.objetos.ewnumericupdown txtOtrasReservasEjercicioAnt;
        private brinoria.objetos.ewnumericupdown txtOtrasReservasEjercicio;
        private brinoria.objetos.ewtextbox txtCodigoOtrasReservas;
        private brinoria.objetos.ewlabel lblBaseReparto3;
        private brinoria.objetos.ewnumericupdown txtReservasVoluntariasEjercicioAnt;
        private brinoria.objetos.ewnumericupdown txtReservasVoluntariasEjercicio;
        private brinoria.objetos.ewtextbox txtCodigoReservasVoluntarias;
        private brinoria.objetos.ewlabel lblBaseReparto2;
        private brinoria.objetos.ewnumericupdown txtRemanenteEjercicioAnt;
        private brinoria.objetos.ewnumericupdown txtRemanenteEjercicio;
        private brinoria.objetos.ewtextbox txtCodigoRemanente;
        private brinoria.objetos.ewlabel lblBaseReparto1;
        private brinoria.objetos.UserControls.ewPanelTitulo panelInfoSobrePeriodoMedioDePago;
        private brinoria.objetos.ewlabel lblPeriodoMedioPago;
        private brinoria.objetos.ewnumericupdown txtPeriodoMedioPagoEjercicioAnt;
        private brinoria.objetos.ewnumericupdown txtPeriodoMedioPagoEjercicio;
        private brinoria.objetos.ewtextbox txtCodigoPeriodoMedioPago;
        private brinoria.objetos.ewbutton btnFormulaReservasEjercicioAnt;
        private brinoria.objetos.ewbutton btnFormulaRemanenteEjercicioAnt;
        private brinoria.objetos.ewbutton btnFormulaReservasEjercicio;
        private brinoria.objetos.ewbutton btnFormulaRemanenteEjercicio;
        private brinoria.objetos.ewbutton btnFormulaPyDEjercicioAnt;
        private brinoria.objetos.ewbutton btnFormulaPyDEjercicio;
        private brinoria.objetos.ewbutton btnRecalcular;
    }
}
