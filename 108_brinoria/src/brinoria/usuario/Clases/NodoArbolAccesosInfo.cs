/*
 * Carries the flat description of one access-tree node: its level, the group, company and user
 * codes, the dashboard flag and the two database names. Clone copies all eight properties into a
 * new instance.
 */
using brinoria.usuario.interficies;
using System;

namespace brinoria.usuario.Clases {
    public class NodoArbolAccesosInfo : INodoArbolAccesosInfo, IAccesoMultigrupo, ICloneable {


        /// <summary>
        /// Level -1 and empty codes mark values that the node's layout did not fill. Dashboard
        /// starts true, and the database names stay null unless set.
        /// </summary>
        public int Nivel { get; set; } = -1;
        public string CodigoGrupo { get; set; } = string.Empty;
        public string CodigoEmpresa { get; set; } = String.Empty;
        public string CodigoUsuario { get; set; } = String.Empty;

        public bool Dashboard { get; set; } = true;
        public string BaseDeDatosComunes { get; set; }
        public string BaseDeDatosGestion { get; set; }
        public CentroUsuarios.TipoDeNodo TipoDeNodo { get; set; }
        /// <summary>
        /// Every property is either a string or a value type, so changing the clone's properties
        /// never affects the original.
        /// </summary>
        public object Clone() {
            NodoArbolAccesosInfo info = new NodoArbolAccesosInfo() {
                Nivel = this.Nivel,
                CodigoGrupo = this.CodigoGrupo,
                CodigoEmpresa = this.CodigoEmpresa,
                CodigoUsuario = this.CodigoUsuario,
                Dashboard = this.Dashboard,
                BaseDeDatosComunes = this.BaseDeDatosComunes,
                BaseDeDatosGestion = this.BaseDeDatosGestion,
                TipoDeNodo = this.TipoDeNodo
            };
            return info;
        }
    }
}
