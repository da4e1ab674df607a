using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using BelneLia.Common.Library;
using BelneLia.Ethylene.Common;
using BelneLia.Ethylene.MpsConverter.Properties;

namespace BelneLia.Ethylene.MpsConverter
{
	/// <summary>
	/// Additional methods to be used in transformations.
	/// </summary>
	/// <remarks>
	/// These functions should be qualified in the transformations with the prefix xsltFunctions, as per example in the OpenSpyro methodology transformation.
	/// For an explanation, please check the Extensions Object in https://msdn.microsoft.com/en-us/library/system.xml.xsl.xslcompiledtransform.extensionobjects.aspx
	/// </remarks>
	internal class XsltFunctions
	{
		private readonly string _spyroVersion;
		private readonly string _baseFile;
		private readonly XPathNavigator _spyro;
		private readonly List<string> _protectedComponents;
		private readonly Dictionary<string, double> _molecularWeights = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
		private readonly Dictionary<string, double> _scaleFactors = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
		private string _controlUnits = Units.Unity.Id;

		internal XsltFunctions(string spyroVersion, string outputFile, XPathNavigator spyro, XPathNavigator controlUnits, bool protectComponents)
		{
			_spyroVersion = spyroVersion;
			_baseFile = outputFile;
			_spyro = spyro;
			if (controlUnits != null) _controlUnits = controlUnits.Value;

			// get the molecular weights from the spyro output file to allow the formula functions to determine molecular weights from formula text.
			XPathNodeIterator nodeIterator = _spyro.Select("//molecularWeights/molecularWeight");
			// Add throws if the same element appears twice in the spyro output.
			if (nodeIterator != null)
				while (nodeIterator.MoveNext())
					_molecularWeights.Add(nodeIterator.Current.GetAttribute("element", ""), XmlConvert.ToDouble(nodeIterator.Current.GetAttribute("weight", "")));

			// read the scale factors for the active units and some standards
			Configuration config = ConfigurationManager.OpenExeConfiguration(Support.Location(Assembly.GetExecutingAssembly()));
			KeyValueConfigurationCollection configCollection = ((AppSettingsSection)config.GetSection("scaling")).Settings;
			Dictionary<string, double> scaling = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
			foreach (string key in configCollection.AllKeys)
				scaling.Add(key, XmlConvert.ToDouble(configCollection[key].Value));

			double scalingFactor;

			// Add throws if two inputs share a key. Parameters whose unit set has no entry in the
			// scaling section get no factor, and ScaleUp then returns 1.
			foreach (SpyroIOParam parameter in ECSupport.SpyroInputs)
				if (parameter.UnitSet != null && scaling.TryGetValue(parameter.UnitSet.Id, out scalingFactor))
					_scaleFactors.Add(parameter.Key, scalingFactor);
			foreach (SpyroIOParam parameter in ECSupport.SpyroOutputs)
				if (parameter.UnitSet != null && scaling.TryGetValue(parameter.UnitSet.Id, out scalingFactor))
					if (_scaleFactors.TryGetValue(parameter.Key, out double existingScale))
					{
						if (existingScale != scalingFactor) throw new InvalidDataException(string.Format(Resources.InvalidScaling, parameter.Key, existingScale, scalingFactor));
					}
					else _scaleFactors.Add(parameter.Key, scalingFactor);

			// This runs after the parameter loops, so a parameter keyed "Control" would make this
			// Add throw.
			if (scaling.TryGetValue(_controlUnits, out scalingFactor)) _scaleFactors.Add("Control", scalingFactor);

			configCollection = ((AppSettingsSection)config.GetSection("appSettings")).Settings;
			if (protectComponents)
				_protectedComponents = new List<string>(configCollection["protectedComponents"].Value.Split(new char[]{','}));

			// Unity units are left out because UnitsFor already falls back to Unity.
			foreach (SpyroIOParam parameter in ECSupport.SpyroInputs)
				if (parameter.UnitSet != null && parameter.UnitSet != Units.Unity) _units[parameter.Key] = parameter.UnitSet.Export;
			foreach (SpyroIOParam parameter in ECSupport.SpyroOutputs)
				if (parameter.UnitSet != null && parameter.UnitSet != Units.Unity) _units[parameter.Key] = parameter.UnitSet.Export;
			// Written last, so the control units override any parameter keyed "Control".
			_units["Control"] = Units.GetUnitSetById(_controlUnits).Export;
		}

		/// <summary>
		/// Field initialisers run before the constructor body, so this is ready when the
		/// constructor fills it.
		/// </summary>
		private Dictionary<string, BelneLia.Ethylene.Common.UnitConverter> _units = new Dictionary<string, BelneLia.Ethylene.Common.UnitConverter>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Returns true if supported contains the current spyro version
		/// </summary>
		/// <param name="supported">A comma delimited list of supported spyro versions for a node</param>
		/// <returns>True if spyrio is supported</returns>
		public bool IsVersion(string supported)
		{
			// Both sides are wrapped in commas so "1.1" does not match inside "11.1". Spaces after
			// the commas in the list stop a match.
			return ("," + supported + ",").IndexOf("," + _spyroVersion + ",") >= 0;
		}

		/// <summary>
		/// True is this value is inclosed in the specified function
		/// </summary>
		/// <param name="name">The text to test</param>
		/// <param name="function">The function to look for e.g. Base</param>
		/// <returns>True if the function is enclosing the text</returns>
		public static bool IsFunction(string name, string function)
		{
			return !string.IsNullOrEmpty(name) && name.StartsWith(function + "(") && name.EndsWith(")");
		}

		/// <summary>
		/// If name is a function, extract the parent
		/// </summary>
		/// <param name="name">The text to test</param>
		/// <returns>The name without the function wrapper if supported</returns>
		public static string FunctionParent(string name)
		{
			if (!string.IsNullOrEmpty(name))
			{
				int pos = name.IndexOf('(');
				// pos > 0 requires a name before the bracket, so "Base(X)" gives "X" and "(X)" is
				// returned unchanged.
				if (pos > 0 && name.EndsWith(")"))
					return name.Substring(pos + 1, name.Length - pos - 2);
			}
			return name;
		}

		/// <summary>
		/// Determine the molecular weight of the formula
		/// </summary>
		/// <param name="formula">Chemical formula</param>
		/// <returns>The molecular weight</returns>
		/// <remarks>This makes a silly assumption that lowercase characters are always preceeded by an upper case and it cannot be multilingual</remarks>
		public double MolecularWeight(string formula)
		{
			double massNumber = 0;
			// Each pass takes a symbol and its count, e.g. "C2H6" gives weight(C)*2 + weight(H)*6.
			// Empty or null input returns 0.
			if (!string.IsNullOrEmpty(formula)) while (!string.IsNullOrEmpty(formula))
				{
					string symbol = ExtractString(ref formula);
					// A single unknown symbol makes the whole formula 0, not a partial sum. A
					// formula starting with a digit yields an empty symbol and also returns 0.
					if (!_molecularWeights.ContainsKey(symbol)) return 0; // unrecognised symbol
					massNumber += _molecularWeights[symbol] * ExtractNumber(ref formula);
				}
			return massNumber;
		}

		/// <summary>
		/// Compute the number of elements in the formula
		/// </summary>
		/// <param name="formula">Chemical formula</param>
		/// <param name="element">The element to count</param>
		/// <returns>The number of atoms of the specified element in the formula</returns>
		public double ElementCount(string formula, string element)
		{
			double atoms = 0;
			int pos = 0;
			// Counts every occurrence and sums them, so "CH3CH3" with "C" gives 2 and with "H"
			// gives 6. A null formula throws here.
			while (pos < formula.Length && (pos = formula.IndexOf(element, pos)) >= 0)
			{
				pos += element.Length;
				// The element ends the formula, so it has no count and adds exactly one atom.
				if (pos >= formula.Length) return atoms + 1; // last atom
				if (pos < formula.Length && char.IsLower(formula, pos)) continue; // not this element, but similar start
				if (char.IsDigit(formula, pos))
				{
					double number = 0;
					// Reads multi-digit counts, e.g. "C12" gives 12 rather than 1.
					for (; pos < formula.Length && char.IsDigit(formula, pos); pos++) number = number * 10 + int.Parse(formula[pos].ToString(CultureInfo.InvariantCulture));
					// A match followed by a lowercase letter belongs to a longer symbol, so "C" in
					// "Cl2" is skipped while "C" in "CH4" counts once.
					atoms += number;
				}
				else atoms += 1;
			}
			return atoms;
		}

		/// <summary>
		/// Fully qualify the output file, removing any extension
		/// </summary>
		/// <returns>The fully qualified file path with extenstion removed</returns>
		public string BaseFilePath()
		{
			// The dot stays, e.g. "C:\out\run.mps" gives "C:\out\run.".
			return Path.ChangeExtension(_baseFile, "");
		}

		/// <summary>
		/// Strip the path and any extension from the output file
		/// </summary>
		/// <returns>The entry name prefix</returns>
		public string BaseFileName()
		{
			return Path.GetFileNameWithoutExtension(_baseFile);
		}

		/// <summary>
		/// Average the two equation upper and lower bound values
		/// </summary>
		/// <param name="x">Upper</param>
		/// <param name="y">Lower</param>
		/// <returns>(x+y)/2</returns>
		/// <remarks>Returns 0 on format error</remarks>
		public double Average(string x, string y)
		{
			// Any parse failure in either bound makes the average 0.
			try // parse errors are unlikely because only numeric strings make it this far but be safe
			{
				double xVal = Convert(x);
				double yVal = Convert(y);
				return (xVal + yVal) / 2;
			}
			catch { return 0; }
		}

		#region helper routines used by some function

		private static string ExtractString(ref string formula)
		{
			string extracted = string.Empty;
			// this get items up until the first number, it doesn't work with none-Latin characters but it is a good assumption
			for (int index = 0; index <= formula.Length; index++)
			{
				// Stops at a digit, at the end, or at the next uppercase letter, so "CH4" yields
				// "C" and then "H". Index 0 is never a split point, so a leading lowercase letter
				// stays in the symbol.
				if (index == formula.Length || char.IsDigit(formula[index]) || index > 0 && char.IsUpper(formula[index]))
				{
					extracted = formula.Substring(0, index);
					formula = formula.Substring(index);
					break;
				}
			}
			return extracted;
		}

		private static int ExtractNumber(ref string formula)
		{
			int extracted = 1; // default to single when no number is present
			int index = 0;
			if (!string.IsNullOrEmpty(formula) && char.IsDigit(formula[0]))
				for (; index <= formula.Length; index++)
				{
					// Index may reach formula.Length so a trailing number such as the "6" in "H6"
					// is still parsed.
					if (index == formula.Length || !char.IsDigit(formula[index]))
					{
						extracted = int.Parse(formula.Substring(0, index), CultureInfo.InvariantCulture);
						formula = formula.Substring(index);
						break;
					}
				}
			return extracted;
		}

		#endregion

		#region Name formatting on transformation

		/// <summary>
		///  A combined version as both use _Input as a tag, 1)strip _Output and 2)append one of the two tags
		/// </summary>
		/// <param name="text">The input text to adjust, it should be upper case ignoring details after a underscore</param>
		/// <param name="normalSuffix">The suffix to append if one or absent</param>
		/// <param name="outputSuffix">The suffix to append if the name is present at the end of eht nam,</param>
		/// <returns>The derived output name</returns>
		public static string NameNormalOutput(string text, string normalSuffix, string outputSuffix)
		{
			text = text.ToUpperInvariant(); // Seems a dumb place, but it makes it all common
			// 7 is the length of "_OUTPUT", so "FLOW_OUTPUT" becomes "FLOW" plus outputSuffix. The
			// upper-casing makes the check case-insensitive.
			if (text.EndsWith("_OUTPUT")) return text.Substring(0, text.Length - 7) + outputSuffix; // strip off the output to now base variable
			return text + normalSuffix; // assume common names
		}

		public static string UpperCase(string text)
		{
			return text.ToUpperInvariant();
		}

		#endregion

		#region Tool zone 6 bespoke code changes

		private string DeSuffixName(string name)
		{
			int pos = name.IndexOf('_');
			if (pos > 0) return name.Substring(0, pos); // remove any suffixes
			return name;
		}

		/// <summary>
		/// Get the scale up factor for the variable
		/// </summary>
		/// <param name="name">The variable name (not CPIPE translated names)</param>
		/// <returns>The multiplier needed or 1</returns>
		public double ScaleUp(string name)
		{
			// Only the part before the first underscore is looked up, so "COT_MAX" uses the factor
			// for "COT". A leading underscore keeps the whole name.
			name = DeSuffixName(name);
			if (_scaleFactors.ContainsKey(name)) return _scaleFactors[name];
			return 1d;
		}

		/// <summary>
		/// Converts text to a double which might use a locale with different features
		/// </summary>
		/// <param name="value">The value</param>
		/// <returns>Is a well formed double</returns>
		public double Convert(string value)
		{
			// NumberStyles.Any also accepts thousands separators, currency signs and exponents,
			// all read with invariant culture.
			return double.Parse(value, NumberStyles.Any, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Scale the correlation coefficient to the control units
		/// </summary>
		/// <param name="name1">Name of first activity</param>
		/// <param name="square1">True if power of 2</param>
		/// <param name="name2">Name of second activity</param>
		/// <param name="square2">True if power of 2</param>
		/// <param name="correlationName">The name of the equation</param>
		/// <param name="value">The coefficient</param>
		/// <returns>The wide angle equivalent</returns>
		public double ScaleCoefficient(string name1, bool square1, string name2, bool square2, string correlationName, string value)
		{
			double scaledValue = Convert(value);
			scaledValue *= ScaleUp(correlationName);
			double scaled = ScaleUp(name1);
			if (square1) scaled *= scaled;
			scaledValue /= scaled;
			scaled = ScaleUp(name2);
			if (square2) scaled *= scaled;
			return scaledValue / scaled;
		}

		/// <summary>
		/// Write constraint value depending on if the variable is protected or not
		/// </summary>
		/// <param name="component">The variable name (not CPIPE translated names)</param>
		/// <returns>value to use for constraint other than 0 or 1 !</returns>
		public string Unprotected(string component)
		{
			// Protected components return "0" and all others "1". Without protectComponents the
			// list is null and everything is unprotected.
			if (_protectedComponents != null && _protectedComponents.Contains(component)) return "0";
			return "1"; // default is unprotected
		}

		private UnitConverter UnitsFor(string name)
		{
			if (_units.TryGetValue(name, out UnitConverter units)) return units;
			return Units.Unity.Export; // no conversion needed
		}

		/// <summary>
		/// Investigate an offset of zero for no output value conversions
		/// </summary>
		/// <param name="name">The name of the variable</param>
		/// <returns>The offset using the two conversions directly</returns>
		public double InputOffset(string name)
		{
			BelneLia.Ethylene.Common.UnitConverter converter = UnitsFor(name);
			// downstream expects control units, with SPYRO's I/P names (!) so scale it there for direct use
			return -converter.InternalToExternalOffset / converter.InternalToExternalScale;
		}

		/// <summary>
		/// Get units scaling factor Internal to external
		/// </summary>
		/// <param name="name">The variable name</param>
		/// <returns>The scaling factor</returns>
		public double InputScale(string name)
		{
			BelneLia.Ethylene.Common.UnitConverter converter = UnitsFor(name);
			// This is the reciprocal of the output scale, so it stays paired with InputOffset.
			return 1 / converter.InternalToExternalScale; // downstream expects control units, so scale it there for direction use
		}

		/// <summary>
		/// Investigate an offset of zero for no output value conversions
		/// </summary>
		/// <param name="name">The name of the variable</param>
		/// <returns>The offset</returns>
		public double OutputOffset(string name)
		{
			return UnitsFor(name).InternalToExternalOffset;
		}

		/// <summary>
		/// Get units scaling factor for output value conversions
		/// </summary>
		/// <param name="name">The name of the variable</param>
		/// <returns>The scaling factor</returns>
		public double OutputScale(string name)
		{
			return UnitsFor(name).InternalToExternalScale;
		}

		#endregion
		
		/// <summary>
		/// Format the value as invariant text
		/// </summary>
		/// <returns>The value with the correct exponent and no thousands separators</returns>
		public string String(double value)
		{
			return value.ToString("G", CultureInfo.InvariantCulture);
		}
	}
}
