// Stand-in for the weapon kit's cross-hair: only the fields the game sets.
using UnityEngine;

public class csCrossHair : MonoBehaviour
{
    public Renderer set_Renderer;
    public GameObject car;
    public bool renderAvailable;
}
