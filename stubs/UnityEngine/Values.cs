// A stand-in for the Unity engine: vectors, rotations, rects, colours and the assets that the scripts hold.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 operator - (Vector3 v) => new Vector3(-v.x, -v.y, -v.z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// A turn of angle degrees about axis.
		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360, scale = Math.Sin(half) / Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			return new Quaternion((float)(axis.x * scale), (float)(axis.y * scale), (float)(axis.z * scale), (float)Math.Cos(half));
		}

		// a then b: the Hamilton product.
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max) => Math.Min(Math.Max(value, min), max);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains (Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 x 720 and writable in this stub, unlike Unity, where these are read-only
		/// and give the real screen size.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Texture : Object { }

	// Blank: the stand-in draws no pixels.
	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored here; a Unity Texture2D keeps them as its size.
		/// </summary>
		public Texture2D (int width, int height) { }
	}

	public class AudioClip : Object { }

	public class GUIStyle { }

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}
}
