using System;

namespace calravia.common.utils
{
	/// <summary>
	/// Classe Canned sulle eccezioni dei lettori di file CSV
	/// </summary>
	public class CSVReaderException : ApplicationException
	{

		/// <summary>
		/// Costruttore di default.
		/// </summary>
		/// <param name="message"></param>
		public CSVReaderException(string message)
			:base(message)
		{
		}

	}
}
