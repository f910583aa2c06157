using UnityEngine;

namespace Host
{
    // What a scene file and its prefabs hold, made in code: objects, children, assets.
    public static class Build
    {
        // a scene object, at the root or under a parent
        public static GameObject Object(string name, GameObject parent = null, Vector3 position = default)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = position;
            return go;
        }

        // a prefab: an asset that Instantiate copies into the scene
        public static GameObject Prefab(string name) => Player.Prefab(name);

        public static T Prefab<T>(string name) where T : Component => Player.Prefab(name).AddComponent<T>();

        public static T Add<T>(string name, GameObject parent) where T : Component => Object(name, parent).AddComponent<T>();

        public static T Asset<T>(string name) where T : ScriptableObject
        {
            var asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            return asset;
        }

        public static UnityEngine.UI.Text Text(string name, GameObject parent, string text = "")
        {
            var label = Add<UnityEngine.UI.Text>(name, parent);
            label.text = text;
            return label;
        }

        // the scene's main camera, ten units before the scene (or its parent)
        public static Camera MainCamera(GameObject parent = null)
        {
            var camera = Add<Camera>("Main Camera", parent);
            camera.transform.localPosition = new Vector3(0, 0, -10);
            camera.gameObject.tag = "MainCamera";
            return camera;
        }

        // a clip that calls the animated object's methods at its times
        public static AnimationClip Clip(string name, params (float time, string method)[] events)
        {
            var clip = new AnimationClip { name = name };
            foreach (var (time, method) in events) clip.AddEvent(new AnimationEvent { time = time, functionName = method });
            return clip;
        }

        // each public field of that component type left empty gets a child object holding one, named as the field
        public static void Children<T>(Component owner) where T : Component
        {
            foreach (var field in owner.GetType().GetFields())
                if (field.FieldType == typeof(T) && field.GetValue(owner) == null)
                    field.SetValue(owner, Add<T>(field.Name, owner.gameObject));
        }

        // each public clip field gets a blank clip named as the field, each clip array five of them
        public static void Clips(Component owner)
        {
            foreach (var field in owner.GetType().GetFields())
            {
                if (field.FieldType == typeof(AudioClip))
                    field.SetValue(owner, new AudioClip { name = field.Name });
                else if (field.FieldType == typeof(AudioClip[]))
                {
                    var clips = new AudioClip[5];
                    for (int i = 0; i < clips.Length; i++) clips[i] = new AudioClip { name = field.Name + " " + i };
                    field.SetValue(owner, clips);
                }
            }
        }
    }
}
