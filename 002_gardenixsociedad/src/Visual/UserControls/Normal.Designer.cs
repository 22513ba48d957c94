namespace gardenix.sociedad.Visual.UserControls
{
  partial class Normal
  {
    private void InitializeComponent()
    {
      this.ewtabcontrol2 = new brinoria.objetos.ewtabcontrol();
      this.tpBalanceSituacionN = new System.Windows.Forms.TabPage();
      this.txtImp00230N = new brinoria.objetos.ewnumericupdown();
      this.txt00230 = new brinoria.objetos.ewtextbox();
      this.ewlabel7 = new brinoria.objetos.ewlabel();
      this.txtImp00242N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox1 = new brinoria.objetos.ewtextbox();
      this.ewlabel12 = new brinoria.objetos.ewlabel();
      this.txtImp00241N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox2 = new brinoria.objetos.ewtextbox();
      this.ewlabel6N = new brinoria.objetos.ewlabel();
      this.txtImp00240N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox3 = new brinoria.objetos.ewtextbox();
      this.txtImp01002N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox4 = new brinoria.objetos.ewtextbox();
      this.ewlabel6 = new brinoria.objetos.ewlabel();
      this.txtImp01001N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox5 = new brinoria.objetos.ewtextbox();
      this.ewlabel13 = new brinoria.objetos.ewlabel();
      this.ewPanelTitulo3 = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.txtImp00702N = new brinoria.objetos.ewnumericupdown();
      this.txt00702 = new brinoria.objetos.ewtextbox();
      this.ewlabel18 = new brinoria.objetos.ewlabel();
      this.ewlabel19 = new brinoria.objetos.ewlabel();
      this.txtImp00704N = new brinoria.objetos.ewnumericupdown();
      this.txt00704 = new brinoria.objetos.ewtextbox();
      this.txtImp00193N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox6 = new brinoria.objetos.ewtextbox();
      this.ewlabel29 = new brinoria.objetos.ewlabel();
      this.ewlabel34 = new brinoria.objetos.ewlabel();
      this.txtImp00703N = new brinoria.objetos.ewnumericupdown();
      this.txt00703 = new brinoria.objetos.ewtextbox();
      this.txtImp00192N = new brinoria.objetos.ewnumericupdown();
      this.txt00192 = new brinoria.objetos.ewtextbox();
      this.ewlabel37 = new brinoria.objetos.ewlabel();
      this.ewlabel5N = new brinoria.objetos.ewlabel();
      this.ewlabel43 = new brinoria.objetos.ewlabel();
      this.ewlabel44 = new brinoria.objetos.ewlabel();
      this.ewlabel46 = new brinoria.objetos.ewlabel();
      this.ewlabel47 = new brinoria.objetos.ewlabel();
      this.txtImp00146N = new brinoria.objetos.ewnumericupdown();
      this.txt00146 = new brinoria.objetos.ewtextbox();
      this.txtImp00191N = new brinoria.objetos.ewnumericupdown();
      this.ewlabel49 = new brinoria.objetos.ewlabel();
      this.ewtextbox7 = new brinoria.objetos.ewtextbox();
      this.ewlabel3N = new brinoria.objetos.ewlabel();
      this.txtImp00145N = new brinoria.objetos.ewnumericupdown();
      this.txt00145 = new brinoria.objetos.ewtextbox();
      this.ewlabel61 = new brinoria.objetos.ewlabel();
      this.txtImp00144N = new brinoria.objetos.ewnumericupdown();
      this.txt00144 = new brinoria.objetos.ewtextbox();
      this.ewlabel2N = new brinoria.objetos.ewlabel();
      this.ewlabel67 = new brinoria.objetos.ewlabel();
      this.txtImp00152N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox8 = new brinoria.objetos.ewtextbox();
      this.txtImp00143N = new brinoria.objetos.ewnumericupdown();
      this.txt00143 = new brinoria.objetos.ewtextbox();
      this.ewlabel73 = new brinoria.objetos.ewlabel();
      this.ewlabel76 = new brinoria.objetos.ewlabel();
      this.txtImp00151N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox9 = new brinoria.objetos.ewtextbox();
      this.txtImp00142N = new brinoria.objetos.ewnumericupdown();
      this.txt00142 = new brinoria.objetos.ewtextbox();
      this.ewlabel77 = new brinoria.objetos.ewlabel();
      this.ewlabel4N = new brinoria.objetos.ewlabel();
      this.ewlabel87 = new brinoria.objetos.ewlabel();
      this.ewlabel88 = new brinoria.objetos.ewlabel();
      this.ewlabel89 = new brinoria.objetos.ewlabel();
      this.ewlabel94 = new brinoria.objetos.ewlabel();
      this.txtImp00150N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox10 = new brinoria.objetos.ewtextbox();
      this.txtImp00141N = new brinoria.objetos.ewnumericupdown();
      this.txt00141 = new brinoria.objetos.ewtextbox();
      this.ewlabel1N = new brinoria.objetos.ewlabel();
      this.ewPanelTitulo4 = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.tpPerdidasYGananciasNI = new System.Windows.Forms.TabPage();
      this.ewlabel102 = new brinoria.objetos.ewlabel();
      this.txtImp00278N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox17 = new brinoria.objetos.ewtextbox();
      this.txtImp00277N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox19 = new brinoria.objetos.ewtextbox();
      this.txtImp00276N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox21 = new brinoria.objetos.ewtextbox();
      this.txtImp00275N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox23 = new brinoria.objetos.ewtextbox();
      this.txtImp00274N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox25 = new brinoria.objetos.ewtextbox();
      this.txtImp00273N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox27 = new brinoria.objetos.ewtextbox();
      this.txtImp00271N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox29 = new brinoria.objetos.ewtextbox();
      this.txtImp00270N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox31 = new brinoria.objetos.ewtextbox();
      this.txtImp00254N = new brinoria.objetos.ewnumericupdown();
      this.txt00254 = new brinoria.objetos.ewtextbox();
      this.txtImp00253N = new brinoria.objetos.ewnumericupdown();
      this.txt00253 = new brinoria.objetos.ewtextbox();
      this.txtImp00280N = new brinoria.objetos.ewnumericupdown();
      this.txt00280 = new brinoria.objetos.ewtextbox();
      this.txtImp00269N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox11 = new brinoria.objetos.ewtextbox();
      this.txtImp00268N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox12 = new brinoria.objetos.ewtextbox();
      this.txtImp00267N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox13 = new brinoria.objetos.ewtextbox();
      this.txtImp00266N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox14 = new brinoria.objetos.ewtextbox();
      this.txtImp00265N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox15 = new brinoria.objetos.ewtextbox();
      this.txtImp00264N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox16 = new brinoria.objetos.ewtextbox();
      this.txtImp00263N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox18 = new brinoria.objetos.ewtextbox();
      this.txtImp00763N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox20 = new brinoria.objetos.ewtextbox();
      this.txtImp00762N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox22 = new brinoria.objetos.ewtextbox();
      this.txtImp00262N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox24 = new brinoria.objetos.ewtextbox();
      this.txtImp00761N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox26 = new brinoria.objetos.ewtextbox();
      this.txtImp00760N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox28 = new brinoria.objetos.ewtextbox();
      this.txtImp00261N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox30 = new brinoria.objetos.ewtextbox();
      this.txtImp00260N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox32 = new brinoria.objetos.ewtextbox();
      this.ewlabel104 = new brinoria.objetos.ewlabel();
      this.ewlabel106 = new brinoria.objetos.ewlabel();
      this.ewlabel108 = new brinoria.objetos.ewlabel();
      this.ewlabel110 = new brinoria.objetos.ewlabel();
      this.ewlabel112 = new brinoria.objetos.ewlabel();
      this.ewlabel114 = new brinoria.objetos.ewlabel();
      this.ewlabel15N = new brinoria.objetos.ewlabel();
      this.ewlabel1 = new brinoria.objetos.ewlabel();
      this.ewlabel2 = new brinoria.objetos.ewlabel();
      this.ewlabel3 = new brinoria.objetos.ewlabel();
      this.ewlabel14N = new brinoria.objetos.ewlabel();
      this.ewlabel97 = new brinoria.objetos.ewlabel();
      this.ewlabel98 = new brinoria.objetos.ewlabel();
      this.ewlabel13N = new brinoria.objetos.ewlabel();
      this.ewlabel12N = new brinoria.objetos.ewlabel();
      this.ewlabel11N = new brinoria.objetos.ewlabel();
      this.ewlabel10N = new brinoria.objetos.ewlabel();
      this.ewlabel105 = new brinoria.objetos.ewlabel();
      this.ewlabel107 = new brinoria.objetos.ewlabel();
      this.ewlabel9N = new brinoria.objetos.ewlabel();
      this.ewlabel111 = new brinoria.objetos.ewlabel();
      this.ewlabel113 = new brinoria.objetos.ewlabel();
      this.ewlabel8N = new brinoria.objetos.ewlabel();
      this.ewlabel117 = new brinoria.objetos.ewlabel();
      this.ewlabel118 = new brinoria.objetos.ewlabel();
      this.ewlabel119 = new brinoria.objetos.ewlabel();
      this.ewlabel120 = new brinoria.objetos.ewlabel();
      this.ewlabel7N = new brinoria.objetos.ewlabel();
      this.tpPerdidasYGananciasNIbis = new System.Windows.Forms.TabPage();
      this.ewlabel19N = new brinoria.objetos.ewlabel();
      this.txtImp00710N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox33 = new brinoria.objetos.ewtextbox();
      this.txtImp00293N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox34 = new brinoria.objetos.ewtextbox();
      this.txtImp00292N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox35 = new brinoria.objetos.ewtextbox();
      this.txtImp00291N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox36 = new brinoria.objetos.ewtextbox();
      this.txtImp00290N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox37 = new brinoria.objetos.ewtextbox();
      this.txtImp00289N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox38 = new brinoria.objetos.ewtextbox();
      this.txtImp00288N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox39 = new brinoria.objetos.ewtextbox();
      this.txtImp00287N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox40 = new brinoria.objetos.ewtextbox();
      this.txtImp00708N = new brinoria.objetos.ewnumericupdown();
      this.txt00708 = new brinoria.objetos.ewtextbox();
      this.txtImp00707N = new brinoria.objetos.ewnumericupdown();
      this.txt00707 = new brinoria.objetos.ewtextbox();
      this.txtImp00706N = new brinoria.objetos.ewnumericupdown();
      this.txt00706 = new brinoria.objetos.ewtextbox();
      this.txtImp00705N = new brinoria.objetos.ewnumericupdown();
      this.txt00705 = new brinoria.objetos.ewtextbox();
      this.ewlabel123 = new brinoria.objetos.ewlabel();
      this.ewlabel124 = new brinoria.objetos.ewlabel();
      this.ewlabel18N = new brinoria.objetos.ewlabel();
      this.ewlabel126 = new brinoria.objetos.ewlabel();
      this.ewlabel127 = new brinoria.objetos.ewlabel();
      this.ewlabel17N = new brinoria.objetos.ewlabel();
      this.ewlabel16N = new brinoria.objetos.ewlabel();
      this.ewlabel130 = new brinoria.objetos.ewlabel();
      this.ewlabel131 = new brinoria.objetos.ewlabel();
      this.ewlabel132 = new brinoria.objetos.ewlabel();
      this.ewlabel133 = new brinoria.objetos.ewlabel();
      this.ewlabel134 = new brinoria.objetos.ewlabel();
      this.ewlabel20N = new brinoria.objetos.ewlabel();
      this.tpPerdidasYGananciasNII = new System.Windows.Forms.TabPage();
      this.ewlabel136 = new brinoria.objetos.ewlabel();
      this.ewlabel137 = new brinoria.objetos.ewlabel();
      this.ewlabel138 = new brinoria.objetos.ewlabel();
      this.ewlabel139 = new brinoria.objetos.ewlabel();
      this.txtImp00323N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox41 = new brinoria.objetos.ewtextbox();
      this.txtImp00322N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox42 = new brinoria.objetos.ewtextbox();
      this.txtImp00321N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox43 = new brinoria.objetos.ewtextbox();
      this.txtImp00320N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox44 = new brinoria.objetos.ewtextbox();
      this.txtImp00319N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox45 = new brinoria.objetos.ewtextbox();
      this.txtImp00318N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox46 = new brinoria.objetos.ewtextbox();
      this.txtImp00317N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox47 = new brinoria.objetos.ewtextbox();
      this.txtImp00316N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox48 = new brinoria.objetos.ewtextbox();
      this.txtImp00315N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox49 = new brinoria.objetos.ewtextbox();
      this.txtImp00314N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox50 = new brinoria.objetos.ewtextbox();
      this.txtImp00313N = new brinoria.objetos.ewnumericupdown();
      this.ewtextbox51 = new brinoria.objetos.ewtextbox();
      this.ewlabel140 = new brinoria.objetos.ewlabel();
      this.ewlabel141 = new brinoria.objetos.ewlabel();
      this.ewlabel23N = new brinoria.objetos.ewlabel();
      this.ewlabel143 = new brinoria.objetos.ewlabel();
      this.ewlabel144 = new brinoria.objetos.ewlabel();
      this.ewlabel145 = new brinoria.objetos.ewlabel();
      this.ewlabel146 = new brinoria.objetos.ewlabel();
      this.ewlabel22N = new brinoria.objetos.ewlabel();
      this.ewlabel21N = new brinoria.objetos.ewlabel();
      this.ewtabcontrol2.SuspendLayout();
      this.tpBalanceSituacionN.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00230N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00242N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00241N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00240N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp01002N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp01001N)).BeginInit();
      this.ewPanelTitulo3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00702N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00704N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00193N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00703N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00192N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00146N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00191N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00145N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00144N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00152N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00143N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00151N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00142N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00150N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00141N)).BeginInit();
      this.ewPanelTitulo4.SuspendLayout();
      this.tpPerdidasYGananciasNI.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00278N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00277N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00276N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00275N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00274N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00273N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00271N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00270N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00254N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00253N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00280N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00269N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00268N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00267N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00266N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00265N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00264N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00263N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00763N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00762N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00262N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00761N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00760N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00261N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00260N)).BeginInit();
      this.tpPerdidasYGananciasNIbis.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00710N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00293N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00292N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00291N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00290N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00289N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00288N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00287N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00708N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00707N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00706N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00705N)).BeginInit();
      this.tpPerdidasYGananciasNII.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00323N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00322N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00321N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00320N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00319N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00318N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00317N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00316N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00315N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00314N)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtImp00313N)).BeginInit();
      this.SuspendLayout();
      // 
      // ewtabcontrol2
      // 
      this.ewtabcontrol2._NavegacionTeclasEspeciales = ((bool)(false));
      this.ewtabcontrol2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.ewtabcontrol2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewtabcontrol2.Controls.Add(this.tpBalanceSituacionN);
      this.ewtabcontrol2.Controls.Add(this.tpPerdidasYGananciasNI);
      this.ewtabcontrol2.Controls.Add(this.tpPerdidasYGananciasNIbis);
      this.ewtabcontrol2.Controls.Add(this.tpPerdidasYGananciasNII);
      this.ewtabcontrol2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewtabcontrol2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewtabcontrol2.Location = new System.Drawing.Point(0, 0);
      this.ewtabcontrol2.Name = "ewtabcontrol2";
      this.ewtabcontrol2.SelectedIndex = 0;
      this.ewtabcontrol2.Size = new System.Drawing.Size(1170, 593);
      this.ewtabcontrol2.TabIndex = 6;
      // 
      // tpBalanceSituacionN
      // 
      this.tpBalanceSituacionN.BackColor = System.Drawing.SystemColors.Control;
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00230N);
      this.tpBalanceSituacionN.Controls.Add(this.txt00230);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel7);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00242N);
      this.tpBalanceSituacionN.Controls.Add(this.ewtextbox1);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel12);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00241N);
      this.tpBalanceSituacionN.Controls.Add(this.ewtextbox2);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel6N);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00240N);
      this.tpBalanceSituacionN.Controls.Add(this.ewtextbox3);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp01002N);
      this.tpBalanceSituacionN.Controls.Add(this.ewtextbox4);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel6);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp01001N);
      this.tpBalanceSituacionN.Controls.Add(this.ewtextbox5);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel13);
      this.tpBalanceSituacionN.Controls.Add(this.ewPanelTitulo3);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00702N);
      this.tpBalanceSituacionN.Controls.Add(this.txt00702);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel18);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel19);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00704N);
      this.tpBalanceSituacionN.Controls.Add(this.txt00704);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00193N);
      this.tpBalanceSituacionN.Controls.Add(this.ewtextbox6);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel29);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel34);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00703N);
      this.tpBalanceSituacionN.Controls.Add(this.txt00703);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00192N);
      this.tpBalanceSituacionN.Controls.Add(this.txt00192);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel37);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel5N);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel43);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel44);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel46);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel47);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00146N);
      this.tpBalanceSituacionN.Controls.Add(this.txt00146);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00191N);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel49);
      this.tpBalanceSituacionN.Controls.Add(this.ewtextbox7);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel3N);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00145N);
      this.tpBalanceSituacionN.Controls.Add(this.txt00145);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel61);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00144N);
      this.tpBalanceSituacionN.Controls.Add(this.txt00144);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel2N);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel67);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00152N);
      this.tpBalanceSituacionN.Controls.Add(this.ewtextbox8);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00143N);
      this.tpBalanceSituacionN.Controls.Add(this.txt00143);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel73);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel76);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00151N);
      this.tpBalanceSituacionN.Controls.Add(this.ewtextbox9);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00142N);
      this.tpBalanceSituacionN.Controls.Add(this.txt00142);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel77);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel4N);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel87);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel88);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel89);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel94);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00150N);
      this.tpBalanceSituacionN.Controls.Add(this.ewtextbox10);
      this.tpBalanceSituacionN.Controls.Add(this.txtImp00141N);
      this.tpBalanceSituacionN.Controls.Add(this.txt00141);
      this.tpBalanceSituacionN.Controls.Add(this.ewlabel1N);
      this.tpBalanceSituacionN.Controls.Add(this.ewPanelTitulo4);
      this.tpBalanceSituacionN.Location = new System.Drawing.Point(4, 25);
      this.tpBalanceSituacionN.Name = "tpBalanceSituacionN";
      this.tpBalanceSituacionN.Padding = new System.Windows.Forms.Padding(3);
      this.tpBalanceSituacionN.Size = new System.Drawing.Size(1162, 564);
      this.tpBalanceSituacionN.TabIndex = 0;
      this.tpBalanceSituacionN.Text = "Balance de situación";
      // 
      // txtImp00230N
      // 
      this.txtImp00230N._DescripcionError = "";
      this.txtImp00230N._DescripcionOpcional = null;
      this.txtImp00230N._EditMode = false;
      this.txtImp00230N._ErrorValidation = false;
      this.txtImp00230N._EsOpcionalConfigUser = false;
      this.txtImp00230N._PermitirConfigUser = true;
      this.txtImp00230N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
      this.txtImp00230N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.txtImp00230N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
      this.txtImp00230N._ReadOnly = false;
      this.txtImp00230N._SelectOnEntry = false;
      this.txtImp00230N._Tooltip = "";
      this.txtImp00230N._UsuarioPermiteConfigUser = false;
      this.txtImp00230N.DecimalPlaces = 2;
      this.txtImp00230N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtImp00230N.Location = new System.Drawing.Point(941, 338);
      this.txtImp00230N.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
      this.txtImp00230N.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
      this.txtImp00230N.Name = "txtImp00230N";
      this.txtImp00230N.Size = new System.Drawing.Size(118, 24);
      this.txtImp00230N.TabIndex = 73;
      this.txtImp00230N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtImp00230N.ThousandsSeparator = true;
      this.txtImp00230N.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.txtImp00230N.Enter += new System.EventHandler(this.numericupdown_Enter);
      // 
      // txt00230
      // 
      this.txt00230._CanChangeStyle = false;
      this.txt00230._DescripcionError = "";
      this.txt00230._DescripcionOpcional = null;
      this.txt00230._EditMode = false;
      this.txt00230._ErrorValidation = false;
      this.txt00230._EsOpcionalConfigUser = false;
      this.txt00230._NoMostrarTecladoTactil = false;
      this.txt00230._PasswordChar = '\0';
      this.txt00230._PermitirConfigUser = true;
      this.txt00230._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.txt00230._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.txt00230._SoloNumeros = false;
      this.txt00230._Tactil_Teclat_Numeric = false;
      this.txt00230._Tooltip = "";
      this.txt00230._UsuarioPermiteConfigUser = false;
      this.txt00230.Enabled = false;
      this.txt00230.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txt00230.Location = new System.Drawing.Point(870, 338);
      this.txt00230.Name = "txt00230";
      this.txt00230.ReadOnly = true;
      this.txt00230.Size = new System.Drawing.Size(57, 24);
      this.txt00230.TabIndex = 634;
      this.txt00230.Text = "00230";
      // 
      // ewlabel7
      // 
      this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabel7.AutoSize = true;
      this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlabel7.Location = new System.Drawing.Point(493, 498);
      this.ewlabel7.Name = "ewlabel7";
      this.ewlabel7.Size = new System.Drawing.Size(167, 17);
      this.ewlabel7.TabIndex = 632;
      this.ewlabel7.Text = "Proveedores a corto plazo:";
      // 
      // txtImp00242N
      // 
      this.txtImp00242N._DescripcionError = "";
      this.txtImp00242N._DescripcionOpcional = null;
      this.txtImp00242N._EditMode = false;
      this.txtImp00242N._ErrorValidation = false;
      this.txtImp00242N._EsOpcionalConfigUser = false;
      this.txtImp00242N._PermitirConfigUser = true;
      this.txtImp00242N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
      this.txtImp00242N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.txtImp00242N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
      this.txtImp00242N._ReadOnly = false;
      this.txtImp00242N._SelectOnEntry = false;
      this.txtImp00242N._Tooltip = "";
      this.txtImp00242N._UsuarioPermiteConfigUser = false;
      this.txtImp00242N.DecimalPlaces = 2;
      this.txtImp00242N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtImp00242N.Location = new System.Drawing.Point(941, 495);
      this.txtImp00242N.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
      this.txtImp00242N.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
      this.txtImp00242N.Name = "txtImp00242N";
      this.txtImp00242N.Size = new System.Drawing.Size(118, 24);
      this.txtImp00242N.TabIndex = 95;
      this.txtImp00242N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtImp00242N.ThousandsSeparator = true;
      this.txtImp00242N.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.txtImp00242N.Enter += new System.EventHandler(this.numericupdown_Enter);
      // 
      // ewtextbox1
      // 
      this.ewtextbox1._CanChangeStyle = false;
      this.ewtextbox1._DescripcionError = "";
      this.ewtextbox1._DescripcionOpcional = null;
      this.ewtextbox1._EditMode = false;
      this.ewtextbox1._ErrorValidation = false;
      this.ewtextbox1._EsOpcionalConfigUser = false;
      this.ewtextbox1._NoMostrarTecladoTactil = false;
      this.ewtextbox1._PasswordChar = '\0';
      this.ewtextbox1._PermitirConfigUser = true;
      this.ewtextbox1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.ewtextbox1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewtextbox1._SoloNumeros = false;
      this.ewtextbox1._Tactil_Teclat_Numeric = false;
      this.ewtextbox1._Tooltip = "";
      this.ewtextbox1._UsuarioPermiteConfigUser = false;
      this.ewtextbox1.Enabled = false;
      this.ewtextbox1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewtextbox1.Location = new System.Drawing.Point(870, 495);
      this.ewtextbox1.Name = "ewtextbox1";
      this.ewtextbox1.ReadOnly = true;
      this.ewtextbox1.Size = new System.Drawing.Size(57, 24);
      this.ewtextbox1.TabIndex = 629;
      this.ewtextbox1.Text = "00242";
      // 
      // ewlabel12
      // 
      this.ewlabel12._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabel12.AutoSize = true;
      this.ewlabel12.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlabel12.Location = new System.Drawing.Point(493, 468);
      this.ewlabel12.Name = "ewlabel12";
      this.ewlabel12.Size = new System.Drawing.Size(167, 17);
      this.ewlabel12.TabIndex = 631;
      this.ewlabel12.Text = "Proveedores a largo plazo:";
      // 
      // txtImp00241N
      // 
      this.txtImp00241N._DescripcionError = "";
      this.txtImp00241N._DescripcionOpcional = null;
      this.txtImp00241N._EditMode = false;
      this.txtImp00241N._ErrorValidation = false;
      this.txtImp00241N._EsOpcionalConfigUser = false;
      this.txtImp00241N._PermitirConfigUser = true;
      this.txtImp00241N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
      this.txtImp00241N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.txtImp00241N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
      this.txtImp00241N._ReadOnly = false;
      this.txtImp00241N._SelectOnEntry = false;
      this.txtImp00241N._Tooltip = "";
      this.txtImp00241N._UsuarioPermiteConfigUser = false;
      this.txtImp00241N.DecimalPlaces = 2;
      this.txtImp00241N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtImp00241N.Location = new System.Drawing.Point(941, 465);
      this.txtImp00241N.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
      this.txtImp00241N.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
      this.txtImp00241N.Name = "txtImp00241N";
      this.txtImp00241N.Size = new System.Drawing.Size(118, 24);
      this.txtImp00241N.TabIndex = 90;
      this.txtImp00241N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtImp00241N.ThousandsSeparator = true;
      this.txtImp00241N.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.txtImp00241N.Enter += new System.EventHandler(this.numericupdown_Enter);
      // 
      // ewtextbox2
      // 
      this.ewtextbox2._CanChangeStyle = false;
      this.ewtextbox2._DescripcionError = "";
      this.ewtextbox2._DescripcionOpcional = null;
      this.ewtextbox2._EditMode = false;
      this.ewtextbox2._ErrorValidation = false;
      this.ewtextbox2._EsOpcionalConfigUser = false;
      this.ewtextbox2._NoMostrarTecladoTactil = false;
      this.ewtextbox2._PasswordChar = '\0';
      this.ewtextbox2._PermitirConfigUser = true;
      this.ewtextbox2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.ewtextbox2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewtextbox2._SoloNumeros = false;
      this.ewtextbox2._Tactil_Teclat_Numeric = false;
      this.ewtextbox2._Tooltip = "";
      this.ewtextbox2._UsuarioPermiteConfigUser = false;
      this.ewtextbox2.Enabled = false;
      this.ewtextbox2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewtextbox2.Location = new System.Drawing.Point(870, 465);
      this.ewtextbox2.Name = "ewtextbox2";
      this.ewtextbox2.ReadOnly = true;
      this.ewtextbox2.Size = new System.Drawing.Size(57, 24);
      this.ewtextbox2.TabIndex = 628;
      this.ewtextbox2.Text = "00241";
      // 
      // ewlabel6N
      // 
      this.ewlabel6N._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabel6N.AutoSize = true;
      this.ewlabel6N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlabel6N.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.ewlabel6N.Location = new System.Drawing.Point(472, 435);
      this.ewlabel6N.Name = "ewlabel6N";
      this.ewlabel6N.Size = new System.Drawing.Size(82, 17);
      this.ewlabel6N.TabIndex = 630;
      this.ewlabel6N.Text = "Proveedores";
      // 
      // txtImp00240N
      // 
      this.txtImp00240N._DescripcionError = "";
      this.txtImp00240N._DescripcionOpcional = null;
      this.txtImp00240N._EditMode = false;
      this.txtImp00240N._ErrorValidation = false;
      this.txtImp00240N._EsOpcionalConfigUser = false;
      this.txtImp00240N._PermitirConfigUser = true;
      this.txtImp00240N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
      this.txtImp00240N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.txtImp00240N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
      this.txtImp00240N._ReadOnly = false;
      this.txtImp00240N._SelectOnEntry = false;
      this.txtImp00240N._Tooltip = "";
      this.txtImp00240N._UsuarioPermiteConfigUser = false;
      this.txtImp00240N.DecimalPlaces = 2;
      this.txtImp00240N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtImp00240N.Location = new System.Drawing.Point(941, 435);
      this.txtImp00240N.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
      this.txtImp00240N.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
      this.txtImp00240N.Name = "txtImp00240N";
      this.txtImp00240N.Size = new System.Drawing.Size(118, 24);
      this.txtImp00240N.TabIndex = 85;
      this.txtImp00240N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtImp00240N.ThousandsSeparator = true;
      this.txtImp00240N.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.txtImp00240N.Enter += new System.EventHandler(this.numericupdown_Enter);
      // 
      // ewtextbox3
      // 
      this.ewtextbox3._CanChangeStyle = false;
      this.ewtextbox3._DescripcionError = "";
      this.ewtextbox3._DescripcionOpcional = null;
      this.ewtextbox3._EditMode = false;
      this.ewtextbox3._ErrorValidation = false;
      this.ewtextbox3._EsOpcionalConfigUser = false;
      this.ewtextbox3._NoMostrarTecladoTactil = false;
      this.ewtextbox3._PasswordChar = '\0';
      this.ewtextbox3._PermitirConfigUser = true;
      this.ewtextbox3._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.ewtextbox3._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewtextbox3._SoloNumeros = false;
      this.ewtextbox3._Tactil_Teclat_Numeric = false;
      this.ewtextbox3._Tooltip = "";
      this.ewtextbox3._UsuarioPermiteConfigUser = false;
      this.ewtextbox3.Enabled = false;
      this.ewtextbox3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewtextbox3.Location = new System.Drawing.Point(870, 435);
      this.ewtextbox3.Name = "ewtextbox3";
      this.ewtextbox3.ReadOnly = true;
      this.ewtextbox3.Size = new System.Drawing.Size(57, 24);
      this.ewtextbox3.TabIndex = 627;
      this.ewtextbox3.Text = "00240";
      // 
      // txtImp01002N
      // 
      this.txtImp01002N._DescripcionError = "";
      this.txtImp01002N._DescripcionOpcional = null;
      this.txtImp01002N._EditMode = false;
      this.txtImp01002N._ErrorValidation = false;
      this.txtImp01002N._EsOpcionalConfigUser = false;
      this.txtImp01002N._PermitirConfigUser = true;
      this.txtImp01002N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
      this.txtImp01002N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.txtImp01002N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
      this.txtImp01002N._ReadOnly = false;
      this.txtImp01002N._SelectOnEntry = false;
      this.txtImp01002N._Tooltip = "";
      this.txtImp01002N._UsuarioPermiteConfigUser = false;
      this.txtImp01002N.DecimalPlaces = 2;
      this.txtImp01002N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtImp01002N.Location = new System.Drawing.Point(335, 493);
      this.txtImp01002N.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
      this.txtImp01002N.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
      this.txtImp01002N.Name = "txtImp01002N";
      this.txtImp01002N.Size = new System.Drawing.Size(118, 24);
      this.txtImp01002N.TabIndex = 70;
      this.txtImp01002N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtImp01002N.ThousandsSeparator = true;
      this.txtImp01002N.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.txtImp01002N.Enter += new System.EventHandler(this.numericupdown_Enter);
      // 
      // ewtextbox4
      // 
      this.ewtextbox4._CanChangeStyle = false;
      this.ewtextbox4._DescripcionError = "";
      this.ewtextbox4._DescripcionOpcional = null;
      this.ewtextbox4._EditMode = false;
      this.ewtextbox4._ErrorValidation = false;
      this.ewtextbox4._EsOpcionalConfigUser = false;
      this.ewtextbox4._NoMostrarTecladoTactil = false;
      this.ewtextbox4._PasswordChar = '\0';
      this.ewtextbox4._PermitirConfigUser = true;
      this.ewtextbox4._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.ewtextbox4._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewtextbox4._SoloNumeros = false;
      this.ewtextbox4._Tactil_Teclat_Numeric = false;
      this.ewtextbox4._Tooltip = "";
      this.ewtextbox4._UsuarioPermiteConfigUser = false;
      this.ewtextbox4.Enabled = false;
      this.ewtextbox4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewtextbox4.Location = new System.Drawing.Point(267, 493);
      this.ewtextbox4.Name = "ewtextbox4";
      this.ewtextbox4.ReadOnly = true;
      this.ewtextbox4.Size = new System.Drawing.Size(57, 24);
      this.ewtextbox4.TabIndex = 621;
      this.ewtextbox4.Text = "01002";
      // 
      // ewlabel6
      // 
      this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabel6.AutoSize = true;
      this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlabel6.Location = new System.Drawing.Point(36, 499);
      this.ewlabel6.Name = "ewlabel6";
      this.ewlabel6.Size = new System.Drawing.Size(143, 17);
      this.ewlabel6.TabIndex = 623;
      this.ewlabel6.Text = "Reservas de nivelación:";
      // 
      // txtImp01001N
      // 
      this.txtImp01001N._DescripcionError = "";
      this.txtImp01001N._DescripcionOpcional = null;
      this.txtImp01001N._EditMode = false;
      this.txtImp01001N._ErrorValidation = false;
      this.txtImp01001N._EsOpcionalConfigUser = false;
      this.txtImp01001N._PermitirConfigUser = true;
      this.txtImp01001N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
      this.txtImp01001N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.txtImp01001N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
      this.txtImp01001N._ReadOnly = false;
      this.txtImp01001N._SelectOnEntry = false;
      this.txtImp01001N._Tooltip = "";
      this.txtImp01001N._UsuarioPermiteConfigUser = false;
      this.txtImp01001N.DecimalPlaces = 2;
      this.txtImp01001N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtImp01001N.Location = new System.Drawing.Point(335, 463);
      this.txtImp01001N.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
      this.txtImp01001N.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
      this.txtImp01001N.Name = "txtImp01001N";
      this.txtImp01001N.Size = new System.Drawing.Size(118, 24);
      this.txtImp01001N.TabIndex = 65;
      this.txtImp01001N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtImp01001N.ThousandsSeparator = true;
      this.txtImp01001N.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.txtImp01001N.Enter += new System.EventHandler(this.numericupdown_Enter);
      // 
      // ewtextbox5
      // 
      this.ewtextbox5._CanChangeStyle = false;
      this.ewtextbox5._DescripcionError = "";
      this.ewtextbox5._DescripcionOpcional = null;
      this.ewtextbox5._EditMode = false;
      this.ewtextbox5._ErrorValidation = false;
      this.ewtextbox5._EsOpcionalConfigUser = false;
      this.ewtextbox5._NoMostrarTecladoTactil = false;
      this.ewtextbox5._PasswordChar = '\0';
      this.ewtextbox5._PermitirConfigUser = true;
      this.ewtextbox5._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.ewtextbox5._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewtextbox5._SoloNumeros = false;
      this.ewtextbox5._Tactil_Teclat_Numeric = false;
      this.ewtextbox5._Tooltip = "";
      this.ewtextbox5._UsuarioPermiteConfigUser = false;
      this.ewtextbox5.Enabled = false;
      this.ewtextbox5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewtextbox5.Location = new System.Drawing.Point(266, 463);
      this.ewtextbox5.Name = "ewtextbox5";
      this.ewtextbox5.ReadOnly = true;
      this.ewtextbox5.Size = new System.Drawing.Size(57, 24);
      this.ewtextbox5.TabIndex = 620;
      this.ewtextbox5.Text = "01001";
      // 
      // ewlabel13
      // 
      this.ewlabel13._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabel13.AutoSize = true;
      this.ewlabel13.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlabel13.Location = new System.Drawing.Point(35, 469);
      this.ewlabel13.Name = "ewlabel13";
      this.ewlabel13.Size = new System.Drawing.Size(164, 17);
      this.ewlabel13.TabIndex = 622;
      this.ewlabel13.Text = "Reservas de capitalización:";
      // 
      // ewPanelTitulo3
      // 
      // 
      // ewPanelTitulo3._Panel
      // 
      this.ewPanelTitulo3._Panel.Location = new System.Drawing.Point(0, 0);
      this.ewPanelTitulo3._Panel.Name = "_Panel";
      this.ewPanelTitulo3._Panel.Size = new System.Drawing.Size(200, 100);
      this.ewPanelTitulo3._Panel.TabIndex = 1;
      this.ewPanelTitulo3._Titulo = "Pasivo";
      this.ewPanelTitulo3.AllowDrop = true;
      this.ewPanelTitulo3.BackColor = System.Drawing.SystemColors.Control;
      this.ewPanelTitulo3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewPanelTitulo3.Location = new System.Drawing.Point(16, 277);
      this.ewPanelTitulo3.Margin = new System.Windows.Forms.Padding(0);
      this.ewPanelTitulo3.Name = "ewPanelTitulo3";
      this.ewPanelTitulo3.Size = new System.Drawing.Size(1062, 27);
      this.ewPanelTitulo3.TabIndex = 594;
      // 
      // txtImp00702N
      // 
      this.txtImp00702N._DescripcionError = "";
      this.txtImp00702N._DescripcionOpcional = null;
      this.txtImp00702N._EditMode = false;
      this.txtImp00702N._ErrorValidation = false;
      this.txtImp00702N._EsOpcionalConfigUser = false;
      this.txtImp00702N._PermitirConfigUser = true;
      this.txtImp00702N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
      this.txtImp00702N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.txtImp00702N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
      this.txtImp00702N._ReadOnly = false;
      this.txtImp00702N._SelectOnEntry = false;
      this.txtImp00702N._Tooltip = "";
      this.txtImp00702N._UsuarioPermiteConfigUser = false;
      this.txtImp00702N.DecimalPlaces = 2;
      this.txtImp00702N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtImp00702N.Location = new System.Drawing.Point(335, 431);
      this.txtImp00702N.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
      this.txtImp00702N.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
      this.txtImp00702N.Name = "txtImp00702N";
      this.txtImp00702N.Size = new System.Drawing.Size(118, 24);
      this.txtImp00702N.TabIndex = 60;
      this.txtImp00702N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtImp00702N.ThousandsSeparator = true;
      this.txtImp00702N.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.txtImp00702N.Enter += new System.EventHandler(this.numericupdown_Enter);
      // 
      // txt00702
      // 
      this.txt00702._CanChangeStyle = false;
      this.txt00702._DescripcionError = "";
      this.txt00702._DescripcionOpcional = null;
      this.txt00702._EditMode = false;
      this.txt00702._ErrorValidation = false;
      this.txt00702._EsOpcionalConfigUser = false;
      this.txt00702._NoMostrarTecladoTactil = false;
      this.txt00702._PasswordChar = '\0';
      this.txt00702._PermitirConfigUser = true;
      this.txt00702._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.txt00702._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.txt00702._SoloNumeros = false;
      this.txt00702._Tactil_Teclat_Numeric = false;
      this.txt00702._Tooltip = "";
      this.txt00702._UsuarioPermiteConfigUser = false;
      this.txt00702.Enabled = false;
      this.txt00702.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txt00702.Location = new System.Drawing.Point(266, 431);
      this.txt00702.Name = "txt00702";
      this.txt00702.ReadOnly = true;
      this.txt00702.Size = new System.Drawing.Size(57, 24);
      this.txt00702.TabIndex = 559;
      this.txt00702.Text = "00702";
      // 
      // ewlabel18
      // 
      this.ewlabel18._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabel18.AutoSize = true;
      this.ewlabel18.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlabel18.Location = new System.Drawing.Point(35, 437);
      this.ewlabel18.Name = "ewlabel18";
      this.ewlabel18.Size = new System.Drawing.Size(155, 17);
      this.ewlabel18.TabIndex = 599;
      this.ewlabel18.Text = "Reservas de valorización:";
      // 
      // ewlabel19
      // 
      this.ewlabel19._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabel19.AutoSize = true;
      this.ewlabel19.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlabel19.Location = new System.Drawing.Point(493, 407);
      this.ewlabel19.Name = "ewlabel19";
      this.ewlabel19.Size = new System.Drawing.Size(114, 17);
      this.ewlabel19.TabIndex = 616;
      this.ewlabel19.Text = "Otras provisiones:";
      // 
      // txtImp00704N
      // 
      this.txtImp00704N._DescripcionError = "";
      this.txtImp00704N._DescripcionOpcional = null;
      this.txtImp00704N._EditMode = false;
      this.txtImp00704N._ErrorValidation = false;
      this.txtImp00704N._EsOpcionalConfigUser = false;
      this.txtImp00704N._PermitirConfigUser = true;
      this.txtImp00704N._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
      this.txtImp00704N._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.txtImp00704N._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
      this.txtImp00704N._ReadOnly = false;
      this.txtImp00704N._SelectOnEntry = false;
      this.txtImp00704N._Tooltip = "";
      this.txtImp00704N._UsuarioPermiteConfigUser = false;
      this.txtImp00704N.DecimalPlaces = 2;
      this.txtImp00704N.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtImp00704N.Location = new System.Drawing.Point(941, 404);
      this.txtImp00704N.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
      this.txtImp00704N.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
      this.txtImp00704N.Name = "txtImp00704N";
      this.txtImp00704N.Size = new System.Drawing.Size(118, 24);
      this.txtImp00704N.TabIndex = 80;
      this.txtImp00704N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtImp00704N.ThousandsSeparator = true;
      InitializeComponentPart2();
      InitializeComponentPart3();
      InitializeComponentPart4();
      InitializeComponentPart5();
      InitializeComponentPart6();
    }
  }
}
