/*
 * Carries one module's name, text and path out of the file parser; fields are set only in the
 * constructor, then read-only.
 */
namespace PredBase.Tokenizer
{
	public class ModuleInfo
	{
		private string _name;
		private string _data;
		private string _path;
		
		public string Name
		{
			get
			{
				return _name;
			}
		}
		public string Data
		{
			get
			{
				return _data;
			}
		}
		public string Path
		{
			get
			{
				return _path;
			}
		}
		public ModuleInfo(string name, string Data, string path)
		{
			_name = name;
			_data = Data;
			_path = path;
		}
	}
}
