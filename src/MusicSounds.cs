/*
 * Plays background music and sound effects from two AudioSources. Awake starts a loop that picks a
 * random track whenever the music source falls silent. Other scripts trigger effects with
 * SendMessage("PlaySound", name) on the object tagged Music. OnOff switches both sources and the
 * extra VolumeObj sources together.
 */
using UnityEngine;
using System.Collections;

//Скрипт для осуществления музыкального сопровождения в проекте
public class MusicSounds : MonoBehaviour
{
    public AudioSource MusSource, SoundSource;
    public AudioClip[] Mus;
    public AudioClip Fire, Dest, Button, NewBestScore, Start, End, Dead, Whip;
    public AudioClip[] Auch;         //Звуки получения урона
    public AudioClip[] Blood;       //Звуки получения крови
    public GameObject[] VolumeObj;  //Объекты с музыкальным сопровождением

    /// <summary>
    /// Every object in VolumeObj must carry an AudioSource, and enabling the music restarts it at
    /// once rather than waiting for the next check.
    /// </summary>
    public void OnOff(bool a)   //Включение/выключение звука
    {
        MusSource.enabled = a;
        if(a == true)
            MusSource.Play();
        SoundSource.enabled = a;
        for (int b = 0; b < VolumeObj.Length; b++)
        {
            VolumeObj[b].GetComponent<AudioSource>().enabled = a;
        }
    }

    //Включение трека
    //Использую несколько отдельных треков, т.к. 1 трек создает проблемы с циклингом его
    void PlayMus()
    {
        // The int overload of Random.Range excludes its upper bound, so any track can be picked,
        // including the one that just ended.
        MusSource.clip = Mus[Random.Range(0, Mus.Length)];
        MusSource.Play();
    }

    //Проигрывание звуков
    public void PlaySound(string a)
    {
        // A disabled SoundSource or an unknown name plays nothing.
        if (SoundSource.enabled == true)
            switch (a)
            {
                case "Dest":
                    SoundSource.PlayOneShot(Dest);
                    break;
                case "Button":
                    SoundSource.PlayOneShot(Button);
                    break;
                case "Dead":
                    SoundSource.PlayOneShot(Dead);
                    break;
                case "Start":
                    SoundSource.PlayOneShot(Start);
                    break;
                case "End":
                    SoundSource.PlayOneShot(End);
                    break;
                case "Fire":
                    SoundSource.PlayOneShot(Fire);
                    break;
                case "Whip":
                    SoundSource.PlayOneShot(Whip);
                    break;
                case "NewBestScore":
                    SoundSource.PlayOneShot(NewBestScore);
                    break;
                case "Auch":
                    // The hurt sound replaces the source clip through Play, so a new hurt sound
                    // starts only after the current clip has finished.
                    if (!SoundSource.isPlaying)
                    {
                        SoundSource.clip = Auch[Random.Range(0, Auch.Length)];
                        SoundSource.Play();
                    }
                    break;
                case "Blood":
                    SoundSource.PlayOneShot(Blood[Random.Range(0, Blood.Length)]);
                    break;
            }
    }

    //Проверка каждые 10 секунд, играет ли трек; если нет - включается следующий
    IEnumerator NextTrack()
    {
        while (true)
        {
            if (!MusSource.isPlaying)
                PlayMus();
            // WaitForSeconds runs on scaled time, so while Time.timeScale is 0 no new track is
            // started.
            yield return new WaitForSeconds(10);
        }
    }

    void Awake()
    {
        StartCoroutine("NextTrack");
    }
}
