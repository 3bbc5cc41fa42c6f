using UnityEngine;

//Определение границы между уровнями(зонами)
//После прохождения границы, вызываем функцию установки следующего префаба в зоне(сами префабы лежат в объекте NoObj c функцией NextZone)
//Отключаем/включаем объекты отдаленные/приближенные для большей производительности
public class Finish : MonoBehaviour
{
    public GameObject[] OnOff;  //Объекты для включения или выключения
    public int NextZone;        //Номер зоны

    void Start()
    {
        
    }
    
	void OnTriggerEnter2D(Collider2D col)  
    {
        // Only the player's Element colliders trigger a zone change, not debris.
        if (col.CompareTag("Element"))                                              //если коллайдер ЭЛЕМЕНТА
        {
            // This is routed to the object tagged null, which must have a NextZone handler.
            GameObject.FindGameObjectWithTag("null").SendMessage("NextZone", NextZone); //Вызов функции установки следующего префаба
            for (int a = 0; a < OnOff.Length; a++)                                      //Переключение объектов
            {
                // Each object is toggled, not set, so an object listed that is already active is
                // turned off.
                OnOff[a].SetActive(!OnOff[a].activeSelf);
            }
            // The trigger is destroyed so the zone can only switch once.
            Destroy(this.gameObject);                                                   //Уничтожение себя, для экономии
        }
    }
}
