using UnityEngine;

//Управление для win
public class ControlWin : MonoBehaviour
{
    public GameObject Hand1, Hand2;  //руки персонажа
    public GameObject Strela;  //снаряд, который будет выпущен из рук
    GameObject StrelaNow;  //текущий снаряд (активно их может быть лишь пара)
    public float Force = 100;  //импульс от выстрела
    public bool flag = true; //флаг смены выстрела рук

    void Update()
    {
        // Input is ignored in pause and in the slowed death mode, the same as on touch.
        if (Input.GetButtonDown("Fire1") && Time.timeScale > 0.5f)  //кинуть предмет по нажатию кнопки "Fire1"
        {
            //Далее код аналогичен, нажатию на экран
            flag = !flag;
            // A tap without a live projectile always fires, whatever the flag says.
            if (flag || !StrelaNow)
            {

                Destroy(StrelaNow);

                GameObject Arm;

                if (Hand1.transform.position.y > Hand2.transform.position.y)
                    Arm = Hand1;
                else
                    Arm = Hand2;


                StrelaNow = Instantiate(Strela, Arm.transform.position, Quaternion.identity) as GameObject;
                // The mouse position is converted to world space; the normalized direction keeps
                // the impulse at Force.
                StrelaNow.GetComponent<Rigidbody2D>().AddForce((Camera.main.ScreenToWorldPoint(Input.mousePosition) - Arm.transform.position).normalized * Force, ForceMode2D.Impulse);
                // The first rope point is attached to the hand that fired.
                StrelaNow.GetComponent<Strela>().points[0].GetComponent<SpringJoint2D>().connectedBody = Arm.GetComponent<Rigidbody2D>();
                // This requires an object tagged Music.
                GameObject.FindGameObjectWithTag("Music").SendMessage("PlaySound", "Fire");

            }
            else Destroy(StrelaNow);
        }
    }
}
