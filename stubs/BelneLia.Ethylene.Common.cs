// Stand-in for the outside library BelneLia.Ethylene.Common, which cannot be had: the unit sets and
// the Spyro inputs and outputs that MpsConverter reads, written from its callers.
using System.Collections.Generic;

namespace BelneLia.Ethylene.Common
{
	/// <summary>
	/// Converts an internal value to external units: external = internal * scale + offset.
	/// </summary>
	public class UnitConverter
	{
		public UnitConverter(double scale, double offset)
		{
			InternalToExternalScale = scale;
			InternalToExternalOffset = offset;
		}

		public double InternalToExternalScale { get; }

		public double InternalToExternalOffset { get; }
	}

	/// <summary>
	/// A named set of units and its conversion from the internal units.
	/// </summary>
	public class UnitSet
	{
		public UnitSet(string id, double scale, double offset)
		{
			Id = id;
			Export = new UnitConverter(scale, offset);
		}

		public string Id { get; }

		public UnitConverter Export { get; }
	}

	/// <summary>
	/// The known unit sets.
	/// </summary>
	public static class Units
	{
		public static readonly UnitSet Unity = new UnitSet("Unity", 1, 0);

		private static readonly Dictionary<string, UnitSet> _sets = new Dictionary<string, UnitSet>
		{
			{ Unity.Id, Unity },
			{ "DegC", new UnitSet("DegC", 1, -273.15) }, // from kelvin
			{ "DegF", new UnitSet("DegF", 1.8, -459.67) }, // from kelvin
			{ "WtPercent", new UnitSet("WtPercent", 100, 0) }, // from a mass fraction
		};

		/// <summary>
		/// The unit set with this id; throws KeyNotFoundException for an unknown id.
		/// </summary>
		public static UnitSet GetUnitSetById(string id)
		{
			return _sets[id];
		}
	}

	/// <summary>
	/// A Spyro input or output and its units.
	/// </summary>
	public class SpyroIOParam
	{
		public SpyroIOParam(string key, UnitSet unitSet)
		{
			Key = key;
			UnitSet = unitSet;
		}

		public string Key { get; }

		public UnitSet UnitSet { get; }
	}

	/// <summary>
	/// The Spyro inputs and outputs.
	/// </summary>
	public static class ECSupport
	{
		public static readonly SpyroIOParam[] SpyroInputs =
		{
			new SpyroIOParam("COT", Units.GetUnitSetById("DegC")),
			new SpyroIOParam("SHC", Units.Unity),
			new SpyroIOParam("ETHANE", Units.GetUnitSetById("WtPercent")),
			new SpyroIOParam("PROPANE", Units.GetUnitSetById("WtPercent")),
		};

		public static readonly SpyroIOParam[] SpyroOutputs =
		{
			new SpyroIOParam("ETHYLENE", Units.GetUnitSetById("WtPercent")),
			new SpyroIOParam("PROPYLENE", Units.GetUnitSetById("WtPercent")),
			new SpyroIOParam("ETHANE", Units.GetUnitSetById("WtPercent")),
		};
	}
}
