/*
 * Property record read from a JSON object. Each field takes the value of the matching key, or a
 * fallback when the key is missing: empty string, version 1, lockDefault 0. Null or empty input
 * returns early, so the strings stay null and the ints stay 0.
 */
using System;
using System.Collections;
using LitJson;

public class GeniricPropertyDataExtension
{
	public string person;
	public int version;
	public string basicType;
	public string colorType;
	public string tag;
	public string scene;
	public int lockDefault;

	public GeniricPropertyDataExtension()
	{
	}

	public GeniricPropertyDataExtension(string pJson)
	{
		if (string.IsNullOrEmpty (pJson))
			return;
		JsonData tJsondata = JsonMapper.ToObject (pJson);
		IDictionary tDict = tJsondata;
		person = tDict.Contains ("person") ? (string)tJsondata ["person"] : string.Empty;
		// A missing key means version 1, while the parameterless constructor and empty input leave
		// version at 0.
		version = tDict.Contains ("version") ? (int)tJsondata ["version"] : 1;
		basicType = tDict.Contains ("basicType") ? (string)tJsondata ["basicType"] : string.Empty;
		colorType = tDict.Contains ("colorType") ? (string)tJsondata ["colorType"] : string.Empty;
		tag = tDict.Contains ("tag") ? (string)tJsondata ["tag"] : string.Empty;
		scene = tDict.Contains ("scene") ? (string)tJsondata ["scene"] : string.Empty;
		lockDefault = tDict.Contains ("lockDefault") ? (int)tJsondata ["lockDefault"] : 0;
	}

	public object Clone ()
	{
		// Only person, version, basicType and colorType are copied, so tag, scene and lockDefault
		// keep their type defaults.
		return new GeniricPropertyDataExtension {
			person = this.person,
			version = this.version,
			basicType = this.basicType,
			colorType = this.colorType
		};
	}

	public override string ToString ()
	{
		// Every instance returns the same fixed text, because no fields are formatted in.
		return string.Format ("[ExtensionPropertyData: Id={0}, Type={1}]", "id", "type");
	}
}
