// Stand-in for Unity's UnityEngine.Random (engine not available here): one seeded System.Random behind Unity's calls.
using System;

namespace UnityEngine
{
	public sealed class Random
	{
		static int _seed = Environment.TickCount;
		static System.Random _random = new System.Random(_seed);

		public static int seed
		{
			get { return _seed; }
			set { _seed = value; _random = new System.Random(value); }
		}

		/// <summary>0..1, both ends included.</summary>
		public static float value { get { return (float)(_random.Next(0x1000001) / (double)0x1000000); } }

		/// <summary>min..max, both ends included.</summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }

		/// <summary>min..max-1; min when max is not above min.</summary>
		public static int Range(int min, int max) { return max > min ? _random.Next(min, max) : min; }

		public static Vector2 insideUnitCircle
		{
			get
			{
				double angle = _random.NextDouble() * 2 * Math.PI, r = Math.Sqrt(_random.NextDouble());
				return new Vector2((float)(r * Math.Cos(angle)), (float)(r * Math.Sin(angle)));
			}
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do
					v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				while (v.sqrMagnitude > 1f);
				return v;
			}
		}
	}
}
