using UnityEngine;

//Обработка параметров жизни
public class Player : MonoBehaviour
{
    public UnityEngine.UI.Slider HPSlider;  //Слайдре, который показвет HP
    public int HP = 100;                    //Параметр HP
    void Start()
    {
        //Установка параметров слайдера и HP
        HPSlider.minValue = 0;
        // The slider's maximum takes the starting HP, so set HP before Start.
        HPSlider.maxValue = HP;
    }
    void Update()
    {
    }
    //Функиця получения урона с определением проигрыша (Если проиграли, то убиваем трупу и сетим перезагрузку)
    void Damage(int a)
    {
        HP -= a;
        HPSlider.value = HP;
        GameObject.FindGameObjectWithTag("Music").SendMessage("PlaySound", "Auch");
        // Death is HP below zero; with 100 HP, a hit that brings it to exactly 0 still leaves the
        // player alive.
        if (HP < 0)
        {
            // Every joint in the body is removed, so the body falls apart as a ragdoll.
            HingeJoint2D[] Hinge = transform.parent.GetComponentsInChildren<HingeJoint2D>();
            SpringJoint2D[] Spring = transform.parent.GetComponentsInChildren<SpringJoint2D>();

            for (int a2 = 0; a2 < Hinge.Length; a2++)
            {
                Destroy(Hinge[a2]);
            }
            for (int a2 = 0; a2 < Spring.Length; a2++)
            {
                Destroy(Spring[a2]);
            }

            //Обработка DEAD MODE
            for (int a1 = 0; a1 < transform.parent.childCount; a1++)
            {
                // PlayerDead tags make OBJ treat the parts as bodies that can be destroyed.
                transform.parent.GetChild(a1).tag = "PlayerDead";
            }
            GameObject.FindGameObjectWithTag("Music").SendMessage("PlaySound", "Dead");
            // Death mode is set through the object tagged null, which must carry Game.
            GameObject.FindGameObjectWithTag("null").SendMessage("SetMenuMode", 2);

            // Only this script is removed, so further damage is not counted.
            Destroy(this);
        }
    }
}
