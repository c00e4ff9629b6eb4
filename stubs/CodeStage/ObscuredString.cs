// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredString (plug-in not available here): a string
// kept char by char XOR-ed with a random key in memory. Converts implicitly to and from string.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredString : System.IEquatable<ObscuredString>
	{
		private char key;
		private char[] hidden;

		private ObscuredString(string value)
		{
			key = (char)System.Random.Shared.Next(1, char.MaxValue);
			hidden = value == null ? null : Xor(value.ToCharArray(), key);
		}

		private static char[] Xor(char[] chars, char key)
		{
			for (int i = 0; i < chars.Length; i++)
				chars[i] = (char)(chars[i] ^ key);
			return chars;
		}

		private string Value => hidden == null ? null : new string(Xor((char[])hidden.Clone(), key));

		public static implicit operator ObscuredString(string value) => new ObscuredString(value);
		public static implicit operator string(ObscuredString value) => value.Value;

		public bool Equals(ObscuredString other) => Value == other.Value;
		public override bool Equals(object obj) => obj is ObscuredString o ? Equals(o) : obj is string s && Value == s;
		public override int GetHashCode() => Value == null ? 0 : Value.GetHashCode();
		public override string ToString() => Value;
	}
}
