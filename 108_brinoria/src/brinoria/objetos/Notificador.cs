using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul;
using brinoria.interficies;
using brinoria.objetos.Widgets;
using brinoria.usuario;

namespace brinoria.objetos
{
    /// <summary>
    /// Widget de notificaciones: cuenta las notificaciones sin ver (tabla NOTIFICA de COMUNES)
    /// dirigidas a todos o al usuario actual, del periodo y la categoría configurados, las muestra
    /// en un indicador numérico y, al pulsarlo, abre el registro de notificaciones. Es también la
    /// clase que abre las notificaciones grabadas con librería "brinoria.objetos" y clase
    /// "Notificador". Con refresco automático vuelve a contar cada _IntervaloRefresco minutos.
    /// </summary>
    public class Notificador : UserControlIWidget, IElemento, INotificacion
    {
        public const string PERIODO_HOY = "Hoy";
        public const string PERIODO_AYER = "Desde ayer";
        public const string PERIODO_SEMANA = "Últimos 7 días";
        public const string PERIODO_MES = "Último mes";

        private const int INTERVALO_MINIMO = 5;
        private const int INTERVALO_MAXIMO = 60;

        private readonly Label _oBadge;
        private readonly Timer _oTimerRefresco;
        private string _cPeriodicidad = PERIODO_MES;
        private int _nIntervaloRefresco = INTERVALO_MINIMO;
        private int _nNotificaciones;
        private bool _lPanelInferior;

        public Notificador() : this(true)
        {
        }

        /// <summary>
        /// tlRefrescoAutomatico: vuelve a contar las notificaciones cada _IntervaloRefresco
        /// minutos mientras el widget está mostrado.
        /// </summary>
        public Notificador(bool tlRefrescoAutomatico)
        {
            Size = new Size(80, 30);
            _oBadge = new Label
            {
                Name = "ewlabelNotificaciones",
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.FromArgb(0x51, 0x53, 0x4a),
                ForeColor = Color.White,
                Font = new Font("Segoe UI", 8.5f),
                Cursor = Cursors.Hand
            };
            _oBadge.Click += (sender, e) => _Show();
            Controls.Add(_oBadge);

            if (tlRefrescoAutomatico)
            {
                _oTimerRefresco = new Timer();
                _oTimerRefresco.Tick += (sender, e) => _OnRefresh();
            }
            _PintarBadge();
        }

        #region Propiedades

        /// <summary>
        /// Número de notificaciones sin ver del último recuento.
        /// </summary>
        public int _Notificaciones => _nNotificaciones;

        /// <summary>
        /// Notificador de la barra inferior: sólo el número; si no, el número con el texto.
        /// </summary>
        public bool _PanelInferior
        {
            get { return _lPanelInferior; }
            set
            {
                _lPanelInferior = value;
                _PintarBadge();
            }
        }

        /// <summary>
        /// Las notificaciones nuevas se marcan como vistas al mostrar el registro.
        /// </summary>
        public bool _VistoAutomaticamente { get; set; }

        public Color _BackColorBadge
        {
            get { return _oBadge.BackColor; }
            set { _oBadge.BackColor = value; }
        }

        public Color _ForeColorBadge
        {
            get { return _oBadge.ForeColor; }
            set { _oBadge.ForeColor = value; }
        }

        public Font _FuenteBadge
        {
            get { return _oBadge.Font; }
            set { _oBadge.Font = value; }
        }

        /// <summary>
        /// Periodo que se mira: Hoy, Desde ayer, Últimos 7 días o Último mes (por defecto y para
        /// cualquier otro valor).
        /// </summary>
        public string _Periodicidad
        {
            get { return _cPeriodicidad; }
            set { _cPeriodicidad = string.IsNullOrWhiteSpace(value) ? PERIODO_MES : value; }
        }

        /// <summary>
        /// Categoría (origen) de las notificaciones; vacía, todas.
        /// </summary>
        public string _Categoria { get; set; } = "";

        /// <summary>
        /// Minutos entre recuentos, entre 5 y 60.
        /// </summary>
        public int _IntervaloRefresco
        {
            get { return _nIntervaloRefresco; }
            set
            {
                _nIntervaloRefresco = Math.Max(INTERVALO_MINIMO, Math.Min(INTERVALO_MAXIMO, value));
                if (_oTimerRefresco != null)
                    _oTimerRefresco.Interval = _nIntervaloRefresco * 60000;
            }
        }

        /// <summary>
        /// Primer día que entra en el recuento según _Periodicidad.
        /// </summary>
        public DateTime _FechaDesde(DateTime tdHoy)
        {
            switch (_cPeriodicidad)
            {
                case PERIODO_HOY:
                    return tdHoy.Date;
                case PERIODO_AYER:
                    return tdHoy.Date.AddDays(-1);
                case PERIODO_SEMANA:
                    return tdHoy.Date.AddDays(-7);
                default:
                    return tdHoy.Date.AddMonths(-1);
            }
        }

        #endregion

        #region IElemento

        public bool _OnShow()
        {
            if (_oTimerRefresco != null)
            {
                _oTimerRefresco.Interval = _nIntervaloRefresco * 60000;
                _oTimerRefresco.Start();
            }
            return _OnRefresh();
        }

        /// <summary>
        /// Vuelve a contar las notificaciones sin ver.
        /// </summary>
        public bool _OnRefresh()
        {
            DataTable ldtNotificaciones = _ConsultarNotificaciones(true);
            _nNotificaciones = ldtNotificaciones == null ? 0 : ldtNotificaciones.Rows.Count;
            ldtNotificaciones?.Dispose();
            _PintarBadge();
            return true;
        }

        public bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            return false;
        }

        public Dictionary<string, string> _Saving()
        {
            return new Dictionary<string, string>();
        }

        public bool _Deleting()
        {
            return true;
        }

        public bool _Filtrar(bool tlBefore = false)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Abre el registro de notificaciones del periodo y la categoría, las más recientes
        /// primero, y al cerrarlo vuelve a contar.
        /// </summary>
        public void _Show()
        {
            DataTable ldtNotificaciones = _ConsultarNotificaciones(false) ?? new DataTable();
            if (ldtNotificaciones.Rows.Count > 0 && ldtNotificaciones.Columns.Contains("fecha"))
                ldtNotificaciones = ldtNotificaciones.AsEnumerable().OrderByDescending(row => row.Field<DateTime>("fecha")).CopyToDataTable();

            using (frmDetalleNotificaciones loFrmNotifica = new frmDetalleNotificaciones())
            {
                loFrmNotifica._Notificador = this;
                loFrmNotifica._DataTable = ldtNotificaciones;
                loFrmNotifica._VistoAutomaticamente = _VistoAutomaticamente;
                loFrmNotifica._Titulo = "Registro de notificaciones";
                loFrmNotifica.ShowDialog();
            }
            _OnRefresh();
        }

        /// <summary>
        /// Pulsar una notificación de esta clase abre el registro de notificaciones.
        /// </summary>
        public void _NotifyClick(int tnId)
        {
            _Show();
        }

        /// <summary>
        /// Notificaciones dirigidas a todos o al usuario actual desde _FechaDesde, de la categoría
        /// si la hay; con tlSoloSinVer, sólo las no vistas.
        /// </summary>
        private DataTable _ConsultarNotificaciones(bool tlSoloSinVer)
        {
            string lcUsuario = Usuario._This == null ? "" : Usuario._This._Codigo;
            string lcSql = "SELECT * FROM " + DB.SQLDatabase("COMUNES", "NOTIFICA") +
                           " WHERE (usuario = '' OR usuario = @usuario) AND fecha >= @desde";
            List<DB.QueryParams> loParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@usuario", lcUsuario, SqlDbType.VarChar),
                new DB.QueryParams("@desde", _FechaDesde(DateTime.Today).ToString("yyyyMMdd"), SqlDbType.VarChar)
            };
            if (tlSoloSinVer)
                lcSql += " AND visto = " + DB.SQLFalse();
            if (!string.IsNullOrWhiteSpace(_Categoria))
            {
                lcSql += " AND categoria = @categoria";
                loParams.Add(new DB.QueryParams("@categoria", _Categoria.Trim(), SqlDbType.VarChar));
            }

            DataTable ldtNotificaciones = new DataTable();
            return DB.SQLExecParams(lcSql, ref ldtNotificaciones, loParams) ? ldtNotificaciones : null;
        }

        private void _PintarBadge()
        {
            if (_lPanelInferior)
                _oBadge.Text = _nNotificaciones > 100 ? "+" : Convert.ToString(_nNotificaciones);
            else
                _oBadge.Text = (_nNotificaciones > 100 ? "+100" : Convert.ToString(_nNotificaciones)) + " notificaciones";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _oTimerRefresco?.Stop();
                _oTimerRefresco?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Valores de la propiedad de periodo en la rejilla de propiedades.
        /// </summary>
        public class cmb_TiposPeriodos : cmb_List
        {
            public override List<string> _CargarDatos(System.ComponentModel.ITypeDescriptorContext context)
            {
                return new List<string> { PERIODO_HOY, PERIODO_AYER, PERIODO_SEMANA, PERIODO_MES };
            }
        }
    }
}
