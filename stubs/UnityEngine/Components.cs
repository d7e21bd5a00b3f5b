// Stand-in for the Unity engine's plain data components and assets: Animation (remembers the clip
// it plays), Animator, AudioSource, AudioClip, SkinnedMeshRenderer, Material, Sprite, CanvasGroup,
// the Header attribute, and UnityEngine.UI's Image, Button and Text. Nothing is drawn or heard.
using System;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public string clip;

		public void Play (string animation)
		{
			clip = animation;
		}
	}

	public class Animator : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public float pitch = 1;

		public void PlayOneShot (AudioClip clip)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class SkinnedMeshRenderer : Component
	{
		public Material material;
	}

	public class Material : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
	}

	/// <summary>
	/// Its image is the Image on the same object.
	/// </summary>
	public class Button : Component
	{
		public Image image => GetComponent<Image> ();
	}

	public class Text : Component
	{
		public string text;
	}
}
