using UnityEngine;
using System.Collections;

//Скрипт, осуществляющий создание препятствий на уровне + функционал
public class OBJ : MonoBehaviour
{
    public GameObject BloodEffect;                  //Эффект кровотечения
    public float DamageHP = 10;                     //Урон
    public GameObject effect;                       //Эффект при падении объекта вниз
    public bool DestroyTemp = true;                 //Уничтожить TEMP
    public bool DestroyBox = true;                  //Уничтожить Камни
    public GameObject effectDestroy;                //Эффект разрушения
    public GameObject Player;
    public float TimeToDestroy = 2;                 //Критическое время определения уничтожения
    public bool Damage;                             //Наносить ущерб по скорости
    public float VelosityForDamage;                 //Критическая скорость
    public bool DestroyOnPlayerMinus;               //Уничтожить если мы ниже игрока на определенное время
    public bool DestroyOnPlayerPlus;                //Уничтожить, если пора для обработки
    public bool Rotate;                             //Обработка колес
    public float RotateSpeed = 0.2f;                //Скорость обработки колес
    void Start()
    {
        // The player is the first child of the Player-tagged object.
        Player = GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).gameObject;   //Определение игрока (При многих моделях главный всегда 1-ый из дочерних)
        if (DestroyOnPlayerPlus || DestroyOnPlayerMinus)
            StartCoroutine("Rate");
        // Drawn within plus or minus the set speed, so objects spin both ways at varied rates;
        // those spinning in the positive direction are mirrored on x.
        RotateSpeed = Random.Range(-RotateSpeed, RotateSpeed);
        if (RotateSpeed > 0)
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
    }

    //Поворот колеса
    void Update()
    {
        if (Rotate)
        {
            // Rotation is per frame, not per second, so the spin speed depends on frame rate.
            transform.Rotate(new Vector3(0, 0, 1), RotateSpeed);
        }
    }

    void OnCollisionEnter2D(Collision2D col)    //обработка столкновения
    {
        if (Damage)
        {
            //Если нанесен удар с достаточной для разрушения скоростью
            if ((col.rigidbody && col.rigidbody.velocity.magnitude >= VelosityForDamage) || (GetComponent<Rigidbody2D>() && GetComponent<Rigidbody2D>().velocity.magnitude >= VelosityForDamage))
            {
                //Если коллайдер ИГРОК
                if (col.gameObject.CompareTag("Element"))
                {
                    //Эффект крови, сообщение к игроку о получении урона
                    Instantiate(BloodEffect, col.transform.position, Quaternion.identity);
                    // The damage is cut to an int, so 10.7 deals 10.
                    Player.SendMessage("Damage", (int)DamageHP);
                }
                //Если коллайдер ТЕЛО УБИТОГО
                else if (col.gameObject.CompareTag("PlayerDead"))
                {
                    Instantiate(BloodEffect, col.transform.position, Quaternion.identity);
                    GameObject.FindGameObjectWithTag("Music").SendMessage("PlaySound", "Blood");
                    // Hitting a dead body at speed destroys that body part.
                    Destroy(col.gameObject);
                }
                //Если коллайдер TEMP или DESTRACTOR
                else if ((col.gameObject.CompareTag("temp") && DestroyTemp) || (col.gameObject.CompareTag("Stone") && DestroyBox))
                {
                    GameObject.FindGameObjectWithTag("Music").SendMessage("PlaySound", "Dest");
                    Instantiate(effectDestroy, col.transform.position, Quaternion.identity);
                    Destroy(col.gameObject);
                }
            }
        }
    }

    //Рутина для уничтожения или обработки при отдалении или для уничтожения
    IEnumerator Rate()
    {
        while (true)
        {
            // Each check waits TimeToDestroy seconds, so a drop happens at most that long after
            // the condition.
            yield return new WaitForSeconds(TimeToDestroy);
            if (Player)
            {
                //Проверка дистанции
                //Или Уничтожить сразу, если пора для обработки
                if (transform.position.y < Player.transform.position.y - 1 || DestroyOnPlayerPlus)
                {
                    //эффект уничтожения
                    Instantiate(effect, new Vector3(transform.position.x, transform.position.y, transform.position.z - 2), Quaternion.identity);
                    //если отсутствует определенный компонент - добавлем его
                    if (!GetComponent<Rigidbody2D>())
                        gameObject.AddComponent<Rigidbody2D>();
                    //включение гравитации и установка массы
                    GetComponent<Rigidbody2D>().isKinematic = false;
                    // A mass of 100 lets the falling object push through rocks and bodies.
                    GetComponent<Rigidbody2D>().mass = 100;

                    //Отключение карутины
                    StopAllCoroutines();
                }
            }

        }
    }

}
