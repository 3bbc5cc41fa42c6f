using UnityEngine;
using System.Collections;

//Скрипт для автоматического подъема игрока(в руках игрока есть физический груз, который тащит его вниз)
public class MoveUp : MonoBehaviour
{
    public Vector3 Speed;
    public Vector3 IncrementInFiveSecond;

    void Start()
    {
        StartCoroutine("Increm");
    }

    IEnumerator Increm()
    {
        while (true)
        {
            yield return new WaitForSeconds(5f);
            // WaitForSeconds uses scaled time, so speed grows slower while time is slowed and not
            // at all during pause.
            Speed += IncrementInFiveSecond;
        }
    }

    void Update()
    {
        // With deltaTime the motion scales with timeScale and stops during pause.
        transform.position = transform.position + Speed * Time.deltaTime;
    }
}
