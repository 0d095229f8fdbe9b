/*
 * Shows a ratio by scaling the filling's x, clamped from 0 to 0.97.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour
{
    public Transform filling;

    public void SetRatio(float value)
    {
        float ratio = Mathf.Clamp01(value);

        filling.localScale = new Vector3(Mathf.Clamp(ratio, 0, 0.97f), 1f, 0.78f);
    }
}
