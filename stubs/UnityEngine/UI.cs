// Stand-in for Unity's UI Text (UnityEngine.UI): a label whose new text is printed.
namespace UnityEngine.UI {
  public class Text : MonoBehaviour {
    string value;

    public string text {
      get { return value; }
      set {
        this.value = value;
        Debug.Log(name + ": " + value);
      }
    }

    public RectTransform rectTransform {
      get { return GetComponent<RectTransform>(); }
    }
  }
}
