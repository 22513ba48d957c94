/*
 * Runs as a post-process on the common database. It records the company groups chosen in the
 * wizard in the GRUPOSEMP table, then merges each group's per-company module folders into the
 * server's single modulos folder. _Execute first stores the InfoGrupo, because the database-name
 * properties read it. It then runs the table step and runs the file step only when the table step
 * returns true, since && short-circuits. The table step acts only when the common database is the
 * main one. The file step acts only when there is more than one group and a Grupos folder still
 * exists, and it renames that folder to Grupos_old once every group has copied without error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using Microsoft.Win32;
namespace Instalador.Clases
{
    public class ProcesoDTSMultiEmpresa : ProcesoDTSPostBase
    {
        #region Variables
        /// <summary>
        /// Set by _Execute before the helper methods run. Both database-name properties below
        /// dereference it, so reading them before _Execute throws.
        /// </summary>
        InfoGrupo _oInfoGrupo;

        string _cDataBaseGestion
        {
            get { return _oInfoGrupo._EjercicioActual._bd; }
        }
        string _cDataBaseComunes
        {
            get { return _oInfoGrupo._ComunesInfo._bd; }
        }
        #endregion
        #region Propiedades
        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }

        /// <summary>
        /// A new one-item list is built on each read, so callers cannot change the registered
        /// actions by editing the returned list.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> tlstAcciones = new List<AccionProcesoAdicional>();
                tlstAcciones.Add(AccionProcesoAdicional.Comunes);
                return tlstAcciones;
            }
        }

        public override string _Descripcion
        {
            get { return "Conversión grupos de empresa"; }
        }

        public override bool _EjecutarSiempre
        {
            get { return true; }
        }
        #endregion
        #region Constructor
        public ProcesoDTSMultiEmpresa() : base()
        {

        }
        #endregion

        #region Metodos
        /// <summary>
        /// toAction is not read. The result is true only when both steps return true, and the
        /// folder copy never starts when writing the group table fails.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            int lnOk = 1;
            _oInfoGrupo = toInfoGrupo;


            return lnOk != 0 && CrearGrupoEmpresa() && CopiarFicherosGrupos();
        }

        private bool CrearGrupoEmpresa()
        {
            string lcSql = string.Empty ;
            bool lbHayErrores = false;

            // Returns true rather than false when the common database is not the main one, so
            // _Execute still goes on to the folder copy.
            if (!this._EsComunesPripal(_cDataBaseComunes))
            {
                return true;
            }
            if (!CrearTablaGrupoEmpresa())
            {
                return false;
            }

            // Takes the first wizard group whose _pripal is exactly "Si". It may be null when no
            // group is marked, and then every inserted row gets the false PRIPAL flag.
            string lcCodPripal = ObtenerCodigoPripal();
            //Grabar los grupos de empresas indicados en el wizard
            foreach (GrupoDetalle oGrupo in Params._GruposDetalle)
            {
                // The delete-then-insert pair makes a rerun replace a group's row instead of
                // duplicating it. Example: for groups 01 and 02 with main code 02, row 01 gets
                // PRIPAL false, row 02 gets true, and both store CODPRIPAL 02.
                if (!DB.SQLExec(" DELETE FROM " + DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + " WHERE codigo = " + DB.SQLString(oGrupo._codigo) + "; " + Environment.NewLine +
                    " INSERT INTO " + DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + " (CODIGO, NOMBRE, PRIPAL, CODPRIPAL) " + Environment.NewLine +
                    " values (" + DB.SQLString(oGrupo._codigo) + ",  " + DB.SQLString(oGrupo._nombre) + ",  " + (oGrupo._codigo == lcCodPripal ? DB.SQLTrue() : DB.SQLFalse()) + ", " + DB.SQLString(lcCodPripal) + "  )"))
                {
                    lbHayErrores = true;
                    NotificarError("ERROR Se ha producido un error al crear el grupo de empresa " + oGrupo._codigo + ".  " + Environment.NewLine +
                        DB.Error_Message + ".");
                }

            }

            // One failed group makes the step return false, but the groups after it are still
            // written and each failure is reported on its own.
            return !lbHayErrores;
        }

        private bool CopiarFicherosGrupos()
        {
            // With exactly one group there is nothing to merge; a count of zero continues and
            // finds no folders.
            if (Params._GruposDetalle.Count == 1)
            {
                //Solo hay un grupo de empresa
                return true;
            }

            string lcRutaGrupo = Path.Combine(Params._Rutaservidor, "Grupos");
            //Si no existe la ruta grupos es porque ya se ha procesado y se ha renombrado a grupos_old
            //Salimos de la función
            if (!Directory.Exists(lcRutaGrupo))
            {
                return true;
            }

            List<string> tlstRutasGrupos = new List<string>();
            //Obtenemos las rutas de los grupos de empresa
            ObtenerRutasGrupos(ref tlstRutasGrupos);

            // An empty list means no group folder could be resolved, including the fallback
            // listing of grupos, so the step is reported as an error.
            if (tlstRutasGrupos == null || tlstRutasGrupos.Count == 0)
            {
                NotificarError("ERROR No se han podido obtener las rutas de los grupos de empresa.");
                return false;
            }

            // Runs on the destination modulos folder before any group's companies are copied into
            // it.
            Functions._CreateFolderTemp(Path.Combine(Params._Rutaservidor, "modulos"));

            bool lbOk = true;
            //Procesamos cada uno de los grupos de empresa
            foreach (string lcRutaGrupoEmpresa in tlstRutasGrupos)
            {
                if (!CopiarFicherosGrupoEmpresa(lcRutaGrupoEmpresa))
                {
                    NotificarError("ERROR No se han podido copiar los ficheros del grupo de empresa " + lcRutaGrupoEmpresa + ".");
                    lbOk = false;
                }
            }

            // The rename happens only when every group copied. If one fails, Grupos stays in place
            // and the next run goes through the whole merge again.
            if (lbOk)
            {
                //Renombramos los grupos a grupos_old
                Functions._RenameFolder(lcRutaGrupo, Path.Combine(Params._Rutaservidor, "Grupos_old"));
            }
            return true;
        }

        /// <summary>
        /// Resolves one folder per wizard group. It first uses the carpeta value of the GRUPS.XML
        /// row whose codigo matches. If that value is blank or the folder is missing, it uses
        /// grupos/grupo_&lt;code&gt; under the server path, and it drops the group if neither
        /// folder exists. If any group was dropped, the whole list is replaced by every subfolder
        /// of grupos. Example: for groups 01 and 02 where only 01 resolves, the count is 1 instead
        /// of 2, so the list becomes the grupos listing.
        /// </summary>
        private bool ObtenerRutasGrupos(ref List<string> tlstRutasGrupos)
        {
            tlstRutasGrupos = new List<string>();
            string lcRuta = Path.Combine(Params._Rutaservidor, "Multiempresa", "GRUPS.XML");
            DataTable loTabla = new DataTable();
            Functions._Xml2Datatable(lcRuta, ref loTabla);

            foreach (GrupoDetalle loGrupo in Params._GruposDetalle)
            {
                string lcRutaActual = "";
                if (loTabla != null && loTabla.Rows.Count > 0)
                {
                    try
                    {
                        // FirstOrDefault gives null when no row matches. The catch covers a
                        // missing codigo or carpeta column, and in that case lcRutaActual keeps
                        // its empty value.
                        lcRutaActual = loTabla.AsEnumerable()
                           .Where(r => r.Field<string>("codigo") == loGrupo._codigo)
                           .Select(x => x.Field<string>("carpeta")).FirstOrDefault();
                    }
                    catch { }
                }
                if (string.IsNullOrWhiteSpace(lcRutaActual) || !Directory.Exists(lcRutaActual))
                {
                    lcRutaActual = Path.Combine(Params._Rutaservidor, "grupos", "grupo_" + loGrupo._codigo);
                }

                // Checked again because the fallback path built above may not exist either.
                if (!string.IsNullOrWhiteSpace(lcRutaActual) && Directory.Exists(lcRutaActual))
                {
                    tlstRutasGrupos.Add(lcRutaActual);
                }
            }
            if (tlstRutasGrupos.Count != Params._GruposDetalle.Count)
            {
                string lcRutaGrupos = Path.Combine(Params._Rutaservidor, "grupos");
                ObtenerCarpetasRuta(lcRutaGrupos, ref tlstRutasGrupos);
            }
            return true;
        }

        /// <summary>
        /// Copies each company subfolder of the group's modulos folder into the server's modulos
        /// folder under the same folder name. A company whose destination already exists is
        /// skipped, so the first group processed keeps a name that several groups share. Returns
        /// false only when the group folder itself is missing.
        /// </summary>
        private bool CopiarFicherosGrupoEmpresa(string tcRutaGrupo)
        {
            if (!Directory.Exists(tcRutaGrupo))
            {
                return false;
            }
            // The comparison ignores case. A group that lives at the server root is skipped
            // because its modulos folder is already the destination.
            if (String.Compare(Params._Rutaservidor, tcRutaGrupo, true) == 0)
            {
                //Si la ruta del grupo es igual que la ruta de servidor, no hacemos la copia
                return true;
            }
            string lcRutaModulos = Path.Combine(tcRutaGrupo, "modulos");
            //Cada grupo de empresa puede tener a su vez varias empresas
            List<string> tlstRutasEmpresasGrupo = new List<string>();
            ObtenerCarpetasRuta(lcRutaModulos, ref tlstRutasEmpresasGrupo);

            foreach (string lcRutaEmpresa in tlstRutasEmpresasGrupo)
            {
                // Example: for ...\grupo_01\modulos\emp01 with a trailing separator,
                // GetDirectoryName gives ...\modulos\emp01 and Name gives emp01, which is reused
                // under the server's modulos.
                string lcNombreCarpetaEmpresa = new DirectoryInfo(Path.GetDirectoryName(Functions._AddBS(lcRutaEmpresa))).Name;
                string lcRutaEmpresaDestino = Path.Combine(Params._Rutaservidor, "modulos", lcNombreCarpetaEmpresa);
                // An existing destination also skips this company's librerias copy, so libraries
                // come only from the first copy of each company.
                if (!Directory.Exists(lcRutaEmpresaDestino))
                {
                    if (this.ExisteCarpeta(Functions._AddBS(lcRutaEmpresa)))
                    {
                        Functions._CopyFolder(Functions._AddBS(lcRutaEmpresa), lcRutaEmpresaDestino, true);
                    }

                    //Las librerias las copiamos una sola vez, si ya existen las dejamos como están
                    lcNombreCarpetaEmpresa = Path.Combine(lcRutaEmpresa, "librerias");
                    lcRutaEmpresaDestino = Path.Combine(Params._Rutaservidor, "librerias");
                    if (this.ExisteCarpeta(lcNombreCarpetaEmpresa))
                    {
                        Functions._CopyFolder(lcNombreCarpetaEmpresa, lcRutaEmpresaDestino, false);
                    }

                }
            }
            return true;
        }

        /// <summary>
        /// Replaces the caller's list. On any error, such as a missing folder, the list comes back
        /// empty and the result is false. The callers ignore that result, so a group without
        /// modulos simply copies nothing.
        /// </summary>
        private bool ObtenerCarpetasRuta(string tcRuta, ref List<string> tlstRutas)
        {
            bool lbCorrecto = true;
            tlstRutas = new List<string>();
            try
            {
                tlstRutas = Directory.GetDirectories(tcRuta).ToList();


            }
            catch
            {
                tlstRutas = new List<string>();
                lbCorrecto = false;
            }

            return lbCorrecto;
        }

        private bool CrearTablaGrupoEmpresa()
        {
            if (!DB._Crear_Tabla_GruposEmp())
            {
                NotificarError("ERROR No se ha podido crear la tabla 'gruposemp'. " + Environment.NewLine +
                 DB.Error_Message + ".");
                return false;
            }

            return true;
        }

        private string ObtenerCodigoPripal()
        {
            return Params._GruposDetalle.AsEnumerable().Where(row => row._pripal == "Si").Select(b => b._codigo).FirstOrDefault();
        }

        /// <summary>
        /// Gives the same answer as Directory.Exists, but goes through a new DirectoryInfo.
        /// </summary>
        private bool ExisteCarpeta(string tcRuta)
        {
            DirectoryInfo ldCarpeta;

            ldCarpeta = new DirectoryInfo(tcRuta);
            return ldCarpeta.Exists;
        }

        #endregion
    }
}
