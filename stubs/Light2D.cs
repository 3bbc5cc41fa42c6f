// Stand-in for the Light2D asset, a 2D lighting renderer that is not rebuilt here: it holds its
// detail setting and its enabled state; nothing is drawn.
using UnityEngine;

public class Light2D : MonoBehaviour
{
    public enum LightDetailSetting { Rays_50, Rays_100, Rays_200, Rays_300, Rays_500 }

    public LightDetailSetting LightDetail;
}
