// Plain stand-in for the Unity engine: the components the scripts read and write, the camera and
// the screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
	}

	public class GUIText : Component
	{
		public int fontSize;
	}

	/// <summary>
	/// Plays nothing: the queued clip names are kept in order, for a host or test to read.
	/// </summary>
	public class Animation : Component
	{
		public List<string> queued = new List<string>();

		public void PlayQueued(string animation)
		{
			queued.Add(animation);
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	/// <summary>
	/// An orthographic camera looking along z from its position.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public float aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - 0.5f) * 2 * orthographicSize * aspect, c.y + (position.y - 0.5f) * 2 * orthographicSize, c.z + position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(((position.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width, ((position.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, position.z - c.z);
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 center;

		/// <summary>
		/// The world box: the world position plus center, center and size scaled by the world scale.
		/// </summary>
		internal void Bounds(out Vector2 min, out Vector2 max)
		{
			Vector3 scale = transform.lossyScale;
			Vector3 p = transform.position;
			float x = p.x + center.x * scale.x, y = p.y + center.y * scale.y;
			float w = Math.Abs(size.x * scale.x) / 2, h = Math.Abs(size.y * scale.y) / 2;
			min = new Vector2(x - w, y - h);
			max = new Vector2(x + w, y + h);
		}
	}
}
