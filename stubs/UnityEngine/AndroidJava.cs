// Stand-in for Unity's Android bridge (the device, not rebuilt): each call is printed as
// class.method(arguments).
namespace UnityEngine {
  public class AndroidJavaObject {
    readonly string className;

    public AndroidJavaObject(string className) {
      this.className = className;
    }

    public void Call(string method, params object[] args) {
      Debug.Log(className + "." + method + "(" + string.Join(", ", args) + ")");
    }

    // Returns the object itself, as the Intent's builder methods do.
    public T Call<T>(string method, params object[] args) {
      Call(method, args);
      return (T)(object)this;
    }

    // A string field gives "class.FIELD"; any other field, the object of that name.
    public T GetStatic<T>(string field) {
      string value = className + "." + field;
      return typeof(T) == typeof(string) ? (T)(object)value : (T)(object)new AndroidJavaObject(value);
    }

    public override string ToString() {
      return className;
    }
  }

  public class AndroidJavaClass : AndroidJavaObject {
    public AndroidJavaClass(string className) : base(className) {
    }
  }
}
