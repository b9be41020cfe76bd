  /*
   * Builds every scene in code. Register gives SceneManager one build per name, and the order of
   * names sets each scene's build index. Build makes a UIManager and fills its public GameObject
   * and Text fields by reflection with new objects named after the fields. It then adds a
   * GameManager, a SoundController with blank clips and, in MainMenu only, a GPlayManager.
   */
  using System.Linq;
  using System.Reflection;
  using UnityEngine;
  using UnityEngine.UI;
  using UnityEngine.SceneManagement;
  using PaperPlaneTools;

  /// <summary>
  /// Unity's part of the scenes: registers the six in build order, each built as the scene holds it.
  /// </summary>
  public static class Scenes {
      static readonly string[] names = { "MainMenu", "LevelsMenu", "Rookie", "OffSpin", "LegSpin", "SpinTwin" };
      // A scene starts with these objects shown and every other panel, message and text object hidden.
      static readonly string[] shown = { "scorePanel", "quitbutton", "helpbutton", "ball", "arrow" };
      /// <summary>
      /// These objects are given a RectTransform so that their anchoredPosition can be set and
      /// read.
      /// </summary>
      static readonly string[] moved = { "arrow", "directionPanel", "spinType" };
      /// <summary>
      /// Their Animator starts disabled, so a test can tell that showing one turned it on.
      /// </summary>
      static readonly string[] animated = { "gameOverPanel", "bowledText", "bonusMsgPanel", "unlockMsgPanel" };
      static readonly string[] windows = { "alertNativeWindow", "shareAlertWindow" };
      static readonly string[] sounds = { "gameover", "clap", "bonusmsg", "unlocklevel" };

      public static void Register() {
        foreach (string name in names) {
          SceneManager.Register(name, () => Build(name));
        }
      }

      static void Build(string scene) {
        UIManager ui = new GameObject("UIManager").AddComponent<UIManager>();
        foreach (FieldInfo field in typeof(UIManager).GetFields()) {
          // Fields of any other type are left unset here.
          if (field.FieldType != typeof(GameObject) && field.FieldType != typeof(Text)) {
            continue;
          }
          GameObject gameObject = new GameObject(field.Name);
          if (moved.Contains(field.Name)) {
            gameObject.AddComponent<RectTransform>();
          }
          if (animated.Contains(field.Name)) {
            gameObject.AddComponent<Animator>().enabled = false;
          }
          if (windows.Contains(field.Name)) {
            gameObject.AddComponent<AlertAdapter>();
          }
          // A Text object keeps the default active state, while a GameObject field is hidden
          // unless shown lists it.
          if (field.FieldType == typeof(Text)) {
            field.SetValue(ui, gameObject.AddComponent<Text>());
          }else {
            gameObject.SetActive(shown.Contains(field.Name));
            field.SetValue(ui, gameObject);
          }
        }
        new GameObject("GameManager").AddComponent<GameManager>();
        GameObject soundObject = new GameObject("SoundController");
        soundObject.AddComponent<AudioSource>();
        // Each clip is a one-sample placeholder named after its sound, which is the name playSound
        // matches.
        soundObject.AddComponent<SoundController>().clips = sounds.Select(sound => AudioClip.Create(sound, 1, 1, 44100, false)).ToArray();
        if (scene == "MainMenu") {
          new GameObject("GPlayManager").AddComponent<GPlayManager>();
        }
      }
  }
