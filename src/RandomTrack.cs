/*
 * Spawns random obstacles ahead of the player in zones. Each zone runs as its own coroutine that
 * polls every 0.2 seconds. Spawning happens only after the first creation point has risen more
 * than DistanseOnCreate above the last spawn. NextZone, which Finish sends when an Element enters
 * its trigger, stops the running zone and starts the next one.
 */
using UnityEngine;
using System.Collections;

//Скрипт для создания уровня (из кучи случайных объектов)
public class RandomTrack : MonoBehaviour
{
    /// <summary>
    /// Index 0 is the reference point for the distance check, and each object spawns at a randomly
    /// chosen point from the whole array.
    /// </summary>
    public GameObject[] PositionCreate;     //Точки создания
    public float DistanseOnCreate = 3;      //Дистанция перед обновлением объекта
    /// <summary>
    /// The loop runs while its counter is below this value, so 2.5 yields 3 objects per batch.
    /// </summary>
    public float CountOfOneRaz = 3;         //Количество созданий за обновление
    /// <summary>
    /// Each object gets a random Z rotation between -Gradus and Gradus.
    /// </summary>
    public float Gradus;                    //Случайно поворачиваемый угол на объекте
    /// <summary>
    /// The underground spawner indexes up to 3, so this array needs at least four entries.
    /// </summary>
    public GameObject[] UndegroundObj;      //Объекты первой зоны
    /// <summary>
    /// The street spawner indexes up to 2, so this array needs at least three entries.
    /// </summary>
    public GameObject[] StreetObj;          //Объекты второй зоны
    /// <summary>
    /// This is the fraction by which scale may vary either way around the prefab's X scale.
    /// </summary>
    public float RandomSize = 0.3f;         //Случайный размер объекта
    Vector3 LastPositionCreate;
    public GameObject Player;
    void Start()
    {
        // LastPositionCreate is where the last spawn happened; spawning resumes once the first
        // point is DistanseOnCreate away and above it.
        LastPositionCreate = PositionCreate[0].transform.position;      //Определяем нулевой позиции (первый на уровне)
        Player = GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).gameObject;   //Игрок
        StartCoroutine("UnderGround");                                  //Запуск первой зоны
    }
    
    //Следующая функция
    public void NextZone(int a)
    {
        //Опрковочная остановка создания объекта из подземелья
        StopAllCoroutines();
        //Запуск нового потока
        switch (a)
        {
            // A value other than 1 or 2 leaves no spawner running.
            case 1: StartCoroutine("Street");break;         //Создание Улицы
            case 2: StartCoroutine("Space"); break;         //Создание Космоса
        }
    }
    

    //Создание подземелья
    IEnumerator UnderGround()
    {
        while (true)
        {
            // Both tests must hold, so a creation point that moves sideways or downward by more
            // than the distance spawns nothing.
            if (Vector3.Distance(LastPositionCreate, PositionCreate[0].transform.position) > DistanseOnCreate)
                if (LastPositionCreate.y < PositionCreate[0].transform.position.y)
                    for (int a = 0; a < CountOfOneRaz; a++)
                    {
                        // Every object in a batch records the same position, so the next batch
                        // waits for another full step upward.
                        LastPositionCreate = PositionCreate[0].transform.position;
                        // Both arguments are ints, so the result is 0 to 99. For example, 15
                        // selects index 2, and 30 to 99 selects index 0, giving index 0 a weight
                        // of 70 percent and indices 1 to 3 10 percent each.
                        float ran = Random.Range(0, 100);
                        int ran1 = 0;
                        if (ran < 10)
                            ran1 = 1;
                        else if (ran < 20)
                            ran1 = 2;
                        else if (ran < 30)
                            ran1 = 3;
                        else
                            ran1 = 0;

                            GameObject temp = Instantiate(UndegroundObj[ran1], PositionCreate[Random.Range(0, PositionCreate.Length)].transform.position, Quaternion.Euler(0, 0, Random.Range(Gradus, -Gradus))) as GameObject;
                            // For example, an X scale of 2 with a RandomSize of 0.3 gives a value
                            // from 1.4 to 2.6, and that value is applied to all three axes.
                            float tr = Random.Range(temp.transform.localScale.x - temp.transform.localScale.x * RandomSize, temp.transform.localScale.x + temp.transform.localScale.x * RandomSize);
                            temp.transform.localScale = new Vector3(tr, tr, tr);
                    }
            // This runs on scaled time, so spawning halts while the game is paused.
            yield return new WaitForSeconds(0.2f);
        }
    }

    //Создание улиц
    IEnumerator Street()
    {
        while (true)
        {
            if (Vector3.Distance(LastPositionCreate, PositionCreate[0].transform.position) > DistanseOnCreate)
                if (LastPositionCreate.y < PositionCreate[0].transform.position.y)
                    for (int a = 0; a < CountOfOneRaz; a++)
                    {
                        LastPositionCreate = PositionCreate[0].transform.position;
                        float ran = Random.Range(0, 100);
                        int ran1 = 0;
                        // Here indices 1 and 2 each get 10 percent and index 0 gets 80 percent.
                        if (ran < 10)
                            ran1 = 1;
                        else if (ran < 20)
                            ran1 = 2;
                        else
                            ran1 = 0;
                   
                            GameObject temp = Instantiate(StreetObj[ran1], PositionCreate[Random.Range(0, PositionCreate.Length)].transform.position, Quaternion.Euler(0, 0, Random.Range(Gradus, -Gradus))) as GameObject;
                            float tr = Random.Range(temp.transform.localScale.x - temp.transform.localScale.x * RandomSize, temp.transform.localScale.x + temp.transform.localScale.x * RandomSize);
                            temp.transform.localScale = new Vector3(tr, tr, tr);
                    }
            yield return new WaitForSeconds(0.2f);
        }
    }

    
    //Следующий уровень (Не заполнен)
    IEnumerator Space()
    {
        while (true)
        {
            if (Vector3.Distance(LastPositionCreate, PositionCreate[0].transform.position) > DistanseOnCreate)
                if (LastPositionCreate.y < PositionCreate[0].transform.position.y)
                {

                }
            yield return new WaitForSeconds(0.2f);
        }
    }
}
