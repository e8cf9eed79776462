/*
 * Plays one-shot sound effects through the AudioSource on the listnerr object. Each public method
 * plays one assigned clip, and PlayOneShot lets several clips overlap without cutting each other
 * off.
 */
using UnityEngine;


public class SoundPlayerScript : MonoBehaviour
{

    /// <summary>
    /// Pool of enemy death clips; PlayEnemyDeathSound picks one at random on each call.
    /// </summary>
    public AudioClip[] EnemyDeathSound;
    public AudioClip femaleDeathSound;
    public AudioClip bulletWhosh;
    public AudioClip buttonSound;
    public AudioClip explosionSound;
    public AudioClip bloodSplater;
    public AudioClip playerHitsound;
    public AudioClip DeathSoundPlayer;
    public AudioClip enemyFire;
    public AudioClip missionComplete;
    public AudioClip failedSound;
    /// <summary>
    /// Must carry an AudioSource; each play method looks it up again with GetComponent.
    /// </summary>
    public GameObject listnerr;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayButtonClickSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(buttonSound);
    }
    public void PlayBulletExplosionSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(explosionSound);

    }
    public void PlayGorrilaDeathSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(bloodSplater);
    }

    public void PlayerHitSound()
    {
        print("Player hit sound");
        listnerr.GetComponent<AudioSource>().PlayOneShot(playerHitsound);
    }
    public void PlayBulletWhoshSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(bulletWhosh);
    }
    public void PlayMyDeathSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(DeathSoundPlayer);
    }


    public void PlayEnemyFireSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(enemyFire);
    }

    public void PlayEnemyDeathSound()
    {

        // The int Range excludes its max, so any index from 0 to Length-1 can be picked; the array
        // needs at least one clip.
        listnerr.GetComponent<AudioSource>().PlayOneShot(EnemyDeathSound[Random.Range(0, EnemyDeathSound.Length)]);
    }

    public void Play_Mission_CompleteSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(missionComplete);
    }

    public void Play_Mission_FailedSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(failedSound);
    }

    public void Play_Female_DeathSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(femaleDeathSound);
    }
}
