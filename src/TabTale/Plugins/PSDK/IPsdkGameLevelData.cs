/*
 * Sets up level data, reads named entries as dictionaries and reads file contents as strings.
 */
using System.Collections.Generic;
namespace TabTale.Plugins.PSDK {
	public interface IPsdkGameLevelData:IPsdkService {
		bool SetupGameLevelData();

		IDictionary<string, object> GetData(string name);

		string GetDataFileContent (string filename);

		IPsdkGameLevelData GetImplementation();
	}
}
