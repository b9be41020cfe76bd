// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): the host registers the code that
// builds each scene, in build order; a load destroys the scene before, builds the new one, then calls
// Awake and then Start of each new MonoBehaviour, public or not, as Unity calls them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement {
  public struct Scene {
    public string name;
    public int buildIndex;
  }

  public static class SceneManager {
    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static bool building;
    static readonly List<string> names = new List<string>();
    static readonly List<Action> builds = new List<Action>();
    static Scene active;

    public static void Register(string name, Action build) {
      names.Add(name);
      builds.Add(build);
    }

    public static Scene GetActiveScene() {
      return active;
    }

    public static void LoadScene(string name) {
      foreach (Object dead in objects.Concat<Object>(Components())) {
        dead.destroyed = true;
      }
      objects.Clear();
      active = new Scene { name = name, buildIndex = names.IndexOf(name) };
      building = true;
      builds[active.buildIndex]();
      building = false;
      Debug.Log("scene " + name + " loaded");
      List<MonoBehaviour> behaviours = Components().OfType<MonoBehaviour>().ToList();
      Send(behaviours, "Awake");
      Send(behaviours, "Start");
    }

    // The components of the loaded scene, in the order they were added.
    internal static IEnumerable<Component> Components() {
      return objects.SelectMany(gameObject => gameObject.components);
    }

    static void Send(List<MonoBehaviour> behaviours, string message) {
      foreach (MonoBehaviour behaviour in behaviours) {
        behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
      }
    }
  }
}
