using UnityEngine;

//Управляющий скрипт для android
public class ControlAnd : MonoBehaviour
{
    public GameObject Hand1, Hand2;  //руки персонажа
    public GameObject Strela;  //снаряд, который будет выпущен из рук
    /// <summary>
    /// At most one projectile is kept by this script; it is destroyed before a new one is fired.
    /// </summary>
    GameObject StrelaNow;  //текущий снаряд (активно их может быть лишь пара)
    public float Force = 100;  //импульс от выстрела
    public bool flag = true; //флаг смены выстрела рук

    void Update()
    {
        //Если нажато на экран ОДИН раз
        if (Input.touchCount == 1)
        {
            //Если нажимали не в режиме закончина игра
            if (Input.GetTouch(0).phase == TouchPhase.Began && Time.timeScale > 0.5f)
            {
                // The flag alternates on every tap, so odd taps fire and even taps release the
                // current tether, unless no projectile exists.
                flag = !flag;   //Переключение флага


                //этот сложный кусок кода расчитывает, каким снарядом выстреливать в данный момент
                if (flag || !StrelaNow)
                {
                    // The previous projectile is removed before firing, which breaks its tether to
                    // the hand.
                    Destroy(StrelaNow);

                    GameObject Arm;
                    // The higher hand fires; on equal heights Hand2 is used.
                    if (Hand1.transform.position.y > Hand2.transform.position.y)
                        Arm = Hand1;
                    else
                        Arm = Hand2;

                    //Создание Снаряда
                    StrelaNow = Instantiate(Strela, Arm.transform.position, Quaternion.identity) as GameObject;  //создание снаряда
                    //Полет Снаряда
                    StrelaNow.GetComponent<Rigidbody2D>().AddForce((Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position) - Arm.transform.position).normalized * Force, ForceMode2D.Impulse);
                    //Присвоение рукам снаряда
                    StrelaNow.GetComponent<Strela>().points[0].GetComponent<SpringJoint2D>().connectedBody = Arm.GetComponent<Rigidbody2D>();

                    // This needs an object tagged Music in the scene.
                    GameObject.FindGameObjectWithTag("Music").SendMessage("PlaySound", "Fire");
                }
                //Иначе возвращение к уже выстреленному снаряду
                else
                    Destroy(StrelaNow);
            }

        }
    }
}
