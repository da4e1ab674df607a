// Stand-in for the outside library BelneLia.Ethylene.Maths.Xlp, which cannot be had: an in-memory
// model that reads the .mps sections MpsConverter writes, keeps variable collections, saves the
// model as an .xlp file and renders it as algebraic text. Only the members MpsConverter calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace BelneLia.Ethylene.Maths.Xlp
{
	/// <summary>
	/// A model: its equations (rows), variables and collections.
	/// </summary>
	public class XlpManagerReference
	{
		internal string Name = string.Empty;
		internal readonly List<XlpRow> Rows = new List<XlpRow>();
		internal readonly List<XlpVariable> Variables = new List<XlpVariable>();
		internal readonly List<XlpCollection> Collections = new List<XlpCollection>();

		internal XlpVariable Variable(string name)
		{
			XlpVariable variable = Variables.Find(v => v.Name == name);
			if (variable == null) Variables.Add(variable = new XlpVariable { Name = name });
			return variable;
		}
	}

	/// <summary>
	/// Builds on a model; the in-memory model needs no builder state.
	/// </summary>
	public class XlpBuilderReference
	{
	}

	/// <summary>
	/// A named set of model variables with a direction.
	/// </summary>
	public class XlpCollection
	{
		internal string Name;
		internal int Direction;
		internal readonly List<string> Variables = new List<string>();
	}

	internal class XlpRow
	{
		internal string Name;
		internal readonly List<KeyValuePair<double, string[]>> Terms = new List<KeyValuePair<double, string[]>>();
	}

	internal class XlpVariable
	{
		internal string Name;
		internal double Lower;
		internal double Upper = double.PositiveInfinity;
		internal double Initial;
	}

	/// <summary>
	/// Reads, builds, saves and renders models.
	/// </summary>
	public static class XlpConnector
	{
		public static XlpManagerReference GetManagerReference()
		{
			return new XlpManagerReference();
		}

		public static XlpBuilderReference GetBuilderReference(XlpManagerReference manager)
		{
			return new XlpBuilderReference();
		}

		/// <summary>
		/// Reads the NAME, ROWS, BOUNDS, INITIAL and XLINEAR sections of an .mps file up to ENDATA.
		/// </summary>
		/// <exception cref="InvalidDataException">A line cannot be read.</exception>
		public static void LoadFromFile(XlpManagerReference manager, string file)
		{
			string section = null;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] tokens = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				try
				{
					if (!line.StartsWith(" "))
					{
						section = tokens[0];
						if (section == "NAME") manager.Name = tokens[1];
						else if (section == "ENDATA") return;
						else if (section != "ROWS" && section != "BOUNDS" && section != "INITIAL" && section != "XLINEAR") throw new FormatException();
					}
					else if (section == "ROWS" && tokens[0] == "E") manager.Rows.Add(new XlpRow { Name = tokens[1] });
					else if (section == "BOUNDS" && tokens[0] == "LO") manager.Variable(tokens[2]).Lower = Number(tokens[3]);
					else if (section == "BOUNDS" && tokens[0] == "UP") manager.Variable(tokens[2]).Upper = Number(tokens[3]);
					else if (section == "INITIAL") manager.Variable(tokens[0]).Initial = Number(tokens[1]);
					else if (section == "XLINEAR" && tokens[0] == "X")
						manager.Rows.First(r => r.Name == tokens[1]).Terms.Add(new KeyValuePair<double, string[]>(Number(tokens[2]), tokens.Skip(3).ToArray()));
					else throw new FormatException();
				}
				catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidOperationException)
				{
					throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "{0}: cannot read the line '{1}'.", file, line), e);
				}
			}
		}

		public static XlpCollection AddCollection(XlpManagerReference manager, string name, int direction)
		{
			XlpCollection collection = new XlpCollection { Name = name, Direction = direction };
			manager.Collections.Add(collection);
			return collection;
		}

		public static void AddVariableToCollection(XlpManagerReference manager, XlpBuilderReference builder, XlpCollection collection, string name)
		{
			collection.Variables.Add(name);
		}

		/// <summary>
		/// Writes the model and its collections after the bytes XLP1.
		/// </summary>
		public static void SaveToFile(XlpManagerReference manager, string file)
		{
			using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
			{
				writer.Write("XLP1".ToCharArray());
				writer.Write(manager.Name);
				writer.Write(manager.Rows.Count);
				foreach (XlpRow row in manager.Rows)
				{
					writer.Write(row.Name);
					writer.Write(row.Terms.Count);
					foreach (KeyValuePair<double, string[]> term in row.Terms)
					{
						writer.Write(term.Key);
						writer.Write(term.Value.Length);
						foreach (string name in term.Value) writer.Write(name);
					}
				}
				writer.Write(manager.Variables.Count);
				foreach (XlpVariable variable in manager.Variables)
				{
					writer.Write(variable.Name);
					writer.Write(variable.Lower);
					writer.Write(variable.Upper);
					writer.Write(variable.Initial);
				}
				writer.Write(manager.Collections.Count);
				foreach (XlpCollection collection in manager.Collections)
				{
					writer.Write(collection.Name);
					writer.Write(collection.Direction);
					writer.Write(collection.Variables.Count);
					foreach (string name in collection.Variables) writer.Write(name);
				}
			}
		}

		/// <summary>
		/// Writes each row as an equation, each variable with its bounds and each collection.
		/// </summary>
		public static void RenderAlgebraic(XlpManagerReference manager, string file)
		{
			List<string> lines = new List<string>();
			foreach (XlpRow row in manager.Rows)
			{
				string text = row.Name + ":";
				bool first = true;
				foreach (KeyValuePair<double, string[]> term in row.Terms)
				{
					text += first ? " " + Number(term.Key) : (term.Key < 0 ? " - " : " + ") + Number(Math.Abs(term.Key));
					if (term.Value.Length > 0) text += " " + string.Join("*", term.Value);
					first = false;
				}
				lines.Add(text + " = 0");
			}
			foreach (XlpVariable variable in manager.Variables)
				lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} <= {1} <= {2} (initial {3})", Number(variable.Lower), variable.Name, Number(variable.Upper), Number(variable.Initial)));
			foreach (XlpCollection collection in manager.Collections)
				lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} ({1}): {2}", collection.Name, collection.Direction, string.Join(" ", collection.Variables)));
			File.WriteAllLines(file, lines);
		}

		private static double Number(string text)
		{
			return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		private static string Number(double value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}
	}
}
