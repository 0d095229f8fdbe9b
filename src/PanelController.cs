/*
 * Opens and closes a panel with a single animation clip: forward to open, and reversed to close,
 * after which the panel is deactivated. Without an Animation component, the panel just switches
 * its active state.
 */
using UnityEngine;

public class PanelController : MonoBehaviour {
	public string animName;
	public bool startDeactivate=false;
	
	Animation animationComp;
	float animTime;
	bool isOpen=false;
	// Use this for initialization
	void Start () {
		if(GetComponent<Animation>()!=null)
		{
			animationComp=GetComponent<Animation>();
			// The clip length is cached so it can time the delayed SetInactive call.
			animTime=animationComp[animName].length;
		}
		if(startDeactivate)
			gameObject.SetActive(false);

	}
	
	public void PlayForward()
	{
		gameObject.SetActive(true);
		isOpen=true;
		if(animationComp!=null)
		{
			animationComp[animName].speed=1f;
			animationComp[animName].time=0f;
			animationComp.Play();
		}
	}
	
	public void PlayReverse()
	{
		isOpen=false;
		if(animationComp!=null)
		{
			animationComp[animName].speed=-1f;
			animationComp[animName].time=animationComp[animName].length;
			animationComp.Play();
			Invoke("SetInactive",animTime);
		}
		else
			gameObject.SetActive(false);
	}
	
	void SetInactive()
	{
		// Skips deactivation if PlayForward reopened the panel while the reverse animation was
		// running.
		if(!isOpen)
			gameObject.SetActive(false);
	}
}
