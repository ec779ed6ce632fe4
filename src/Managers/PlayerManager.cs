using UnityEngine;
using UnityEngine.Audio;

    /// <summary>
    /// The pet: its animator, voice mixer, awake flag and the four needs. The flag and the needs
    /// are written to PlayerPrefs every frame, so every PlayerPrefs.Save keeps them.
    /// </summary>
    public class PlayerManager : MonoBehaviour, IGameManager
    {
        public Animator anim;
        public AudioMixer KarakterZvuk;
        public GameObject eatCollider;
        public PlayNeed play;
        public EatNeed eat;
        public WcNeed wc;
        public SleepNeed sleep;

        public ManagerStatus status { get; private set; }
        public bool isAwake;

        public void Startup()
        {
            isAwake = PlayerPrefs.GetInt("isAwake", 1) == 1;
            play.SetValue(PlayerPrefs.GetFloat("play", 100));
            eat.SetValue(PlayerPrefs.GetFloat("eat", 100));
            wc.SetValue(PlayerPrefs.GetFloat("wc", 100));
            sleep.SetValue(PlayerPrefs.GetFloat("sleep", 100));
            sleep.IncDecSleepValue();

            status = ManagerStatus.Started;
        }

        public void Update()
        {
            AutoSavePlayerPrefs();
        }

        public void AutoSavePlayerPrefs()
        {
            PlayerPrefs.SetInt("isAwake", isAwake ? 1 : 0);
            PlayerPrefs.SetFloat("play", play.value);
            PlayerPrefs.SetFloat("eat", eat.value);
            PlayerPrefs.SetFloat("wc", wc.value);
            PlayerPrefs.SetFloat("sleep", sleep.value);
        }
    }
