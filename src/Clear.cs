using UnityEngine;
using System.Collections;

//Очистка фона полученного генератором случайных данных
public class Clear : MonoBehaviour {

    /// <summary>
    /// Objects tagged temp above this count are removed; 130 objects with a limit of 100 destroy
    /// 30.
    /// </summary>
    public int MaxTemp = 100;

    void Start()
    {
        StartCoroutine("ClearX");
    }

    IEnumerator ClearX()
    {
        //Отчистка производится раз в 5 секунд
        while (true)
        { 
            //Проверка на длину массива всех объектов с тегом "temp"
            if (GameObject.FindGameObjectsWithTag("temp").Length > MaxTemp)
            {
                // The array is fetched a second time, so its length can differ from the count
                // checked above.
                GameObject[] Temp = GameObject.FindGameObjectsWithTag("temp");
                int razn = Temp.Length - MaxTemp;

                for (int a = 0; a < razn; a++)
                {
                    // The first entries of the returned array are destroyed, in whatever order the
                    // search returns them.
                    Destroy(Temp[a]);
                }
            }

            // Objects tagged temp2 are always removed entirely, every five seconds.
            GameObject[] Temp2 = GameObject.FindGameObjectsWithTag("temp2");
            for (int a = 0; a < Temp2.Length; a++)
            {
                Destroy(Temp2[a]);
            }
            yield return new WaitForSeconds(5);
        }
    }
}
