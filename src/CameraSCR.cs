using UnityEngine;

//Камера
public class CameraSCR : MonoBehaviour
{
    public GameObject target;                   //за кем остлеживать (игрок)
    public Vector3 CorrectPosition;             //Корректное положение (Расстояние)
    public float PosSmooth = 0.5f;              //Плавность за целью

    void Start()
    {
        // The followed object is the first child of the Player-tagged object; reordering its
        // children changes what the camera tracks.
        target = GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).gameObject;   //Определение игрока (При многих моделях главный всегда 1-ый из дочерних)
    }

    void FixedUpdate()
    {
        // After the target is destroyed, the camera simply stops moving.
        if (target)
        {
            //Преследование цели
            transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, target.transform.position.y, target.transform.position.z) + CorrectPosition, PosSmooth);
        }
    }

}
