// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredInt (plug-in not available here): an int kept
// XOR-ed with a random key in memory. Converts implicitly to and from int (and to nothing else).
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt : System.IEquatable<ObscuredInt>
	{
		private int key;
		private int hidden;

		private ObscuredInt(int value)
		{
			key = System.Random.Shared.Next();
			hidden = value ^ key;
		}

		private int Value => hidden ^ key;

		public static implicit operator ObscuredInt(int value) => new ObscuredInt(value);
		public static implicit operator int(ObscuredInt value) => value.Value;

		public static ObscuredInt operator ++(ObscuredInt a) => new ObscuredInt(a.Value + 1);
		public static ObscuredInt operator --(ObscuredInt a) => new ObscuredInt(a.Value - 1);

		public bool Equals(ObscuredInt other) => Value == other.Value;
		public override bool Equals(object obj) => obj is ObscuredInt o ? Equals(o) : obj is int i && Value == i;
		public override int GetHashCode() => Value.GetHashCode();
		public override string ToString() => Value.ToString();
	}
}
