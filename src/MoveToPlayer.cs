using UnityEngine;

//Скрипт для установки объектов(фона, базетов...) в зависимости от положения игрока
public class MoveToPlayer : MonoBehaviour
{
    public GameObject[] MoveObjects;
    public float[] StartPos;
    GameObject Player;
    public float SpeedMove = 1;

    void Start()
    {
        // The player is the first child of the Player-tagged object.
        Player = GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).gameObject;

        //Расчет положений объектов при становке в координаты игрока
        StartPos = new float[MoveObjects.Length];
        for (int a = 0; a < MoveObjects.Length; a++)
            StartPos[a] = MoveObjects[a].transform.position.y - Player.transform.position.y;
    }

    //Плавный переход в нужную позицию
    void FixedUpdate()
    {
        for (int a = 0; a < MoveObjects.Length; a++)
        {
            if (Player)
            {
                // SpeedMove is divided by 10, so 1 closes a tenth of the gap per physics step; x
                // and z stay as they are.
                MoveObjects[a].transform.position = Vector3.Lerp(MoveObjects[a].transform.position, new Vector3(MoveObjects[a].transform.position.x, Player.transform.position.y + StartPos[a], MoveObjects[a].transform.position.z), SpeedMove / 10);
            }
        }
    }

}
