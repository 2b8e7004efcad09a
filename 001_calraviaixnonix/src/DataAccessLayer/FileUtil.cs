using System.IO;
using System.Text;

namespace calravia.ixnonix.DataAccessLayer
{
	/// <summary>
	/// Questa classe consente di gestire un file negli aspetti di creazione, Append e Lettura
	/// </summary>
	public class FileUtil
	{
		string fileName;
		public FileUtil()
		{
		}

		public FileUtil(string path, string fileName, bool append)
		{
			checkPath(path);
			CreateFile(path + @"\"+ fileName,append);
		}
		/// <summary>
		/// Questo metodo crea il file
		/// </summary>
		/// <param name="name">Nome completo del file (con estensione)</param>
		/// <param name="append">Accodare al file: true => Si : false => No</param>
		public void CreateFile(string name, bool append)
		{
			this.fileName = name;
			// Opening and closing at once creates an empty file; with append false an existing
			// file is emptied, with append true its content is kept.
			StreamWriter w = new StreamWriter(fileName, append, Encoding.ASCII);
			w.Close();
		}

		public void Append(string data)
		{
			// Reopens the file on every call, so CreateFile or the three-argument constructor must
			// run first to set fileName.
			StreamWriter w = new StreamWriter(fileName, true, Encoding.ASCII);
			w.WriteLine ("{0}",data);
			w.Flush();
			w.Close();
		}

		public void checkPath(string path)
		{
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
		}
	}
}
