namespace brinoria.perfiles.Forms
{
    partial class frmGestionPerfil
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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
