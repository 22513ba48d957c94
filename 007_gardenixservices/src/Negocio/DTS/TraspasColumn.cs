/*
 * Holds a read-only pair of source and destination column names. The one-name constructor sets
 * both to the same value.
 */
using System;

namespace gardenix.services.Negocio.DTS
{
	public class TraspasColumn {
		private String _cColumnNameOri;
		private String _cColumnNameDest;
		
		public string _ColumnNameOri { get => _cColumnNameOri; }
		public string _ColumnNameDest { get => _cColumnNameDest; }

		public TraspasColumn(String tcColumnNameOri, String tcColumnNameDest)
		{
			_cColumnNameOri = tcColumnNameOri;
			_cColumnNameDest = tcColumnNameDest;
		}

		public TraspasColumn(String tcColumnName)
		{
			_cColumnNameOri = _cColumnNameDest = tcColumnName;
		}
	}
}
