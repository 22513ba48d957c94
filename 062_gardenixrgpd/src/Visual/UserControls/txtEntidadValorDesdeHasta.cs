/*
 * A from/to filter control whose input fields are rebuilt for whichever entity code is set.
 * Setting _Codigo clears the range, the list and the selection, and enables the control only for a
 * non-empty code. It then asks EntidadInfo for that entity and, when it is found, replaces the
 * from and to inputs with new ones of the entity's filter type, copying layout from the old
 * inputs. A code changed in a related to-filter comes back through the same _Codigo setter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using gardenix.rgpd.Negocio.Clases;

namespace gardenix.rgpd.Visual.UserControls
{
    public class txtEntidadValorDesdeHasta : txtFiltroBase
    {
        string _cCodigo;

        public txtEntidadValorDesdeHasta()
            : base()
        {
            _Init();
        }

        public txtEntidadValorDesdeHasta(bool tlEditando = false)
            : base(tlEditando)
        {
            _Init();
        }


        public string _Codigo
        {
            get { return _cCodigo; }
            set
            {
                // Setting the same code again does nothing, so the inputs are not rebuilt.
                if (value != _cCodigo)
                {
                    _cCodigo = value;
                    _Refresh();
                    _SetObject(value);
                }
            }
        }

        void _Refresh()
        {
            _Hasta = _Desde = "";
            _Lista = new List<string>();
            if (btBrowserLista._Codigo_List != null)
                btBrowserLista._Codigo_List.Clear();
            ewchkboxTodos.Checked = true;
            // A null or empty code disables the control. If the entity is not found, the control
            // stays enabled and keeps its previous inputs.
            this.Enabled = !string.IsNullOrEmpty(_cCodigo);
        }

        private bool _SetObject(string tcCodigo)
        {
            EntidadInfo info = EntidadInfo.ObtenerEntidad(tcCodigo);
            if (info != null)
            {
                _EventosDesactivar(this);
                // InstanciarFiltro is called once for each side, so the from and to inputs are
                // separate instances.
                _oFiltroDesde = _RefreshControl(_oFiltroDesde, info.InstanciarFiltro());
                _oFiltroHasta = _RefreshControl(_oFiltroHasta, info.InstanciarFiltro());
                _InicializarControles();
                _CambiarTituloFiltro(info._Nombre);
                this._DescripcionFiltroReport = info._Nombre;
                return true;
            }

            return false;
        }

        private ewtxtcodlabel _RefreshControl(ewtxtcodlabel toContolOri, ewtxtcodlabel toContolDest)
        {
            toContolDest.Location = toContolOri.Location;
            toContolDest.Margin = toContolOri.Margin;
            toContolDest.Padding = toContolOri.Padding;
            toContolDest.BorderStyle = toContolOri.BorderStyle;
            toContolDest.BackColor = toContolOri.BackColor;
            toContolDest.Font = toContolOri.Font;

            // An old control that was never added here is neither removed nor disposed, but the
            // new control is always added.
            if (this.Controls.Contains(toContolOri))
            {
                toContolOri.DataBindings.Clear();
                this.Controls.Remove(toContolOri);
                toContolOri.Dispose();
            }

            this.Controls.Add(toContolDest);
            return toContolDest;
        }

        /// <summary>
        /// Builds a select list from the browser's comma-separated fields and titles, prefixing
        /// each field with "e.". E.g. fields "Codigo,Nombre" with titles "Código" give "e.Codigo as
        /// 'Código',e.Nombre"; a field with no matching title gets no alias.
        /// </summary>
        private string _GetCampos(ewtxtcodlabel toContolDest)
        {
            string result = "";
            string[] campos = toContolDest._Browser_Campos.Split(',');
            string[] titulos = toContolDest._Browser_Titulos_Campos.Split(',');

            for (int cont = 0; cont < campos.Length; cont++)
            {
                if (!string.IsNullOrEmpty(result))
                    result += ",";

                result += string.Format("e.{0}{1}", campos[cont], cont < titulos.Length ? string.Format(" as '{0}'", titulos[cont]) : string.Empty);
            }

            return result;
        }

        public override void _Init()
        {
            base._Init();
            _VariableFiltro = "entidadvalor";
            // The inputs start as txtCliente controls and are replaced once an entity code is set.
            _oFiltroDesde = new txtCliente();
            _oFiltroHasta = new txtCliente();
            _Parametrizacion_Demorada();
        }

        /// <summary>
        /// Routes the related to-filter's code into _Codigo, which resets this control and rebuilds
        /// it for the new entity.
        /// </summary>
        protected override void _Evaluar_CodigoCambiado_FiltroHastaRelacionado(string tcCodigo)
        {
            this._Codigo = tcCodigo;
        }
    }
}
