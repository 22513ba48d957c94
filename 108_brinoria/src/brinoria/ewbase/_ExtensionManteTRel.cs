/*
 * Keeps an inner ewManteTRel in step with this object's settings and ties it to a principal
 * maintainer that is held as dynamic. Each setter for table, database, condition, browser title,
 * ordering and minimum line number stores the value and also writes it to the inner instance. The
 * principal's update type is copied to the inner instance whenever both exist, and validation
 * errors raised by the inner instance are shown through the principal's _Show_Error_Message.
 * Assigning a grid hooks its cell and visibility events, and _Get_Linea_Ext matches extension
 * lines to principal lines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.enumerations;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.ewbase
{
    public partial class _ExtensionManteTRel<_LinTRel, _ClaveTRel> : IExtensionManteTRel, IManteTRel, IDisposable, ITraspasoSiguienteEjercicio, IEnumerable<ILinTRel>, IEnumerable where _LinTRel : ILinTRel where _ClaveTRel : IClaves
    {
        private bool _bIsLoading;
        private TipoExecute _leBeforeAfter;
        private int _ordenAddon;
        private object manteTRelPrincipal;
        private bool disposed;
        private ewMante._EstadosMantenimiento estado;
        private string tabla;
        private string database;
        private string condicion;
        private string titulobrowser;
        private string ordenarpor;
        private int minimonumerolinea;
        private ewMante ewmanteprincipal;
        private object grid;
        private ewgrid localgrid;
        public bool IsLoading => _bIsLoading;
        public virtual string _NombreManteTRel { get; }
        public TipoExecute _eBeforeAfter
        {
            get => this._leBeforeAfter;
            set => this._leBeforeAfter = value;
        }
        public int OrdenAddon
        {
            get => this._ordenAddon;
            set => this._ordenAddon = value;
        }
        public dynamic ManteTRelPrincipal
        {
            get => this.manteTRelPrincipal;
            set
            {
                this.manteTRelPrincipal = value;
                // The update type is copied only when both objects are present. Iniciar runs from
                // the constructor while the principal is still unset, so the copy usually happens
                // here.
                if (!((dynamic)this.manteTRelPrincipal != null && this.manteTRelBase != null))
                    return;
                this.manteTRelBase._TipoUpdate = (TiposUpdate)((dynamic)this.manteTRelPrincipal)._TipoUpdate;
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this instance already exists when
        /// the constructor calls Iniciar.
        /// </summary>
        private ewManteTRel<_LinTRel, _ClaveTRel> manteTRelBase = new ewManteTRel<_LinTRel, _ClaveTRel>();

        /// <summary>
        /// Starts as NoTraspasado and can only be changed from inside the class.
        /// </summary>
        public ResultadoTraspasoSiguienteEjercicio _ResultadoTraspasoSiguienteEjercicio { get; private set; } = ResultadoTraspasoSiguienteEjercicio.NoTraspasado;

        public _ExtensionManteTRel() => this.Iniciar();

        ~_ExtensionManteTRel() => this.Dispose(false);

        public void Dispose() => this.Dispose(true);

        /// <summary>
        /// Default for overriding classes: reports zero new and zero modified lines.
        /// </summary>
        public virtual CambiosTRel _LineasNuevasYModificadas() => new CambiosTRel(0, 0);

        /// <summary>
        /// Default for overriding classes: reports the carry-over to the next year as successful
        /// without doing any work.
        /// </summary>
        public virtual bool _TraspasarSiguienteEjercicio(TipoExecute toTipo, string tcEjerAct, string tcNextEjer) => true;

        protected virtual void Dispose(bool disposing)
        {
            // The finalizer passes false and does nothing, so items are cleared and the inner
            // instance disposed only on an explicit Dispose().
            if (!disposing || this.disposed)
                return;
            this._Items.Clear();
            this.manteTRelBase.Dispose();
        }

        public virtual void Iniciar()
        {
            // Pushes the current settings onto the inner instance as one block, covering values
            // stored before any setter synced them.
            this.manteTRelBase._DataBase = this._DataBase;
            this.manteTRelBase._Tabla = this._Tabla;
            this.manteTRelBase._Condicion = this._Condicion;
            this.manteTRelBase._Titulo_Browser = this._Titulo_Browser;
            if ((dynamic)this.manteTRelPrincipal != null && this.manteTRelBase != null)
                this.manteTRelBase._TipoUpdate = (TiposUpdate)((dynamic)this.manteTRelPrincipal)._TipoUpdate;
            if (this.manteTRelBase == null)
                return;
            // Each call to Iniciar adds one more subscription, so calling it twice would show
            // every validation error twice.
            this.manteTRelBase._Error_Validar_Valor += new ewManteTRel<_LinTRel, _ClaveTRel>._Error_Validar_Valor_Handler(this.manteTRelBase__Error_Validar_Valor);
        }

        private void manteTRelBase__Error_Validar_Valor(string tcErrorMessage) => this._Show_Error_Message(tcErrorMessage);

        public ewMante._EstadosMantenimiento _Estado
        {
            get => this.estado;
            set => this.estado = value;
        }

        public string _Tabla
        {
            get => this.tabla;
            set
            {
                this.tabla = value;
                this.manteTRelBase._Tabla = this.tabla;
            }
        }

        public string _DataBase
        {
            get => this.database;
            set
            {
                this.database = value;
                this.manteTRelBase._DataBase = this.database;
            }
        }

        public string _Condicion
        {
            get => this.condicion;
            set
            {
                this.condicion = value;
                this.manteTRelBase._Condicion = this.condicion;
            }
        }

        public string _Titulo_Browser
        {
            get => this.titulobrowser;
            set
            {
                this.titulobrowser = value;
                this.manteTRelBase._Titulo_Browser = this.titulobrowser;
            }
        }

        public string _OrdenarPor
        {
            get => this.ordenarpor;
            set
            {
                this.ordenarpor = value;
                this.manteTRelBase._OrdenarPor = this.ordenarpor;
            }
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public DataTable _ConsultaInicial => null;

        public int MinimoNumeroLinea
        {
            get => this.minimonumerolinea;
            set
            {
                this.minimonumerolinea = value;
                this.manteTRelBase.MinimoNumeroLinea = this.minimonumerolinea;
            }
        }

        public ewMante _ewMantePrincipal
        {
            get => this.ewmanteprincipal;
            set => this.ewmanteprincipal = value;
        }

        public object _Grid
        {
            get => this.grid;
            set
            {
                this.grid = value;
                if (this.grid == null)
                    return;
                // A Mantegrid is unwrapped to its inner ewgrid. Any other object is cast straight
                // to ewgrid, and the cast throws if the object is some other type.
                this.localgrid = !(this.grid is Mantegrid) ? (ewgrid)this.grid : ((Mantegrid)this.grid)._Grid;
                // Assigning a second grid hooks that grid too, and the handlers stay attached to
                // the earlier one.
                this.localgrid.CellValueChanged += new DataGridViewCellEventHandler(this.localgrid_CellValueChanged);
                this.localgrid.VisibleChanged += new EventHandler(this.localgrid_VisibleChanged);
            }
        }

        /// <summary>
        /// Scans _Items in order and returns the first item whose LiniaManteTRelPrincipal equals
        /// the given principal line. If _Items is empty or no item matches, it returns
        /// default(_LinTRel), which is null for reference types.
        /// </summary>
        public virtual _LinTRel _Get_Linea_Ext(ILinTRel liniamantetrelprincipal)
        {
            _LinTRel linTrel = default(_LinTRel);
            if (this._Items.Count > 0)
            {
                foreach (_LinTRel current in this._Items)
                {
                    if (((dynamic)current).LiniaManteTRelPrincipal.Equals(liniamantetrelprincipal))
                    {
                        linTrel = current;
                        break;
                    }
                }
            }
            return linTrel;
        }

        /// <summary>
        /// The call is resolved at run time. If the principal is null, the dynamic call throws
        /// instead of showing the message.
        /// </summary>
        public virtual void _Show_Error_Message(string message) => ((dynamic)this.ManteTRelPrincipal)._Show_Error_Message(message);
    }
}
