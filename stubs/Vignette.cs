// Stand-in for the Vignette camera image effect asset, not rebuilt here: it holds its power and
// its enabled state; nothing is drawn.
using UnityEngine;

public class Vignette : MonoBehaviour
{
    public float VignettePower;
}
