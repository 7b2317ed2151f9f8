// Stand-in for Unity's immediate-mode GUI (UnityEngine.GUI, GUISkin, GUIStyle, Texture). Nothing
// is drawn: labels are kept for the host to read, and a control fires when the host's pointer,
// taken back through GUI.matrix, lies in its Rect and no control drawn before it this frame took it.
namespace UnityEngine {
    public class Texture {
    }

    public class GUIStyle {
        public int fontSize;
    }

    public class GUISkin {
        public GUIStyle label = new GUIStyle();
        public GUIStyle button = new GUIStyle();
    }

    public static class GUI {
        static readonly GUISkin defaultSkin = new GUISkin();
        static GUISkin currentSkin = defaultSkin;
        public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));

        public static GUISkin skin {
            get { return currentSkin; }
            set { currentSkin = value ?? defaultSkin; }
        }

        public static void Box(Rect position, string text, GUIStyle style) {
        }

        public static void DrawTexture(Rect position, Texture image) {
        }

        public static void Label(Rect position, string text, GUIStyle style) {
            if (!string.IsNullOrEmpty(text)) EngineHost.labels.Add(text);
        }

        /// <summary>Fires on a tap: the pointer went down and up within this frame.</summary>
        public static bool Button(Rect position, string text, GUIStyle style = null) {
            return TakesPointer(position) && EngineHost.pointerReleased;
        }

        /// <summary>Fires in every frame the pointer is held on it.</summary>
        public static bool RepeatButton(Rect position, string text, GUIStyle style) {
            return TakesPointer(position);
        }

        static bool TakesPointer(Rect position) {
            if (!EngineHost.pointerDown || EngineHost.pointerTaken) return false;
            if (!position.Contains(EngineHost.pointerX / matrix.scale.x, EngineHost.pointerY / matrix.scale.y)) return false;
            EngineHost.pointerTaken = true;
            return true;
        }
    }
}
