using UnityEngine;

/// <summary>
/// Names for the AI tanks and the reminders, one a line in Resources/names.
/// </summary>
public class nameScript : MonoBehaviour
{
    string[] names;

    void Awake()
    {
        names = (Resources.Load("names") as TextAsset).text.Split('\n');
    }

    public string getRandomName(bool unused)
    {
        return names[Random.Range(0, names.Length)].Trim();
    }
}
