using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

public static class CourseLoader {

	private static XmlSerializer serializer = new XmlSerializer(typeof(CourseData));

	// Folders are relative to the working directory; a missing one is created so a new player
	// finds where to put courses. Names match without regard to case, as .TXT files do on Windows.
	public static FileInfo[] list(string folder, string pattern) {
		EnumerationOptions options = new EnumerationOptions { MatchCasing = MatchCasing.CaseInsensitive };
		return Directory.CreateDirectory(folder).GetFiles(pattern, options).OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase).ToArray();
	}

	public static CourseData load(string folder, string file) {
		using (FileStream stream = File.OpenRead(Path.Combine(folder, file))) {
			return (CourseData)serializer.Deserialize(stream);
		}
	}

	public static void save(CourseData data, string folder, string file) {
		Directory.CreateDirectory(folder);
		using (FileStream stream = File.Create(Path.Combine(folder, file))) {
			serializer.Serialize(stream, data);
		}
	}

	public static void addSign(CourseData data) {
		data.sign = digest(data);
	}

	public static bool checkSign(CourseData data) {
		return data.sign == digest(data);
	}

	// SHA-256 in hex of the document serialized without its sign. XmlSerializer writes numbers in
	// the invariant culture and floats round-trip, so a saved and reloaded course gives the same value.
	private static string digest(CourseData data) {
		string sign = data.sign;
		data.sign = null;
		StringWriter writer = new StringWriter();
		serializer.Serialize(writer, data);
		data.sign = sign;
		return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(writer.ToString())));
	}
}
