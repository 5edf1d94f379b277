/*
 * Awake detects the platform and, on Android only, initializes ChartBoost, caches an interstitial
 * and initializes AdMob; each frame, pressing Escape quits the application.
 */
using UnityEngine;

[System.Serializable]
public class ChartBoostIOS : MonoBehaviour {

	private int plataforma;
	
	public void Awake () {
		Plataforma();
		
		if(plataforma == 2){
			ChartBoostAndroid.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
			ChartBoostAndroid.cacheInterstitial(null);
	
			AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");

		
		}
		
	}
	
	public void Start () {
	}
	
	public void Update () {
	
	if(Input.GetKeyDown(KeyCode.Escape)){
		Application.Quit();
	}
	}
	
	/// <summary>
	/// Sets plataforma to 1 on iPhone, 2 on Android, 0 elsewhere.
	/// </summary>
	virtual public void Plataforma () {
		
		if(Application.platform == RuntimePlatform.IPhonePlayer){
				plataforma = 1;
				
			}
			else if(Application.platform == RuntimePlatform.Android){
				plataforma = 2;
			}
			else{
				plataforma = 0;
			}
	}
	
	public void Main() {
	}
}
