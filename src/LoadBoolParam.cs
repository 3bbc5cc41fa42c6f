/*
 * Sets the attached Toggle on when the PlayerPrefs integer named by Param is positive.
 */
using UnityEngine;

//Получение параметров(Визуальных)
public class LoadBoolParam : MonoBehaviour {

    public string Param;

    void Start()
    {
        GetComponent<UnityEngine.UI.Toggle>().isOn = PlayerPrefs.GetInt(Param) > 0;
    }
}
