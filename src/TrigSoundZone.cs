/*
 * When a collider tagged Player enters this trigger, it blends the audio mixer to amMixer over
 * TransitionTime seconds, 5 by default.
 */
using UnityEngine;

public class TrigSoundZone : MonoBehaviour {

    public UnityEngine.Audio.AudioMixerSnapshot amMixer;

    public int RoomNumber;

    public float TransitionTime = 5f;

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            

            amMixer.TransitionTo(TransitionTime);
        }
    }
}
