/*
 * Decides whether ads are shown on this device and stores the answer in PlayerPrefs under
 * "displayAds". On first run, Start asks a remote endpoint using the device identifier and app ID.
 * Later runs read the stored "1" or "0" instead. OnAdsWereDisabled fires when ads turn off.
 */
using UnityEngine;
using System.Collections;

public class NetworkDeviceConfig : MonoSingletonPersistent<NetworkDeviceConfig>
{
	public event System.Action OnAdsWereDisabled;
	private bool _displayAds = true;
	public bool DisplayAds{
		get{
			// Until a value is stored, this reports true whatever _displayAds holds.
			if (string.IsNullOrEmpty(PlayerPrefs.GetString("displayAds"))) {
				return true;
			}
			return _displayAds;
		}
		set{
			_displayAds = value;
			Debug.Log("Display ads: " + _displayAds);
			PlayerPrefs.SetString("displayAds", _displayAds ? "1" : "0");
			if (!_displayAds && OnAdsWereDisabled != null) {
				OnAdsWereDisabled();
			}
		}
	}

	void Start () {
		string URL = "http://adservice.example/app/getAdEnabled.php?userHash="+SystemInfo.deviceUniqueIdentifier+"&urlApp="+NetworkConfig.GetInstance().appID;
		Debug.Log(URL);
		if (string.IsNullOrEmpty(PlayerPrefs.GetString("displayAds"))) {
			StartCoroutine(Download(URL));
		} else if (PlayerPrefs.GetString("displayAds") == "0") {
			_displayAds = false;
			// Only handlers subscribed before Start runs receive this.
			if (OnAdsWereDisabled != null) {
				OnAdsWereDisabled();
			}
		}
	}

	private IEnumerator Download(string URL){
		WWW _www = new WWW(URL);
		yield return _www;
		if (_www == null) {
			yield break;
		}
		if (_www.error != null) {
			Debug.Log("NetworkConfig: Error, cannot download config from URL: "+URL+"\nError: "+_www.error);
			yield break;
		}
		// Any reply except exactly "1" disables ads. Because the setter stores the result, the
		// request is not repeated on later runs.
		if(_www.text == "1"){
			DisplayAds = true;
		}else{
			DisplayAds = false;
		}
	}
}
