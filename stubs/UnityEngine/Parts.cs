// Stand-in for the Unity engine (not rebuilt here): the camera, and plain assets and parts that hold
// only their fields. Nothing is rendered; the audio source logs what it plays.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float Width = 1080, Height = 1920;
        public Color backgroundColor;

        /// <summary>The active camera whose object is tagged MainCamera.</summary>
        public static Camera main =>
            Host.components.OfType<Camera>().FirstOrDefault(c => c && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera");

        /// <summary>From the camera's position through the screen point, 60 degrees field of view, looking along +z.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = (float)System.Math.Tan(System.Math.PI / 6);
            return new Ray(transform.position, new Vector3((pos.x / Width * 2 - 1) * tan * Width / Height, (pos.y / Height * 2 - 1) * tan, 1));
        }
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Mesh : Object
    {
        public Mesh(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class MeshRenderer : Component
    {
        public Material sharedMaterial;
        public bool enabled = true;
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("Sound: plays " + clip + (loop ? " (loop)" : ""));
        }

        public void PlayOneShot(AudioClip oneShot) => Debug.Log("Sound: plays " + oneShot);

        public void Stop()
        {
            isPlaying = false;
            Debug.Log("Sound: stops");
        }
    }
}
