/*
 * Describes one sensitive field: which entity, database, table and field it lives in, its category
 * and treatment codes, a display name, a portability flag and an instance field. Each value sits
 * in a private backing field behind a read/write property. The parameterless constructor keeps the
 * defaults, which are empty strings and portable set to true. The DataRow constructor fills every
 * field from named columns.
 */
namespace gardenix.rgpd
{
  using System;
  using System.Data;
  using brinoria.interficies;

  class CampoSensible : IRgpdCampoSensible
  {
    private string _cCodigoEntidad = "";
    private string _cBaseDeDatos = "";
    private string _cTabla = "";
    private string _cCampo = "";
    private string _cCodigoCategoria = "";
    private string _cCodigoTratamiento = "";
    private string _cNombre = "";
    /// <summary>
    /// Starts as true, so an object built with the parameterless constructor counts as portable
    /// until the property is set.
    /// </summary>
    private bool _lPortable = true;
    private string _cCampoInstancia = "";

    public string _CodigoEntidad { get => this._cCodigoEntidad; set => this._cCodigoEntidad = value; }
    public string _BaseDeDatos { get => this._cBaseDeDatos; set => this._cBaseDeDatos = value; }
    public string _Tabla { get => this._cTabla; set => this._cTabla = value; }
    public string _Campo { get => this._cCampo; set => this._cCampo = value; }
    public string _CodigoCategoria { get => this._cCodigoCategoria; set => this._cCodigoCategoria = value; }
    public string _CodigoTratamiento { get => this._cCodigoTratamiento; set => this._cCodigoTratamiento = value; }
    public string _Nombre { get => this._cNombre; set => this._cNombre = value; }
    public bool _Portable { get => this._lPortable; set => this._lPortable = value; }
    public string _CampoInstancia { get => this._cCampoInstancia; set => this._cCampoInstancia = value; }

    public CampoSensible()
    {

    }

    /// <summary>
    /// The row must carry all nine columns, or the indexer throws. A DBNull text column becomes an
    /// empty string through Convert.ToString, but a DBNull PORTABLE value makes Convert.ToBoolean
    /// throw.
    /// </summary>
    public CampoSensible(DataRow tdrRow)
    {

      // TrimEnd removes only trailing padding, so "CLI   " becomes "CLI" while any leading spaces
      // stay.
      this._cCodigoEntidad = Convert.ToString(tdrRow["CODENT"]).TrimEnd();
      this._cBaseDeDatos = Convert.ToString(tdrRow["BBDD"]).TrimEnd();
      this._cTabla = Convert.ToString(tdrRow["TABLA"]).TrimEnd();
      this._cCampo = Convert.ToString(tdrRow["CAMPO"]).TrimEnd();
      this._cNombre = Convert.ToString(tdrRow["NOMBRE"]).TrimEnd();
      this._cCodigoTratamiento = Convert.ToString(tdrRow["CODTRATA"]).TrimEnd();
      this._cCodigoCategoria = Convert.ToString(tdrRow["CODCATEG"]).TrimEnd();
      this._lPortable = Convert.ToBoolean(tdrRow["PORTABLE"]);
      this._cCampoInstancia = Convert.ToString(tdrRow["CAMPOINS"]).TrimEnd();
    }
  }
}
