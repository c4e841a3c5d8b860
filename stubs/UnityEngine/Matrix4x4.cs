// Stand-in for UnityEngine.Matrix4x4: the affine transforms that cameras give (translation, rotation, scale).
namespace UnityEngine
{
	public struct Matrix4x4
	{
		/// <summary>
		/// default(Matrix4x4) leaves this array null, so its members throw, unlike Unity, where the
		/// default matrix is all zeros.
		/// </summary>
		readonly float[,] m;

		Matrix4x4(float[,] m)
		{
			this.m = m;
		}

		/// <summary>Translation, then rotation, then scale, applied to a point in that reverse order.</summary>
		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
		{
			Vector3 right = rotation * new Vector3(scale.x, 0f, 0f), up = rotation * new Vector3(0f, scale.y, 0f), forward = rotation * new Vector3(0f, 0f, scale.z);
			return new Matrix4x4(new float[,] {
				{ right.x, up.x, forward.x, position.x },
				{ right.y, up.y, forward.y, position.y },
				{ right.z, up.z, forward.z, position.z },
				{ 0f, 0f, 0f, 1f } });
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			var product = new float[4, 4];
			for (int row = 0; row < 4; row++)
				for (int column = 0; column < 4; column++)
					for (int k = 0; k < 4; k++)
						product[row, column] += a.m[row, k] * b.m[k, column];
			return new Matrix4x4(product);
		}

		public Vector3 MultiplyPoint(Vector3 p)
		{
			// The bottom row is ignored and there is no divide by w, as in Unity's
			// MultiplyPoint3x4; Unity's MultiplyPoint divides by w, which differs only for
			// projective matrices.
			return new Vector3(m[0, 0] * p.x + m[0, 1] * p.y + m[0, 2] * p.z + m[0, 3],
				m[1, 0] * p.x + m[1, 1] * p.y + m[1, 2] * p.z + m[1, 3],
				m[2, 0] * p.x + m[2, 1] * p.y + m[2, 2] * p.z + m[2, 3]);
		}

		/// <summary>The rotation part, from the columns with their scale taken out, of unit length.</summary>
		public Quaternion rotation
		{
			get { return Quaternion.Normalize(Rotation(Column(0), Column(1), Column(2))); }
		}

		static Quaternion Rotation(Vector3 x, Vector3 y, Vector3 z)
		{
			float m00 = x.x, m11 = y.y, m22 = z.z, trace = m00 + m11 + m22;
			if (trace > 0f) {
				float s = (float)System.Math.Sqrt(trace + 1f) * 2f;
				return new Quaternion((y.z - z.y) / s, (z.x - x.z) / s, (x.y - y.x) / s, s / 4f);
			}
			if (m00 > m11 && m00 > m22) {
				float s = (float)System.Math.Sqrt(1f + m00 - m11 - m22) * 2f;
				return new Quaternion(s / 4f, (y.x + x.y) / s, (z.x + x.z) / s, (y.z - z.y) / s);
			}
			if (m11 > m22) {
				float s = (float)System.Math.Sqrt(1f + m11 - m00 - m22) * 2f;
				return new Quaternion((y.x + x.y) / s, s / 4f, (z.y + y.z) / s, (z.x - x.z) / s);
			}
			float t = (float)System.Math.Sqrt(1f + m22 - m00 - m11) * 2f;
			return new Quaternion((z.x + x.z) / t, (z.y + y.z) / t, t / 4f, (x.y - y.x) / t);
		}

		Vector3 Column(int column)
		{
			var v = new Vector3(m[0, column], m[1, column], m[2, column]);
			float length = (float)System.Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
			return v * (1f / length);
		}
	}
}
