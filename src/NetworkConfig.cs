using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The app's config, "key=value" lines downloaded from the server at start.
/// </summary>
public class NetworkConfig : MonoSingletonPersistent<NetworkConfig>
{
	public string appID;

	private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

	private void Start()
	{
		StartCoroutine(Download("http://adservice.example/app/getConfig.php?urlApp=" + appID));
	}

	private IEnumerator Download(string URL)
	{
		WWW _www = new WWW(URL);
		yield return _www;
		if (_www.error != null)
		{
			Debug.Log("NetworkConfig: Error, cannot download config from URL: " + URL + "\nError: " + _www.error);
			yield break;
		}
		Localization.ReadPairs(_www.text, _values);
	}

	/// <summary>
	/// The config's value for the key; null while there is none.
	/// </summary>
	public string GetValue(string key)
	{
		string value;
		return _values.TryGetValue(key, out value) ? value : null;
	}
}
