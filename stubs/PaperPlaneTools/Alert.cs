// Stand-in for the PaperPlaneTools alert and rate dialogs. An alert goes to its adapter (shown
// natively where there is none) and stays open until one of its buttons is pressed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PaperPlaneTools {
  public interface IAlertPlatformAdapter {
    void Show(Alert alert);
  }

  // The adapter that the scenes put on their alert windows: it shows the alert in its window.
  public class AlertAdapter : MonoBehaviour, IAlertPlatformAdapter {
    public void Show(Alert alert) {
      Debug.Log(name + " shows " + alert);
    }
  }

  public class AlertAndroidOptions {
    public bool Cancelable;
  }

  public class Alert {
    // The open alerts, newest last.
    public static readonly List<Alert> open = new List<Alert>();
    public readonly string title;
    readonly string message;
    readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();
    IAlertPlatformAdapter adapter;

    public Alert(string title, string message) {
      this.title = title;
      this.message = message;
    }

    public Alert SetPositiveButton(string label, Action action) {
      buttons[label] = action;
      return this;
    }

    public Alert SetNeutralButton(string label, Action action) {
      return SetPositiveButton(label, action);
    }

    public Alert SetAdapter(IAlertPlatformAdapter adapter) {
      this.adapter = adapter;
      return this;
    }

    public Alert AddOptions(AlertAndroidOptions options) {
      return this;
    }

    public void Show() {
      open.Add(this);
      if (adapter != null) {
        adapter.Show(this);
      }else {
        Debug.Log("native " + this);
      }
    }

    // Presses the button of that label, if the alert has one: closes the alert and runs its action.
    public bool Press(string label) {
      if (!buttons.TryGetValue(label, out Action action)) {
        return false;
      }
      open.Remove(this);
      Debug.Log("pressed " + label);
      action();
      return true;
    }

    public override string ToString() {
      return "alert \"" + title + "\": " + message + " [" + string.Join("] [", buttons.Keys) + "]";
    }
  }

  public class RateBox {
    static RateBox instance;

    public static RateBox Instance {
      get {
        if (instance == null) {
          instance = new RateBox();
        }
        return instance;
      }
    }

    public void Show() {
      Debug.Log("rate prompt shown");
    }
  }
}
