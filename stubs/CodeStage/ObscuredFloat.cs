// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredFloat (plug-in not available here): a float
// whose bits are kept XOR-ed with a random key in memory. Converts implicitly to and from float.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredFloat : System.IEquatable<ObscuredFloat>
	{
		private int key;
		private int hidden;

		private ObscuredFloat(float value)
		{
			key = System.Random.Shared.Next();
			hidden = System.BitConverter.SingleToInt32Bits(value) ^ key;
		}

		private float Value => System.BitConverter.Int32BitsToSingle(hidden ^ key);

		public static implicit operator ObscuredFloat(float value) => new ObscuredFloat(value);
		public static implicit operator float(ObscuredFloat value) => value.Value;

		public static ObscuredFloat operator ++(ObscuredFloat a) => new ObscuredFloat(a.Value + 1f);
		public static ObscuredFloat operator --(ObscuredFloat a) => new ObscuredFloat(a.Value - 1f);

		public bool Equals(ObscuredFloat other) => Value.Equals(other.Value);
		public override bool Equals(object obj) => obj is ObscuredFloat o ? Equals(o) : obj is float f && Value.Equals(f);
		public override int GetHashCode() => Value.GetHashCode();
		public override string ToString() => Value.ToString();
	}
}
