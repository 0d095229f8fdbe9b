/*
 * Moves parallax layers against an input force. A background scrolls its material's texture offset
 * and a parent layer shifts its position.
 */
using UnityEngine;

public class ParallaxObjects : MonoBehaviour {
	public float moveSpeed;
	public bool isbg;
	public bool isParent=false;

	Material mat;

	// Use this for initialization
	void Start () {
		if(isbg)
		{
			mat=GetComponent<MeshRenderer>().material;
		}
		else if(!isParent)
		{
			// Child objects ignore GetForce and only get a random position within 32 units and a
			// random scale from 0.4 to 1.
			moveSpeed=Random.Range(0.01f,0.03f);
			
			transform.localPosition=new Vector3(Random.Range(-32f,32f),Random.Range(-32f,32f),0);
			
			float scale=Random.Range(0.4f,1f);
			transform.localScale = new Vector3(scale,scale,1f);
		}
	}
	
	public void GetForce(Vector3 force)
	{
		if(force==Vector3.zero)
			return;
		if(isbg)
		{
			mat.mainTextureOffset+=(Vector2)force*moveSpeed*3f;
		}
		else if(isParent)
		{
			transform.position-=force*moveSpeed*1.1f;
		}
	}
}
