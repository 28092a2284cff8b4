// Stand-in for the Unity engine (namespace UnityEngine): meshes, renderers, textures, camera,
// animation, audio and colliders, only as far as the game calls them. Nothing is drawn or
// heard: what would reach a device is kept for the host to read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];

        // The vertices of every instance's mesh, moved by its matrix; a null mesh is logged as an
        // error and skipped, as the engine does.
        public void CombineMeshes(CombineInstance[] combine)
        {
            for (int i = 0; i < combine.Length; i++)
                if (combine[i].mesh == null) Debug.LogError("Combine mesh instance " + i + " is null");
            vertices = combine.Where(c => c.mesh != null)
                .SelectMany(c => c.mesh.vertices.Select(v => c.transform.MultiplyPoint(v))).ToArray();
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh;
        public Matrix4x4 transform;
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        public Mesh mesh => sharedMesh ?? (sharedMesh = new Mesh());
    }

    public class Material : Object
    {
        public Material(Material source) { name = source.name; }
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;

        // Each read gives the renderer's own copy, as in the engine.
        public Material material
        {
            get => sharedMaterial == null ? null : new Material(sharedMaterial);
            set => sharedMaterial = value;
        }
    }

    public class MeshRenderer : Renderer { }

    public class Texture : Object { }

    public class RenderTexture : Texture { }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;
    }

    public class GUITexture : Behaviour
    {
        public Color color;
    }

    public class TextAsset : Object
    {
        public string text = "";
    }

    public class AnimationState
    {
        public string name;
        public float length;
    }

    public class Animation : Behaviour
    {
        public Dictionary<string, float> clips = new Dictionary<string, float>(); // name, length in seconds
        string playing;

        public AnimationState this[string name] =>
            clips.TryGetValue(name, out var length) ? new AnimationState { name = name, length = length } : null;

        public void CrossFade(string animation)
        {
            if (clips.ContainsKey(animation)) playing = animation;
        }

        public bool IsPlaying(string name) => playing == name;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public static readonly List<AudioClip> played = new List<AudioClip>();

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => played.Add(clip);
    }

    public class Collider : Component { }
}
