// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: only the members that the
// game calls. What a player would see or hear is printed as one line through Debug.Log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {
  public class Object {
    public string name;
    internal bool destroyed;

    // As in Unity, a destroyed object compares equal to null.
    public static bool operator ==(Object a, Object b) {
      bool aNull = a is null || a.destroyed;
      bool bNull = b is null || b.destroyed;
      return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b) {
      return !(a == b);
    }

    public override bool Equals(object other) {
      return other is Object that && this == that;
    }

    public override int GetHashCode() {
      return base.GetHashCode();
    }

    // The first live object of that type in the loaded scene.
    public static Object FindObjectOfType(Type type) {
      return SceneManager.Components().FirstOrDefault(type.IsInstanceOfType);
    }
  }

  public class GameObject : Object {
    internal readonly List<Component> components = new List<Component>();
    bool active = true;

    public GameObject(string name) {
      this.name = name;
      SceneManager.objects.Add(this);
    }

    public bool activeSelf {
      get { return active; }
    }

    public Transform transform {
      get { return GetComponent<Transform>() ?? AddComponent<Transform>(); }
    }

    public void SetActive(bool value) {
      active = value;
      Debug.Log(name + (value ? " shown" : " hidden"));
    }

    public T AddComponent<T>() where T : Component, new() {
      T component = new T { name = name, gameObject = this };
      components.Add(component);
      return component;
    }

    public T GetComponent<T>() {
      foreach (Component component in components) {
        if (component is T found) {
          return found;
        }
      }
      return default;
    }
  }

  public class Component : Object {
    public GameObject gameObject { get; internal set; }

    public Transform transform {
      get { return gameObject.transform; }
    }

    public T GetComponent<T>() {
      return gameObject.GetComponent<T>();
    }
  }

  public class Behaviour : Component {
    public bool enabled = true;
  }

  public class MonoBehaviour : Behaviour {
    // The coroutine runs through at once, each WaitForSeconds counting as waited.
    public void StartCoroutine(IEnumerator routine) {
      while (routine.MoveNext()) {
      }
    }
  }

  public class WaitForSeconds {
    public WaitForSeconds(float seconds) {
    }
  }

  public class Transform : Component {
    public void Rotate(float x, float y, float z) {
      Debug.Log(name + " turned by (" + x + ", " + y + ", " + z + ")");
    }
  }

  public class RectTransform : Transform {
    Vector2 position;

    public Vector2 anchoredPosition {
      get { return position; }
      set {
        position = value;
        Debug.Log(name + " moved to (" + value.x + ", " + value.y + ")");
      }
    }
  }

  public struct Vector2 {
    public float x;
    public float y;
  }

  public class Animator : Behaviour {
  }

  public class AudioSource : Behaviour {
    public void PlayOneShot(AudioClip clip) {
      Debug.Log("sound " + clip.name);
    }
  }

  // A blank placeholder clip: only its name is kept.
  public class AudioClip : Object {
    public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
      return new AudioClip { name = name };
    }
  }

  public static class Random {
    static readonly System.Random random = new System.Random();

    // As Unity's int overload does, the max is left out.
    public static int Range(int min, int max) {
      return random.Next(min, max);
    }
  }

  public static class Time {
    static float scale = 1;

    public static float timeScale {
      get { return scale; }
      set {
        scale = value;
        Debug.Log(value == 0 ? "time paused" : "time resumed");
      }
    }
  }

  public static class Application {
    public static event Action quitting;

    public static void Quit() {
      Debug.Log("game quits");
      quitting?.Invoke();
    }

    public static void OpenURL(string url) {
      Debug.Log("open URL " + url);
    }
  }

  public static class Debug {
    // The one place that writes to the console. What a scene's build sets up is not printed.
    public static void Log(object message) {
      if (!SceneManager.building) {
        Console.WriteLine(message.ToString().Replace("\n", "\\n"));
      }
    }
  }
}
