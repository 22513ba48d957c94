/*
 * Holds one RGPD trace entry: company, entity and value, user, date, movement type, old and new
 * values, description and group. It is built from a database row or left at its defaults. String
 * properties trim when read but store what is set, so "  ACME  " is kept as set and read as
 * "ACME".
 */
using System;
using System.Data;

namespace gardenix.rgpd.Negocio {
    class TrazaLog {
        private int _nIdTrazaRgpd;
        private DateTime? _dFecha = null;
        private int _nTipoMov = 0;
        private string _cEmpresa = string.Empty;
        private string _cEntidad = string.Empty;
        private string _cEntidadVal = string.Empty;
        private string _cUsuario = string.Empty;
        private string _cValorant = string.Empty;
        private string _cValoract = string.Empty;
        private string _cDescripcion = string.Empty;
        private string _cGrupo = string.Empty;
        public string _Empresa {
            get => _cEmpresa.Trim();
            set => _cEmpresa = value;
        }
        public string _Entidad {
            get => _cEntidad.Trim();
            set => _cEntidad = value;
        }
        public int _IdTrazaRgpd {
            get => _nIdTrazaRgpd;
            set => _nIdTrazaRgpd = value;
        }
        public string _EntidadVal {
            get => _cEntidadVal.Trim();
            set => _cEntidadVal = value;
        }
        public DateTime? _Fecha {
            get => _dFecha;
            set => _dFecha = value;
        }
        public string _Usuario {
            get => _cUsuario.Trim();
            set => _cUsuario = value;
        }
        public string _ValorAnt {
            get => _cValorant.Trim();
            set => _cValorant = value;
        }
        public string _ValorAct {
            get => _cValoract.Trim();
            set => _cValoract = value;
        }
        public int _TipoMov {
            get => _nTipoMov;
            set => _nTipoMov = value;
        }
        /// <summary>
        /// Only 1 ("Alta") and 2 ("Modificación") have a label. Any other movement type, including
        /// the default 0, gives an empty string.
        /// </summary>
        public string _DescripcionTipoMov {
            get {
                var lcTipoMov = "";
                switch (_TipoMov) {
                    case 1:
                        lcTipoMov = "Alta";
                        break;
                    case 2:
                        lcTipoMov = "Modificación";
                        break;
                }
                return lcTipoMov;
            }
        }
        public string _Descripcion {
            get => _cDescripcion.Trim();
            set => _cDescripcion = value;
        }
        public string _Grupo {
            get => _cGrupo.Trim();
            set => _cGrupo = value;
        }

        /// <summary>
        /// A null row leaves every field at its default: 0, empty strings and a null date.
        /// </summary>
        public TrazaLog(DataRow tdrTrazalog = null) {
            if (tdrTrazalog != null) {
                _cEmpresa = tdrTrazalog["empresa"].ToString();
                _cEntidad = tdrTrazalog["entidad"].ToString();
                // Convert.ToInt32 and Convert.ToDateTime throw on DBNull, so rows with a null id,
                // date or type fail here. String columns instead turn DBNull into "".
                _nIdTrazaRgpd = Convert.ToInt32(tdrTrazalog["idtrazrgpd"]);
                _cEntidadVal = tdrTrazalog["entidadval"].ToString();
                _dFecha = Convert.ToDateTime(tdrTrazalog["fecha"]);
                _cUsuario = tdrTrazalog["usuario"].ToString();
                _cValorant = tdrTrazalog["valorant"].ToString();
                _cValoract = tdrTrazalog["valoract"].ToString();
                _nTipoMov = Convert.ToInt32(tdrTrazalog["tipomov"]);
                // The description is read from the "nombre" column, not a column named like the
                // property.
                _cDescripcion = tdrTrazalog["nombre"].ToString();
                _cGrupo = tdrTrazalog["grupo"].ToString();
            }
        }
    }
}
