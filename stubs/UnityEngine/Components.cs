// Stand-in for the Unity 3.x engine's components and assets. No physics and no rendering: bodies,
// wheels, joints, cameras, renderers and audio sources only hold their values. Not the real engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		public bool isKinematic;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		public void WakeUp()
		{
		}

		public void AddForce(float x, float y, float z)
		{
		}
	}

	public class Collider : Component
	{
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm;
		public float radius = 0.5f;
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 axis;
		public Vector3 anchor;
	}

	public class HingeJoint : Joint
	{
	}

	public struct SoftJointLimit
	{
		public float limit;
	}

	public class CharacterJoint : Joint
	{
		public Vector3 swingAxis;
		public SoftJointLimit lowTwistLimit;
		public SoftJointLimit highTwistLimit;
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Plays nothing; remembers what it was asked to play.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool isPlaying;
		public int oneShots;

		/// <summary>
		/// Play only sets isPlaying, which stays true until Stop; in Unity it turns false once the
		/// clip ends.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			oneShots++;
		}
	}

	public class Camera : Behaviour
	{
	}

	public class Texture : Object
	{
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader named after it, where Unity returns null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s = new Shader();
			s.name = name;
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();

		public void SetTexture(string propertyName, Texture texture)
		{
			textures[propertyName] = texture;
		}

		public void SetTextureScale(string propertyName, Vector2 scale)
		{
			textureScales[propertyName] = scale;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override Component CloneTo(GameObject owner)
		{
			Renderer r = (Renderer)base.CloneTo(owner);
			r.material = new Material();
			r.material.shader = material.shader;
			r.material.mainTexture = material.mainTexture;
			r.material.color = material.color;
			return r;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TextAsset : Object
	{
		public string text;

		public TextAsset(string text)
		{
			this.text = text;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;

		public Rect GetScreenRect()
		{
			// Width is a fixed 10 pixels per character and height 20, where Unity measures the
			// text in its font.
			return new Rect(pixelOffset.x, pixelOffset.y, text.Length * 10, 20);
		}
	}

	/// <summary>Screen rect from the transform's viewport position plus pixelInset, origin bottom-left.</summary>
	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public Texture texture;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			return GetScreenRect().Contains(new Vector2(screenPosition.x, screenPosition.y));
		}
	}
}
