using UnityEngine;

/// <summary>
/// Receives volume and pitch from outside. It starts silent, so the sound is heard only after
/// RecebeVolume is called.
/// </summary>
public class AudioFreioMotor : MonoBehaviour
{

    public AudioSource mAudio;
    // Start is called before the first frame update
    void Start()
    {
        mAudio.volume = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void RecebeVolume(float vol)
    {
        // AudioSource clamps volume to the range 0 to 1.
        mAudio.volume = vol;
    }

    public void RecebePitch(float pit)
    {
        mAudio.pitch = pit;
    }
}
