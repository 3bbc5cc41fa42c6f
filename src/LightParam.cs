/*
 * Applies the saved param_Light value to this object's Light2D. Game.Light saves the value and
 * then calls Awake on every object tagged Light, so a change takes effect without reloading.
 */
using UnityEngine;

public class LightParam : MonoBehaviour {

    //Установка параметров уровня света
    public void Awake()
    {
        float Param = PlayerPrefs.GetFloat("param_Light");
        GetComponent<Light2D>().enabled = Param > 0;
        // The exact values 1 to 5 pick a ray count. Zero or less turns the light off, and any
        // other positive value keeps it on with its current detail.
        if (Param == 1)
            GetComponent<Light2D>().LightDetail = Light2D.LightDetailSetting.Rays_50;
        else if (Param == 2)
            GetComponent<Light2D>().LightDetail = Light2D.LightDetailSetting.Rays_100;
        else if (Param == 3)
            GetComponent<Light2D>().LightDetail = Light2D.LightDetailSetting.Rays_200;
        else if (Param == 4)
            GetComponent<Light2D>().LightDetail = Light2D.LightDetailSetting.Rays_300;
        else if (Param == 5)
            GetComponent<Light2D>().LightDetail = Light2D.LightDetailSetting.Rays_500;
    }
}
