/*
 * Holds a file name and the error text reported for it; both are set once by the constructor and
 * are read-only afterwards.
 */
namespace PredBase.Classes
{
	#region TokenizerError
	public class TokenizerError
	{
		#region Private Members
		private string _filename;
		private string _specificError;
		#endregion

		#region Public Properties
		public string Filename
		{
			get { return this._filename; }
		}
		public string SpecificError
		{
			get { return this._specificError; }
		}
		#endregion

		#region Constructors
		public TokenizerError(string filename, string specificError)
		{
			this._filename = filename;
			this._specificError = specificError;
		}
		#endregion	
	}
	#endregion
}
