using System.Data;

namespace SydeMex.Common
{
	/// <summary>
	/// Provider of System.Data.IDataReader object
	/// </summary>
	public interface IDataReaderProvider
	{
		/// <summary>
		/// The getter alone does not say when the reader is opened or who closes it.
		/// </summary>
		IDataReader DataReader { get; }
	}

	/// <summary>
	/// Provider of System.Data.IDbCommand object
	/// </summary>
	public interface IDbCommandProvider
	{
		IDbCommand DbCommand { get; }
	}
}
