namespace brinoria.botones.UserControls
{
    partial class btLetrasTactiles
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btAltGr = new brinoria.objetos.ewbutton();
            this.btSpace = new brinoria.objetos.ewbutton();
            this.btShiftRight = new brinoria.objetos.ewbutton();
            this.btShiftLeft = new brinoria.objetos.ewbutton();
            this.btMenorQ = new brinoria.objetos.ewbutton();
            this.btZ = new brinoria.objetos.ewbutton();
            this.btX = new brinoria.objetos.ewbutton();
            this.btC = new brinoria.objetos.ewbutton();
            this.btV = new brinoria.objetos.ewbutton();
            this.btB = new brinoria.objetos.ewbutton();
            this.btN = new brinoria.objetos.ewbutton();
            this.btM = new brinoria.objetos.ewbutton();
            this.btBloqMajus = new brinoria.objetos.ewbutton();
            this.btÇ = new brinoria.objetos.ewbutton();
            this.btÑ = new brinoria.objetos.ewbutton();
            this.btL = new brinoria.objetos.ewbutton();
            this.btK = new brinoria.objetos.ewbutton();
            this.btJ = new brinoria.objetos.ewbutton();
            this.btH = new brinoria.objetos.ewbutton();
            this.btG = new brinoria.objetos.ewbutton();
            this.btF = new brinoria.objetos.ewbutton();
            this.btD = new brinoria.objetos.ewbutton();
            this.btS = new brinoria.objetos.ewbutton();
            this.btA = new brinoria.objetos.ewbutton();
            this.btTab = new brinoria.objetos.ewbutton();
            this.btº = new brinoria.objetos.ewbutton();
            this.btAdmiObrir = new brinoria.objetos.ewbutton();
            this.btApostrof = new brinoria.objetos.ewbutton();
            this.btAccentTancat = new brinoria.objetos.ewbutton();
            this.btAccentObert = new brinoria.objetos.ewbutton();
            this.btP = new brinoria.objetos.ewbutton();
            this.btO = new brinoria.objetos.ewbutton();
            this.btI = new brinoria.objetos.ewbutton();
            this.btU = new brinoria.objetos.ewbutton();
            this.btY = new brinoria.objetos.ewbutton();
            this.btT = new brinoria.objetos.ewbutton();
            this.btR = new brinoria.objetos.ewbutton();
            this.btE = new brinoria.objetos.ewbutton();
            this.btW = new brinoria.objetos.ewbutton();
            this.btQ = new brinoria.objetos.ewbutton();
            this.btComa = new brinoria.objetos.ewbutton();
            this.btMenos = new brinoria.objetos.ewbutton();
            this.btIntro = new brinoria.objetos.ewbutton();
            this.btPunt = new brinoria.objetos.ewbutton();
            this.bt0 = new brinoria.objetos.ewbutton();
            this.bt3 = new brinoria.objetos.ewbutton();
            this.bt2 = new brinoria.objetos.ewbutton();
            this.bt1 = new brinoria.objetos.ewbutton();
            this.btBack = new brinoria.objetos.ewbutton();
            this.bt6 = new brinoria.objetos.ewbutton();
            this.bt5 = new brinoria.objetos.ewbutton();
            this.bt4 = new brinoria.objetos.ewbutton();
            this.btMes = new brinoria.objetos.ewbutton();
            this.bt9 = new brinoria.objetos.ewbutton();
            this.bt8 = new brinoria.objetos.ewbutton();
            this.bt7 = new brinoria.objetos.ewbutton();
            this.SuspendLayout();
            // 
            // btAltGr
            // 
            this.btAltGr._Tooltip = "";
            this.btAltGr.Font = new System.Drawing.Font("Arial", 12F);
            this.btAltGr.Location = new System.Drawing.Point(533, 203);
            this.btAltGr.Name = "btAltGr";
            this.btAltGr.Size = new System.Drawing.Size(67, 44);
            this.btAltGr.TabIndex = 55;
            this.btAltGr.Text = "Alt Gr";
            this.btAltGr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btAltGr.UseVisualStyleBackColor = true;
            this.btAltGr.Click += new System.EventHandler(this.btAltGr_Click);
            // 
            // btSpace
            // 
            this.btSpace._Tooltip = "";
            this.btSpace.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSpace.Location = new System.Drawing.Point(220, 203);
            this.btSpace.Name = "btSpace";
            this.btSpace.Size = new System.Drawing.Size(307, 44);
            this.btSpace.TabIndex = 54;
            this.btSpace.Tag = " ";
            this.btSpace.Text = " ";
            this.btSpace.UseVisualStyleBackColor = true;
            this.btSpace.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btShiftRight
            // 
            this.btShiftRight._Tooltip = "";
            this.btShiftRight.Font = new System.Drawing.Font("Arial", 12F);
            this.btShiftRight.Location = new System.Drawing.Point(626, 153);
            this.btShiftRight.Name = "btShiftRight";
            this.btShiftRight.Size = new System.Drawing.Size(133, 44);
            this.btShiftRight.TabIndex = 53;
            this.btShiftRight.Text = "Mayús";
            this.btShiftRight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btShiftRight.UseVisualStyleBackColor = true;
            this.btShiftRight.Click += new System.EventHandler(this.btShift_Click);
            // 
            // btShiftLeft
            // 
            this.btShiftLeft._Tooltip = "";
            this.btShiftLeft.Font = new System.Drawing.Font("Arial", 12F);
            this.btShiftLeft.Location = new System.Drawing.Point(3, 153);
            this.btShiftLeft.Name = "btShiftLeft";
            this.btShiftLeft.Size = new System.Drawing.Size(67, 44);
            this.btShiftLeft.TabIndex = 41;
            this.btShiftLeft.Text = "Mayús";
            this.btShiftLeft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btShiftLeft.UseVisualStyleBackColor = true;
            this.btShiftLeft.Click += new System.EventHandler(this.btShift_Click);
            // 
            // btMenorQ
            // 
            this.btMenorQ._Tooltip = "";
            this.btMenorQ.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btMenorQ.Location = new System.Drawing.Point(76, 153);
            this.btMenorQ.Name = "btMenorQ";
            this.btMenorQ.Size = new System.Drawing.Size(44, 44);
            this.btMenorQ.TabIndex = 42;
            this.btMenorQ.Text = "<";
            this.btMenorQ.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btMenorQ.UseVisualStyleBackColor = true;
            this.btMenorQ.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btZ
            // 
            this.btZ._Tooltip = "";
            this.btZ.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btZ.Location = new System.Drawing.Point(126, 153);
            this.btZ.Name = "btZ";
            this.btZ.Size = new System.Drawing.Size(44, 44);
            this.btZ.TabIndex = 43;
            this.btZ.Tag = "z";
            this.btZ.Text = "z";
            this.btZ.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btZ.UseVisualStyleBackColor = true;
            this.btZ.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btX
            // 
            this.btX._Tooltip = "";
            this.btX.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btX.Location = new System.Drawing.Point(176, 153);
            this.btX.Name = "btX";
            this.btX.Size = new System.Drawing.Size(44, 44);
            this.btX.TabIndex = 44;
            this.btX.Tag = "x";
            this.btX.Text = "x";
            this.btX.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btX.UseVisualStyleBackColor = true;
            this.btX.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btC
            // 
            this.btC._Tooltip = "";
            this.btC.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btC.Location = new System.Drawing.Point(226, 153);
            this.btC.Name = "btC";
            this.btC.Size = new System.Drawing.Size(44, 44);
            this.btC.TabIndex = 45;
            this.btC.Tag = "c";
            this.btC.Text = "c";
            this.btC.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btC.UseVisualStyleBackColor = true;
            this.btC.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btV
            // 
            this.btV._Tooltip = "";
            this.btV.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btV.Location = new System.Drawing.Point(276, 153);
            this.btV.Name = "btV";
            this.btV.Size = new System.Drawing.Size(44, 44);
            this.btV.TabIndex = 46;
            this.btV.Tag = "v";
            this.btV.Text = "v";
            this.btV.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btV.UseVisualStyleBackColor = true;
            this.btV.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btB
            // 
            this.btB._Tooltip = "";
            this.btB.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btB.Location = new System.Drawing.Point(326, 153);
            this.btB.Name = "btB";
            this.btB.Size = new System.Drawing.Size(44, 44);
            this.btB.TabIndex = 47;
            this.btB.Tag = "b";
            this.btB.Text = "b";
            this.btB.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btB.UseVisualStyleBackColor = true;
            this.btB.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btN
            // 
            this.btN._Tooltip = "";
            this.btN.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btN.Location = new System.Drawing.Point(376, 153);
            this.btN.Name = "btN";
            this.btN.Size = new System.Drawing.Size(44, 44);
            this.btN.TabIndex = 48;
            this.btN.Tag = "n";
            this.btN.Text = "n";
            this.btN.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btN.UseVisualStyleBackColor = true;
            this.btN.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btM
            // 
            this.btM._Tooltip = "";
            this.btM.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btM.Location = new System.Drawing.Point(426, 153);
            this.btM.Name = "btM";
            this.btM.Size = new System.Drawing.Size(44, 44);
            this.btM.TabIndex = 49;
            this.btM.Tag = "m";
            this.btM.Text = "m";
            this.btM.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btM.UseVisualStyleBackColor = true;
            this.btM.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btBloqMajus
            // 
            this.btBloqMajus._Tooltip = "";
            this.btBloqMajus.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btBloqMajus.Location = new System.Drawing.Point(3, 104);
            this.btBloqMajus.Name = "btBloqMajus";
            this.btBloqMajus.Size = new System.Drawing.Size(93, 44);
            this.btBloqMajus.TabIndex = 28;
            this.btBloqMajus.Text = "Bloq\r\nMayús";
            this.btBloqMajus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btBloqMajus.UseVisualStyleBackColor = true;
            this.btBloqMajus.Click += new System.EventHandler(this.btBloqMajus_Click);
            // 
            // btÇ
            // 
            this.btÇ._Tooltip = "";
            this.btÇ.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btÇ.Location = new System.Drawing.Point(652, 103);
            this.btÇ.Name = "btÇ";
            this.btÇ.Size = new System.Drawing.Size(44, 44);
            this.btÇ.TabIndex = 40;
            this.btÇ.Tag = "ç";
            this.btÇ.Text = "ç";
            this.btÇ.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btÇ.UseVisualStyleBackColor = true;
            this.btÇ.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btÑ
            // 
            this.btÑ._Tooltip = "";
            this.btÑ.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btÑ.Location = new System.Drawing.Point(552, 103);
            this.btÑ.Name = "btÑ";
            this.btÑ.Size = new System.Drawing.Size(44, 44);
            this.btÑ.TabIndex = 38;
            this.btÑ.Tag = "ñ";
            this.btÑ.Text = "ñ";
            this.btÑ.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btÑ.UseVisualStyleBackColor = true;
            this.btÑ.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btL
            // 
            this.btL._Tooltip = "";
            this.btL.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btL.Location = new System.Drawing.Point(502, 103);
            this.btL.Name = "btL";
            this.btL.Size = new System.Drawing.Size(44, 44);
            this.btL.TabIndex = 37;
            this.btL.Tag = "l";
            this.btL.Text = "l";
            this.btL.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btL.UseVisualStyleBackColor = true;
            this.btL.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btK
            // 
            this.btK._Tooltip = "";
            this.btK.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btK.Location = new System.Drawing.Point(452, 103);
            this.btK.Name = "btK";
            this.btK.Size = new System.Drawing.Size(44, 44);
            this.btK.TabIndex = 36;
            this.btK.Tag = "k";
            this.btK.Text = "k";
            this.btK.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btK.UseVisualStyleBackColor = true;
            this.btK.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btJ
            // 
            this.btJ._Tooltip = "";
            this.btJ.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btJ.Location = new System.Drawing.Point(402, 103);
            this.btJ.Name = "btJ";
            this.btJ.Size = new System.Drawing.Size(44, 44);
            this.btJ.TabIndex = 35;
            this.btJ.Tag = "j";
            this.btJ.Text = "j";
            this.btJ.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btJ.UseVisualStyleBackColor = true;
            this.btJ.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btH
            // 
            this.btH._Tooltip = "";
            this.btH.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btH.Location = new System.Drawing.Point(352, 103);
            this.btH.Name = "btH";
            this.btH.Size = new System.Drawing.Size(44, 44);
            this.btH.TabIndex = 34;
            this.btH.Tag = "h";
            this.btH.Text = "h";
            this.btH.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btH.UseVisualStyleBackColor = true;
            this.btH.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btG
            // 
            this.btG._Tooltip = "";
            this.btG.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btG.Location = new System.Drawing.Point(302, 103);
            this.btG.Name = "btG";
            this.btG.Size = new System.Drawing.Size(44, 44);
            this.btG.TabIndex = 33;
            this.btG.Tag = "g";
            this.btG.Text = "g";
            this.btG.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btG.UseVisualStyleBackColor = true;
            this.btG.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btF
            // 
            this.btF._Tooltip = "";
            this.btF.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btF.Location = new System.Drawing.Point(252, 103);
            this.btF.Name = "btF";
            this.btF.Size = new System.Drawing.Size(44, 44);
            this.btF.TabIndex = 32;
            this.btF.Tag = "f";
            this.btF.Text = "f";
            this.btF.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btF.UseVisualStyleBackColor = true;
            this.btF.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btD
            // 
            this.btD._Tooltip = "";
            this.btD.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btD.Location = new System.Drawing.Point(202, 103);
            this.btD.Name = "btD";
            this.btD.Size = new System.Drawing.Size(44, 44);
            this.btD.TabIndex = 31;
            this.btD.Tag = "d";
            this.btD.Text = "d";
            this.btD.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btD.UseVisualStyleBackColor = true;
            this.btD.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btS
            // 
            this.btS._Tooltip = "";
            this.btS.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btS.Location = new System.Drawing.Point(152, 103);
            this.btS.Name = "btS";
            this.btS.Size = new System.Drawing.Size(44, 44);
            this.btS.TabIndex = 30;
            this.btS.Tag = "s";
            this.btS.Text = "s";
            this.btS.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btS.UseVisualStyleBackColor = true;
            this.btS.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btA
            // 
            this.btA._Tooltip = "";
            this.btA.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btA.Location = new System.Drawing.Point(102, 103);
            this.btA.Name = "btA";
            this.btA.Size = new System.Drawing.Size(44, 44);
            this.btA.TabIndex = 29;
            this.btA.Tag = "a";
            this.btA.Text = "a";
            this.btA.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btA.UseVisualStyleBackColor = true;
            this.btA.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btTab
            // 
            this.btTab._Tooltip = "";
            this.btTab.Font = new System.Drawing.Font("Arial", 12F);
            this.btTab.Location = new System.Drawing.Point(3, 54);
            this.btTab.Name = "btTab";
            this.btTab.Size = new System.Drawing.Size(79, 44);
            this.btTab.TabIndex = 14;
            this.btTab.Text = "Tab";
            this.btTab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btTab.UseVisualStyleBackColor = true;
            // 
            // btº
            // 
            this.btº._Tooltip = "";
            this.btº.Font = new System.Drawing.Font("Arial", 20.25F);
            this.btº.Location = new System.Drawing.Point(3, 3);
            this.btº.Name = "btº";
            this.btº.Size = new System.Drawing.Size(44, 44);
            this.btº.TabIndex = 0;
            this.btº.Text = "º";
            this.btº.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btº.UseVisualStyleBackColor = true;
            this.btº.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btAdmiObrir
            // 
            this.btAdmiObrir._Tooltip = "";
            this.btAdmiObrir.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAdmiObrir.Location = new System.Drawing.Point(603, 3);
            this.btAdmiObrir.Name = "btAdmiObrir";
            this.btAdmiObrir.Size = new System.Drawing.Size(44, 44);
            this.btAdmiObrir.TabIndex = 12;
            this.btAdmiObrir.Text = "¡";
            this.btAdmiObrir.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btAdmiObrir.UseVisualStyleBackColor = true;
            this.btAdmiObrir.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btApostrof
            // 
            this.btApostrof._Tooltip = "";
            this.btApostrof.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btApostrof.Location = new System.Drawing.Point(553, 3);
            this.btApostrof.Name = "btApostrof";
            this.btApostrof.Size = new System.Drawing.Size(44, 44);
            this.btApostrof.TabIndex = 11;
            this.btApostrof.Text = "\'";
            this.btApostrof.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btApostrof.UseVisualStyleBackColor = true;
            this.btApostrof.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btAccentTancat
            // 
            this.btAccentTancat._Tooltip = "";
            this.btAccentTancat.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAccentTancat.Location = new System.Drawing.Point(602, 103);
            this.btAccentTancat.Name = "btAccentTancat";
            this.btAccentTancat.Size = new System.Drawing.Size(44, 44);
            this.btAccentTancat.TabIndex = 39;
            this.btAccentTancat.Text = "´";
            this.btAccentTancat.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btAccentTancat.UseVisualStyleBackColor = true;
            this.btAccentTancat.Click += new System.EventHandler(this.btAccentTancat_Click);
            // 
            // btAccentObert
            // 
            this.btAccentObert._Tooltip = "";
            this.btAccentObert.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAccentObert.Location = new System.Drawing.Point(588, 53);
            this.btAccentObert.Name = "btAccentObert";
            this.btAccentObert.Size = new System.Drawing.Size(44, 44);
            this.btAccentObert.TabIndex = 25;
            this.btAccentObert.Text = "`";
            this.btAccentObert.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btAccentObert.UseVisualStyleBackColor = true;
            this.btAccentObert.Click += new System.EventHandler(this.btAccentObert_Click);
            // 
            // btP
            // 
            this.btP._Tooltip = "";
            this.btP.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btP.Location = new System.Drawing.Point(538, 53);
            this.btP.Name = "btP";
            this.btP.Size = new System.Drawing.Size(44, 44);
            this.btP.TabIndex = 24;
            this.btP.Tag = "p";
            this.btP.Text = "p";
            this.btP.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btP.UseVisualStyleBackColor = true;
            this.btP.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btO
            // 
            this.btO._Tooltip = "";
            this.btO.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btO.Location = new System.Drawing.Point(488, 53);
            this.btO.Name = "btO";
            this.btO.Size = new System.Drawing.Size(44, 44);
            this.btO.TabIndex = 23;
            this.btO.Tag = "o";
            this.btO.Text = "o";
            this.btO.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btO.UseVisualStyleBackColor = true;
            this.btO.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btI
            // 
            this.btI._Tooltip = "";
            this.btI.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btI.Location = new System.Drawing.Point(438, 53);
            this.btI.Name = "btI";
            this.btI.Size = new System.Drawing.Size(44, 44);
            this.btI.TabIndex = 22;
            this.btI.Tag = "i";
            this.btI.Text = "i";
            this.btI.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btI.UseVisualStyleBackColor = true;
            this.btI.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btU
            // 
            this.btU._Tooltip = "";
            this.btU.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btU.Location = new System.Drawing.Point(388, 53);
            this.btU.Name = "btU";
            this.btU.Size = new System.Drawing.Size(44, 44);
            this.btU.TabIndex = 21;
            this.btU.Tag = "u";
            this.btU.Text = "u";
            this.btU.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btU.UseVisualStyleBackColor = true;
            this.btU.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btY
            // 
            this.btY._Tooltip = "";
            this.btY.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btY.Location = new System.Drawing.Point(338, 53);
            this.btY.Name = "btY";
            this.btY.Size = new System.Drawing.Size(44, 44);
            this.btY.TabIndex = 20;
            this.btY.Tag = "y";
            this.btY.Text = "y";
            this.btY.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btY.UseVisualStyleBackColor = true;
            this.btY.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btT
            // 
            this.btT._Tooltip = "";
            this.btT.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btT.Location = new System.Drawing.Point(288, 53);
            this.btT.Name = "btT";
            this.btT.Size = new System.Drawing.Size(44, 44);
            this.btT.TabIndex = 19;
            this.btT.Tag = "t";
            this.btT.Text = "t";
            this.btT.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btT.UseVisualStyleBackColor = true;
            this.btT.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btR
            // 
            this.btR._Tooltip = "";
            this.btR.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btR.Location = new System.Drawing.Point(238, 53);
            this.btR.Name = "btR";
            this.btR.Size = new System.Drawing.Size(44, 44);
            this.btR.TabIndex = 18;
            this.btR.Tag = "r";
            this.btR.Text = "r";
            this.btR.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btR.UseVisualStyleBackColor = true;
            this.btR.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btE
            // 
            this.btE._Tooltip = "";
            this.btE.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btE.Location = new System.Drawing.Point(188, 53);
            this.btE.Name = "btE";
            this.btE.Size = new System.Drawing.Size(44, 44);
            this.btE.TabIndex = 17;
            this.btE.Tag = "e";
            this.btE.Text = "e";
            this.btE.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btE.UseVisualStyleBackColor = true;
            this.btE.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btW
            // 
            this.btW._Tooltip = "";
            this.btW.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btW.Location = new System.Drawing.Point(138, 53);
            this.btW.Name = "btW";
            this.btW.Size = new System.Drawing.Size(44, 45);
            this.btW.TabIndex = 16;
            this.btW.Tag = "w";
            this.btW.Text = "w";
            this.btW.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btW.UseVisualStyleBackColor = true;
            this.btW.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btQ
            // 
            this.btQ._Tooltip = "";
            this.btQ.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btQ.Location = new System.Drawing.Point(88, 53);
            this.btQ.Name = "btQ";
            this.btQ.Size = new System.Drawing.Size(44, 44);
            this.btQ.TabIndex = 15;
            this.btQ.Tag = "q";
            this.btQ.Text = "q";
            this.btQ.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btQ.UseVisualStyleBackColor = true;
            this.btQ.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btComa
            // 
            this.btComa._Tooltip = "";
            this.btComa.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btComa.Location = new System.Drawing.Point(476, 153);
            this.btComa.Name = "btComa";
            this.btComa.Size = new System.Drawing.Size(44, 44);
            this.btComa.TabIndex = 50;
            this.btComa.Text = ",";
            this.btComa.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btComa.UseVisualStyleBackColor = true;
            this.btComa.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btMenos
            // 
            this.btMenos._Tooltip = "";
            this.btMenos.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btMenos.Location = new System.Drawing.Point(576, 153);
            this.btMenos.Name = "btMenos";
            this.btMenos.Size = new System.Drawing.Size(44, 44);
            this.btMenos.TabIndex = 52;
            this.btMenos.Text = "-";
            this.btMenos.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btMenos.UseVisualStyleBackColor = true;
            this.btMenos.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btIntro
            // 
            this.btIntro._Tooltip = "";
            this.btIntro.Font = new System.Drawing.Font("Arial", 12F);
            this.btIntro.Location = new System.Drawing.Point(702, 53);
            this.btIntro.Name = "btIntro";
            this.btIntro.Size = new System.Drawing.Size(57, 94);
            this.btIntro.TabIndex = 27;
            this.btIntro.Text = "Intro";
            this.btIntro.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btIntro.UseVisualStyleBackColor = true;
            this.btIntro.Click += new System.EventHandler(this.btIntro_Click);
            // 
            // btPunt
            // 
            this.btPunt._Tooltip = "";
            this.btPunt.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btPunt.Location = new System.Drawing.Point(526, 153);
            this.btPunt.Name = "btPunt";
            this.btPunt.Size = new System.Drawing.Size(44, 44);
            this.btPunt.TabIndex = 51;
            this.btPunt.Text = ".";
            this.btPunt.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btPunt.UseVisualStyleBackColor = true;
            this.btPunt.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // bt0
            // 
            this.bt0._Tooltip = "";
            this.bt0.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt0.Location = new System.Drawing.Point(503, 3);
            this.bt0.Name = "bt0";
            this.bt0.Size = new System.Drawing.Size(44, 44);
            this.bt0.TabIndex = 10;
            this.bt0.Text = "0";
            this.bt0.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.bt0.UseVisualStyleBackColor = true;
            this.bt0.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // bt3
            // 
            this.bt3._Tooltip = "";
            this.bt3.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt3.Location = new System.Drawing.Point(153, 3);
            this.bt3.Name = "bt3";
            this.bt3.Size = new System.Drawing.Size(44, 44);
            this.bt3.TabIndex = 3;
            this.bt3.Text = "3";
            this.bt3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.bt3.UseVisualStyleBackColor = true;
            this.bt3.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // bt2
            // 
            this.bt2._Tooltip = "";
            this.bt2.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt2.Location = new System.Drawing.Point(103, 3);
            this.bt2.Name = "bt2";
            this.bt2.Size = new System.Drawing.Size(44, 44);
            this.bt2.TabIndex = 2;
            this.bt2.Text = "2";
            this.bt2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.bt2.UseVisualStyleBackColor = true;
            this.bt2.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // bt1
            // 
            this.bt1._Tooltip = "";
            this.bt1.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt1.Location = new System.Drawing.Point(53, 3);
            this.bt1.Name = "bt1";
            this.bt1.Size = new System.Drawing.Size(44, 44);
            this.bt1.TabIndex = 1;
            this.bt1.Text = "1";
            this.bt1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.bt1.UseVisualStyleBackColor = true;
            this.bt1.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btBack
            // 
            this.btBack._Tooltip = "";
            this.btBack.Font = new System.Drawing.Font("Arial", 12F);
            this.btBack.Location = new System.Drawing.Point(653, 3);
            this.btBack.Name = "btBack";
            this.btBack.Size = new System.Drawing.Size(106, 44);
            this.btBack.TabIndex = 13;
            this.btBack.Text = "Back";
            this.btBack.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btBack.UseVisualStyleBackColor = true;
            this.btBack.Click += new System.EventHandler(this.btBack_Click);
            // 
            // bt6
            // 
            this.bt6._Tooltip = "";
            this.bt6.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt6.Location = new System.Drawing.Point(303, 3);
            this.bt6.Name = "bt6";
            this.bt6.Size = new System.Drawing.Size(44, 44);
            this.bt6.TabIndex = 6;
            this.bt6.Text = "6";
            this.bt6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.bt6.UseVisualStyleBackColor = true;
            this.bt6.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // bt5
            // 
            this.bt5._Tooltip = "";
            this.bt5.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt5.Location = new System.Drawing.Point(253, 3);
            this.bt5.Name = "bt5";
            this.bt5.Size = new System.Drawing.Size(44, 44);
            this.bt5.TabIndex = 5;
            this.bt5.Text = "5";
            this.bt5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.bt5.UseVisualStyleBackColor = true;
            this.bt5.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // bt4
            // 
            this.bt4._Tooltip = "";
            this.bt4.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt4.Location = new System.Drawing.Point(203, 3);
            this.bt4.Name = "bt4";
            this.bt4.Size = new System.Drawing.Size(44, 44);
            this.bt4.TabIndex = 4;
            this.bt4.Text = "4";
            this.bt4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.bt4.UseVisualStyleBackColor = true;
            this.bt4.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btMes
            // 
            this.btMes._Tooltip = "";
            this.btMes.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btMes.Location = new System.Drawing.Point(638, 53);
            this.btMes.Name = "btMes";
            this.btMes.Size = new System.Drawing.Size(44, 44);
            this.btMes.TabIndex = 26;
            this.btMes.Text = "+";
            this.btMes.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btMes.UseVisualStyleBackColor = true;
            this.btMes.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // bt9
            // 
            this.bt9._Tooltip = "";
            this.bt9.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt9.Location = new System.Drawing.Point(453, 3);
            this.bt9.Name = "bt9";
            this.bt9.Size = new System.Drawing.Size(44, 44);
            this.bt9.TabIndex = 9;
            this.bt9.Text = "9";
            this.bt9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.bt9.UseVisualStyleBackColor = true;
            this.bt9.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // bt8
            // 
            this.bt8._Tooltip = "";
            this.bt8.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt8.Location = new System.Drawing.Point(403, 3);
            this.bt8.Name = "bt8";
            this.bt8.Size = new System.Drawing.Size(44, 44);
            this.bt8.TabIndex = 8;
            this.bt8.Text = "8";
            this.bt8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.bt8.UseVisualStyleBackColor = true;
            this.bt8.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // bt7
            // 
            this.bt7._Tooltip = "";
            this.bt7.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt7.Location = new System.Drawing.Point(353, 3);
            this.bt7.Name = "bt7";
            this.bt7.Size = new System.Drawing.Size(44, 44);
            this.bt7.TabIndex = 7;
            this.bt7.Text = "7";
            this.bt7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.bt7.UseVisualStyleBackColor = true;
            this.bt7.Click += new System.EventHandler(this.btClicked_Click);
            // 
            // btLetrasTactiles
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btAltGr);
            this.Controls.Add(this.btSpace);
            this.Controls.Add(this.btShiftRight);
            this.Controls.Add(this.btShiftLeft);
            this.Controls.Add(this.btMenorQ);
            this.Controls.Add(this.btZ);
            this.Controls.Add(this.btX);
            this.Controls.Add(this.btC);
            this.Controls.Add(this.btV);
            this.Controls.Add(this.btB);
            this.Controls.Add(this.btN);
            this.Controls.Add(this.btM);
            this.Controls.Add(this.btBloqMajus);
            this.Controls.Add(this.btÇ);
            this.Controls.Add(this.btÑ);
            this.Controls.Add(this.btL);
            this.Controls.Add(this.btK);
            this.Controls.Add(this.btJ);
            this.Controls.Add(this.btH);
            this.Controls.Add(this.btG);
            this.Controls.Add(this.btF);
            this.Controls.Add(this.btD);
            this.Controls.Add(this.btS);
            this.Controls.Add(this.btA);
            this.Controls.Add(this.btTab);
            this.Controls.Add(this.btº);
            this.Controls.Add(this.btAdmiObrir);
            this.Controls.Add(this.btApostrof);
            this.Controls.Add(this.btAccentTancat);
            this.Controls.Add(this.btAccentObert);
            this.Controls.Add(this.btP);
            this.Controls.Add(this.btO);
            this.Controls.Add(this.btI);
            this.Controls.Add(this.btU);
            this.Controls.Add(this.btY);
            this.Controls.Add(this.btT);
            this.Controls.Add(this.btR);
            this.Controls.Add(this.btE);
            this.Controls.Add(this.btW);
            this.Controls.Add(this.btQ);
            this.Controls.Add(this.btComa);
            this.Controls.Add(this.btMenos);
            this.Controls.Add(this.btIntro);
            this.Controls.Add(this.btPunt);
            this.Controls.Add(this.bt0);
            this.Controls.Add(this.bt3);
            this.Controls.Add(this.bt2);
            this.Controls.Add(this.bt1);
            this.Controls.Add(this.btBack);
            this.Controls.Add(this.bt6);
            this.Controls.Add(this.bt5);
            this.Controls.Add(this.bt4);
            this.Controls.Add(this.btMes);
            this.Controls.Add(this.bt9);
            this.Controls.Add(this.bt8);
            this.Controls.Add(this.bt7);
            this.Name = "btLetrasTactiles";
            this.Size = new System.Drawing.Size(762, 250);
            this.Load += new System.EventHandler(this.btLetrasTactiles_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
