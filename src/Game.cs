using UnityEngine;
using System.Collections;
using UnityEngine.UI;

//Основной скрипт, осуществлет управление меню и получение очков
public class Game : MonoBehaviour
{
    int Score;
    public Text[] ScoreText; //Тест очков
    public Text[] BestScoreText; //Лучший счет
    public GameObject BestScoreMarker; //Маркет ОП
    public GameObject EffectForBestScore;
    GameObject Player;
    public GameObject Level;
    public GameObject[] Menu;
    int nowMenu, prevMenu;
    public Text MessageText;    //Текст для сообщения
    public bool MessageFlag;
    bool ShowScoreFlag = true;

    //Устанавливается при включении игры положение уровня
    void Awake()
    {
        // Values other than 0 and 1 leave the level where it was placed in the scene.
        switch (PlayerPrefs.GetInt("Level"))
        {
            case 0: Level.transform.position = new Vector2(Level.transform.position.x, 0); break;        //Низкий
            case 1: Level.transform.position = new Vector2(Level.transform.position.x, -487.6f); break;  //Высокий
        }
        // The frame rate is capped at 30 for the whole app.
        Application.targetFrameRate = 30;
    }

    void Start()
    {
        GetSetParam();  //Получение данных для создания визуализации сцены
        // Like other scripts, this relies on the first child of the Player-tagged object.
        Player = GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).gameObject; //взятие игрока
        StartCoroutine("ScoreGet"); //запуск корутины

        // Restart sets this flag before reloading, so a restart skips the menu and starts the game
        // at once.
        if (PlayerPrefs.GetInt("Restart") == 1)                     //Если перезапуск, то запускаем игру
            SetMenuMode(0);
        else                                                        //Если начальная загрузка, то останавливвем игру
            SetMenuMode(1);
        // The flag is cleared so that a later cold start shows the menu again.
        PlayerPrefs.SetInt("Restart", 0);

        //Расположение маркера
        BestScoreMarker.transform.position = new Vector3(0, PlayerPrefs.GetInt("BestScore"), Player.transform.position.z);        
    }

    //Плавное затухание цвета сообщения
    void FixedUpdate()
    {
        if (MessageFlag)
            MessageText.color = Color.Lerp(MessageText.color, new Color(0,0,0,0), 0.002f);
    }

    public void SetLevel(int a)
    {
        PlayerPrefs.SetInt("Level", a);
    }

    //корутина для получения очков
    IEnumerator ScoreGet()
    {
        ShowMessage("Touch Screen", new Color(0f, 1f, 0f, 0.3f));   //Напоминание как играть

        bool flag = false;

        while (true)
        {
            if (Player)                                                 //Если не игрок еще не умер
            {
                // The score only rises; falling back does not lower it. A height of 12.6 gives 13.
                if (Score < Player.transform.position.y)                //Проверка рекорда
                {
                    Score = Mathf.RoundToInt(Player.transform.position.y);
                }
            }

                                                                             
            // The best-score effect runs only once per session, on both flags.
            if (Score > PlayerPrefs.GetInt("BestScore") && !flag && ShowScoreFlag)    //Если больше рекорда
            {
                // Here Player is not checked, so a record right after death would use a destroyed
                // object.
                Instantiate(EffectForBestScore, Player.transform.position, Quaternion.identity);    //Эффект нового рекорда

                GameObject.FindGameObjectWithTag("Music").SendMessage("PlaySound", "NewBestScore");
                GameObject.FindGameObjectWithTag("Music").SendMessage("PlaySound", "End");

                flag = true;
                ShowMessage("New Best Score!!!", new Color(0.4f,0.4f,0f,0.3f));           //Сообщение о новом рекорде
                ShowScoreFlag = false;
            }


            ScoreText[0].text = Score.ToString();               //ЗАнос в ТЕКСТ счета
            if (MessageFlag)                                    //Реализация затухания сообщения
            {
                if (MessageText.color.a < 0.07f)
                {
                    MessageFlag = false;
                    MessageText.color = new Color(0f,0f,0f,0f);
                }
            }
            // WaitForSeconds uses scaled time, so with timeScale 0 the score and message updates
            // stop.
            yield return new WaitForSeconds(0.5f);              //Запуск корутины раз в пол секунды, частый запуск тратит ресурсы
        }
    }

    void ShowMessage(string a, Color b)
    {
        MessageText.text = a;
        MessageText.color = b;
        MessageFlag = true;
    }

    //Функция для переключения игрового процесса
    public void SetMenuMode(int newMod)
    {
        if (newMod == 0)                    //Старт игры
            Time.timeScale = 1;             
        else if (newMod == 1)                    //Пауза
            Time.timeScale = 0;             
        else if (newMod == 2)                    //Смерть
        {
            // Death slows time to 0.2 instead of stopping, so the body keeps falling; input is
            // still ignored below 0.5.
            Time.timeScale = 0.2f;                                      //замедление 
            ShowMessage("DEAD!!!", new Color(1, 0, 0, 0.5f));           //Сообщение о смерти
            PlayerPrefs.SetInt("CountDead", PlayerPrefs.GetInt("CountDead") + 1);   //Занос в счетчик смертей, для выведения рекламы через несколько смертей и не достать игрока
            // The death counter is stored in PlayerPrefs, so it carries across restarts; every
            // third death shows an ad and resets it.
            if (PlayerPrefs.GetInt("CountDead") > 2)//Если смертей 3, то конкретная функция отображения рекламы
            {
                // This sends Show_Full to the main camera, so the AddMob script must be on that
                // object.
                Camera.main.SendMessage("Show_Full");
                PlayerPrefs.SetInt("CountDead", 0);
            }
        }
        else if (newMod == 99)                  //Переключение в предыдущее состояние
        {
            // 99 reopens the previous mode, so prevMenu must name a mode with a Menu entry.
            SetMenuMode(prevMenu);              //Скрываем меню на экране
            return;
        }

        // newMod is used as an index into Menu, so every mode number 0, 1, 2 needs an entry.
        Menu[newMod].SetActive(true);

        for (int a = 0; a < Menu.Length;a++ ) //Показать указанное меню
        {
            if (a != newMod)
                Menu[a].SetActive(false);
        }

        // This also saves the best score on every mode change.
        GetSetParam();                          //Установка параметров графики (вроде темы, но не так давно изучил данную функцию, потому применяю отдельно)
        //Сохранение предыдущего состояния
        prevMenu = nowMenu;
        nowMenu = newMod;
    }
    //Переход в магазин
    public void GiveFive()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.CyvoTia.OneUP");
    }

    //Установки параметров графики по умолчанию
    public void ParamDef()
    {
        PlayerPrefs.SetInt("param_BestShadow", 0);
        Vignette(0);
        Light(0);
    }

    //Установка параметров в зависимости от состояния игрока
    public void GetSetParam()
    {
        // On the very first launch only the default graphics settings are applied, and the score
        // texts are not set.
        if (PlayerPrefs.GetInt("One") == 0)
        {
            ParamDef();
            PlayerPrefs.SetInt("One", 1);
            return;
        }

        // The best score is saved only here, so it is stored on mode changes and restart.
        if (Score > PlayerPrefs.GetInt("BestScore"))                              //Если лучший счет
            PlayerPrefs.SetInt("BestScore", Score);                               //Сохранение
        for (int a = 0; a < ScoreText.Length; a++)
        {
            ScoreText[a].text = Score.ToString();                                    //Занос в текст
        }

        for (int a = 0; a < BestScoreText.Length; a++)                              //Обработка всех текстов лучшего счета
        {
            BestScoreText[a].text = PlayerPrefs.GetInt("BestScore").ToString();      //Занос в текст
        }

        Vignette(PlayerPrefs.GetFloat("param_Vignette"));
    }

    public void Vignette(float a)
    {
        PlayerPrefs.SetFloat("param_Vignette", a);
        Camera.main.GetComponent<Vignette>().VignettePower = a;
        // A value of 0 turns the vignette off entirely.
        Camera.main.GetComponent<Vignette>().enabled = a > 0;
    }

    public void BestShadow(bool a)
    {
        if (a)
            PlayerPrefs.SetInt("param_BestShadow", 1);
        else
            PlayerPrefs.SetInt("param_BestShadow", 0);
    }

    public void Light(float a)
    {
        PlayerPrefs.SetFloat("param_Light", a);
        GameObject[] Lights = GameObject.FindGameObjectsWithTag("Light");
        for (int b = 0; b < Lights.Length; b++)
        {
            // Awake is called by hand so each light reads the new setting again.
            Lights[b].GetComponent<LightParam>().Awake();
        }
    }

    public void Restart()
    {
        GetSetParam();
        PlayerPrefs.SetInt("Restart", 1);
        // Restart is saved first, so Start after the reload runs the game without the menu.
        Application.LoadLevel(Application.loadedLevel);
    }

}
