// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredBool (plug-in not available here): a bool
// kept as a number XOR-ed with a random key in memory. Converts implicitly to and from bool.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredBool : System.IEquatable<ObscuredBool>
	{
		private int key;
		private int hidden;

		private ObscuredBool(bool value)
		{
			key = System.Random.Shared.Next();
			hidden = (value ? 1 : 0) ^ key;
		}

		private bool Value => (hidden ^ key) != 0;

		public static implicit operator ObscuredBool(bool value) => new ObscuredBool(value);
		public static implicit operator bool(ObscuredBool value) => value.Value;

		public bool Equals(ObscuredBool other) => Value == other.Value;
		public override bool Equals(object obj) => obj is ObscuredBool o ? Equals(o) : obj is bool b && Value == b;
		public override int GetHashCode() => Value.GetHashCode();
		public override string ToString() => Value.ToString();
	}
}
