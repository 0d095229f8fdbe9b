/*
 * Shows a name in a UI text and only rewrites the text when the name changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class NameScore : MonoBehaviour {
	public Text namee;
	string _name=string.Empty;

	public void SetName(string name)
	{
		if(!_name.Equals(name))
		{
			namee.text = name;
			_name = name;
		}
	}
}
