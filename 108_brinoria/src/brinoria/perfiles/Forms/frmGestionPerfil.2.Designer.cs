namespace brinoria.perfiles.Forms
{
    partial class frmGestionPerfil
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblLayoutPrincipal = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnAtras = new System.Windows.Forms.Button();
            this.btnSiguiente = new System.Windows.Forms.Button();
            this.btnSalir = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tblLayout = new System.Windows.Forms.TableLayoutPanel();
            this.grpConfiguracion = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkArtMultiUbic = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtCodBar = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtImagenes = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtLiquidacion = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtMultiUnd = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtGestionLotes = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtAtributos = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtSuncro = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtEntregaCuenta = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtPViewAdjuntos = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtObservacTecn = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtComanda = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtContratos = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtGastos = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtDatSecundSopVent = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtRetLegal = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtPViewValor = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtValoracionTipo = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtRenovacion = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtPViewEvolucion = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtSeriesCaract = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtTimeline = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtNumSerie = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtHorario = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtVencimiento = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtCADD = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtTipoExencion = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtDteCND = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtDteEspec = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtIntrastat = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtBajaFiscRenov = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtEscandallos = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtCalidad = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtProyectos = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtFabricacion = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtAtribEquip = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtLogistica = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtSTV = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtEditVenta = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtEnvOpcional = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtOpFidelizacion = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtCategPrecios = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtBonifIndir = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtControlJE = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtIntkeep = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtAlmUbic = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtExtractos2 = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkArtBalanza = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkMolSerieCaract = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolLiquidacion = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolSubcCont = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusFamStats = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatProv = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolObservacRapidas = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolGestionLotes = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolPViewValor = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolPViewTarifas = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatArt = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatClie = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAtributos = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatResvnt = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatResCpra = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatSegmArts = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolPViewGstSegEjecuc = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolPViewEvolucion = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolValoraProy = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolVlrPresupProyectado = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatOfLineas = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolObservacDel = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolControlJE = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolPViewAdjuntos = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatSegmCtProv = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatSegmCtClie = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatSegmVds = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatSegmAgVentas = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatCumpoVentas = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatResIngr = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatSegmCthemes = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatResNS19 = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatResGastos = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatResComensales = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatResRevenue = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatResNS31 = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatResComidas = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatLocales = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatResEdicds = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatCumpoCompras = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatBonifs = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatResPrsns = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatResOpenings = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatResVisits = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatResCounts = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatResMeasures = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolPViewGerOBs = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolPViewSimulOfrt = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolAlusStatSegmCpras = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolPViewGestEnt = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolPViewGestSegAlb = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkMolPViewGestAdelEnt = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkDavInformes = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkConOfertaAccesos = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkConPViewCompCaducar = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkConInformes = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkConTarPViewContenedoresComercial = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkConSimulOfrt = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkConPViewGerBancos = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.chkConPViewPrevi = new CallaBex.Controls.CheckBoxConJustificacionPlus();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnTodosArt = new System.Windows.Forms.Button();
            this.btnNingunArt = new System.Windows.Forms.Button();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblLayoutPrincipal;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnAtras;
        private System.Windows.Forms.Button btnSiguiente;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TableLayoutPanel tblLayout;
        private System.Windows.Forms.GroupBox grpConfiguracion;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolSerieCaract;
        private System.Windows.Forms.GroupBox groupBox1;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkDavInformes;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkConOfertaAccesos;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolLiquidacion;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolSubcCont;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusFamStats;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatProv;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolObservacRapidas;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolGestionLotes;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolPViewValor;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolPViewTarifas;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatArt;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatClie;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAtributos;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatResvnt;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatResCpra;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatSegmArts;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolPViewGstSegEjecuc;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolPViewEvolucion;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolValoraProy;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolVlrPresupProyectado;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatOfLineas;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolObservacDel;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolControlJE;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolPViewAdjuntos;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatSegmCtProv;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatSegmCtClie;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatSegmVds;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatSegmAgVentas;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatCumpoVentas;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatResIngr;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatSegmCthemes;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatResNS19;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatResGastos;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatResComensales;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatResRevenue;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatResNS31;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatResComidas;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatLocales;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatResEdicds;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatCumpoCompras;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatBonifs;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatResPrsns;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatResOpenings;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatResVisits;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatResCounts;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatResMeasures;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolPViewGerOBs;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolPViewSimulOfrt;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolAlusStatSegmCpras;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolPViewGestEnt;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolPViewGestSegAlb;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolPViewGestAdelEnt;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkConInformes;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkConTarPViewContenedoresComercial;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkConSimulOfrt;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkConPViewGerBancos;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkConPViewPrevi;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkConPViewCompCaducar;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkMolPViewAdjuntos1;
        private System.Windows.Forms.Button btnTodosArt;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btnNingunArt;
        private System.Windows.Forms.GroupBox groupBox3;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtMultiUbic;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtCodBar;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtImagenes;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtLiquidacion;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtMultiUnd;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtGestionLotes;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtAtributos;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtSuncro;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtEntregaCuenta;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtPViewAdjuntos;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtObservacTecn;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtComanda;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtContratos;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtGastos;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtDatSecundSopVent;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtRetLegal;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtPViewValor;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtValoracionTipo;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtRenovacion;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtPViewEvolucion;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtSeriesCaract;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtTimeline;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtNumSerie;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtHorario;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtVencimiento;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtCADD;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtTipoExencion;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtDteCND;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtDteEspec;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtIntrastat;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtBajaFiscRenov;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtEscandallos;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtCalidad;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtProyectos;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtFabricacion;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtAtribEquip;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtLogistica;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtSTV;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtEditVenta;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtEnvOpcional;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtOpFidelizacion;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtCategPrecios;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtBonifIndir;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtControlJE;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtIntkeep;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtAlmUbic;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtExtractos2;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkArtBalanza;
        private System.Windows.Forms.GroupBox groupBox2;
        private CallaBex.Controls.CheckBoxConJustificacionPlus chkConPViewCompCaducar1;
    }
}
