/*
 * Stores and reads the reception backup settings (whether to copy, the copy folder and the number
 * of copies) as one text variable, BACKUP_RECEP, in the offline configuration.
 */
using System;
using System.Windows;
using Microsoft.Win32;

using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.ewbase;

using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.DataAccess.Repository;

namespace gardenix.offline.Negocio.Clases
{
    public class RecepcionBizRule
    {
        protected OfflineConfig _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();

        private bool _hacerCopia = false;
        public bool hacerCopia
        {
            get { return _hacerCopia; }
            set { _hacerCopia = value; }
        }

        private string _rutaCopia = "";
        public string rutaCopia
        {
            get { return _rutaCopia; }
            set { _rutaCopia = value; }
        }

        private int _numCopias = 1;
        public int numCopias
        {
            get { return _numCopias; }
            set { _numCopias = value; }
        }

        //Guardado de la var BACKUP_RECEP
        public bool _Save()
        {
            //Guardado de la var de recepción
            bool inok = true;

            // The value is three fields joined by '|': .T. or .F., then the folder with its
            // trailing spaces removed, then the count. For example, true, folder copias and 3 give
            // .T.|copias|3.
            string cSave = this.hacerCopia ? ".T." : ".F.";
            cSave += "|";
            cSave += this.rutaCopia.TrimEnd();
            cSave += "|";
            cSave += this.numCopias.ToString();

            _offlineConfig.InsertOrUpdateVariable(EnumVariables.BACKUP_RECEP, cSave, "C", 0);

            return inok;
        }

        //Borrado de la var BACKUP_RECEP
        public bool _Delete()
        {
            bool inok = true;
            string tipoOffline = _offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE, 0);
            switch (tipoOffline)
            {
                case "CENTRAL":
                case "SUCURSAL":
                    break;
                
            }
            return inok;
        }

        //Carga del var BACKUP_RECEP
        public void _Load()
        {
            // An empty variable leaves the defaults in place: no copy, an empty folder and one
            // copy.
            string cLoad = _offlineConfig.GetValorVariable(EnumVariables.BACKUP_RECEP, 0).TrimEnd();
            if (!string.IsNullOrEmpty(cLoad))
            {
                // Expects the three fields written by _Save, and the third must parse as an
                // integer.
                string[] cParam = cLoad.Split('|');
                hacerCopia = (cParam[0] == ".T.");
                rutaCopia = cParam[1];
                numCopias = Convert.ToInt32(cParam[2]);
            }
        }
    }
}
