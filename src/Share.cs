/*
 * Captures the screen as a PNG and, outside the editor, hands it to Android's share sheet together
 * with a score message. share starts the ShareScreenshot coroutine unless one is already running.
 * The coroutine hides objectsToDisable and shows objectsToEnable, then waits for the frame to
 * finish rendering before reading the pixels. It restores both sets of objects before saving and
 * sending the file.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;

public class Share : MonoBehaviour {
	private bool isProcessing = false;
	public GameObject[] objectsToDisable;
	public GameObject[] objectsToEnable;
	/// <summary>
	/// One entry per objectsToDisable object, recording whether it was active before the capture so
	/// that only those are re-enabled.
	/// </summary>
	private List<bool> activeState;

	public void share()
	{		
		// Calls are ignored while a capture is in progress.
		if (!isProcessing){
			activeState = new List<bool>();
			for (int i = 0; i < objectsToDisable.Length; i++) 
			{
				activeState.Add(true);
			}

			StartCoroutine(ShareScreenshot());
		}
	}

	public IEnumerator ShareScreenshot() 
	{
		isProcessing = true;
		for (int i = 0; i < objectsToDisable.Length; i++) 
		{
			activeState[i] = objectsToDisable[i].activeInHierarchy;
			objectsToDisable[i].SetActive (false);
		}
		foreach (GameObject obj in objectsToEnable) 
		{
			obj.SetActive (true);
		}
		// ReadPixels must wait for rendering to end, or the frame with the changed visibility
		// would not be on screen yet.
		yield return new WaitForEndOfFrame();

		Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
		screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		screenTexture.Apply();

        foreach (GameObject obj in objectsToEnable) {
			obj.SetActive(false);
		}
		for (int i = 0; i < objectsToDisable.Length; i++) 
		{
			if (activeState[i]) {
				objectsToDisable[i].SetActive (true);
			}
		}

		// Waits one more frame so the restored objects are drawn again.
		yield return new WaitForEndOfFrame();
		// Cleared before the write and the phone's calls, so a failure there can't block later shares.
		isProcessing = false;

		byte[] dataToSave = screenTexture.EncodeToPNG();
		// The file is named from local time down to the second.
		string destination = Path.Combine(Application.persistentDataPath, DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
		File.WriteAllBytes(destination, dataToSave);

		if(!Application.isEditor) {
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://" + destination);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			// The share text is the localized MyScoreShare string followed by the player's earned
			// experience.
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), LanguageTexts.GetText("MyScoreShare") + " #ionspace: "+GameManager.instance.myPlayer.myStats.earnedExp + " https://rate.example/app");
			intentObject.Call<AndroidJavaObject>("setType", "image/png");

			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			// Launches the share intent from Unity's current Android activity.
			currentActivity.Call("startActivity", intentObject);
		}
	}
}
