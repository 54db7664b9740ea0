// Stand-in for the anti-cheat package's obscured types and ObscuredPrefs (CodeStage.AntiCheat): plain
// holders of their value, with the conversions the scripts use, and prefs kept through PlayerPrefs. Nothing
// is obscured here and nothing is decoded.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredFloat
	{
		float valor;
		public static implicit operator ObscuredFloat(float v) => new ObscuredFloat { valor = v };
		public static implicit operator float(ObscuredFloat o) => o.valor;
		public string ToString(string format) => valor.ToString(format);
		public override string ToString() => valor.ToString();
	}

	public struct ObscuredInt
	{
		int valor;
		public static implicit operator ObscuredInt(int v) => new ObscuredInt { valor = v };
		public static implicit operator int(ObscuredInt o) => o.valor;
		public override string ToString() => valor.ToString();
	}

	public sealed class ObscuredString
	{
		string valor;
		public static implicit operator ObscuredString(string v) => v == null ? null : new ObscuredString { valor = v };
		public static implicit operator string(ObscuredString o) => o?.valor;
		public override string ToString() => valor;
	}

	public static class ObscuredPrefs
	{
		public static void SetFloat(string key, float value) => PlayerPrefs.SetFloat(key, value);
		public static void SetInt(string key, int value) => PlayerPrefs.SetInt(key, value);
		public static void SetString(string key, string value) => PlayerPrefs.SetString(key, value);
		public static float GetFloat(string key, float defaultValue = 0) => PlayerPrefs.GetFloat(key, defaultValue);
		public static int GetInt(string key, int defaultValue = 0) => PlayerPrefs.GetInt(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => PlayerPrefs.GetString(key, defaultValue);
	}
}
