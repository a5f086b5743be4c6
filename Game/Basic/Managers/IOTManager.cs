using System.Collections;

namespace Basic.Managers
{
	/// <summary>
	/// The text table: localized text by ID, loaded per language.
	/// </summary>
	public interface IOTManager
	{
		bool HasOT(string textID);
		string GetOT(string key, params string[] args);
		void AddOT(string text);
		void Clear();
		void LoadTplLanguage(Language lan);
		IEnumerator CoroutineLoadTplLanguage(Language lan);
		void ReplaceLanguage(Language lan);
	}
}
