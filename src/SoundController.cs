  using UnityEngine;

  /// <summary>
  /// Plays the game's sounds, one SoundController in every scene, through the AudioSource on its
  /// own object.
  /// </summary>
  public class SoundController : MonoBehaviour {
      //singleton
      private static SoundController instance;
      public static SoundController Instance
      {
        get {
          if (instance == null)
          {
            instance = FindObjectOfType(typeof(SoundController)) as SoundController;
          }
          return instance;
        }
      }

      public AudioClip[] clips;

      // Plays the clip of that name once; a name with no clip plays nothing.
      public void playSound(string name) {
        foreach (AudioClip clip in clips) {
          if (clip.name == name) {
            GetComponent<AudioSource>().PlayOneShot(clip);
            return;
          }
        }
      }
  }
