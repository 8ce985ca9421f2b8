// Stand-in for the Unity engine: the built-in components and assets the game touches. Nothing is
// rendered, simulated or played; each keeps the state that the game sets and reads.
namespace UnityEngine
{
    public class Sprite : Object { }

    public class Font : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color = Color.white;

        public Material() { }
        /// <summary>
        /// Copies only colour and name; Unity's copy constructor copies the shader and all its
        /// properties.
        /// </summary>
        public Material(Material source) { color = source.color; name = source.name; }
    }

    public class Camera : Behaviour
    {
        [SerializeField] Rect m_Rect = new Rect(0f, 0f, 1f, 1f);

        public Rect rect { get { return m_Rect; } set { m_Rect = value; } }
    }

    public class Renderer : Component
    {
        [SerializeField] Material m_Material;
        bool instanced;

        // Reading material gives this renderer its own copy, as in Unity.
        public Material material
        {
            get
            {
                if (!instanced)
                {
                    m_Material = m_Material == null ? new Material() : new Material(m_Material);
                    instanced = true;
                }
                return m_Material;
            }
            set { m_Material = value; instanced = true; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] Sprite m_Sprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
    }

    public class Rigidbody : Component
    {
        public float mass { get { return m_Mass; } set { m_Mass = value; } }
        public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
        [SerializeField] float m_Mass = 1f;
        [SerializeField] bool m_UseGravity = true;
    }

    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
    }

    public struct AnimatorStateInfo
    {
        public int fullPathHash { get; internal set; }
    }

    public class Animator : Behaviour
    {
        AnimatorStateInfo state;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return state; }

        /// <summary>
        /// Layer and normalizedTime are ignored and the hash shows at once; Unity applies Play at
        /// the animator's next update.
        /// </summary>
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            state.fullPathHash = stateNameHash;
        }
    }

    public class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] bool m_Loop;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, even without loop; Unity clears it when a non-looping
        /// clip ends.
        /// </summary>
        public void Play() { isPlaying = m_Clip != null && isActiveAndEnabled; }
        public void Stop() { isPlaying = false; }
        bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;

        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
    }
}
