/*
 * Shows a banner that promotes another app. While the component is enabled, a check every 5
 * seconds shows promoObject only on a local-area connection, and until checkForUpdate turns false
 * it either downloads a JSON feed or redraws from cache. updateContent picks an entry, downloads
 * its image and keeps id, text, link, size and image bytes in PlayerPrefs. updateUI builds the
 * sprite from those values, and the button opens the store page for the kept id.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;
using SimpleJSON;
using System;
using GameAnalyticsSDK;

public class brivatraXpromo : MonoBehaviour {
	public GameObject promoObject;
	public Image promoImage;
	public Text promoText;

	private Texture2D promoTexture;
	private Sprite promoSprite;
	private bool checkForUpdate = true;
	public string utmContent;
	/// <summary>
	/// Feed entries with this id are never chosen, and the id is sent as utm_campaign in the store
	/// referrer.
	/// </summary>
	private static string thisGameID = "com.amelosinteractive.ion";

	#region variable



	/// <summary>
	/// These properties read and write PlayerPrefs directly, so the values survive restarts; a
	/// missing key gives 0, an empty string or null.
	/// </summary>
	private int lastUptadedDay
	{
		get {
			if (PlayerPrefs.HasKey ("lastUptadedDay")) {
				return PlayerPrefs.GetInt ("lastUptadedDay");
			}
			return 0;
		} set {
			PlayerPrefs.SetInt ("lastUptadedDay", value);
		}
	}
	private int imageWidth {
		get {
			if (PlayerPrefs.HasKey ("xpromoDTW")) {
				return PlayerPrefs.GetInt ("xpromoDTW");
			}
			return 0;
		} set {
			PlayerPrefs.SetInt ("xpromoDTW", value);
		}
	}
	private int imageHeight {
		get {
			if (PlayerPrefs.HasKey ("xpromoDTH")) {
				return PlayerPrefs.GetInt ("xpromoDTH");
			}
			return 0;
		} set {
			PlayerPrefs.SetInt ("xpromoDTH", value);
		}
	}
	private string currentID {
		get {
			if (PlayerPrefs.HasKey ("xpromoCurrentID")) {
				return PlayerPrefs.GetString ("xpromoCurrentID");
			}
			return string.Empty;
		} set {
			PlayerPrefs.SetString ("xpromoCurrentID", value);
		}
	}
	private string currentText {
		get {
			if (PlayerPrefs.HasKey ("xpromoCurrentText")) {
				return PlayerPrefs.GetString ("xpromoCurrentText");
			}
			return string.Empty;
		}
		set {
			PlayerPrefs.SetString ("xpromoCurrentText", value);
		}
	}
	private string currentLink {
		get {
			if (PlayerPrefs.HasKey ("xpromoCurrentLink")) {
				return PlayerPrefs.GetString ("xpromoCurrentLink");
			}
			return string.Empty;
		}
		set {
			PlayerPrefs.SetString ("xpromoCurrentLink", value);
		}
	}
	private string currentImage {
		get {
			if (PlayerPrefs.HasKey ("xpromoCurrentImage")) {
				return PlayerPrefs.GetString ("xpromoCurrentImage");
			}
			return string.Empty;
		}
		set {
			PlayerPrefs.SetString ("xpromoCurrentImage", value);
		}
	}
	/// <summary>
	/// PlayerPrefs holds no byte arrays, so the image is stored as a Base64 string and decoded
	/// again on each read.
	/// </summary>
	private byte[] currentImageFile {
		get {
			if (PlayerPrefs.HasKey ("xpromoCurrentImageFile")) {
				return Convert.FromBase64String(PlayerPrefs.GetString ("xpromoCurrentImageFile"));
			}
			return null;
		}
		set {
			PlayerPrefs.SetString ("xpromoCurrentImageFile", Convert.ToBase64String(value));
		}
	}
	#endregion


	#region methodsCalled
	void OnEnable()
	{
		// The guard stops a second repeater from stacking on re-enable; the first check runs at
		// once, then every 5 seconds until OnDisable cancels it.
		if (!IsInvoking ("internetCheckRepeater")) {
			InvokeRepeating ("internetCheckRepeater", 0f, 5f);
		}
	}

	void OnDisable()
	{
		CancelInvoke ("internetCheckRepeater");
	}

	#endregion

	#region methods

	void internetCheckRepeater()
	{
		// Carrier data counts as unreachable here, so the banner is hidden on mobile data.
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
			promoObject.SetActive (true);
			updateContentCheck ();
		} else {
			promoObject.SetActive (false);
		}

	}
	void updateContentCheck()
	{
		if (checkForUpdate == false) {
			return;
		}
		if (Application.isEditor) {
			StartCoroutine (updateContent ());
		} else {
			// Only the day of the month is compared. The day is stored before the request, so if
			// the request fails, the next tick that day redraws the cached content and stops
			// checking.
			if (lastUptadedDay != DateTime.Now.Day) {
				lastUptadedDay = DateTime.Now.Day;
				StartCoroutine (updateContent ());
			} else {
				updateUI ();
				checkForUpdate = false;
			}
		}
	}

	IEnumerator updateContent()
	{
		string url = "https://www.xpromo-feed.example/xpromo/android.json" + "?t=" + DateTime.Now.ToString ();
		WWW www = new WWW(url);
		yield return www;
		// After a request error checkForUpdate stays true, so in the editor the next tick requests
		// again.
		if (string.IsNullOrEmpty(www.error)) {
			JSONNode N = JSON.Parse(www.text);

			int index = -1;

			int tempIndex = 0;
			// While the current pick has no priority, any entry with another id replaces it; after
			// that, only a strictly greater priority does. Example: other apps with priorities 3,
			// 7, 7 give index 1, since a tie keeps the earlier entry.
			while ( N[tempIndex] != null) {
				if (N[index]["priority"] == null && !string.Equals((string)N[tempIndex]["id"], thisGameID)) {
					index = tempIndex;
				}
				if (N[tempIndex]["priority"].AsInt > N[index]["priority"].AsInt && !string.Equals((string)N[tempIndex]["id"], thisGameID)) {
					index = tempIndex;
				}
				tempIndex += 1;
			}
			if (N [index] != null) {
				// Link, text and image are downloaded again only when the chosen id differs from
				// the cached one; link, text and id change only once the new image has arrived.
				if (N [index] ["id"] != currentID) {
					currentImage = (string)N [index] ["image"];
					WWW downloaded = new WWW ("https://www.xpromo-feed.example/xpromo/images/" + currentImage);
					yield return downloaded;
					if (string.IsNullOrEmpty (downloaded.error)) {
						currentLink = (string)N [index] ["link"];
						currentText = (string)N [index] ["text"];
						currentID = (string)N [index] ["id"];
						imageWidth = downloaded.texture.width;
						imageHeight = downloaded.texture.height;
						currentImageFile = downloaded.bytes;
						// Clearing promoTexture makes updateUI rebuild the sprite from the new bytes.
						promoTexture = null;
					}
				} 
				updateUI ();
			}
			checkForUpdate = false;
		}
	}
	void updateUI()
	{
		promoText.text = currentText;
		if (currentImageFile != null) {
			if (promoTexture == null) {
				// LoadImage resizes the texture to the decoded image; the stored size still sets
				// the sprite rect, with a bottom-left pivot and 100 pixels per unit.
				promoTexture = new Texture2D(imageWidth, imageHeight, TextureFormat.RGB24, false);
				promoTexture.LoadImage(currentImageFile);
				promoSprite = Sprite.Create(promoTexture, new Rect(0, 0, imageWidth, imageHeight), new Vector2(0.0f, 0.0f), 100.0f);
			}
			promoImage.sprite = promoSprite;
		}
	}




	#endregion

	#region UI EVENTS

	public void onPromoButtonPress()
	{
		// Decoded, the referrer reads
		// utm_source=BrivatraXpromo&utm_campaign=thisGameID&utm_content=utmContent; %3D and %26
		// keep those signs inside one referrer value.
		Application.OpenURL ("market://details?id="+currentID+"&referrer=utm_source%3DBrivatraXpromo%26utm_campaign%3D" + thisGameID+"%26utm_content%3D"+utmContent);

		GameAnalytics.NewDesignEvent ("xPromoButtonPress");
	}

	#endregion
}
