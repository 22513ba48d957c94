// Written from its callers (the pieces of frmGestionPerfil and the document forms built on it):
// the designer's controls that InitializeComponent (frmGestionPerfil.InicializacionYSubclases.cs) creates, and the form's
// state fields as the pieces read and write them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil
    {
        #region Controles del diseñador

        protected internal brinoria.objetos.ewcontextmenustrip Menu_Controles;
        protected internal brinoria.objetos.ewcontextmenustrip Menu_Opciones;
        protected internal Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainerRejilla;
        protected internal ewComboboxDocumentosPerfil cmbDocumento;
        protected internal brinoria.objetos.ewbutton cmdOpciones;
        protected internal brinoria.botones.btDocSalir cmdSalir;
        protected internal brinoria.objetos.ewbutton cmdGuardar;
        protected internal brinoria.objetos.ewbutton cmdBorrar;
        protected internal brinoria.objetos.ewbutton cmdNuevo;
        protected internal brinoria.objetos.ewbutton cmdNext;
        protected internal brinoria.objetos.ewbutton cmdPrev;
        protected internal brinoria.objetos.ewbutton ewbtBuscar;
        protected internal brinoria.objetos.ewtextbox ewtxtBuscar;
        protected internal brinoria.objetos.ewlabel lblBuscar;
        protected internal brinoria.objetos.ewcheckbox chkRejilla;
        protected internal System.Windows.Forms.PictureBox pbDesplegar;
        protected internal System.Windows.Forms.PictureBox pbPlegar;
        protected internal System.Windows.Forms.PictureBox pbHerramientas;
        protected internal System.Windows.Forms.TabControl tabControl;
        protected internal System.Windows.Forms.TabPage tabPageElementos;
        protected internal System.Windows.Forms.TabPage tabPageOrden;
        protected internal System.Windows.Forms.TabPage tabPageEstilos;
        protected internal System.Windows.Forms.TreeView TreeViewElementos;
        protected internal System.Windows.Forms.ListBox listBoxOrden;
        protected internal System.Windows.Forms.ListBox listBoxEstilos;
        protected internal System.Windows.Forms.Button buttonEsditarEstilos;
        protected internal System.Windows.Forms.Button cmdBorrar_Control;
        protected internal System.Windows.Forms.Button cmdSubir;
        protected internal System.Windows.Forms.Button cmdBajar;
        protected internal System.Windows.Forms.ToolTip ToolTip_Controles;

        #endregion

        #region Estado del formulario

        /// <summary>Code of the last document loaded, as the browser tabs and preview lists read it.</summary>
        public string UltimoCodigoDocumento { get; set; } = string.Empty;

        private System.ComponentModel.BackgroundWorker _oBackgroundWorker;
        private bool disposed;

        // The screen's document (_Documento), under the name the profile's own pieces use.
        protected internal dynamic _oDocumento { get { return _Documento; } set { _Documento = value; } }
        protected internal dynamic _oGridArt;
        protected internal ewLineaGridPerfiles _oLineaGridPerfilesF2;
        protected internal Control _oControl_Cortar;
        protected internal Control _oControl_Copiar;

        protected internal DataTable _dtValores_Defecto_Perfil = new DataTable();
        protected internal DataTable _dtUsuarios = new DataTable();
        protected internal DataTable _dtClaves_Defecto = new DataTable();
        protected internal DataTable _dtResoluciones = new DataTable();
        protected internal DataTable _dtObjetos = new DataTable();
        protected internal DataTable _dtFiltrar_Propiedades = new DataTable();
        protected internal DataTable _dtCargar_ControlesBackGroundWorker = new DataTable();

        protected internal bool _lSage50;
        /// <summary>True on the purchase documents (document types from AlbaranComp on).</summary>
        protected internal bool _lCompras => _Tipodoc >= (int)_Tipipo_Documento_Perfil.AlbaranComp;
        protected internal bool _lEventResize = true;
        protected internal bool _lPerfilS50;
        protected internal bool _lCargando_Perfil;
        protected internal bool _lCargando_PerfilParalelo;
        public bool _Mantener_Ejecucion;
        protected internal bool _lMinimized;
        protected internal bool _lBackGroundWorker;
        protected internal bool _lAplicarEstilos;

        protected internal int _Tipo_Documento_Habitual;
        protected internal int _nEstado;
        protected internal int lnIndexElemActual;
        protected internal int _nHightOffsetStocks;
        protected internal int _nResizePixels;
        protected internal int _nAncho_Resolucion;
        protected internal int _nAlto_Resolucion;
        protected internal float _flScaleWidth = 1;
        protected internal float _flScaleHeight = 1;
        protected internal string _cNombre = string.Empty;
        protected internal string _Operacio_Entrar = string.Empty;
        protected internal Size _Size_Integracion;
        protected internal Tipos_Redimensionado_Control_En_Disenyo nTipoRedimensionadoControl;

        protected internal bool _lScaleResizeBegin;
        protected internal bool _lRestoreSize;
        protected internal bool _lMaximizedGridF2;
        protected internal bool _lError_Perfil;
        protected internal bool _lWorking;
        protected internal bool _lEscalable_Defecto;
        protected internal bool _lEscalable_DefectoS50;
        protected internal bool _lCambiar_Perfil;
        protected internal bool _lBorrar_Controles;
        protected internal bool _lPerfil_Integrado;
        protected internal bool _lParalelismo;
        protected internal bool _lOperari;
        protected internal bool _lDocumentoSoloLectura;
        protected internal bool _lBotonNuevoClick;
        protected internal bool _lProfileDesigned;
        protected internal bool _lPrivolia;
        protected internal bool _lNavegar;
        protected internal bool _lConfigurarGrid;
        protected internal bool lModuloActivoTPV;
        protected internal bool llOperacion_Redimensionado_Control_Iniciada;
        protected internal float _flScaleFont = 1;
        /// <summary>Module of the profile objects and nodes (OBJETOS.MODULO): 1 sales; the purchase screens set 2.</summary>
        protected internal string _Modulo = "1";
        protected internal string _LetraDefecto = string.Empty;
        // Public since 024 (frmDocVentaFraAnulada) reads and sets the caption of another profile form.
        public string _Caption = string.Empty;
        protected internal string _cCodigo_Estilo_Perfil_Anterior = string.Empty;
        protected internal Size _sizeOld;
        protected internal Size _sizeGridArtDesign;
        protected internal Point _pointGridArtDesign;
        protected internal Point _locationRestoreSize = new Point(1, 1);
        protected internal FormWindowState _windowStateOld;
        protected internal DataTable _dtControles_Obligatorios = new DataTable();
        protected internal DataTable _dtAddonsColumnas = new DataTable();
        protected internal Control _ctrObjeto_A_Refrescar;
        protected internal Control _ctrlBoundsGridArtDesign = new Control();
        protected internal Control _oControl_Ultimo;
        protected internal Control loControl_Redimensionado;
        protected internal List<string> _listaResoluciones_Propiedades = new List<string>();
        protected internal List<string> _lstClasesSoloTactil = new List<string>();
        protected internal List<Control> _listControlsNoChangeHeight = new List<Control>();
        protected internal List<Control> _Lista_Controles_Cambio_Linea = new List<Control>();

        private List<KEY_elementos> _listElementos_Orden = new List<KEY_elementos>();
        protected internal List<TreeNode> loListaBuscados;
        protected internal List<Control> _oListControl;
        protected internal List<Control> _controlesRefresh = new List<Control>();
        protected internal List<Control> _controlesSuscripcionEventos = new List<Control>();
        protected internal List<Control> _controlesEnlazar_txtNumero = new List<Control>();
        protected internal List<Control> _controlesEnlazar_GridArt = new List<Control>();
        protected internal List<Control> _lstControlesObjetoAddon = new List<Control>();
        protected internal List<Control> _listControlsLineaGridArtChangeVisibilityF2 = new List<Control>();
        protected internal List<Control> _listControlsLineaGridArtLocationF2 = new List<Control>();
        protected internal List<string> _Lista_Controles_Invisibles = new List<string>();
        protected internal Dictionary<string, DataRow> _dictObjetos = new Dictionary<string, DataRow>();
        protected internal Dictionary<string, string> _DicDefecto = new Dictionary<string, string>();
        protected internal Dictionary<string, object> _oDicCajaTpv;
        protected internal Dictionary<string, Type> _dictTipos = new Dictionary<string, Type>();

        #endregion
    }
}
