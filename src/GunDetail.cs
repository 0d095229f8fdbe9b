/*
 * Holds a gun's type and its list of shot point transforms.
 */
using System.Collections.Generic;
using UnityEngine;

public class GunDetail : MonoBehaviour
{
    public GunTypes gunType;
    public List<Transform> shotPoints;
}
