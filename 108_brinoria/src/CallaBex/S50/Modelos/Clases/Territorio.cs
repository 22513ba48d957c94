/*
 * Describes a tax territory by code, name, article, sigla, state and the web address of its
 * electronic office, and can be filled from a database row. The row constructor copies the columns
 * into the fields and then derives the electronic office address from the code, so the code must
 * be read first. The public properties read and write the fields directly, and changing _Codigo
 * afterwards does not recompute _SedeElectronica.
 */
using System;
using CallaBex.S50.Modelos.Interficies;

namespace CallaBex.S50.Modelos.Clases
{
    public class Territorio : ITerritorio
    {
        private Int32 _nCodigo = 0;
        private Int32 _nEstado = 0;
        private String _cDescripcion = String.Empty, _cArticulo = String.Empty, _cSigla = String.Empty, _cSedeElectronica = String.Empty;

        /// <summary>
        /// Leaves code 0, state 0 and every text field empty; the electronic office address is not
        /// derived here.
        /// </summary>
        public Territorio()
        { 
        }

        /// <summary>
        /// Constructor que inicializa una clase Territorio basandonos en los datos dentro de un DataRow
        /// </summary>
        /// <param name="tdrTerritorio">Registro con los datos necesarios para crear la clase</param>
        public Territorio(System.Data.DataRow tdrTerritorio)
        {

            // Convert.ToInt16 throws if the column holds DBNull or a value outside -32768..32767;
            // the result is widened to Int32 for storage.
            this._nCodigo = Convert.ToInt16(tdrTerritorio["codigo"]);
            // Convert.ToString turns DBNull into an empty string, so missing text columns do not
            // throw.
            this._cDescripcion = Convert.ToString(tdrTerritorio["nombre"]);
            this._cArticulo = Convert.ToString(tdrTerritorio["articulo"]);
            this._nEstado = Convert.ToInt16(tdrTerritorio["estado"]);
            this._cSigla = Convert.ToString(tdrTerritorio["sigla"]);
            // Must stay last: it switches on _nCodigo, which only holds the right value once the
            // "codigo" column has been copied.
            DefinirSedeElectronica();
        }

        #region interfaz ITerritorio

        public Int32 _Codigo
        {
            get { return _nCodigo; }
            set { _nCodigo = value; }
        }
     
        public String _Descripcion
        {
            get { return _cDescripcion; }
            set { _cDescripcion = value; }
        }

        public string _Articulo
        {
            get { return _cArticulo; }
            set { _cArticulo = value; }
        }

        public string _Sigla
        {
            get { return _cSigla; }
            set { _cSigla = value; }
        }

        public string _SedeElectronica
        {
            get { return _cSedeElectronica; }
            set { _cSedeElectronica = value; }
        }


        public Int32 _Estado
        {
            get { return _nEstado; }
            set { _nEstado = value; }
        }
        #endregion

        // Devuelve la URL correspondiente a la sede electrónica de cada territorio.
        private void DefinirSedeElectronica()
        {
            String sSedeelectronica = "";
            // Codes 1 to 5 each pick their own address; code 0 and any other value, such as 6 or
            // -1, get the same common-territory address.
            switch (_nCodigo)
            {
                case 0://Territorio Comun
                    sSedeelectronica = "https://sede.agenciatributaria.gob.es/Sede/iva/suministro-inmediato-informacion/gestiones.html";
                    break;
                case 1://Alava
                    sSedeelectronica = "https://e-s.araba.eus/wps/portal/!ut/p/c4/04_SB8K8xLLM9MSSzPy8xBz9CP0os3hnd0cPE3MfAwN_ozADAyM_0-BAg9BgYwNfQ_2CbEdFAHzIONg!/";
                    break;
                case 2://Guipuzkoa
                    sSedeelectronica = "https://www9.gipuzkoa.eus/WAS/HACI/WATGipuzkoatariaWEB/inicio.do?idioma=C&app=ILF";
                    break;
                case 3://Bizkaia
                    sSedeelectronica = "http://www.bizkaia.eus/home2/Temas/DetalleTema.asp?Tem_Codigo=3413&idioma=CA&dpto_biz=&codpath_biz=%7C3413";
                    break;
                case 4://Navarra
                    sSedeelectronica = "http://www.navarra.es/home_es/Gobierno+de+Navarra/Organigrama/Los+departamentos/Economia+y+Hacienda/Organigrama/Estructura+Organica/Hacienda/formularioswebconsulta.htm";
                    break;
                case 5://Canarias
                    sSedeelectronica = "https://sede.gobiernodecanarias.org/tributos/ov/seguro/sii/inicio.jsp";
                    break;
                default:
                    sSedeelectronica = "https://sede.agenciatributaria.gob.es/Sede/iva/suministro-inmediato-informacion/gestiones.html";
                    break;
            }
            // Assigned once after the switch; every branch sets the local, so its empty initial
            // value is never stored.
            _cSedeElectronica = sSedeelectronica;
        }
    }
}
