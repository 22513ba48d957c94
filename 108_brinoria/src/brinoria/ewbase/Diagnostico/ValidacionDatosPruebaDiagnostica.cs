using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.DiagnosticoAutomatico;
using brinoria.DiagnosticoAutomatico.Diagnosticos;
using brinoria.db;
using brinoria.empresa;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using System.Linq;

// Llamamos al tipo resultado en su forma simplificada:
using ResultadoPruebaDiagnostica = brinoria.DiagnosticoAutomatico.ResultadoPruebaDiagnostica;

namespace brinoria.ewbase.Diagnostico
{
    public class ValidacionDatosPruebaDiagnostica : PruebaDiagnostica
    {
        private int _ProgressMax;
        private int _ProgresCont;

        private string cNombreResult = string.Empty;
        private string _NombreResult
        {
            get => cNombreResult;
            set
            {
                cNombreResult = value;
                ActuaProgress();
            }
        }
        private string _DescResult = string.Empty;

        private TipoResultadoPruebaDiagnostica _TipoResultado;

        private List<IResultadoPruebaDiagnostica> _Resultados;

        private string _MsgError = string.Empty;
        private static string _NombreProducto = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));

        private TipoCategoriaPruebaDiagnostica _Categoria = TipoCategoriaPruebaDiagnostica.Configuracion;

        private int nTrabajaSepa = -1;
        private bool _TrabajaSepa
        {
            get
            {
                if (nTrabajaSepa == -1)
                    nTrabajaSepa = EmpresaActivadoSepa() ? 1 : 0;

                return nTrabajaSepa == 1;
            }
        }

        public ValidacionDatosPruebaDiagnostica() : base(TipoCategoriaPruebaDiagnostica.Configuracion, "Validaciones de datos de empresa", "Comprueba las rutas de ficheros de opciones de configuración de empresa y otras configuraciones (nuevo ejercicio, visores, notificaciones pendientes, panel noticias y utilización de usuarios).")
        {
        }

        /// <summary>
        /// Ejecuta la prueba seleccionada.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            _ProgressMax = 12;
            _ProgresCont = 0;

            _Resultados = new List<IResultadoPruebaDiagnostica>();

            _NombreResult = "Comprobación de la ruta de legalización de libros";
            Comprobar(EW_GLOBAL._Empresa._RutaLibros);

            _NombreResult = "Comprobación de la ruta de exportación de documentos";
            Comprobar(EW_GLOBAL._Empresa._RutaExp);

            if (EmpresaActivadoEfactura())
            {
                _NombreResult = "Comprobación de la ruta de las facturas electrónicas de venta";
                Comprobar(EW_GLOBAL._Empresa._EFactVenta);

                _NombreResult = "Comprobación de la ruta de las facturas electrónicas de compra";
                Comprobar(EW_GLOBAL._Empresa._EFactCompra);
            }

            _NombreResult = "Comprobación de la ruta de informe de cartas";
            Comprobar(EW_GLOBAL._Empresa._ContabilidadRutaCartas);

            _NombreResult = "Comprobación de la ruta de informe de pagarés";
            Comprobar(EW_GLOBAL._Empresa._ContabilidadRutaPagares);

            if (_TrabajaSepa)
            {
                _NombreResult = "Comprobación de la ruta de los ficheros SEPA en remesas";
                Comprobar(EW_GLOBAL._Empresa._Ruta_SEPA);
            }

            _NombreResult = "Comprobación de la ruta del directorio IDEP de Intrastat";
            Comprobar(EW_GLOBAL._Empresa._Rutaidep);

            if (EmpresaActivadoSII())
            {
                _NombreResult = "Comprobación del la ruta de generación de ficheros del SII";
                Comprobar(EW_GLOBAL._Empresa._SIIRutaExportacion);
            }

            _NombreResult = "Comprobación proceso de nuevo ejercicio";
            AperturaAutomatica();

            _NombreResult = "Comprobación versión de los visores";
            ComprobarVisores();

            _NombreResult = "Comprobación notificaciones de usuario";
            ComprobarNotificacionesUsuario();

            _NombreResult = "Comprobación panel de notificaciones";
            ComprobarPanelNotificaciones();

            _NombreResult = "Comprobación utilización de los usuarios";
            ComprobarUsuarios();

            _ProgresCont = _ProgressMax - 1;
            _NombreResult = "Prueba finalizada";

            return _Resultados;
        }

        /// <summary>
        /// Comprueba la ruta de un fichero.
        /// </summary>
        private void Comprobar(string tcRuta)
        {
            tcRuta = tcRuta.Trim();

            ComprobarRuta(tcRuta);

            var res = new ResultadoPruebaDiagnostica()
            {
                Categoria = _Categoria,
                Nombre = _NombreResult,
                Descripcion = _DescResult,
                Resultado = _TipoResultado
            };

            _Resultados.AddRange(new List<IResultadoPruebaDiagnostica> { res });
        }

        /// <summary>
        /// Comprueba si la ruta de los ficheros existe.
        /// </summary>
        private void ComprobarRuta(string tcRuta)
        {
            _MsgError = string.Empty;
            _TipoResultado = TipoResultadoPruebaDiagnostica.Correcto;
            _DescResult = "La ruta introducida es correcta.";

            if (string.IsNullOrWhiteSpace(tcRuta))
            {
                _DescResult = "La ruta introducida no está definida.";
                _TipoResultado = TipoResultadoPruebaDiagnostica.Error;
                return;
            }

            if (!Directory.Exists(tcRuta.Trim()))
            {
                _DescResult = "La ruta introducida no existe.";
                _TipoResultado = TipoResultadoPruebaDiagnostica.Error;
                return;
            }

            string lcPath = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));

            if (!tcRuta.ToLower().Contains(lcPath.ToLower()))
            {
                _DescResult = "La ruta introducida no está definida dentro de la ruta del servidor.";
                _TipoResultado = TipoResultadoPruebaDiagnostica.Warning;
                return;
            }
        }

        /// <summary>
        /// Aparece si la apertura automática / proceso de nuevo ejercicio está configurada.
        /// </summary>
        private void AperturaAutomatica()
        {
            _NombreResult = "Comprobación proceso de nuevo ejercicio";

            GrupoEmpresa oGrupo = new GrupoEmpresa(DB.DbComunes.Trim().Substring(4, 4));

            if (oGrupo != null)
            {
                ResultadoPruebaDiagnostica resApertura = new ResultadoPruebaDiagnostica();
                resApertura.Categoria = _Categoria;
                resApertura.Nombre = "Comprobación de proceso de nuevo ejercicio";

                if (oGrupo._NuevoEjercicio._General._Tipoproceso == Decimal.Zero)
                {
                    resApertura.Resultado = TipoResultadoPruebaDiagnostica.Warning;
                    resApertura.Descripcion = "El proceso de nuevo ejercicio está configurado para ejecutarse manualmente.";
                }
                else
                {
                    resApertura.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                    resApertura.Descripcion = "El proceso de nuevo ejercicio está configurado para ejecutarse automáticamente.";
                }

                _Resultados.AddRange(new List<IResultadoPruebaDiagnostica> { resApertura });
            }

            oGrupo = null;
        }

        /// <summary>
        /// Comprueba que los visores están actualizados a la última versión.
        /// </summary>
        private void ComprobarVisores()
        {
            string lcVisoresDesactualizados = string.Empty;

            ResultadoPruebaDiagnostica resVisores = new ResultadoPruebaDiagnostica();
            resVisores.Categoria = _Categoria;
            resVisores.Nombre = "Comprobación si los visores están actualizados a la última versión";

            Visores oVisores = new Visores();
            oVisores._Load();

            List<Visores.TipoVisor> aDesactualizados = oVisores._ObtenerVisoresDesactualizados();

            if (aDesactualizados != null && aDesactualizados.Count > 0)
            {
                foreach (Visores.TipoVisor toVisor in aDesactualizados)
                {
                    if (ComprobarVisorUtilizado(toVisor))
                        lcVisoresDesactualizados += (!string.IsNullOrWhiteSpace(lcVisoresDesactualizados) ? ", " : "") + toVisor.ToString();
                }
            }

            if (string.IsNullOrWhiteSpace(lcVisoresDesactualizados))
            {
                resVisores.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                resVisores.Descripcion = "Todos los visores tienen la última versión.";
            }
            else
            {
                resVisores.Resultado = TipoResultadoPruebaDiagnostica.Warning;
                if (lcVisoresDesactualizados.IndexOf(",") >= 0)
                    resVisores.Descripcion = "Los siguientes visores no están actualizados: " + lcVisoresDesactualizados + ".";
                else
                    resVisores.Descripcion = "El siguiente visor no está actualizado: " + lcVisoresDesactualizados + ".";
            }

            _Resultados.AddRange(new List<IResultadoPruebaDiagnostica> { resVisores });
        }

        /// <summary>
        /// Este método sirve para ver si la empresa es usuaria del visor pasado por parámetro. 
        /// </summary>
        private bool ComprobarVisorUtilizado(Visores.TipoVisor toVisor)
        {
            switch (toVisor)
            {
                case Visores.TipoVisor.Babel:
                    return EmpresaActivadoBabel();

                case Visores.TipoVisor.SII:
                    return EmpresaActivadoSII();

                case Visores.TipoVisor.EFactura:
                    return EmpresaActivadoEfactura();

                case Visores.TipoVisor.SEPA:
                    return _TrabajaSepa;
            }

            return false;
        }

        /// <summary>
        /// Comprueba si existen notificaciones pendientes de leer.
        /// </summary>
        private void ComprobarNotificacionesUsuario()
        {
            DataTable ldtNotificaciones = new DataTable();
            string lcQuery = @"select fecha as 'Fecha', categoria as 'Categoria', nombre as 'Nombre', descrip as 'Descripción' 
                              from " + DB.SQLDatabase("comunes", "notifica") + @" 
                              where visto= " + DB.SQLFalse() + " order by fecha desc";

            int nNotificaciones = DB.SQLExec(lcQuery, ref ldtNotificaciones) && ldtNotificaciones != null ? ldtNotificaciones.Rows.Count : 0;

            FUNCTIONS._DisposeDatatable(ldtNotificaciones);

            ResultadoPruebaDiagnostica resNotif = new ResultadoPruebaDiagnostica();
            resNotif.Categoria = _Categoria;
            resNotif.Nombre = "Comprobación notificaciones de usuario pendientes de leer";

            if (nNotificaciones == 0)
            {
                resNotif.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                resNotif.Descripcion = "No se han detectado notificaciones pendientes de leer.";
            }
            else
            {
                resNotif.Resultado = TipoResultadoPruebaDiagnostica.Warning;
                resNotif.Descripcion = string.Format("Se han detectado {0} notificaciones pendientes de leer.", nNotificaciones);
                resNotif.Query = lcQuery;
            }

            _Resultados.AddRange(new List<IResultadoPruebaDiagnostica> { resNotif });
        }

        /// <summary>
        /// Comprueba si el panel de noticias está en pestaña actual.
        /// </summary>
        private void ComprobarPanelNotificaciones()
        {
            ControladorDesktop loDesktop = null;
            loDesktop = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");
            if (loDesktop == null)
                return;

            ResultadoPruebaDiagnostica resNotif = new ResultadoPruebaDiagnostica();
            resNotif.Categoria = _Categoria;
            resNotif.Nombre = "Comprobación del panel de notificaciones en el escritorio actual";

            List<Control> lWidgets = loDesktop._GetWidgets();

            bool lbExistenNotificaciones = false;
            if (lWidgets != null && lWidgets.Count > 0) 
            {
                lbExistenNotificaciones = lWidgets.AsEnumerable().Where(x => x.Name.ToLower().Contains("widgetonboarding")).ToList().Count > 0;
            }

            if (lbExistenNotificaciones)
            {
                resNotif.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                resNotif.Descripcion = "El panel de notificaciones se encuentra en el escritorio actual.";
            }
            else
            {
                resNotif.Resultado = TipoResultadoPruebaDiagnostica.Warning;
                resNotif.Descripcion = "El panel de notificaciones no se encuentra en el escritorio actual.";
            }

            _Resultados.AddRange(new List<IResultadoPruebaDiagnostica> { resNotif });
        }

        /// <summary>
        /// Comprueba si hay usuarios que están sin utilizar
        /// </summary>
        private void ComprobarUsuarios()
        {
            DateTime ldFechaUltimaEntrada = DateTime.Now.AddDays(-90);

            DataTable ldtUsuarios = new DataTable();
            string lcQuery = @"select codigo as 'Usuario', nombre as 'Nombre', 
                              case when ULT_FECHA is not null then CONVERT(VARCHAR(20),ult_fecha,103) else '' end as 'Última fecha entrada' 
                              from " + DB.SQLDatabase("comunes", "usuarios") + @" 
                              where codigo!='SAGESYSTEM' and codigo!='OFFLINE' AND (ULT_FECHA IS NULL OR ULT_FECHA < " + DB.SQLString(ldFechaUltimaEntrada) + @")
                              order by ULT_FECHA";

            int nUsuarios = DB.SQLExec(lcQuery, ref ldtUsuarios) && ldtUsuarios != null ? ldtUsuarios.Rows.Count : 0;

            FUNCTIONS._DisposeDatatable(ldtUsuarios);

            ResultadoPruebaDiagnostica resUsuarios = new ResultadoPruebaDiagnostica();
            resUsuarios.Categoria = _Categoria;
            resUsuarios.Nombre = "Comprobación de la utilización de los usuarios";

            if (nUsuarios == 0)
            {
                resUsuarios.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                resUsuarios.Descripcion = "Todos los usuarios se están utilizando.";
            }
            else
            {
                resUsuarios.Resultado = TipoResultadoPruebaDiagnostica.Warning;
                resUsuarios.Descripcion = string.Format("Se han detectado {0} usuarios que no se están utilizando.", nUsuarios);
                resUsuarios.Query = lcQuery;
            }

            _Resultados.AddRange(new List<IResultadoPruebaDiagnostica> { resUsuarios });
        }

        /// <summary>
        /// Comprueba si la empresa está configurada con SII.
        /// </summary>
        private bool EmpresaActivadoSII()
        {
            return EW_GLOBAL._Empresa._SII;
        }

        /// <summary>
        /// Comprueba si la empresa está configurada con EFactura.
        /// </summary>
        private bool EmpresaActivadoEfactura()
        {
            return Convert.ToBoolean(EW_GLOBAL._diccionarioCfgFact.GetValue("ef_enabl"));
        }

        /// <summary>
        /// Comprueba si la empresa está configurada con Babel.
        /// </summary>
        private bool EmpresaActivadoBabel()
        {
            return false;
        }

        /// <summary>
        /// Comprueba si la empresa está configurada con Sepa.
        /// </summary>
        private bool EmpresaActivadoSepa()
        {
            DataTable ldtTabla = new DataTable();

            string lcQuery = @"select top 1 empresa from " + DB.SQLDatabase("gestion", "remesa") + @" 
                              where empresa= " + DB.SQLString(EW_GLOBAL._Empresa._Codigo) + @" and tipo='D'
                              union
                              select top 1 empresa from " + DB.SQLDatabase("gestion", "remesapa") + @"
                              where empresa = " + DB.SQLString(EW_GLOBAL._Empresa._Codigo) + " and tipo = 'D'";

            bool lbUsaSepa = DB.SQLExec(lcQuery, ref ldtTabla) && ldtTabla != null && ldtTabla.Rows.Count > 0;
            FUNCTIONS._DisposeDatatable(ldtTabla);
            return lbUsaSepa;
        }

        /// <summary>
        /// Actualiza el progreso del proceso de validación de datos según el número de pruebas que realiza y en proceso que está.
        /// </summary>
        private void ActuaProgress()
        {
            _ActuaProgress(++_ProgresCont, _ProgressMax, _NombreResult);
        }
    }
}
