  using System;
  using System.Globalization;
  using System.Reflection;
  using UnityEngine;
  using UnityEngine.SceneManagement;
  using PaperPlaneTools;

  /// <summary>
  /// The start, doing Unity's part: loads MainMenu, then passes each typed line on as a button press.
  /// `Method [argument]` calls that public method of UIManager.Instance and prints what it returns;
  /// `press LABEL` presses that button of the newest open alert. It ends at the end of input, or when
  /// the game quits.
  /// </summary>
  static class Program {
      static void Main() {
        bool quit = false;
        Application.quitting += () => { quit = true; };
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        string line;
        while (!quit && (line = Console.ReadLine()) != null) {
          Run(line.Trim());
        }
      }

      static void Run(string line) {
        string[] words = line.Split(' ', 2);
        if (words[0] == "press") {
          string label = words.Length > 1 ? words[1] : "";
          if (Alert.open.Count == 0 || !Alert.open[^1].Press(label)) {
            Debug.Log("no open alert has the button " + label);
          }
          return;
        }
        MethodInfo method = typeof(UIManager).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        ParameterInfo[] parameters = method == null ? null : method.GetParameters();
        if (parameters == null || parameters.Length != words.Length - 1) {
          Debug.Log("not a command: " + line);
          return;
        }
        object[] args = null;
        try {
          if (parameters.Length == 1) {
            args = new[] { Convert.ChangeType(words[1], parameters[0].ParameterType, CultureInfo.InvariantCulture) };
          }
        }catch (FormatException) {
          Debug.Log(words[1] + " is not a " + parameters[0].ParameterType.Name);
          return;
        }
        object result = method.Invoke(UIManager.Instance, args);
        if (method.ReturnType != typeof(void)) {
          Debug.Log(result);
        }
      }
  }
