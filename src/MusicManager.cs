/*
 * Plays sound effects by cloning the OnClickObj template, activating the clone and playing a clip
 * on its AudioSource. Every left mouse press plays the click sound. The static Instance is set in
 * Awake, so other code must call it after this component has woken.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
    public AudioClip MusicClip;
    public AudioClip ErrorClip;
    public AudioClip OnClickClip;
    public AudioClip RightClip;
    public GameObject OnClickObj;

    public static MusicManager Instance;
    // Use this for initialization
    void Awake() {
        Instance = this;
    }

    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if (Input.GetMouseButtonDown(0)) {
            PlaySound(OnClickClip);
        }
    }

    public void PlayErrorMusic() {
        PlaySound(ErrorClip);
    }

    public void PlayRightMusic() {
        PlaySound(RightClip);
    }

    public void PlaySound(AudioClip clip) {
        // Each call creates a new GameObject, and nothing here destroys it after the clip plays.
        GameObject obj = Instantiate(OnClickObj);
        obj.gameObject.SetActive(true);
        AudioSource source = obj.GetComponent<AudioSource>();
        source.clip = clip;
        source.Play();
    }
}
