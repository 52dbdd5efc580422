// Stand-in for Unity's Quaternion (Unity is not served here); System.Numerics does the math.
namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		private System.Numerics.Quaternion Numerics => new System.Numerics.Quaternion(x, y, z, w);

		private static Quaternion From(System.Numerics.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);

		public static Quaternion Inverse(Quaternion rotation) => From(System.Numerics.Quaternion.Inverse(rotation.Numerics));

		public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.Numerics * b.Numerics);

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			var rotated = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(point.x, point.y, point.z), rotation.Numerics);
			return new Vector3(rotated.X, rotated.Y, rotated.Z);
		}
	}
}
